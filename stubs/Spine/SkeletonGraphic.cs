// Stand-in for the Spine runtime's UI skeleton (Spine.Unity.SkeletonGraphic) and its animation
// state, plain: nothing is animated or drawn.
using UnityEngine.UI;

namespace Spine
{
    public class TrackEntry
    {
    }

    public class AnimationState
    {
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => new TrackEntry();
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : Graphic
    {
        [System.NonSerialized] AnimationState m_State;

        public AnimationState AnimationState => m_State ?? (m_State = new AnimationState());
    }
}
