using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Calls OnTap when the pointer is pressed inside the enabled tapArea.
    /// </summary>
    public class Tap : MonoBehaviour
    {
        [SerializeField] protected Collider2D tapArea;
        [SerializeField] protected bool convertToWorldPoint = true;
        [SerializeField] private AudioAsset tapSound;

        protected virtual void Update()
        {
            Vector2 tapPosition = convertToWorldPoint ? TapUtils.GetWorldTapPosition() : TapUtils.GetUITapPosition();
            if (Input.GetMouseButtonDown(0) && tapArea.enabled && TapUtils.OnTap(tapArea.bounds, tapPosition))
            {
                OnTap();
            }
        }

        /// <summary>
        /// Plays the tap sound when one is set.
        /// </summary>
        protected virtual void OnTap()
        {
            if (tapSound != null)
            {
                Dependencies.Get<AudioManager>().Play(tapSound, false);
            }
        }

        protected virtual void Reset()
        {
            tapArea = GetComponent<Collider2D>();
        }
    }
}
