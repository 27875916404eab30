// Stand-in for the Unity player loop: Time, the MonoBehaviour messages (Awake, OnEnable, Start, FixedUpdate, Update,
// LateUpdate, OnRenderImage on a camera's behaviours, OnGUI, OnDisable, OnDestroy), coroutines and their yield instructions, Invoke and delayed Destroy.
// The Player (and the tests) drive it one frame at a time with EngineLoop.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Frame() advances Time by the fixed FrameTime, loads pending scenes and runs queued Start
    /// calls. It then runs the fixed steps from the accumulated scaled time, Update, coroutines,
    /// invokes, animators, LateUpdate, UI rebuilds, OnRenderImage, OnGUI once per queued event,
    /// end-of-frame coroutines and due delayed destroys. Lifecycle finds messages by name through
    /// cached reflection, sends Awake, OnEnable and OnDisable as scripts and objects change state,
    /// and queues Start for the next Frame(). A coroutine runs to its first yield at once; s_stamp,
    /// bumped before each phase, keeps it from resuming in the pass where it yielded. Reset clears
    /// the shared lists and clocks between tests.
    /// </summary>
    public static class Time
    {
        internal static float s_fixedDelta = 0.02f;
        internal static bool s_inFixed;
        public static float deltaTime { get { return s_inFixed ? s_fixedDelta : scaledDelta; } }
        internal static float scaledDelta;
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// Unlike Unity, which smooths deltaTime over recent frames, this returns deltaTime
        /// unchanged.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        internal static float levelLoadTime;
        /// <summary>
        /// This advances by FrameTime each frame rather than by the wall clock as in Unity, so
        /// WaitForSecondsRealtime counts simulated frames.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get { return s_fixedDelta; } set { s_fixedDelta = value; } }
        /// <summary>
        /// Unlike Unity, neither a frame's delta nor the number of fixed steps is clamped to this
        /// value here.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_until;
        public WaitForSecondsRealtime(float time) { m_until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return !m_predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return m_predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        public virtual float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Complete()
        {
            progress = 1f;
            isDone = true;
            completed?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { None, NextFrame, Seconds, EndOfFrame, Fixed, Other, Custom, Async }

        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal readonly string m_methodName;
        internal bool m_done;
        readonly List<Coroutine> m_waiters = new List<Coroutine>();
        Wait m_wait;
        float m_until;
        long m_stamp;
        object m_on;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_owner = owner;
            m_routine = routine;
            m_methodName = methodName;
        }

        internal void Step()
        {
            if (m_done) return;
            m_wait = Wait.None;
            object y;
            try
            {
                if (!m_routine.MoveNext()) { Finish(); return; }
                y = m_routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish();
                return;
            }
            m_stamp = EngineLoop.s_stamp;
            m_until = Time.frameCount;
            if (y == null) m_wait = Wait.NextFrame;
            else if (y is WaitForSeconds ws) { m_wait = Wait.Seconds; m_until = Time.time + ws.m_Seconds; }
            else if (y is WaitForEndOfFrame) m_wait = Wait.EndOfFrame;
            else if (y is WaitForFixedUpdate) m_wait = Wait.Fixed;
            else if (y is Coroutine c) WaitFor(c);
            else if (y is IEnumerator e && !(y is CustomYieldInstruction)) WaitFor(m_owner.StartNested(e));
            else if (y is CustomYieldInstruction cy) { m_wait = Wait.Custom; m_on = cy; }
            else if (y is AsyncOperation op) { m_wait = Wait.Async; m_on = op; }
            else m_wait = Wait.NextFrame;
        }

        void WaitFor(Coroutine other)
        {
            if (other == null || other.m_done) { m_wait = Wait.NextFrame; return; }
            m_wait = Wait.Other;
            other.m_waiters.Add(this);
        }

        void Finish()
        {
            m_done = true;
            m_owner.m_coroutines.Remove(this);
            foreach (Coroutine w in m_waiters.ToArray())
                if (!w.m_done && w.m_wait == Wait.Other) w.Step();
            m_waiters.Clear();
        }

        internal void Stop()
        {
            m_done = true;
            m_owner.m_coroutines.Remove(this);
        }

        /// <summary>Resumes the coroutine if what it waits for has come, in the given phase of the frame.</summary>
        internal void Poll(EngineLoop.Phase phase)
        {
            if (m_done) return;
            switch (m_wait)
            {
                case Wait.NextFrame: if (phase == EngineLoop.Phase.Update && Time.frameCount > (int)m_until) Step(); break;
                case Wait.Seconds: if (phase == EngineLoop.Phase.Update && Time.time >= m_until && m_stamp < EngineLoop.s_stamp) Step(); break;
                case Wait.EndOfFrame: if (phase == EngineLoop.Phase.EndOfFrame && m_stamp < EngineLoop.s_stamp) Step(); break;
                case Wait.Fixed: if (phase == EngineLoop.Phase.Fixed && m_stamp < EngineLoop.s_stamp) Step(); break;
                case Wait.Custom: if (phase == EngineLoop.Phase.Update && !((CustomYieldInstruction)m_on).keepWaiting) Step(); break;
                case Wait.Async: if (phase == EngineLoop.Phase.Update && ((AsyncOperation)m_on).isDone) Step(); break;
            }
        }
    }

    public partial class MonoBehaviour
    {
        internal Coroutine StartNested(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine, null);
            m_coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    /// <summary>Calls the engine messages of scripts, found by name as Unity does.</summary>
    internal static class Lifecycle
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The most derived method of that name taking argc parameters (or, for argc 1, none).</summary>
        internal static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argc) { found = m; break; }
                    if (n == 0 && argc == 1 && found == null) found = m;
                }
                if (found != null) break;
            }
            s_methods[key] = found;
            return found;
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m == null) return;
            object r = Invoke(mb, m, null);
            if (name == "Start" && r is IEnumerator e && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
        }

        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name, 1);
            if (m == null) return false;
            Invoke(mb, m, arg);
            return true;
        }

        internal static object CallByName(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(mb.GetType(), name, withArg && arg != null ? 1 : 0) ?? Find(mb.GetType(), name, 1);
            if (m == null) return null;
            return Invoke(mb, m, arg);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            EngineLoop.s_behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Message(mb, "Awake");
            }
            if (mb.enabled && !mb.m_enabledCalled && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.m_enabledCalled = true;
                Message(mb, "OnEnable");
                if (!mb.m_started && !mb.m_startQueued)
                {
                    mb.m_startQueued = true;
                    EngineLoop.s_startQueue.Add(mb);
                }
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.m_enabledCalled) return;
            mb.m_enabledCalled = false;
            Message(mb, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.m_destroyed || !mb.gameObject.activeInHierarchy || mb.gameObject.m_isAsset) return;
            if (mb.enabled) Activate(mb); else Deactivate(mb);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (go.m_isAsset) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (nowActive && c is ParticleSystem ps) ps.PlayOnAwake();
                if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                if (nowActive) Activate(mb);
                else
                {
                    Deactivate(mb);
                    mb.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) HierarchyActiveChanged(child.gameObject, nowActive);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Deactivate(mb);
                if (mb.m_awoken) Message(mb, "OnDestroy");
                mb.StopAllCoroutines();
                mb.m_invokes.Clear();
                EngineLoop.s_behaviours.Remove(mb);
            }
            c.m_destroyed = true;
            c.m_gameObject.m_components.Remove(c);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            foreach (Transform child in go.transform.m_children.ToArray())
                DestroyGameObject(child.gameObject);
            foreach (Component c in go.m_components.ToArray())
                if (!(c is Transform)) DestroyComponent(c);
            go.transform.DetachFromParent();
            go.m_destroyed = true;
            go.transform.m_destroyed = true;
            GameObject.s_all.Remove(go);
        }
    }

    /// <summary>The frame driver of the engine stand-in.</summary>
    public static class EngineLoop
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        internal sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        /// <summary>Seconds of game time each frame advances (before timeScale).</summary>
        public static float FrameTime = 1f / 30f;

        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> s_startQueue = new List<MonoBehaviour>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static long s_stamp;
        static float s_fixedAccum;

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry { target = mb, method = method, due = Time.time + time, rate = rate };
            mb.m_invokes.Add(e);
            s_invokes.Add(e);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            // Each frame advances a set FrameTime times timeScale instead of measured time, unlike
            // Unity. For example, at timeScale 0.5 with the default 1/30, Time.time grows by about
            // 0.0167 per frame and fixed steps come half as often.
            Time.unscaledDeltaTime = FrameTime;
            Time.scaledDelta = FrameTime * Time.timeScale;
            Time.time += Time.scaledDelta;
            Time.unscaledTime += FrameTime;
            Time.realtimeSinceStartup += FrameTime;

            SceneManagement.SceneManager.LoadPending();
            RunStarts();

            s_fixedAccum += Time.scaledDelta;
            while (Time.fixedDeltaTime > 0 && s_fixedAccum >= Time.fixedDeltaTime)
            {
                s_fixedAccum -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Time.s_inFixed = true;
                s_stamp++;
                Each("FixedUpdate");
                PollCoroutines(Phase.Fixed);
                Time.s_inFixed = false;
            }

            s_stamp++;
            Each("Update");
            PollCoroutines(Phase.Update);
            RunInvokes();
            Animator.UpdateAll();
            Each("LateUpdate");
            UI.Graphic.RebuildDirty();
            RenderImages();
            GUI.shownButtons.Clear();
            foreach (Event e in Event.OfFrame())
            {
                Event.current = e;
                Each("OnGUI");
            }
            Event.current = null;
            s_stamp++;
            PollCoroutines(Phase.EndOfFrame);
            RunDestroys();
        }

        static void RunStarts()
        {
            while (s_startQueue.Count > 0)
            {
                MonoBehaviour[] batch = s_startQueue.ToArray();
                s_startQueue.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.m_startQueued = false;
                    if (mb.m_started || mb.m_destroyed || !mb.isActiveAndEnabled) continue;
                    mb.m_started = true;
                    Lifecycle.Message(mb, "Start");
                }
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) Lifecycle.Message(mb, message);
        }

        /// <summary>An enabled camera's behaviours get OnRenderImage with the frame as a screen-sized texture and the screen
        /// (null) to draw to; nothing is drawn.</summary>
        static void RenderImages()
        {
            foreach (Camera camera in Camera.allCameras)
            {
                if (!camera.isActiveAndEnabled) continue;
                foreach (MonoBehaviour mb in camera.GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = Lifecycle.Find(mb.GetType(), "OnRenderImage", 2);
                    if (m == null || !mb.m_started || mb.m_destroyed || !mb.isActiveAndEnabled) continue;
                    try { m.Invoke(mb, new object[] { RenderTexture.GetTemporary(Screen.width, Screen.height, 24), null }); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                }
            }
        }

        static void PollCoroutines(Phase phase)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_destroyed || mb.m_coroutines.Count == 0 || !mb.gameObject.activeInHierarchy) continue;
                foreach (Coroutine co in mb.m_coroutines.ToArray()) co.Poll(phase);
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (e.target.m_destroyed || !e.target.m_invokes.Contains(e)) { s_invokes.Remove(e); continue; }
                if (e.due > Time.time) continue;
                if (e.rate < 0)
                {
                    s_invokes.Remove(e);
                    e.target.m_invokes.Remove(e);
                }
                else e.due += Math.Max(e.rate, 0.0001f);
                Lifecycle.CallByName(e.target, e.method, null, false);
            }
        }

        static void RunDestroys()
        {
            foreach (var pair in s_destroyQueue.ToArray())
            {
                if (pair.Value > Time.time) continue;
                s_destroyQueue.Remove(pair);
                if (pair.Key) pair.Key.DestroyNow();
            }
        }

        /// <summary>Destroys every scene object and restarts the clocks (a fresh player, for tests).</summary>
        public static void Reset()
        {
            // Again while any is left: an OnDestroy may make an object (a singleton's new host), which goes too.
            while (GameObject.s_all.Exists(go => !go.m_destroyed && go.transform.parent == null))
                foreach (GameObject go in GameObject.s_all.ToArray())
                    if (!go.m_destroyed && go.transform.parent == null) go.DestroyNow();
            GameObject.s_all.Clear();
            s_behaviours.Clear();
            s_startQueue.Clear();
            s_invokes.Clear();
            s_destroyQueue.Clear();
            s_fixedAccum = 0;
            Time.frameCount = 0;
            Time.time = Time.unscaledTime = Time.fixedTime = Time.realtimeSinceStartup = Time.levelLoadTime = 0;
            Time.timeScale = 1f;
            Input.SetTouches();
            UI.Graphic.s_dirty.Clear();
        }
    }
}
