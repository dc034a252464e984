using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// Class contains method for deactivate/ activate and start 
/// the <c>DraggAble</c> at the beginning. 
/// </summary>
/// <remarks>
/// Also contains the method for ItemNumber of a
/// dragged element.
/// </remarks>
public class OrderedDragGame : MonoBehaviour
{
    [SerializeField] private SpriteRenderer[] spriteRenderers;
    [SerializeField] private Sprite[] spritesToChangeTo;
    [SerializeField] private SpriteRenderer itemRequiredCloud;
    [SerializeField] private List<Sprite> itemSprites;
    [SerializeField] private List<OrderedDragElement> orderedDragElements;
    [SerializeField] private List<GameObject> items;
    [SerializeField] private AnimationController animationController;
    [SerializeField] private string key;

    #region MonobehaviourCallbacks

    /// <summary>
    /// The item lists are parallel: orderedDragElements, items and itemSprites must hold the same
    /// element at each index, or the wrong sprite and element get paired.
    /// </summary>
    void Start()
    {
        // deactivates the DraggAble
        foreach (var item in items)
        {
            // Every item starts hidden so only the one picked by NextItem can be dragged.
            item.SetActive(false);
        }

        // Activates the next item
        NextItem(UnityEngine.Random.Range(0, items.Count));
    }
    #endregion

    #region Class Methods
    /// <summary>
    /// Removes selected index from every list, so you dont have to search through it after one element is done.
    /// changes the sprites to the ones who are accepting the correct element, which the sprite is in the cloud.
    /// Changes the index of the current selceted element.
    /// </summary>
    /// <param name="i">index of the element that has been accepted</param>
    public IEnumerator SwitchSprites(int i)
    {
        
        // Removes current index from list so you always need the current page sprite in the hierarchy
        orderedDragElements.RemoveAt(i);
        // The three lists shrink together so their indices stay aligned; with items left, the
        // indices handed to elements earlier no longer match after this removal.
        items.RemoveAt(i);
        itemSprites.RemoveAt(i);
        
        // Remove sprite from item required cloud
        itemRequiredCloud.sprite = null;

        // Change the sprites on the mallet and the head (effect on accepting a dragAble)
        spriteRenderers[0].sprite = spritesToChangeTo[1];
        // spritesToChangeTo is read as pairs: 0 and 2 are the default mallet and head sprites, 1
        // and 3 the accepting ones, so it needs at least four entries.
        spriteRenderers[1].sprite = spritesToChangeTo[3];
        UnityEngine.Debug.Log("GON' WAIT");
        // The accepting sprites stay for a second before the next item comes.
        yield return new WaitForSeconds(1);
        UnityEngine.Debug.Log("STAPPED WAITIN'");
        UnityEngine.Debug.Log(CheckIfComplete());
        if (!CheckIfComplete())
        {
            // brings the mallet and the head back to defaut sprites (effect on accepting a dragAble done)
            spriteRenderers[0].sprite = spritesToChangeTo[0];
            spriteRenderers[1].sprite = spritesToChangeTo[2];
            NextItem(UnityEngine.Random.Range(0, items.Count));
        }
        // Activate the method, which exectues all the things needed for completing the gameboard
        else if (CheckIfComplete())
        {
            // Change sprite of the mallet and the head
            spriteRenderers[0].sprite = spritesToChangeTo[1];
            spriteRenderers[1].sprite = spritesToChangeTo[3];
            CompleteGameboard();
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Method checks if the game is complete.
    /// </summary>
    /// <returns>Returns a boolean when the list no element left in list is active</returns>
    bool CheckIfComplete()
    {
        // Complete means every item has been removed from the list, not merely hidden.
        if(items.Count == 0) {
            return true;
        }
        else if (items.Count != 0) 
        {
            return false;
        }
        return false;
    }
    
    /// <summary>
    /// This method activates the next item.
    /// </summary>
    /// <param name="i"></param>
    void NextItem(int i)
    {
        // The index must be below items.Count; Random.Range with int bounds excludes the upper
        // bound, so callers pass a valid index while the list is not empty.
        if (!items[i].activeInHierarchy)
        {
            items[i].SetActive(true);
            // The element is told its own list index so it can report which entry to remove when
            // accepted.
            orderedDragElements[i].SetTarget = spriteRenderers[0].gameObject.transform;
            orderedDragElements[i].ItemNumber = i;
            itemRequiredCloud.sprite = itemSprites[i];
        }
    }

    /// <summary>
    /// Destroys the <c>itemRequiredCloud</c> and calls the animation.
    /// </summary>
    void CompleteGameboard()
    {
        // Destroys the parent of the cloud, so the whole cloud object goes, not just its renderer.
        Destroy(itemRequiredCloud.gameObject.transform.parent.gameObject);
        animationController.Play(key);
    }

    #endregion
}
