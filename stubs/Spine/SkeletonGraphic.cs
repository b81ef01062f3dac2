// Stand-in for the Spine runtime's UI skeleton (Spine.Unity.SkeletonGraphic) and its animation
// state, plain: nothing is animated or drawn; the state keeps which animation each track was set
// to play.
using System.Collections.Generic;
using UnityEngine.UI;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; set; }
    }

    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { TrackIndex = trackIndex, Animation = new Animation(animationName, 0f), Loop = loop };
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) => m_Tracks.TryGetValue(trackIndex, out var e) ? e : null;
        public void ClearTrack(int trackIndex) => m_Tracks.Remove(trackIndex);
        public void ClearTracks() => m_Tracks.Clear();
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public string startingAnimation;
        public bool startingLoop;
        [System.NonSerialized] AnimationState m_State;

        public AnimationState AnimationState => m_State ?? (m_State = new AnimationState());
    }
}
