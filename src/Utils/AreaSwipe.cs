using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Counts a swipe each time the pointer, held inside the enabled swipeArea, has moved
    /// swipeDistance in world units.
    /// </summary>
    public class AreaSwipe : MonoBehaviour
    {
        [SerializeField] private Collider2D swipeArea;
        [SerializeField] private float swipeDistance = 1;
        [SerializeField] private AudioAsset swipeSound;

        private bool holding;
        private Vector2 lastPosition;

        /// <summary>
        /// True from the first swipe until the pointer is let go or leaves the area.
        /// </summary>
        public bool SwipeValid { get; private set; }

        protected virtual void Update()
        {
            Vector2 position = TapUtils.GetWorldTapPosition();
            if (!swipeArea.enabled || !TapUtils.OnTap(swipeArea.bounds, position))
            {
                holding = false;
                SwipeValid = false;
            }
            else if (!holding)
            {
                holding = true;
                lastPosition = position;
            }
            else if (Vector2.Distance(lastPosition, position) >= swipeDistance)
            {
                SwipeValid = true;
                Vector2 delta = position - lastPosition;
                lastPosition = position;
                OnAreaSwipe(delta);
            }
        }

        protected virtual void OnAreaSwipe(Vector2 delta)
        {
        }

        protected void PlaySound()
        {
            if (swipeSound != null)
            {
                Dependencies.Get<AudioManager>().Play(swipeSound, false);
            }
        }
    }
}
