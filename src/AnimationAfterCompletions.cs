/*
 * On every enable, counts how many of the PlayerPrefs keys lvl1 to lvl15 equal 1, and plays the
 * animation key once that count reaches numberOfUnlocks.
 */
using UnityEngine;
using Utils;

public class AnimationAfterCompletions : MonoBehaviour {
	[SerializeField]
	private Utils.AnimationController controller;
	[SerializeField]
	private string key;
	[SerializeField]
	private int numberOfUnlocks;
	
	protected void OnEnable()
	{
		int lvlsCompleted = 0;
		
		for (int i = 0; i < 15; i++)
		{
			if (PlayerPrefs.GetInt("lvl" + (i + 1)) == 1)
			{
				Debug.Log("lvl" + (i + 1));
				lvlsCompleted++;
			}
		}
		Debug.Log(lvlsCompleted + " out of the " + numberOfUnlocks + " required");
		// For example, with numberOfUnlocks 8 and eight of those keys set to 1, it plays. A value
		// of 0 always plays.
		if(lvlsCompleted >= numberOfUnlocks)
		{
			controller.Play(key);
		}
	}
}
