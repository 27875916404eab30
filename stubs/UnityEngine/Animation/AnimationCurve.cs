// Stand-in for UnityEngine.AnimationCurve and Keyframe: Evaluate does Unity's cubic Hermite interpolation between
// keys with their tangents, holds the end values outside the keys, and steps where a tangent is infinite.
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public Keyframe(float time, float value) : this() { this.time = time; this.value = value; }
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    public sealed class AnimationCurve
    {
        Keyframe[] m_keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        /// <summary>The keys in time order (a copy).</summary>
        public Keyframe[] keys
        {
            get { return (Keyframe[])m_keys.Clone(); }
            set
            {
                m_keys = value != null ? (Keyframe[])value.Clone() : new Keyframe[0];
                Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public float Evaluate(float time)
        {
            if (m_keys.Length == 0) return 0f;
            if (time <= m_keys[0].time) return m_keys[0].value;
            Keyframe last = m_keys[m_keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_keys[i].time < time) i++;
            Keyframe k0 = m_keys[i - 1], k1 = m_keys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f || float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
                 + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
        }
    }
}
