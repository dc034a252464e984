using Utils;
using UnityEngine;
using DarkTonic.MasterAudio;

public class CarouselButtonCycle : MonoBehaviour 
{
	[SerializeField]
	AnimationController controller;

	[SerializeField]
	string[] keys;

	/// <summary>
	/// First run comes five seconds after Awake, then every ten seconds.
	/// </summary>
	protected void Awake()//repeat method every ten seconds for some button animations
	{
		InvokeRepeating ("PlayRandomAnimation", 5f, 10f);
	}

	private void PlayRandomAnimation()
	{
		// The int overload of Range excludes the max, so every key can be picked; an empty keys
		// array would throw here.
		int index = UnityEngine.Random.Range(0,keys.Length);
		controller.Play(keys[index]);
	}
}
