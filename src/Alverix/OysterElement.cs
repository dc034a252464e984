/*
 * A tap element that, after the base tap handling, forwards its tapID to the assigned
 * OysterPearlFinder; SetAttachmentKey reads and writes the inherited attachmentKey.
 */
using UnityEngine;
using Utils;
namespace Alverix
{
    public class OysterElement : TapElement
    {
        [SerializeField] private OysterPearlFinder oysterPearlFinder;
        public string SetAttachmentKey { get => attachmentKey; set => attachmentKey = value; }

        protected override void OnTap()
        {
            base.OnTap();
            HandleTap();
        }

        private void HandleTap()
        {
            if (oysterPearlFinder != null)
            {
                oysterPearlFinder.HandleTapElement(tapID);
            }
        }
    }
}
