using UnityEngine;

namespace TALVAREN
{
    /// <summary>
    /// Marks a bone with a rest pose: the local rotation its limits are measured from.
    /// </summary>
    public class RotationLimit : MonoBehaviour
    {
        public Quaternion defaultLocalRotation = Quaternion.identity;

        /// <summary>
        /// Takes the bone's current local rotation as its rest pose.
        /// </summary>
        public void SetDefaultLocalRotation()
        {
            defaultLocalRotation = transform.localRotation;
        }
    }
}
