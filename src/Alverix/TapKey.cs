/*
 * A tappable key that bobs up and down around its starting height and raises onKeyTapped when
 * tapped.
 */
using UnityEngine;
using Utils;

namespace Alverix
{
    public class TapKey : Tap
    {
        [SerializeField] private float moveY;
        [SerializeField] private float moveSpeed;

        private float standardY;
        private int moveDirection;

        public delegate void OnKeyTapped(TapKey value);
        public event OnKeyTapped onKeyTapped;

        private void Start()
        {
            standardY = transform.position.y;
            moveDirection = 1;
        }
        protected override void Update()
        {
            base.Update();

            // Direction flips only after the key has left the band, so it can overshoot by up to
            // one step: with standardY 0, moveY 1 and speed 0.3 it goes 0.9, 1.2, then flips back
            // to 0.9.
            if (transform.position.y > standardY + moveY || transform.position.y < standardY - moveY)
            {
                 moveDirection *= -1;
            }

            transform.position += new Vector3(0, 1, 0) * moveDirection * moveSpeed;
        }
        protected override void OnTap()
        {
            base.OnTap();

            if (onKeyTapped != null)
            {
                onKeyTapped(this);
            }
        }
    }
}
