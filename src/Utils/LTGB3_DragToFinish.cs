using Utils;
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

namespace Utils
{
    /// <summary>
    /// A drag item that advances one round each time it reaches the target, with a one-second pause
    /// between rounds, then triggers the completion check and destroys itself.
    /// </summary>
    public class LTGB3_DragToFinish : SpawnableInventoryItem 
	{
		[SerializeField]
		LTGB3_CompletionChecker completionChecker;
		[SerializeField]
		Transform target;
		[SerializeField]
		float maxDistanceFromTarget;
		[SerializeField]
		AnimationController animController;
		[SerializeField]
		string key;
		[SerializeField]
		GameObject objectToActivate;
		AudioManager audioManager;
		[SerializeField]
		protected AudioAsset audioAsset;
		[SerializeField]
		bool destroyThisOnComplete, destroyOnLastRound, destroyAnimOnComplete;
		[SerializeField] 
		SpriteRenderer spriteToChange;
		[SerializeField] 
		Sprite[] sprites;

		[SerializeField]//how many rounds do we want to have
		int roundsRequired;
		[SerializeField]//and what current round we are on, used for defining pages
		int currentRound;
		bool canFinish;

		void Awake()
		{
			//so that we get the audio manager to play our audio clip on our dragging
			audioManager = Dependencies.Get<AudioManager>();
			// canFinish true makes Finished test distance every frame until a round is scored.
			canFinish = true;
		}

		void Update()
		{
			//if we hit the point, set the item invisible and play audio, make the page appear
			if (canFinish)
				Finished();

			// Only reached after the last round; the next frame then sees the object destroyed.
			if (currentRound == roundsRequired)
			{
				completionChecker.CheckIfFinished();

				if (destroyAnimOnComplete)
					Destroy(animController.gameObject);

				Destroy(gameObject);
			}
		}

		protected virtual void Finished()
		{
			// Squared distances are compared, and rounds stop once currentRound reaches
			// roundsRequired.
			if (DistanceUtils.GetDistance2(transform.position, target.position) < maxDistanceFromTarget * maxDistanceFromTarget
				&& roundsRequired > currentRound)
			{
				if (spriteToChange != null)
					spriteToChange.sprite = sprites[currentRound];

				if (objectToActivate != null)
					objectToActivate.SetActive(true);

				if (destroyThisOnComplete)
					Destroy(gameObject);

				PlaySound();
				currentRound++;
				canFinish = false;
				StartCoroutine(DelayNextStep());

				//play the animation that is shown on the key we entered into the inspector
				if (animController != null)
					animController.Play(key);
			}
		}

		private IEnumerator DelayNextStep()
		{
			yield return new WaitForSeconds(1);
			
			// canFinish stays off after the last round, so no extra round is scored.
			if (currentRound!=roundsRequired)
				canFinish = true;
		}
	
		protected void PlaySound()
		{
			if (audioAsset != null)
			{
				audioManager.Play(audioAsset, false);
			}
		}		
    }
}
