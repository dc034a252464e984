using UnityEngine;
using Utils;
/// <summary>
/// Class handles the <c>DraggableOutOfbounds</c> behaviours while dragging.
/// </summary>
/// <remarks>
/// Checks if the dragAble is going out of bounds while being dragged and 
/// let the dragAble follow your finger with the <c>outOfBoundMovement</c>.
/// Once it has reached the end of the world, the dragAble will be destroyed.
/// </remarks>
/// <see cref="Utils.Draggable"/>
public class DraggableOutOfBounds : Draggable
{
    [SerializeField] private Vector2 boundsTopRight;
    [SerializeField] private Vector2 boundsBottomLeft;
    [SerializeField] private bool goOutOfScreen;
    [SerializeField] private float outOfBoundMovementSpeed;
    [SerializeField] private MonoBehaviour behaviourToDeactivate;

    private bool isGoingOutOfScreen;
    private Vector3 movement;
    
    public delegate void OnDestroy(DraggableOutOfBounds value);
    public event OnDestroy onDestroy;

    #region Unity base methods (Update, FixedUpdate)
    /// <summary>
    /// Checks if Dragging is true.
    /// Checks if the DragAble is going out of bounds to deactivate the <c>Draggable</c> and let the dragAble follow the users finger.
    /// Checks if the dragAble has reached the end of the world, to destroy the dragAble.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (IsDragging)
        {
            Vector2 mousePos;
            // The first touch wins over the mouse when any finger is down.
            if (Input.touchCount != 0)
            {
                mousePos = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
            }
            else
            {
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }

            // Reaching or passing any edge of the rectangle counts as out of bounds.
            if (mousePos.x >= boundsTopRight.x || mousePos.x <= boundsBottomLeft.x || mousePos.y >= boundsTopRight.y || mousePos.y <= boundsBottomLeft.y)
            {
                // Without a subscriber the element is never thrown out and keeps being dragged.
                if (onDestroy != null)
                {
                    onDestroy(this);
                    
                    // Releases the drag and disables tapping so it cannot be grabbed again while
                    // flying away.
                    OnTapReleased();
                    tapArea.enabled = false;
                    isGoingOutOfScreen = true;
                    
                    // This movement is calculated from the main position of the draggable.
                    movement = transform.localPosition;
                    Debug.Log(transform.localPosition);
                    movement.Normalize();
                }
            }
            else
            {
                // The behaviour is held off while dragging inside the bounds and turned back on
                // when released, unless the element is already leaving.
                behaviourToDeactivate.enabled = false;
            }
        }
        else
        {
            if (!isGoingOutOfScreen)
            {
                behaviourToDeactivate.enabled = true;
            }
        }
    }
    /// <summary>
    /// Moves the dragAble out of the screen once it has gone out of bounds.
    /// </summary>
    void FixedUpdate()
    {
        if (goOutOfScreen && isGoingOutOfScreen)
        {
            // Time.deltaTime inside FixedUpdate gives the fixed step, so speed is in units per
            // second.
            transform.localPosition += movement * outOfBoundMovementSpeed * Time.deltaTime;
        }
    }
    #endregion
}
