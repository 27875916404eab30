// Stand-in for the HUD Text asset (Tasharen), in the project's variant Add(text, crit, color, stay): it keeps the floating
// texts it shows, each with its remaining time, and draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    public class Entry
    {
        public string text;
        public bool crit;
        public Color color;
        public float stay;
        /// <summary>Seconds left until the text has faded out.</summary>
        public float remaining;
    }

    /// <summary>Seconds a text moves and fades after its stay time (where the asset's curves end).</summary>
    public float fadeTime = 3f;

    readonly List<Entry> m_list = new List<Entry>();

    /// <summary>The texts on show, oldest first.</summary>
    public List<Entry> entries { get { return m_list; } }
    public bool isVisible { get { return m_list.Count != 0; } }

    public void Add(object obj, bool crit, Color c, float stayDuration)
    {
        if (!enabled || obj == null) return;
        m_list.Add(new Entry { text = obj.ToString(), crit = crit, color = c, stay = stayDuration, remaining = stayDuration + fadeTime });
    }

    void Update()
    {
        float dt = Time.unscaledDeltaTime;
        for (int i = m_list.Count - 1; i >= 0; i--)
        {
            m_list[i].remaining -= dt;
            if (m_list[i].remaining <= 0f) m_list.RemoveAt(i);
        }
    }

    /// <summary>Takes every text off the screen.</summary>
    public void Dispose()
    {
        m_list.Clear();
    }
}
