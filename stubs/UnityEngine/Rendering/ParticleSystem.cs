// Stand-in for UnityEngine.ParticleSystem: no particles are made, but the play state runs in game time as Unity's
// does. A system plays from when it is made or its object becomes active (play on awake); one that is not looping stops once its duration
// (5 s unless set) has run; Pause and Simulate hold it, Play goes on from where it was.
// Play and Pause take the child systems along, as Unity's do by default.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        // The play state; a copy made by Instantiate starts its own (the field is not copied).
        sealed class Run
        {
            public bool playing = true, paused;
            public float time;                    // seconds of the system's own time run so far
            public float since = Time.time;       // game time `time` was last brought up to
        }
        readonly Run m_run = new Run();
        float m_duration = 5f;
        bool m_loop;
        bool m_emissionEnabled = true;
        MinMaxCurve m_rateOverDistance;

        public struct MinMaxCurve
        {
            public float constantMax { get; set; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_system;
            internal EmissionModule(ParticleSystem system) { m_system = system; }
            public bool enabled { get { return m_system.m_emissionEnabled; } set { m_system.m_emissionEnabled = value; } }
            public MinMaxCurve rateOverDistance { get { return m_system.m_rateOverDistance; } set { m_system.m_rateOverDistance = value; } }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_system;
            internal MainModule(ParticleSystem system) { m_system = system; }
            public float duration { get { return m_system.m_duration; } set { m_system.Advance(); m_system.m_duration = value; } }
            public bool loop { get { return m_system.m_loop; } set { m_system.Advance(); m_system.m_loop = value; } }
        }

        public EmissionModule emission { get { return new EmissionModule(this); } }
        public MainModule main { get { return new MainModule(this); } }

        // Brings the system's own time up to now; a system that is not looping stops at the end of its duration.
        void Advance()
        {
            Run r = m_run;
            if (r.playing && !r.paused) r.time += Time.time - r.since;
            r.since = Time.time;
            if (r.playing && !m_loop && r.time >= m_duration) r.playing = r.paused = false;
        }

        /// <summary>Starts the system afresh, as its object becoming active does (play on awake).</summary>
        internal void PlayOnAwake()
        {
            m_run.playing = true;
            m_run.paused = false;
            m_run.time = 0;
            m_run.since = Time.time;
        }

        public bool isStopped { get { Advance(); return !m_run.playing; } }

        // A stopped system plays again from its start; a paused one goes on.
        public void Play()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            {
                if (ps.isStopped) ps.m_run.time = 0;
                ps.m_run.playing = true;
                ps.m_run.paused = false;
            }
        }
        public void Pause()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                if (!ps.isStopped) ps.m_run.paused = true;
        }

        /// <summary>Runs the system t seconds on (from the start when restart is set) and leaves it paused; one that
        /// has run its course stays stopped.</summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                ps.Advance();
                if (restart) ps.m_run.time = 0;
                ps.m_run.playing = ps.m_run.paused = true;
                ps.m_run.time += t;
                ps.Advance();
            }
        }
    }
}
