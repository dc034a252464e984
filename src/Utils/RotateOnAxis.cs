using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Turns by rotationAxis degrees each second while shouldRotate.
    /// </summary>
    public class RotateOnAxis : MonoBehaviour
    {
        public bool shouldRotate = true;
        public Vector3 rotationAxis;

        private void Update()
        {
            if (shouldRotate)
            {
                transform.Rotate(rotationAxis * Time.deltaTime);
            }
        }
    }
}
