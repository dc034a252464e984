using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// Hides the pearl under one of the oysters, whose tapIDs are their places in the list, and
    /// completes the gameboard when that oyster is tapped.
    /// </summary>
    public class OysterPearlFinder : MonoBehaviour
    {
        [SerializeField] private OysterElement[] oysters;
        [SerializeField] private string pearlAttachment;
        [SerializeField] private string emptyAttachment;
        [SerializeField] private AnimationController animationController;
        [SerializeField] private string completeAnimation;

        private int pearlTapID;

        private void Start()
        {
            pearlTapID = Random.Range(0, oysters.Length);
            for (int i = 0; i < oysters.Length; i++)
            {
                oysters[i].SetAttachmentKey = i == pearlTapID ? pearlAttachment : emptyAttachment;
            }
        }

        public void HandleTapElement(int tapID)
        {
            if (tapID == pearlTapID)
            {
                animationController.Play(completeAnimation);
            }
        }
    }
}
