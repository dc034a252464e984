using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace Alverix
{
    /// <summary>
    /// Class checks if you can remove a <c>DirtSpot</c>.
    /// </summary>
    /// <remarks>
    /// Activates the gameboard when the <c>IntroCompleted</c> animation is done playing.
    /// Activates <c>CompleteGameboard</c> after a delay when the <c>dirtSpots</c> list is empty.
    /// </remarks>
    public class SwipeConditionWhale : MonoBehaviour
    {
        [SerializeField] private LocalEvents localEvent;
        [SerializeField] private AnimationController animationController;
        [SerializeField] private List<DirtSpot> dirtSpots;
        [SerializeField] private SlotsChanger slotChanger;
        [SerializeField] private string completeAnimation;
        [SerializeField] private int delay;
        [SerializeField] private GameObject sponge;
        [SerializeField] private GameObject draggableSponge;

        /// <summary>
        /// Adds listener <c>RemoveDirt</c> to <c>dirtSpots</c> when this game starts.
        /// </summary>
        private void Start()
        {
            foreach (DirtSpot d in dirtSpots)
            {
                // Subscribed in Start, while the listener for the intro is set in OnEnable, which
                // runs earlier.
                d.onRemoveDirt += RemoveDirt;
            }
        }
        /// <summary>
        /// Adds <c>AnimationStopEvents</c> on enable.
        /// </summary>
        protected void OnEnable()
        {
            localEvent.AddListener<AnimationStopEvent>(AnimationStopEvents);
        }
        /// <summary>
        /// Remvoes <c>AnimationStopEvents</c> on disable.
        /// </summary>
        protected void OnDisable()
        {
            localEvent.RemoveListener<AnimationStopEvent>(AnimationStopEvents);
        }
        /// <summary>
        /// Evaluates <c>evt.Key</c> of <c>AnimationStopEvent</c> 
        /// </summary>
        /// <see cref="AnimationStopEvent"/> 
        /// <param name="evt"></param>
        private void AnimationStopEvents(AnimationStopEvent evt)
        {
            switch (evt.Key)
            {
                case "IntroCompleted":
                    // The spots are activated only after the intro animation stops, so they cannot
                    // be swiped during it.
                    InitGameboard();
                    break;
            }
        }
        private void InitGameboard()
        {
            foreach (DirtSpot d in dirtSpots)
            {
                d.gameObject.SetActive(true);
            }
            sponge.SetActive(false);
            draggableSponge.SetActive(true);
        }
        /// <summary>
        /// Evaluates all <c>dirtSpots</c> in the list. Remvoes <c>dirtSpot</c> if swiped.
        /// Checks if the completion animation needs to play.
        /// </summary>
        /// <param name="dirtSpot"></param>
        /// <see cref="Utils.AnimationController"/>
        private void RemoveDirt(DirtSpot dirtSpot)
        {
            // Reveals the spine attachment for this spot before it is hidden.
            slotChanger.ActivateSlot(dirtSpot.SpineSlot, dirtSpot.SpineAttachment, dirtSpot);
            dirtSpot.gameObject.SetActive(false);
            // Removal keeps the count accurate; an already removed spot only changes nothing here.
            dirtSpots.Remove(dirtSpot);

            if (dirtSpots.Count <= 0)
            {
                // delay is whole seconds; GameCompleted is found by name.
                Invoke("GameCompleted", delay);
            }
        }
        /// <summary>
        /// Complete the gameboard by animating the <c>completeAnimation</c>.
        /// </summary>
        /// <see cref="Utils.AnimationController"/>
        private void GameCompleted()
        {
            animationController.Play(completeAnimation);
        }
    }
}
