using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Clicked by a press and release on its collider that moved no more than wiggleRoom pixels, so a
    /// swipe is no click. With a parentalLock the click goes on only after the right answer.
    /// </summary>
    public class Button : MonoBehaviour
    {
        [SerializeField] protected ParentalLock parentalLock;
        [SerializeField] protected float wiggleRoom = 10;
        [SerializeField] private AudioAsset clickSound;

        private Collider2D buttonCollider;
        private bool pressed;
        private Vector2 pressPosition;

        protected virtual void Awake()
        {
            buttonCollider = GetComponent<Collider2D>();
        }

        private void Update()
        {
            bool onButton = buttonCollider.OverlapPoint(TapUtils.GetWorldTapPosition());
            if (Input.GetMouseButtonDown(0))
            {
                pressed = onButton;
                pressPosition = TapUtils.GetUITapPosition();
            }
            else if (Input.GetMouseButtonUp(0) && pressed)
            {
                pressed = false;
                if (onButton && Vector2.Distance(pressPosition, TapUtils.GetUITapPosition()) <= wiggleRoom)
                {
                    Click();
                }
            }
        }

        /// <summary>
        /// The lock drops its listeners each time it closes, so the click listens again each time.
        /// </summary>
        private void Click()
        {
            if (parentalLock != null)
            {
                parentalLock.onAnswerCorrect += AnswerCorrect;
                parentalLock.DisplayParentalLock();
            }
            else
            {
                OnClick();
            }
        }

        private void AnswerCorrect()
        {
            parentalLock.DisplayParentalLock();
            OnClick();
        }

        /// <summary>
        /// Plays the click sound when one is set.
        /// </summary>
        protected virtual void OnClick()
        {
            if (clickSound != null)
            {
                Dependencies.Get<AudioManager>().Play(clickSound, false);
            }
        }
    }
}
