// Stand-in for the Unity engine (the host program, not rebuilt): pointer and key input as the host
// gives it (Host.Press, Move, Release, PressKey), the screen and the orthographic camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// The host has a mouse and no touch screen; the pointer's presses and releases, and keys let
    /// go, last one frame.
    /// </summary>
    public static class Input
    {
        internal static Vector3 pointer;
        internal static bool held;
        internal static bool pressed;
        internal static bool released;
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Vector3 mousePosition
        {
            get { return pointer; }
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && released;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        internal static void EndFrame()
        {
            pressed = false;
            released = false;
            keysUp.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get { return 1000; } }
        public static int height { get { return 1000; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x - Screen.width / 2f) * unit, center.y + (position.y - Screen.height / 2f) * unit, center.z + position.z);
        }
    }
}
