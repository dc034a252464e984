using UnityEngine;

namespace Utils
{
    public static class DistanceUtils
    {
        /// <summary>
        /// The squared distance, to compare with a squared maximum.
        /// </summary>
        public static float GetDistance2(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z;
        }
    }
}
