/*
 * Runs CCD IK on top of the animated pose, easing it in after Play and out after Stop. Play marks
 * the component as playing and, after a delay, captures the current rotations. Each LateUpdate
 * then starts the solver from the previous frame's result instead of the fresh animation. Over the
 * play buffer time it blends from the animated pose to the solved one. After Stop, it blends from
 * the last IK pose back to the animation over the stop buffer time.
 */
using UnityEngine;

namespace TALVAREN
{
    public class IKAnim : IKCCD
    {
        protected float mStopElapse = 0f;
        protected float mStopIKTime = 0f;
        protected float mPlayElapse = 0f;
        protected float mPlayIKTime = 0f;

        private void OnStartPlay()
        {
            //储存最后一次朝向，并恢复为motion的朝向，作为过度动画的初始朝向
            for (int i = 0; i < Bones.Length; i++)
            {
                Bones[i].LastRotation = Bones[i].Trans.rotation;
            }
        }

        public void Play(float bufferTime, float delay)
        {
            // Calls made while already playing are ignored, so the blend is not restarted.
            if (mIsPlaying) return;

            base.Play();
            mPlayElapse = 0f;
            mPlayIKTime = bufferTime;

            CancelInvoke("OnStartPlay");
            Invoke("OnStartPlay", delay);
        }

        public override void Play()
        {
            Play(0.3f, 0.5f);
        }

        public void Stop(float bufferTime)
        {
            // Cancelled even when already stopped, so a capture still pending from an earlier Play
            // never fires later.
            CancelInvoke("OnStartPlay");
            if (!mIsPlaying) return;

            base.Stop();
            mStopIKTime = bufferTime;
            mStopElapse = 0f;
        }

        public override void Stop()
        {
            Stop(0.3f);
        }

        protected override void OnUpdateIK()
        {
            if (mIsPlaying)
            {
                //保留Motion朝向
                for (int i = 0; i < Bones.Length; i++)
                {
                    // Trans.rotation here is this frame's animated pose.
                    Bones[i].MotionRotation = Bones[i].Trans.rotation;
                }

                //恢复上一次朝向
                for (int i = 0; i < Bones.Length; i++)
                {
                    Bones[i].Trans.rotation = Bones[i].LastRotation;
                }

                // The solver starts from last frame's stored result, so the IK pose carries over
                // between frames instead of being rebuilt from the animation.
                GetIKSolver().Update(Bones, Weight, GetTailPos(), IterationNum);

                // Skipped when the buffer time is zero or less, so there is no division by zero.
                // E.g. a 0.3 s buffer at 0.15 s elapsed gives t = 0.5, halfway from the animated
                // rotation to the solved one, and that blend is stored as next frame's start.
                if (mPlayElapse < mPlayIKTime)
                {
                    //从自己的朝向转向motion的朝向
                    float t = mPlayElapse / mPlayIKTime;
                    for (int i = 0; i < Bones.Length; i++)
                    {
                        Quaternion rotation = Quaternion.Slerp(Bones[i].MotionRotation, Bones[i].Trans.rotation, t);
                        Bones[i].Trans.rotation = rotation;
                        Bones[i].LastRotation = rotation;
                    }

                    mPlayElapse += Time.deltaTime;
                }
                else
                {
                    //储存最后一次朝向
                    for (int i = 0; i < Bones.Length; i++)
                    {
                        Bones[i].LastRotation = Bones[i].Trans.rotation;
                    }
                }
            }
            else
            {
                if (mStopElapse < mStopIKTime)
                {
                    // t runs from 0 to 1, moving from the last IK rotation toward this frame's
                    // animation; once the stop time has passed nothing is touched and the
                    // animation shows unchanged.
                    float t = mStopElapse / mStopIKTime;
                    for (int i = 0; i < Bones.Length; i++)
                    {
                        Bones[i].Trans.rotation = Quaternion.Slerp(Bones[i].LastRotation, Bones[i].Trans.rotation, t);
                    }

                    mStopElapse += Time.deltaTime;
                }
 
            }
        }
    }
}
