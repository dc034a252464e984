/*
 * Waits for the "IntroCompleted" animation-stop event on the assigned LocalEvents, then activates
 * a set of objects and hands each jigsaw element the transform of the object at the same index.
 */
using UnityEngine;
using Utils;

public class ObjectActivator : MonoBehaviour
{
    [SerializeField] private LocalEvents ActivateSendEvent;
    [SerializeField] private GameObject[] objectsToActivate;
    [SerializeField] private JigsawElement[] elements;
    [SerializeField] private Transform[] activatePositions;

    protected void OnEnable()
    {
        ActivateSendEvent.AddListener<AnimationStopEvent>(AnimationStopEvents);
        Debug.Log("enabled");
    }

    protected void OnDisable()
    {
        ActivateSendEvent.RemoveListener<AnimationStopEvent>(AnimationStopEvents);
        Debug.Log("disabled");
    }

    private void AnimationStopEvents(AnimationStopEvent evt)
    {
        Debug.Log(evt);

        switch (evt.Key)
        {
            case "IntroCompleted":
                ActivateObjects();
                break;
        }
    }

    private void ActivateObjects()
    {
        for (int i = 0; i < objectsToActivate.Length; i++)
        {
            objectsToActivate[i].SetActive(true);
        }
        // Elements index into objectsToActivate by position, so elements must not be longer than
        // objectsToActivate; element 2 receives objectsToActivate[2].transform.
        for (int i = 0; i < elements.Length; i++)
        {
            elements[i].OnSpawned(objectsToActivate[i].transform);
        }
    }
}
