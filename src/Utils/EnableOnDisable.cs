/*
 * When this component or its GameObject is disabled, applies enabledBool to whichever of the
 * assigned GameObject, behaviour and collider are set, skipping any left unassigned; set it to
 * false to switch them off instead.
 */
using UnityEngine;

namespace Utils
{
    public class EnableOnDisable : MonoBehaviour
    {
        [SerializeField] private GameObject objectToActivate;
        [SerializeField] private MonoBehaviour behaviourToActivate;
        [SerializeField] private Collider2D colliderToActivate;
        [SerializeField] private bool enabledBool = true;
        
        private void OnDisable()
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
}
