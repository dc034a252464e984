/*
 * Once every tracked drag item has been destroyed, activates the bear and plays its animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utils;

public class LTGB3_CompletionChecker : AnimationComponent
{
	[SerializeField]
	List<LTGB3_DragToFinish> dragToFinish;
	[SerializeField]
	AnimationController BearController;
	[SerializeField]
	string key;

	public void CheckIfFinished()
	{
		StartCoroutine(DelayedCheck());
	}

	IEnumerator DelayedCheck()
	{
		// Drag items call this and then destroy themselves in the same frame. Destruction only
		// takes effect after that frame, so the wait lets those items compare as null. Iterating
		// backward keeps the indices valid while entries are removed.
		yield return new WaitForSeconds(0.5f);

		for (int i = dragToFinish.Count - 1; i >= 0; i--)
		{
			if (dragToFinish[i] == null)
			{
				dragToFinish.RemoveAt(i);
			}
		}

		if (dragToFinish.Count == 0)
		{
			BearController.gameObject.SetActive(true);
			BearController.Play(key);
		}
	}
}
