using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Locks and greys level buttons stored as 2 and marks those stored as 1 as completed, using
/// animations instead of sprites.
/// </summary>
public class LvlButtonCheckerSpriteAnimations : MonoBehaviour {
	[SerializeField]
	private List<Alverix.MainMenuButton> mainMenuButton = new List<Alverix.MainMenuButton>(); //a array of all the main menu buttons
	[SerializeField]
	private List<MainMenuAnimation> animations = new List<MainMenuAnimation>();
	[SerializeField]
	private List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>(); //the sprite renderers to grey out when locked
	[SerializeField]
	private List<int> gameboardNumberToDeactivate = new List<int>();
	[SerializeField]
	private List<GameObject> gameboardToDeactivate = new List<GameObject>();
	[SerializeField]
	private List<int> gameboardNumberToActivate = new List<int>();
	[SerializeField]
	private List<GameObject> gameboardToActivate = new List<GameObject>();



	// Use this for initialization
	void Start () {
		lvlChecker ();
	}

	//Get the "lvlcomplete" value from player prefs and if the level is completed, change the animation on the button
	public void lvlChecker() {
		//if a level has been complete, the level number will have been replaced with a 1 instead of 0
		if (PlayerPrefs.GetInt ("lvlCompleted") == 1) {
			PlayerPrefs.SetInt ("lvlCompleted", 0);
			PlayerPrefs.Save ();
			PlayerPrefs.SetInt ("lvl" + PlayerPrefs.GetInt ("selectedLvl"), 1);
		}


		//loop through the gameboard buttons
		for (int i = 0; i < mainMenuButton.Count; i++) {
			// Button i reads key lvl(i+1), so the lists must be ordered by level with button 0 as
			// level 1.
			if (PlayerPrefs.GetInt ("lvl" + (i + 1)) == 2) { //if the selected gameboard is locked, lock the button and grey it
				mainMenuButton [i].SetLock (true);
				spriteRenderers[i].color = Color.grey;
			} else if (PlayerPrefs.GetInt ("lvl" + (i + 1)) == 1) { //if the player has played this gameboard before, mark it as completed

				// The number lists hold zero-based button indexes, not level numbers.
				if(gameboardNumberToActivate.Contains(i))
				{
					gameboardToActivate [gameboardNumberToActivate.IndexOf(i)].SetActive (true);
				}
				if(gameboardNumberToDeactivate.Contains(i))
				{
					gameboardToDeactivate [gameboardNumberToDeactivate.IndexOf(i)].SetActive (false);
				}


				if(animations[i] != null){
					animations[i].ChangeAnimation(true);
				}
			}
		}
	}
}
