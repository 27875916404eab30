// Stand-in for Camera Path 3's CameraPathAnimator (a camera moved along a path of points over a set time): it moves
// its animated object through the points by length, tells when it passes each point and when it reaches the end.
using System.Collections.Generic;
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationFinishedEventHandler();
    public delegate void AnimationPointReachedWithNumberEventHandler(int pointNumber);

    public event AnimationFinishedEventHandler AnimationFinishedEvent;
    public event AnimationPointReachedWithNumberEventHandler AnimationPointReachedWithNumberEvent;

    public Transform animationObject;
    public List<Vector3> points = new List<Vector3>();
    public float animationTime = 10f;

    bool m_playing;
    float m_percent;

    public bool isPlaying { get { return m_playing; } }
    public float percentage { get { return m_percent; } }

    public void Play() { m_playing = true; }
    public void Pause() { m_playing = false; }
    public void Stop() { m_playing = false; m_percent = 0f; }

    public void Seek(float value)
    {
        m_percent = Mathf.Clamp01(value);
        Place();
    }

    void Update()
    {
        if (!m_playing || points.Count == 0) return;
        float before = m_percent;
        m_percent = animationTime > 0 ? Mathf.Clamp01(m_percent + Time.deltaTime / animationTime) : 1f;
        Place();
        for (int i = 0; i < points.Count; i++)
        {
            float at = PercentOf(i);
            if (before < at && m_percent >= at && AnimationPointReachedWithNumberEvent != null) AnimationPointReachedWithNumberEvent(i);
        }
        if (m_percent >= 1f)
        {
            m_playing = false;
            if (AnimationFinishedEvent != null) AnimationFinishedEvent();
        }
    }

    // Where point i lies along the path, from 0 to 1 by length.
    float PercentOf(int i)
    {
        float total = 0f, upTo = 0f;
        for (int k = 1; k < points.Count; k++)
        {
            float d = Vector3.Distance(points[k - 1], points[k]);
            total += d;
            if (k <= i) upTo += d;
        }
        return total > 0 ? upTo / total : 0f;
    }

    void Place()
    {
        if (points.Count == 0) return;
        Transform target = animationObject != null ? animationObject : transform;
        if (points.Count == 1) { target.position = points[0]; return; }
        for (int k = 1; k < points.Count; k++)
        {
            float a = PercentOf(k - 1), b = PercentOf(k);
            if (m_percent <= b || k == points.Count - 1)
            {
                target.position = Vector3.Lerp(points[k - 1], points[k], b > a ? (m_percent - a) / (b - a) : 1f);
                return;
            }
        }
    }
}
