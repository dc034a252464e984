using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Utils
{
    /// <summary>
    /// Fades a full-screen overlay to a target alpha over some seconds and reports its arrival.
    /// </summary>
    public class Fade
    {
        public delegate void OnFadeComplete();
        public event OnFadeComplete onFadeCompleteEvent;

        private Image overlay;

        /// <summary>
        /// With keepOnLoad the overlay outlives a scene load, so a fade out can end in the next scene.
        /// </summary>
        public void Start(float targetAlpha, float seconds, bool keepOnLoad)
        {
            if (overlay == null)
            {
                overlay = new GameObject("Fade").AddComponent<Image>();
                overlay.color = new Color(0, 0, 0, 0);
            }
            if (keepOnLoad)
            {
                Object.DontDestroyOnLoad(overlay.gameObject);
            }
            overlay.StartCoroutine(FadeTo(targetAlpha, seconds));
        }

        private IEnumerator FadeTo(float targetAlpha, float seconds)
        {
            float startAlpha = overlay.color.a;
            for (float time = 0; time < seconds; time += Time.deltaTime)
            {
                overlay.color = new Color(0, 0, 0, Mathf.Lerp(startAlpha, targetAlpha, time / seconds));
                yield return null;
            }
            overlay.color = new Color(0, 0, 0, targetAlpha);
            if (onFadeCompleteEvent != null)
            {
                onFadeCompleteEvent();
            }
        }

        public void Dispose()
        {
            Object.Destroy(overlay.gameObject);
        }
    }
}
