/*
 * Serializable bone entry holding a transform, a weight and two stored world rotations.
 */
using UnityEngine;

namespace TALVAREN
{
    [System.Serializable]
    public class Bone
    {
        public Transform Trans;
        public float Weight = 1f;

        public Quaternion LastRotation = Quaternion.identity;
        public Quaternion MotionRotation = Quaternion.identity;
    }
}
