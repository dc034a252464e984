/*
 * Each time this component is enabled, waits delay seconds and then applies enabledBool to
 * whichever of the assigned GameObject, behaviour and collider are set, skipping unassigned ones.
 */
namespace Utils
{
    using UnityEngine;

    public class EnableOnEnable : MonoBehaviour
    {
        [SerializeField] private GameObject objectToActivate;
        [SerializeField] private MonoBehaviour behaviourToActivate;
        [SerializeField] private Collider2D colliderToActivate;
        [SerializeField] private float delay;
        [SerializeField] private bool enabledBool = true;
        
        private void OnEnable()
        {
            // The method is named by a string, so renaming Enable breaks this call without any
            // compile error.
            Invoke("Enable", delay);
        }
        
        private void Enable()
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
