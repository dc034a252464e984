using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A sound that AudioManager plays, known by its name.
    /// </summary>
    public class AudioAsset : ScriptableObject
    {
        public AudioClip clip;
    }
}
