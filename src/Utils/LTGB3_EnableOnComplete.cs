/*
 * When an animation completes, sets each assigned behaviour, collider, object and sprite renderer
 * to enabledBool. Unassigned ones are skipped, and clearing enabledBool turns them off instead.
 */
using UnityEngine;

namespace Utils
{
	public class LTGB3_EnableOnComplete : AnimationComponent 
	{
		[SerializeField]
		SpriteRenderer spriteRenderer;
		[SerializeField]
		GameObject objectToActivate;
		[SerializeField]
		MonoBehaviour behaviourToActivate;
		[SerializeField]
		Collider2D colliderToActivate;
		[SerializeField]
		bool enabledBool = true;

		public override void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
		{
			if (behaviourToActivate != null)
				behaviourToActivate.enabled = enabledBool;

			if (colliderToActivate != null)
				colliderToActivate.enabled = enabledBool;

			if (objectToActivate != null)
				objectToActivate.SetActive(enabledBool);

			if (spriteRenderer != null)
				spriteRenderer.enabled = enabledBool;
		}
	}
}
