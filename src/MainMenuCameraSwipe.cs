using UnityEngine;

/// <summary>
/// While enabled, dragging the pointer moves the menu camera sideways, between minX and maxX.
/// </summary>
public class MainMenuCameraSwipe : MonoBehaviour {
	[SerializeField]
	private Camera menuCamera;
	[SerializeField]
	private float minX;
	[SerializeField]
	private float maxX;

	private bool wasDown;
	private Vector2 lastPosition;

	void Update()
	{
		Vector2 position = Utils.TapUtils.GetUITapPosition();
		bool down = Utils.TapUtils.IsDown();
		if (down && wasDown)
		{
			// The pointer's world movement, measured at the same camera position.
			float deltaX = menuCamera.ScreenToWorldPoint(lastPosition).x - menuCamera.ScreenToWorldPoint(position).x;
			Vector3 cameraPosition = menuCamera.transform.position;
			cameraPosition.x = Mathf.Clamp(cameraPosition.x + deltaX, minX, maxX);
			menuCamera.transform.position = cameraPosition;
		}
		wasDown = down;
		lastPosition = position;
	}
}
