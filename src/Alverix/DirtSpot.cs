using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// Class handles the behviour of removing a <c>Gameboard9_DirtSpot</c>.
    /// </summary>
    /// <remarks>
    /// This class also contains the method to check how many times a
    /// player needs to swipe to reveal the <c>SpineAttachment</c>
    /// </remarks>
    /// <see cref="Utils.AreaSwipe"/>
    public class DirtSpot : AreaSwipe
    {
        [SerializeField] private string spineSlot;
        [SerializeField] private string spineAttachment;
        [SerializeField] private int swipesRequired;
        [SerializeField] private Draggable draggable;

        private int currentSwipeCount;

        public string SpineSlot { get { return spineSlot; } }
        public string SpineAttachment { get { return spineAttachment; } }

        public delegate void OnDirtSpotSwiped(DirtSpot value);
        public event OnDirtSpotSwiped onRemoveDirt;

        /// <summary>
        /// Checks If the <c>swipesRequired</c> is greater than <c>currentSwipeCount</c>, and if draggable is not empty.
        /// </summary>
        /// <param name="delta"></param>
        protected override void OnAreaSwipe(Vector2 delta)
        {
            // With a draggable set, swipes count only while it is being dragged, e.g. while the
            // sponge is held.
            if (draggable != null)
            {
                if (draggable.IsDragging)
                {
                    // One swipe more than swipesRequired is needed: with 3 required, swipes one to
                    // three only count and the fourth removes the spot.
                    if (currentSwipeCount >= swipesRequired && onRemoveDirt != null)
                    {
                        onRemoveDirt(this);
                        // play a sound
                        this.PlaySound();
                        // Debug statement for showing if a swipe was correct
                        Debug.Log("swiped!" + currentSwipeCount);
                    }
                    else
                    {
                        currentSwipeCount++;
                    }
                }
            }
            else
            {
                // Without a draggable, every swipe counts the same way.
                if (currentSwipeCount >= swipesRequired && onRemoveDirt != null)
                {
                    onRemoveDirt(this);
                    //play a sound
                    this.PlaySound();
                }
                else
                {
                    currentSwipeCount++;
                }
            }            
        }
    }
}
