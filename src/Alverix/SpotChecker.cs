/*
 * Raises onSpotChecked when its dragged object moves far enough from where it started.
 */
using UnityEngine;
using Utils;

namespace Alverix
{
    public class SpotChecker : MonoBehaviour
    {
        [SerializeField] private int rangeTillRemoved;
        [SerializeField] private Draggable myDraggable;

        private Vector3 oldPosition;

        public delegate void OnSpotChecked(SpotChecker value);
        public event OnSpotChecked onSpotChecked;

        private void Start()
        {
            oldPosition = transform.position;
        }

        private void Update()
        {
            if (myDraggable.IsDragging)
            {
                // Distance is measured from the Start position and must be strictly greater: with
                // range 2, a spot 2.5 units away fires and one exactly 2 away does not; it fires
                // again every frame while still dragged beyond the range.
                if (Vector3.Distance(oldPosition, transform.position) > rangeTillRemoved)
                {
                    if (onSpotChecked != null)
                    {
                        onSpotChecked(this);
                    }
                }
            }
        }
    }
}
