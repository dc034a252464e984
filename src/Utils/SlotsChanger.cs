using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Shows attachments on the slots of its skeleton.
    /// </summary>
    public class SlotsChanger : MonoBehaviour
    {
        [SerializeField] private SkeletonAnimation skeletonAnimation;

        /// <summary>
        /// Shows the attachment on the slot, for the spot that revealed it.
        /// </summary>
        public void ActivateSlot(string slot, string attachment, MonoBehaviour spot)
        {
            Debug.Log("[SlotsChanger] " + spot.name + " shows " + attachment + " on " + slot);
            skeletonAnimation.Skeleton.SetAttachment(slot, attachment);
        }
    }
}
