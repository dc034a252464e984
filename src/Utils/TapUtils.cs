using UnityEngine;

namespace Utils
{
    public static class TapUtils
    {
        /// <summary>
        /// The first touch, else the mouse, in world space through the main camera.
        /// </summary>
        public static Vector2 GetWorldTapPosition()
        {
            return Camera.main.ScreenToWorldPoint(GetUITapPosition());
        }

        /// <summary>
        /// The first touch, else the mouse, on the screen.
        /// </summary>
        public static Vector2 GetUITapPosition()
        {
            return Input.touchCount > 0 ? Input.touches[0].position : (Vector2)Input.mousePosition;
        }

        public static bool IsDown()
        {
            return Input.touchCount > 0 || Input.GetMouseButton(0);
        }

        /// <summary>
        /// True while the pointer is down inside the bounds.
        /// </summary>
        public static bool OnTap(Bounds bounds, Vector2 position)
        {
            return IsDown() && bounds.Contains(new Vector3(position.x, position.y, bounds.center.z));
        }
    }
}
