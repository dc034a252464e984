using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets the lock state of levels 5 to 16 from purchases, then locks, greys or marks each level
/// button.
/// </summary>
public class LvlButtonChecker : MonoBehaviour {
	[SerializeField]
	public Alverix.MainMenuButton[] mainMenuButton = new Alverix.MainMenuButton[0]; //a array of all the main menu buttons
	[SerializeField]
	private List<Alverix.PlayAnimationOnAwake> playAnimationOnAwake = new List<Alverix.PlayAnimationOnAwake>(); // if this button uses playanimationonawake
	[SerializeField]
	private List<SpriteRenderer> spriteInsteadOfAnimations = new List<SpriteRenderer>();//if this button doesn't use playanimationonawake (instead just a sprite renderer
	[SerializeField]
	private List<Sprite> spritesToChangeTo = new List<Sprite>(); //the custom sprites to display when completed
	[SerializeField]
	private List<SpriteRenderer> spriteRenderersToGrey = new List<SpriteRenderer>();
	[SerializeField]
	private List<int> gameboardNumberToDeactivate = new List<int>();
	[SerializeField]
	private List<GameObject> gameboardToDeactivate = new List<GameObject>();
	[SerializeField]
	private List<int> gameboardNumberToActivate = new List<int>();
	[SerializeField]
	private List<GameObject> gameboardToActivate = new List<GameObject>();

	/// <summary>
	/// Editor Reset fills the array from child buttons in hierarchy order, which must match the
	/// level order.
	/// </summary>
	private void Reset()
	{
		mainMenuButton = GetComponentsInChildren<Alverix.MainMenuButton> (); //gets all main menu buttons
	}

	// Use this for initialization
	void Start () {
		lvlChecker ();
	}

	//Get the "lvlcomplete" value from player prefs and if the level is completed, change the image on the button to the custom image
	public void lvlChecker() {
		//unlock the lvls based on which unlock the user has unlocked
		for(int i = 5; i <= 16; i++)
		{
			if(PlayerPrefs.GetInt("Unlocked12") == 1) //if the user has unlocked 12 or more levels
			{
				if(PlayerPrefs.GetInt("lvl" + i) != 1) //if the level isn't already unlocked
					PlayerPrefs.SetInt("lvl" + i, 0); //make it unlocked
			}else if(PlayerPrefs.GetInt("Unlocked8") == 1) //if the user has unlocked 8 or more levels
			{
				if(i <= 12) //if the lvl is less than/equal to twelve 
				{
					if(PlayerPrefs.GetInt("lvl" + i) != 1) //if the level isn't already unlocked
						PlayerPrefs.SetInt("lvl" + i, 0); //make it unlocked
				}
				else
					PlayerPrefs.SetInt("lvl" + i, 2); //else lock it
			}else{
				PlayerPrefs.SetInt("lvl" + i, 2); //else lock it
			}

		}

		//get the selected gameboard from playerprefs
		int selectedGameboard = PlayerPrefs.GetInt ("selectedLvl");
		//check if it is completed in the gameboard status manager
		if (Utils.Dependencies.Get<Alverix.GameboardStatusManager>().IsCompleted (selectedGameboard))
		{
			//if it is complete, set it to 1
			PlayerPrefs.SetInt ("lvl" + selectedGameboard, 1);
		}
		

		//This is used to take the correct index in the spritesToChangeTo list
		int c = 0; //for the custom charaters
		// c counts the earlier buttons without a PlayAnimationOnAwake, completed or not, so the
		// sprite lists line up with all those buttons in order.

		//loop through the gameboard buttons
		for (int i = 0; i < mainMenuButton.Length; i++) {
			// Value 0 or no key leaves the button open and unmarked.
			if (PlayerPrefs.GetInt ("lvl" + (i+1)) == 2) { //if the selected gameboard is locked, lock the button and grey it
				mainMenuButton [i].SetLock (true);
				spriteRenderersToGrey[i].color = Color.grey;
			} else if (PlayerPrefs.GetInt ("lvl" + (i+1)) == 1)
			{ //if the player has played this gameboard before, mark it as completed

				if(gameboardNumberToActivate.Contains(i))
				{
					gameboardToActivate [gameboardNumberToActivate.IndexOf(i)].SetActive (true);
				}
				if(gameboardNumberToDeactivate.Contains(i))
				{
					gameboardToDeactivate [gameboardNumberToDeactivate.IndexOf(i)].SetActive (false);
				}


				// Every button index needs an entry in playAnimationOnAwake, null where sprites
				// are used instead.
				c = playAnimationOnAwake.GetRange(0, i).FindAll(p => p == null).Count;
				if(playAnimationOnAwake[i] != null){
					//if there is a script for playing animations on awake, then set the object tag to complete so it uses the object with the tag complete instead
					playAnimationOnAwake[i].setKey("complete");

				}else if(spritesToChangeTo.Count > c && spritesToChangeTo[c] != null){ //if there is not a script, it will instead change the sprite
					spriteInsteadOfAnimations[c].sprite = spritesToChangeTo[c];
				}
			}
		}
	}
}
