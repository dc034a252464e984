/*
 * At start, mutes the music and SFX mixer groups to -80 dB when their PlayerPrefs flags equal 1,
 * which means off.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundStartSetup : MonoBehaviour {
	[SerializeField]
	private AudioMixer audioMixer;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("MusicVolume") == 1)
			audioMixer.SetFloat ("MusicGroup", -80f);
		if (PlayerPrefs.GetInt ("SFXVolume") == 1)
			audioMixer.SetFloat ("SFXGroup", -80f);
	}
}
