using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// Class checks when a <c>DraggableOutOfBounds</c> is destroyed. 
/// </summary>
/// <remarks>
/// After a <c>DraggableOutOfBounds</c> is destroyed a animation plays will complete the game board.
/// </remarks>
public class OutOfBoundsGame : MonoBehaviour
{
    [SerializeField] private AnimationController animationController;
    [SerializeField] private float delay;
    [SerializeField] private string completionAnimation;
    [SerializeField] private List<DraggableOutOfBounds> draggableOutOfBounds = new List<DraggableOutOfBounds>();
    
    private void Start()
    {
        for (int i = 0; i < draggableOutOfBounds.Count; i++)
        {
            // Every element must subscribe here, since DraggableOutOfBounds only leaves when
            // someone listens.
            draggableOutOfBounds[i].onDestroy += OnDestroyDraggableElement;
        }
    }

    private void OnDestroyDraggableElement(DraggableOutOfBounds value)
    {
        Debug.Log("[GameBoard13CompletionChecker] onDestroy called on element: " + value);
        // Completion plays once the last element is removed; a repeat call on an empty list would
        // play it again.
        draggableOutOfBounds.Remove(value);

        if (draggableOutOfBounds.Count <= 0)
        {
            animationController.Play(completionAnimation);
            // Only the last element is unsubscribed, the others stay subscribed.
            value.onDestroy -= OnDestroyDraggableElement;
        }
    }
}
