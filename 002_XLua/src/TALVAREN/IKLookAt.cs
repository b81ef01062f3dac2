/*
 * Turns a head, and optionally two eyes, toward the target without using a solver. Bones are used
 * in pairs: Bones[0], [2] and [4] are rotated, and the direction from each to Bones[1], [3] and
 * [5] is taken as its current facing. Six entries are therefore needed with eyes on, and two for
 * the head alone. A shared weight eases the effect in while playing and out after Stop.
 */
using UnityEngine;

namespace TALVAREN
{
    public class IKLookAt : IKProcessor
    {   
        public float AngleLimit = 45;
        public float EyesAngleLimit = 30;

        public float Tolerance = 0;
        public float EyesTolerance = 15;

        public float IKTransitionSpeed = 5;

        public bool HeadIKUpdate = true;
        public bool EyesIKUpdate = false;

        //变化过程曲线
        protected float mLookAtIKWeight = 0f;

        private void Start()
        {
            if (Bones.Length > 0)
            {
                // Seeds LastRotation so the first smoothed frame starts from the current pose
                // instead of identity.
                Bones[0].LastRotation = Bones[0].Trans.rotation;
            }

            if (Bones.Length > 2)
            {
                Bones[2].LastRotation = Bones[2].Trans.rotation;
            }

            if (Bones.Length > 4)
            {
                Bones[4].LastRotation = Bones[4].Trans.rotation;
            }
        }

        public override void Play()
        {
            base.Play();
        }

        public override void Stop()
        {
            base.Stop();

            // Freezes a transform target's current position, so the ease-out after Stop aims at a
            // fixed point.
            if (IKTailTarget)
            {
                IKTailPos = IKTailTarget.transform.position;
                IKTailTarget = null;
            }
        }

        public void SetTransformTarget(Transform t)
        {
            IKTailTarget = t;
        }

        public void SetPositionTarget(Vector3 t)
        {
            IKTailPos = t;
        }

        public void LookAtImmediate()
        {
            Vector3 ikTailPos = GetTailPos();

            if (HeadIKUpdate)
            {
                // Full weight and a very large speed push the smoothing factor past Slerp's clamp
                // of 1 on ordinary frame times, so the bone snaps straight to the limited
                // rotation.
                UpdateLocation(Bones[0], Bones[1], ikTailPos, 1f, AngleLimit, Tolerance, 100000);
            }

            if (EyesIKUpdate)
            {
                UpdateLocation(Bones[2], Bones[3], ikTailPos, 1f, EyesAngleLimit, EyesTolerance, 100000);
                UpdateLocation(Bones[4], Bones[5], ikTailPos, 1f, EyesAngleLimit, EyesTolerance, 100000);
            }

        }

        public override IKSolver GetIKSolver()
        {
            // No solver is used here; OnUpdateIK is overridden, so the base code that would call
            // this never runs.
            return null;
        }

        protected void UpdateLocation(Bone ik, Bone ikLookAt, Vector3 tailPos, float weight, float angleLimit, float tolerance, float speed = 10f)
        {
            Vector3 dir;

            // The turn per call is capped at the angle left after the tolerance dead zone, then at
            // the limit. E.g. 50° off with tolerance 0 and limit 45 turns at most 45°, while 10°
            // off with tolerance 15 allows 0° and leaves the bone as animated.
            Vector3 lookat = ikLookAt.Trans.position - ik.Trans.position;
            dir = tailPos - ik.Trans.position;

            //精确控制到方向一致
            angleLimit = Mathf.Min(Mathf.Max(0f, Vector3.Angle(lookat, dir) - tolerance), angleLimit);
            Quaternion r = (Quaternion.FromToRotation(lookat, dir) * ik.Trans.rotation);
            r = Quaternion.RotateTowards(ik.Trans.rotation, Quaternion.Slerp(ik.Trans.rotation, r, weight), angleLimit);
            // Eases from last frame's stored rotation by Weight × deltaTime × speed; e.g. Weight
            // 1, speed 10 and a 1/60 s frame cover about a sixth of the way.
            Quaternion q = Quaternion.Slerp(ik.LastRotation, r, Weight * Time.deltaTime * speed);
            ik.Trans.rotation = q;
            ik.LastRotation = q;
        }


        //推选目标方向
        protected override void OnUpdateIK()
        {
            Vector3 ikTailPos = GetTailPos();

            if (HeadIKUpdate)
            {
                UpdateLocation(Bones[0], Bones[1], ikTailPos, mLookAtIKWeight, AngleLimit, Tolerance);
            }

            if (EyesIKUpdate)
            {
                UpdateLocation(Bones[2], Bones[3], ikTailPos, mLookAtIKWeight, EyesAngleLimit, EyesTolerance);
                UpdateLocation(Bones[4], Bones[5], ikTailPos, mLookAtIKWeight, EyesAngleLimit, EyesTolerance);
            }

            // Ramps from 0 to 1 at IKTransitionSpeed per second while playing and back down after
            // Stop. This override has no playing check, so updates continue during the ease-out;
            // e.g. speed 5 takes 0.2 s to go from 0 to 1.
            mLookAtIKWeight = mIsPlaying ?
                Mathf.Min(1, mLookAtIKWeight + Time.deltaTime * IKTransitionSpeed) :
                Mathf.Max(0, mLookAtIKWeight - Time.deltaTime * IKTransitionSpeed);
        }
    }
}
