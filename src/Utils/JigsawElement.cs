/*
 * Each frame, a locked piece glides to its target, a dragged piece is checked for closeness, and
 * any other piece glides back to its start; coming within range while dragged locks it for good
 * and turns its Draggable off.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A jigsaw piece: placed by OnSpawned, dragged, and locked onto its target once it comes within
    /// maxDistanceFromTarget; let go elsewhere, it moves back to where it was placed.
    /// </summary>
    public class JigsawElement : SpawnableInventoryItem
    {
        [SerializeField] private Draggable draggable;
        [SerializeField] private Transform target;
        [SerializeField] private float maxDistanceFromTarget;
        [SerializeField] private AudioAsset lockSound;

        private bool isLocked;
        private Vector3 startPosition;

        protected void Awake()
        {
            startPosition = transform.position;
            // Draggable's static last-dragged field is shared by every Draggable, so this piece
            // won't start a drag while another still drags.
            draggable.CanDragMultiple = false;
        }

        public override void OnSpawned(Transform point)
        {
            base.OnSpawned(point);
            startPosition = point.position;
        }

        protected void Update()
        {
            if (isLocked)
            {
                transform.position = Vector3.Lerp(transform.position, target.position, draggable.Speed);
            }
            else if (draggable.IsDragging)
            {
                // Squared distances compared: with maxDistanceFromTarget 0.5 the piece locks under
                // 0.25.
                if (DistanceUtils.GetDistance2(transform.position, target.position) < maxDistanceFromTarget * maxDistanceFromTarget)
                {
                    isLocked = true;
                    // Ends the drag so Draggable stops moving the piece to the pointer.
                    draggable.OnTapReleased();
                    draggable.enabled = false;
                    if (lockSound != null)
                    {
                        Dependencies.Get<AudioManager>().Play(lockSound, false);
                    }
                }
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, startPosition, draggable.Speed);
            }
        }
    }
}
