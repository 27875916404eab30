// Stand-in for UnityEngine.AudioSource, AudioListener and AudioRolloffMode: settings are held and nothing is heard.
// A played source counts as playing until its clip's length has passed in game time, or until stopped when it loops.
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        bool m_playing;
        float m_startTime, m_pauseTime = -1f;

        public AudioClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;
        public float dopplerLevel { get; set; } = 1f;
        public float spread { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        float elapsed { get { return (m_pauseTime >= 0f ? m_pauseTime : Time.time) - m_startTime; } }
        public bool isPlaying { get { return m_playing && m_pauseTime < 0f && clip != null && (loop || elapsed < clip.length); } }
        /// <summary>Playback position in seconds.</summary>
        public float time { get { return !m_playing || clip == null ? 0f : loop && clip.length > 0f ? elapsed % clip.length : Mathf.Min(elapsed, clip.length); } }

        public void Play()
        {
            m_playing = clip != null;
            m_startTime = Time.time;
            m_pauseTime = -1f;
        }
        public void Stop() { m_playing = false; m_pauseTime = -1f; }
        public void Pause() { if (isPlaying) m_pauseTime = Time.time; }
        public void UnPause()
        {
            if (m_pauseTime < 0f) return;
            m_startTime += Time.time - m_pauseTime;
            m_pauseTime = -1f;
        }
    }
}
