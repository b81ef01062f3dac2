using UnityEngine;

namespace TALVAREN
{
    /// <summary>
    /// Turns the bones of a chain so that its last bone (the tail) reaches a target.
    /// </summary>
    public abstract class IKSolver
    {
        public abstract void Update(Bone[] bones, float weight, Vector3 target, int iterations);
    }
}
