using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Follows the pointer in world space from a press on its tapArea until the pointer is let go.
    /// </summary>
    public class Draggable : Tap
    {
        private static Draggable dragged;

        [SerializeField] private float speed = 0.2f;
        [SerializeField] private bool canDragMultiple = true;

        public bool IsDragging { get; private set; }

        /// <summary>
        /// The fraction of the way that items move back or onto their targets each frame.
        /// </summary>
        public float Speed
        {
            get { return speed; }
        }

        /// <summary>
        /// When false, no drag starts while another Draggable is dragged.
        /// </summary>
        public bool CanDragMultiple
        {
            get { return canDragMultiple; }
            set { canDragMultiple = value; }
        }

        protected override void Update()
        {
            base.Update();

            if (IsDragging)
            {
                if (TapUtils.IsDown())
                {
                    Vector2 pointer = TapUtils.GetWorldTapPosition();
                    transform.position = new Vector3(pointer.x, pointer.y, transform.position.z);
                }
                else
                {
                    OnTapReleased();
                }
            }
        }

        protected override void OnTap()
        {
            if (canDragMultiple || dragged == null || !dragged.IsDragging)
            {
                base.OnTap();
                IsDragging = true;
                dragged = this;
            }
        }

        public void OnTapReleased()
        {
            IsDragging = false;
        }
    }
}
