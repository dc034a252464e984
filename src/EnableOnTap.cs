/*
 * On tap, applies enabledBool to whichever of the assigned GameObject, behaviour and collider are
 * set, so one component can switch them on (the default) or off; unassigned targets are skipped.
 */
using UnityEngine;
using Utils;

/// <summary>
/// Class enables the set object, behaviour and collider when tapping.
/// </summary>
public class EnableOnTap : Tap
{
    [SerializeField] private GameObject objectToActivate;
    [SerializeField] private MonoBehaviour behaviourToActivate;
    [SerializeField] private Collider2D colliderToActivate;
    [SerializeField] private bool enabledBool = true;

    protected override void OnTap()
    {
        if (behaviourToActivate != null)
        {
            behaviourToActivate.enabled = enabledBool;
        }

        if (colliderToActivate != null)
        {
            colliderToActivate.enabled = enabledBool;
        }

        if (objectToActivate != null)
        {
            objectToActivate.SetActive(enabledBool);
        }
    }
}
