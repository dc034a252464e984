using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A Tap known by its tapID that shows its attachmentKey on its slot of the skeleton when tapped.
    /// </summary>
    public class TapElement : Tap
    {
        [SerializeField] protected int tapID;
        [SerializeField] protected string attachmentKey;
        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SerializeField] private string slot;

        protected override void OnTap()
        {
            base.OnTap();
            skeletonAnimation.Skeleton.SetAttachment(slot, attachmentKey);
        }
    }
}
