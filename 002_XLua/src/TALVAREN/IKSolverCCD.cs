using UnityEngine;

namespace TALVAREN
{
    /// <summary>
    /// Cyclic coordinate descent: from the tail's parent up to the root, each bone turns so that
    /// the tail points at the target, by the solver weight times the bone's own weight.
    /// </summary>
    public class IKSolverCCD : IKSolver
    {
        public override void Update(Bone[] bones, float weight, Vector3 target, int iterations)
        {
            if (bones.Length < 2) return;

            Transform tail = bones[bones.Length - 1].Trans;
            for (int n = 0; n < iterations; n++)
            {
                for (int i = bones.Length - 2; i >= 0; i--)
                {
                    Transform bone = bones[i].Trans;
                    Quaternion turn = Quaternion.FromToRotation(tail.position - bone.position, target - bone.position);
                    bone.rotation = Quaternion.Slerp(Quaternion.identity, turn, weight * bones[i].Weight) * bone.rotation;
                }
            }
        }
    }
}
