/*
 * Drives a fork-feeding round game: each round takes two calls from the fork element, one to pick
 * up food and one to feed the bear, and the fork is locked once the round count is reached. The
 * inspector-set arrays `forkSprites` and `targets` are indexed by the value passed in, 1 when
 * picking up and 0 when feeding.
 */
using UnityEngine;

public class Gameboard16Farm : MonoBehaviour
{
	[SerializeField]
	SpriteRenderer fork;
	[SerializeField]
	Sprite[] forkSprites;
	[SerializeField]
	Transform[] targets;
	[SerializeField]
	Utils.GB16Element forkElement;
	[SerializeField]
	Utils.AnimationController BearAnimController;
	[SerializeField]
	Utils.AnimationController FoodAnimController;
	[SerializeField]
	string bearAnimationKey;
	[SerializeField]
	string foodAnimationKey;
	[SerializeField]
	int roundsRequired;
	[SerializeField]
	int currentRound;
	[SerializeField]
	bool forkHasFood;

	[SerializeField]
	GameObject towelObject;

	[SerializeField]
	GameObject[] foodStages;

	bool canClean;

	public bool ForkHasFood 
	{
		get { return forkHasFood; }
	}

	void Start()
	{
		forkElement.SetTarget = targets [0];
		towelObject.SetActive(false);
	}

	/// <summary>
	/// For example, with roundsRequired 3, the third feeding call raises currentRound to 3, so the
	/// check below locks the fork and shows the towel.
	/// </summary>
	public void ChangeTargetAndSprite(int i)
	{
		if (currentRound < roundsRequired)
		{
			if (!forkHasFood)
			{
				Debug.Log("GETFOOD");

				fork.sprite = forkSprites [i];
				forkElement.SetTarget = targets [i];

				// An animation key that is empty or the literal text "null" skips the animation.
				// Otherwise the round is appended to the key, so the key "Scoop" in round 1 plays
				// "Scoop1".
				if (foodAnimationKey != string.Empty && foodAnimationKey != "null")
					FoodAnimController.Play (foodAnimationKey + currentRound);

				forkHasFood = true;
			}
			else
			{
				Debug.Log("EATFOOD");

				fork.sprite = forkSprites [i];
				forkElement.SetTarget = targets [i];
				
				if (bearAnimationKey != string.Empty && bearAnimationKey != "null")
					BearAnimController.Play (bearAnimationKey);

				foodStages [currentRound - 1].SetActive (true);

				currentRound++;
			
				forkHasFood = false;
			}
		}
		// This check sits outside the round guard, so it runs even on calls made after the last
		// round.
		if (currentRound == roundsRequired)
		{
			forkElement.IsLocked = true;
			towelObject.SetActive(true);
		}
	}
}
