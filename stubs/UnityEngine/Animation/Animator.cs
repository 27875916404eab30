// Stand-in for UnityEngine.Animator, AnimatorStateInfo and RuntimeAnimatorController. No pose is computed, but the
// state does what the code reads back: Play, CrossFade and CrossFadeInFixedTime make the named state current at
// once, its time runs in game time at the animator's speed while it is enabled, its length is that of the clip of
// the same name in the controller (1 s without one), parameters are kept by name, and the clip's animation events
// are sent to the object as the state's time passes them (on each Animator.UpdateAll, run once a frame).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string m_name;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public float speed { get; internal set; }
        public bool IsName(string name) { return m_name != null && (name == m_name || name == "Base Layer." + m_name); }
    }

    /// <summary>The clips an animator's states play. The stand-in lets its clips be given directly.</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        static readonly List<Animator> s_playing = new List<Animator>();

        // The running state and parameters; a copy made by Instantiate starts afresh (the fields are not copied).
        sealed class Run
        {
            public string state;
            public float time;                  // seconds into the current state's clip
            public float since = Time.time;     // game time `time` was last brought up to
            public float eventTime = -1f;       // clip time up to which events have been sent
        }
        readonly Run m_run = new Run();
        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        float m_speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get { return m_speed; } set { Advance(); m_speed = value; } }

        public void SetBool(string name, bool value) { m_bools[name] = value; }
        public bool GetBool(string name) { return m_bools.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { m_bools[name] = true; }

        public void Play(string stateName) { Enter(stateName); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Enter(stateName);
            AnimationClip clip = Clip(stateName);
            m_run.time = normalizedTime * (clip != null && clip.length > 0 ? clip.length : 1f);
        }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Enter(stateName); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Enter(stateName); }

        void Enter(string stateName)
        {
            Advance();
            m_run.state = stateName;
            m_run.time = 0;
            m_run.eventTime = -1f;
            if (!s_playing.Contains(this)) s_playing.Add(this);
        }

        void Advance()
        {
            if (isActiveAndEnabled) m_run.time += (Time.time - m_run.since) * m_speed;
            m_run.since = Time.time;
        }

        AnimationClip Clip(string state)
        {
            if (state == null || runtimeAnimatorController == null) return null;
            foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                if (c != null && c.name == state) return c;
            return null;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Advance();
            AnimationClip clip = Clip(m_run.state);
            float length = clip != null && clip.length > 0 ? clip.length : 1f;
            return new AnimatorStateInfo { m_name = m_run.state, length = length, speed = 1f, normalizedTime = m_run.time / length };
        }

        /// <summary>The state being blended to; transitions are immediate here, so there is none.</summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

        /// <summary>Brings every animator that plays a state up to the current time and sends the clip events that
        /// time has passed, each once a play, to the scripts on the animator's object.</summary>
        public static void UpdateAll()
        {
            foreach (Animator a in s_playing.ToArray())
            {
                if (!a) { s_playing.Remove(a); continue; }
                a.Advance();
                AnimationClip clip = a.Clip(a.m_run.state);
                float from = a.m_run.eventTime, to = a.m_run.time;
                a.m_run.eventTime = to;
                if (clip == null || to <= from) continue;
                foreach (AnimationEvent e in clip.events)
                    if (e.time > from && e.time <= to)
                        a.gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
