/*
 * When an animation starts, sets each assigned behaviour, collider, object and sprite renderer to
 * enabledBool. Null references are skipped, and clearing enabledBool disables them instead.
 */
using UnityEngine;

namespace Utils
{
	public class LTGB3_EnableOnStart : AnimationComponent 
	{
		[SerializeField]
		GameObject objectToActivate;
		[SerializeField]
		SpriteRenderer spriteRenderer;
		[SerializeField]
		MonoBehaviour behaviourToActivate;
		[SerializeField]
		Collider2D colliderToActivate;

		[SerializeField]
		bool enabledBool = true;


		public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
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
