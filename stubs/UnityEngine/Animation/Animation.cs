// Stand-in for UnityEngine.AnimationClip, AnimationEvent and the legacy Animation component with its
// AnimationStates: they keep what is set (a clip's length and events, a state's speed); no pose is computed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float time { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        /// <summary>Seconds; a clip's length comes from its curves in Unity, the stand-in's is given.</summary>
        public float length { get; set; }
        public bool isLooping { get; set; }
        /// <summary>Poses the object at a time of the clip; the stand-in's clips carry no curves, so the pose stays.</summary>
        public void SampleAnimation(GameObject go, float time) { }
        public AnimationEvent[] events { get { return m_events.ToArray(); } }
        public void AddEvent(AnimationEvent evt)
        {
            m_events.Add(evt);
            m_events.Sort((a, b) => a.time.CompareTo(b.time));
        }
    }

    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    /// <summary>The legacy animation component: one state for each of its clips (a plain view gives it none).</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        public IEnumerator GetEnumerator() { return m_states.GetEnumerator(); }
        public void AddClip(AnimationClip clip, string newName) { m_states.Add(new AnimationState()); }
    }
}
