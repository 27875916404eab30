// Stand-in for ZenFulcrum Track (the parts src does not hold: Track, TrackCart, SimpleTransform, List.EnsureSpace):
// a track piece is a Bezier curve from its transform to a local end point, chained to the next and previous pieces;
// a cart rides it at its speed (pushed toward the piece's acceleration/brakes target speeds) without physics.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class SimpleTransform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public SimpleTransform() { }
        public SimpleTransform(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public static Vector3 operator *(SimpleTransform t, Vector3 v) { return t.position + t.rotation * v; }
        public static SimpleTransform operator *(SimpleTransform a, SimpleTransform b) { return new SimpleTransform(a * b.position, a.rotation * b.rotation); }

        public void ApplyTo(Transform transform)
        {
            transform.position = position;
            transform.rotation = rotation;
        }
    }

    public static class ListExtensions
    {
        /// <summary>Grows the capacity so that count more items fit without reallocating.</summary>
        public static void EnsureSpace<T>(this List<T> list, int count)
        {
            if (list.Capacity < list.Count + count) list.Capacity = list.Count + count;
        }
    }

    public class Track : MonoBehaviour
    {
        [Serializable]
        public class SpeedAndForce
        {
            public float targetSpeed;
            /// <summary>Speed change per second toward targetSpeed; 0 leaves the speed alone.</summary>
            public float maxForce;
        }

        public Track NextTrack;
        public Track PrevTrack;
        public bool forceEndCaps;
        /// <summary>Mesh slices per unit of length.</summary>
        public float resolution = 1f;
        public float tieInterval = 0.6f;
        /// <summary>The end of the piece, in its local space.</summary>
        public Vector3 endPosition = new Vector3(0f, 0f, 10f);
        public Quaternion endRotation = Quaternion.identity;
        public SpeedAndForce acceleration = new SpeedAndForce();
        public SpeedAndForce brakes = new SpeedAndForce();

        public Curve Curve { get { return new Curve(this); } }
        public float Length { get { return Curve.Length; } }
        public SimpleTransform TrackAbsoluteStart { get { return new SimpleTransform(transform.position, transform.rotation); } }

        /// <summary>The world placement at distance d along the piece.</summary>
        internal SimpleTransform GetAbsolutePointAt(float d)
        {
            Curve c = Curve;
            return TrackAbsoluteStart * c.GetPointAt(c.TAtDistance(d));
        }
    }

    /// <summary>A piece's curve in its local space, t going from 0 (start) to 1 (end).</summary>
    public class Curve
    {
        const int Samples = 64;
        readonly Vector3 p0, p1, p2, p3;
        readonly Quaternion m_endRotation;
        readonly float[] m_lengths = new float[Samples + 1];

        public Curve(Track track)
        {
            float handle = track.endPosition.magnitude / 3f;
            p0 = Vector3.zero;
            p1 = Vector3.forward * handle;
            p3 = track.endPosition;
            p2 = p3 - track.endRotation * Vector3.forward * handle;
            m_endRotation = track.endRotation;
            for (int i = 1; i <= Samples; i++)
                m_lengths[i] = m_lengths[i - 1] + Vector3.Distance(Position((i - 1) / (float)Samples), Position(i / (float)Samples));
        }

        public float Length { get { return m_lengths[Samples]; } }

        Vector3 Position(float t)
        {
            float u = 1f - t;
            return u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
        }

        public SimpleTransform GetPointAt(float t)
        {
            float u = 1f - t;
            Vector3 tangent = 3f * u * u * (p1 - p0) + 6f * u * t * (p2 - p1) + 3f * t * t * (p3 - p2);
            Quaternion roll = Quaternion.Slerp(Quaternion.identity, m_endRotation, t);
            Quaternion rot = tangent.sqrMagnitude > 1e-10f ? Quaternion.LookRotation(tangent, roll * Vector3.up) : roll;
            return new SimpleTransform(Position(t), rot);
        }

        /// <summary>The t at which the curve has run distance d.</summary>
        internal float TAtDistance(float d)
        {
            if (d <= 0f) return 0f;
            for (int i = 1; i <= Samples; i++)
            {
                if (m_lengths[i] < d) continue;
                float seg = m_lengths[i] - m_lengths[i - 1];
                float f = seg > 0f ? (d - m_lengths[i - 1]) / seg : 0f;
                return (i - 1 + f) / Samples;
            }
            return 1f;
        }

        /// <summary>The points at distances start, start + interval, ... up to the end of the curve.</summary>
        public IEnumerable<SimpleTransform> GetIntervals(float start, float interval)
        {
            if (interval <= 0f) yield break;
            for (float d = start; d <= Length; d += interval) yield return GetPointAt(TAtDistance(d));
        }
    }

    public class TrackCart : MonoBehaviour
    {
        Track m_track;
        float m_distance;
        float m_speed;

        /// <summary>The piece the cart rides; setting it puts the cart at the piece's start.</summary>
        public Track CurrentTrack
        {
            get { return m_track; }
            set
            {
                m_track = value;
                m_distance = 0f;
            }
        }

        /// <summary>The cart's velocity along the track, in world space.</summary>
        public Vector3 GetVelocityOnTrack()
        {
            return transform.forward * m_speed;
        }

        void FixedUpdate()
        {
            if (!m_track) return;
            float dt = Time.deltaTime;
            Track.SpeedAndForce acc = m_track.acceleration, brk = m_track.brakes;
            if (acc.maxForce > 0f && m_speed < acc.targetSpeed) m_speed = Mathf.Min(acc.targetSpeed, m_speed + acc.maxForce * dt);
            if (brk.maxForce > 0f && m_speed > brk.targetSpeed) m_speed = Mathf.Max(brk.targetSpeed, m_speed - brk.maxForce * dt);
            m_distance += m_speed * dt;
            while (m_distance > m_track.Length && m_track.NextTrack)
            {
                m_distance -= m_track.Length;
                m_track = m_track.NextTrack;
            }
            while (m_distance < 0f && m_track.PrevTrack)
            {
                m_track = m_track.PrevTrack;
                m_distance += m_track.Length;
            }
            if (m_distance > m_track.Length || m_distance < 0f)
            {
                // The end of the line stops the cart.
                m_distance = Mathf.Clamp(m_distance, 0f, m_track.Length);
                m_speed = 0f;
            }
            m_track.GetAbsolutePointAt(m_distance).ApplyTo(transform);
        }
    }
}
