// Stand-in for Spine's runtime (Spine.AnimationState) and Spine.Unity (SkeletonAnimation): the state
// keeps the animation and loop last set on each track, for the host to read.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public string animationName { get; internal set; }
        public bool loop { get; internal set; }
    }

    public class AnimationState
    {
        public readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { animationName = animationName, loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.Behaviour
    {
        [System.NonSerialized] public AnimationState state = new AnimationState();
    }
}
