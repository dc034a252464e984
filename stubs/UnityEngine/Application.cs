// Stand-in for the Unity engine (the host program, not rebuilt): saved values, resources read from
// the Resources folder beside the build, the application's requests to the device, the log, and the
// engine's assets and components that the scripts use (sprites, colliders, audio).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Saved values, kept for the host's run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Writes nothing: values stay in memory for this run only, unlike Unity, which stores them
        /// across sessions.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    /// <summary>
    /// Loads NAME.txt as a TextAsset and NAME.prefab as a game object of that name.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset(File.ReadAllText(file + ".txt")) { name = path };
            }
            if (File.Exists(file + ".prefab"))
            {
                return new GameObject(path, true);
            }
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object loaded = Load(path);
            return systemTypeInstance.IsInstanceOfType(loaded) ? loaded : null;
        }
    }

    public enum SystemLanguage
    {
        ChineseSimplified, ChineseTraditional, Danish, Dutch, English, Finnish, French, German, Greek, Indonesian,
        Italian, Japanese, Korean, Norwegian, Portuguese, Russian, Spanish, Swedish, Thai, Turkish, Vietnamese, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Fixed at English here, while Unity reads the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;

        public static void Quit()
        {
            // Only records the request, unlike Unity, which closes the player.
            Host.QuitAsked = true;
        }

        public static void OpenURL(string url)
        {
            // Records the URL instead of opening it as Unity does.
            Host.OpenedURL = url;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public class WWW
    {
        /// <summary>
        /// A space becomes '+'.
        /// </summary>
        public static string EscapeURL(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool enabled = true;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// A box of that size about the object's position.
        /// </summary>
        public Bounds bounds
        {
            // Ignores the object's scale and any collider offset, which Unity's bounds take in.
            get { return new Bounds(transform.position, size); }
        }

        public bool OverlapPoint(Vector2 point)
        {
            return bounds.Contains(new Vector3(point.x, point.y, transform.position.z));
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Only sets the flag, and no sound plays, unlike Unity.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
