using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// Class handles the completion of the gameboard. 
    /// </summary>
    /// <remarks>
    /// This class initializes all there is to know about the gameboard. 
    /// </remarks>
    public class Gameboard16 : MonoBehaviour
    {
        [SerializeField] private Collider2D chestCollider;
        [SerializeField] private AnimationController animationController;
        [SerializeField] private Sprite keySprite;
        [SerializeField] private int delay;
        [SerializeField] private string[] chestAnimationKeys;
        [SerializeField] private List<TapKey> tapKeys;
        [SerializeField] private List<DraggableKey> draggableContainerKeys;
        [SerializeField] private List<SpotChecker> spotCheckers;
        [SerializeField] private Collider2D[] plankColliders;
        [SerializeField] private SpriteRenderer[] keyContainers;
        [SerializeField] private Collider2D[] keyContainerColliders;
        
        private int keyCounter;
        private int animationCounter;

        private void Start()
        {
            foreach (TapKey t in tapKeys)
            {
                // Subscribing in Start means keys tapped before that are missed.
                t.onKeyTapped += AddKey;
            }

            foreach (SpotChecker s in spotCheckers)
            {
                s.onSpotChecked += RemoveSpot;
            }
        }
        /// <summary>
        /// Adds sprite to the <c>key container sprite</c>, if the key is in the <c>tapKeys</c> list.
        /// </summary>
        /// <param name="key"></param>
        private void AddKey(TapKey key)
        {
            if (tapKeys.Contains(key))
            {
                // keyCounter fills the containers in order, so keyContainers needs one slot per
                // tap key.
                keyContainers[keyCounter].sprite = keySprite;
                key.gameObject.SetActive(false);
                // Removing the key means a second tap from it is ignored by the Contains check.
                tapKeys.Remove(key);

                if (tapKeys.Count <= 0)
                {
                    EnablePlankRemoval();
                }

                keyCounter++;
            }
        }
        /// <summary>
        /// Checks if the <c>spot</c> is removed.
        /// </summary>
        /// <param name="spot"></param>
        private void RemoveSpot(SpotChecker spot)
        {
            spotCheckers.Remove(spot);

            if (spotCheckers.Count <= 0)
            {
                // All spots gone unlocks the key containers and the chest.
                EnableKeys();
            }
        }
        /// <summary>
        /// Enables <c>plankColliders</c> for removing
        /// </summary>
        private void EnablePlankRemoval()
        {
            foreach (Collider2D collider in plankColliders)
            {
                collider.enabled = true;
            }
        }
        /// <summary>
        /// Enables the <c>keyConatinerColliders</c> for removing.
        /// </summary>
        private void EnableKeys()
        {
            for (int i = 0; i < keyContainerColliders.Length; i++)
            {
                // draggableContainerKeys must be at least as long as keyContainerColliders, with
                // matching order.
                draggableContainerKeys[i].onChestEnter += KeyInChest;
                keyContainerColliders[i].enabled = true;
            }

            chestCollider.enabled = true;
        }
        /// <summary>
        /// Checks if a key is in the <c>draggableContainerKeys</c> and 
        /// if a animation needs to play on the <c>chestAnimationKeys</c>.
        /// </summary>
        /// <param name="key"></param>
        private void KeyInChest(DraggableKey key)
        {
            if (draggableContainerKeys.Contains(key))
            {
                key.gameObject.SetActive(false);
                // One chest animation is played per key and one more on completion, so
                // chestAnimationKeys needs keys count plus one entries.
                animationController.Play(chestAnimationKeys[animationCounter]);
                animationCounter++;
                draggableContainerKeys.Remove(key);

                if (draggableContainerKeys.Count <= 0)
                {
                    // delay is whole seconds; the method is found by name.
                    Invoke("CompleteGameboard", delay);
                    
                }
            }
        }
        /// <summary>
        /// Completes the gameboard by calling the last animation in the <c>chestAnimationKeys</c>.
        /// </summary>
        private void CompleteGameboard()
        {
            animationController.Play(chestAnimationKeys[animationCounter]);
        }
    }
}
