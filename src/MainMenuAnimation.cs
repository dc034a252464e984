using UnityEngine;

/// <summary>
/// Plays a level button's normal or completed animation.
/// </summary>
public class MainMenuAnimation : MonoBehaviour {
	[SerializeField]
	private Utils.AnimationController controller;
	[SerializeField]
	private string normalKey;
	[SerializeField]
	private string completedKey;

	public void ChangeAnimation(bool completed)
	{
		controller.Play(completed ? completedKey : normalKey);
	}
}
