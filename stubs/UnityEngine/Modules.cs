// Stand-in for the Unity engine (the host program, not rebuilt): the UI, audio mixer and scene
// management modules that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// The load takes place at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        internal static void OnLoaded(string scene)
        {
            if (sceneLoaded != null)
            {
                sceneLoaded(new Scene { name = scene }, LoadSceneMode.Single);
            }
        }

        internal static void Reset()
        {
            sceneLoaded = null;
        }
    }
}
