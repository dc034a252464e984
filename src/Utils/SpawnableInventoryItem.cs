using UnityEngine;

namespace Utils
{
    /// <summary>
    /// An item that can be placed at a spawn point.
    /// </summary>
    public class SpawnableInventoryItem : MonoBehaviour
    {
        public virtual void OnSpawned(Transform point)
        {
            transform.position = point.position;
        }
    }
}
