/*
 * Base MonoBehaviour for IK behaviours: each LateUpdate calls OnUpdateIK. By default, while
 * playing, that passes Bones, Weight, the target point and IterationNum to the solver the subclass
 * supplies. Play and Stop toggle the shared playing flag, and GetTailPos picks the target point
 * according to TargetType.
 */
using UnityEngine;

namespace TALVAREN
{
    //IK跟随，视线看向等动态骨业实现通过这个类来实现
    public abstract class IKProcessor : MonoBehaviour
    {
        public enum IKTailType
        {
            Transform,
            Position
        }

        public abstract IKSolver GetIKSolver();
        public Transform IKTailTarget;
        public IKTailType TargetType;
        public float Weight = 1;
        public int IterationNum = 1;

        public Vector3 IKTailPos = Vector3.zero;
        public Bone[] Bones = new Bone[0];


        /// <summary>
        /// Starts true, but Awake clears it, so components stay stopped until Play is called.
        /// </summary>
        protected bool mIsPlaying = true;

        protected virtual void Awake()
        {
            mIsPlaying = false;
        } 

        private void LateUpdate()
        {
            OnUpdateIK();
        }

        public virtual void Play()
        {
            mIsPlaying = true;
        }

        public virtual void Stop()
        {
            mIsPlaying = false;
        }

        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        protected Vector3 GetTailPos()
        {
            // In Transform mode, an unset or destroyed target falls back to IKTailPos.
            return TargetType == IKTailType.Position ? IKTailPos : (IKTailTarget ? IKTailTarget.position : IKTailPos);
        }


        public void ResetBonesDefaultLocalRotation()
        {
            for (int i = 0; i < Bones.Length; i++)
            {
                RotationLimit rotationLimit = Bones[i].Trans.GetComponent<RotationLimit>();
                // Only bones carrying a RotationLimit component are reset.
                if (rotationLimit != null)
                {
                    rotationLimit.SetDefaultLocalRotation();
                }
            }
        }

        protected virtual void OnUpdateIK()
        {
            if (!mIsPlaying) return;

            // A subclass whose GetIKSolver returns null must override this method.
            GetIKSolver().Update(Bones, Weight, GetTailPos(), IterationNum);
        } 
    }
}
