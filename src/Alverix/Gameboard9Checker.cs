using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// Class checks if the gameboard is completed.
    /// </summary>
    /// <remarks>
    /// Class Adds listener <c>CompleteGameboard</c> to <c>onRemoveDirt</c> event.
    /// </remarks>
    public class Gameboard9Checker : MonoBehaviour
    {
        [SerializeField] private DirtSpot rock;
        [SerializeField] private string completeAnim;
        [SerializeField] private AnimationController animController;
        [SerializeField] private Collider2D col;

        private void Start()
        {
            // The collider stays off for 3 seconds after start so the rock cannot be swiped at
            // once.
            col.enabled = false;
            rock.onRemoveDirt += CompleteGameboard;
            Invoke("EnableCollider", 3);
        }

        private void EnableCollider()
        {
            col.enabled = true;
        }
        /// <summary>
        /// Completes the gameboard by playing the <c>completeAnim</c>.
        /// </summary>
        /// <param name="dirt"></param>
        private void CompleteGameboard(DirtSpot dirt)
        {
            animController.Play(completeAnim);
            // Disables the collider so the rock cannot trigger completion again.
            col.enabled = false;
        }
    }
}
