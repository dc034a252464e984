/*
 * Plays sounds through AudioSources added to its own GameObject, one per asset name, so a later
 * Play or Stop with that name reaches the same source, and playing again restarts the clip.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Plays each AudioAsset on an AudioSource of its own, found again by the asset's name.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        private readonly Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

        public void Play(AudioAsset asset, bool loop)
        {
            AudioSource source;
            // Assets sharing a name share a source, so the later Play replaces the earlier clip.
            if (!sources.TryGetValue(asset.name, out source))
            {
                source = gameObject.AddComponent<AudioSource>();
                sources[asset.name] = source;
            }
            source.clip = asset.clip;
            source.loop = loop;
            source.Play();
        }

        public void Stop(string assetName)
        {
            AudioSource source;
            if (sources.TryGetValue(assetName, out source))
            {
                source.Stop();
            }
        }
    }
}
