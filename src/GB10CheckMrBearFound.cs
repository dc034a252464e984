using Utils;
using UnityEngine;

public class GB10CheckMrBearFound : MonoBehaviour 
{
	[SerializeField]//there are many variables in here we need...
	GameObject myDoor;
	
	AudioManager manager;

	[SerializeField]
	AudioAsset audioClip;

	[SerializeField]
	FindObjectTapGame tapGame;

	bool soundPlaying;

	[SerializeField]
	RotateOnAxis[] ferrisWheelElements = new RotateOnAxis[0];

	void Awake()
	{
		manager = Dependencies.Get<AudioManager>();
	}

	/// <summary>
	/// Plays the sound once per enable and keeps stopping the wheel every frame while the door is
	/// active.
	/// </summary>
	void Update()//check if the door is open..if it is start the sound effect and disable the wheel rotation
	{
		if (myDoor.activeInHierarchy)
		{
			if (!soundPlaying)
			{
                manager.Play(audioClip, false); 
                soundPlaying = true; 
			}

			for (int i = 0; i < ferrisWheelElements.Length; i++)
				ferrisWheelElements[i].shouldRotate = false;
		}
	}


	/// <summary>
	/// Disabling resets the sound flag and restarts the wheel, doubling the z speed before round 2
	/// and halving it from round 2 on, so the speed compounds across repeated disables.
	/// </summary>
	void OnDisable()//we are dependent on the loop that happenes when the plane is spun
	{
		soundPlaying = false;

		for (int i = 0; i < ferrisWheelElements.Length; i++)
		{
			ferrisWheelElements[i].shouldRotate = true;
			if (tapGame.currentRound < 2)
				ferrisWheelElements[i].rotationAxis.z *= 2f;
			else if (tapGame.currentRound >= 2)
				ferrisWheelElements[i].rotationAxis.z /= 2f;
		}
	}
}
