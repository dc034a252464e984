using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

/// <summary>
/// A music or effects toggle button; its state is stored in PlayerPrefs, where 1 means off and 0 or
/// a missing key means on.
/// </summary>
public class SoundSettings : MonoBehaviour {
	[SerializeField]
	private Image image; //the setting image (the image attached to the button)
	private bool hasOffSprite; //if the code needs to switch sprited or if it can just change colors
	[SerializeField]
	private Sprite settingOff; //the sprite that will apper when the setting is off
	[SerializeField]
	private Sprite settingOn; //the sprite that will appear when the setting is on
	[SerializeField]
	private Color colorIfOff; //used if there is no seperat sprite for when the setting is off
	[SerializeField]
	private bool music; //if true this is a music setting, if false it is a sfx setting
	[SerializeField]
	private AudioMixer audioMixer; //the audiomixer

	private bool isOn = true;

	/// <summary>
	/// Decided in Awake so Start and ChangeSetting know whether to swap sprites or tint the image.
	/// </summary>
	private void Awake()
	{
		if (settingOff != null)
			hasOffSprite = true;
	}

	/// <summary>
	/// Only redraws the button; the mixer volume at launch is set by SoundStartSetup.
	/// </summary>
	private void Start()
	{
		if (music) //if this is a music switch
		{
			// GetInt returns 0 for a missing key, so a fresh install starts with music on.
			if (PlayerPrefs.GetInt ("MusicVolume") == 1) //if playerprefs say it should be off
			{
				if (hasOffSprite) //change to off
					image.sprite = settingOff;
				else
					image.color = colorIfOff;
				isOn = false;
			}
		}
		else //if this is a sfx switch
		{
			if (PlayerPrefs.GetInt ("SFXVolume") == 1) //if playerprefs say it should be off
			{
				if (hasOffSprite) //change to off
					image.sprite = settingOff;
				else
					image.color = colorIfOff;
				isOn = false;
			}
		}
	}

	public void ChangeSetting()
	{
		if (isOn) //if the switch is on, turn it off
		{
			isOn = false;
			if (hasOffSprite) //switch to off sprite
				image.sprite = settingOff;
			else //if no sprites given change collor instead
				image.color = colorIfOff;

			if (music) //save settings and edit volume at runtime
			{
				PlayerPrefs.SetInt ("MusicVolume", 1); //the sound will be off when openting the app again
				// -80 dB is the floor of a Unity AudioMixer, which makes the group silent.
				audioMixer.SetFloat ("MusicGroup", -80f); //edit volume to -80db
			}
			else
			{
				PlayerPrefs.SetInt ("SFXVolume", 1); //sound will now be off when openting the app again
				audioMixer.SetFloat ("SFXGroup", -80f); //edit volume to -80db
			}
		}
		else //if the switch is off, turn it on
		{
			// Both sprite and colour are reset because the off state may have used either one.
			isOn = true;
			image.sprite = settingOn; //change the sprite
			image.color = Color.white; //change color if it was off

			if (music) 
			{
				PlayerPrefs.SetInt ("MusicVolume", 0); //the sound will be on when openting the app again
				// 0 dB plays the group at its normal mixer level.
				audioMixer.SetFloat ("MusicGroup", 0f); //edit volume to 0db
			}
			else 
			{
				PlayerPrefs.SetInt ("SFXVolume", 0); //sound will be on when openting the app again
				audioMixer.SetFloat ("SFXGroup", 0f); //edit volume to 0db
			}
		}
	}
}
