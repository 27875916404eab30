// Stand-in for DOTween (DG.Tweening), the tweening library: tweens, tweeners and sequences, run each frame by a
// "[DOTween]" object's Update as the library's own component does, on scaled time (or unscaled time for the tweens
// that ask for it). A tween captures its start value when it starts (after its delay) and sets its target to the
// eased interpolation towards the end value; loops, delays, callbacks, pause, play, complete and kill behave as in
// the library. Only the members the game calls are here.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    // Numbered as the library numbers them.
    public enum Ease { Linear = 1, OutQuad = 6, OutQuart = 12 }
    public enum LoopType { Restart = 0, Yoyo = 1 }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8 }

    public abstract class Tween
    {
        public object target;
        public TweenCallback onStart;
        public TweenCallback onUpdate;
        public TweenCallback onComplete;
        public TweenCallback<int> onWaypointChange;

        internal float duration, delay, elapsedDelay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease easeType = Ease.OutQuad;
        internal AnimationCurve customEase;
        internal bool autoKill = true, isIndependentUpdate;
        internal bool active = true, isPlaying = true, isBackwards;
        internal bool delayComplete, startupDone, playedOnce, isComplete;
        internal int completedLoops;
        internal float position;
        internal Sequence sequenceParent;

        /// <summary>Time from the start, loops included (a loop at its end is not counted twice).</summary>
        internal float fullPosition { get { return (position >= duration && completedLoops > 0 ? completedLoops - 1 : completedLoops) * duration + position; } }
        internal float fullDuration { get { return duration * (loops < 0 ? 1 : loops); } }

        /// <summary>Odd loops of a yoyo run backwards.</summary>
        internal bool IsMirrored()
        {
            return loopType == LoopType.Yoyo && (position < duration ? completedLoops % 2 != 0 : completedLoops % 2 == 0);
        }

        internal abstract void Startup();
        internal abstract void Apply(int prevLoops, float prevPosition, bool innerCallbacks);

        /// <summary>Moves to the given time (loops included) and applies it there.</summary>
        internal void Goto(float to, bool callbacks, bool innerCallbacks)
        {
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            if (callbacks && !playedOnce)
            {
                playedOnce = true;
                if (onStart != null) onStart();
            }
            int prevLoops = completedLoops;
            float prevPosition = position;
            bool wasComplete = isComplete;
            if (to < 0) to = 0;
            if (duration <= 0 || loops >= 0 && to >= duration * loops)
            {
                completedLoops = loops < 0 ? 1 : loops;
                position = duration;
                isComplete = true;
            }
            else
            {
                completedLoops = (int)(to / duration);
                position = to - completedLoops * duration;
                isComplete = false;
            }
            Apply(prevLoops, prevPosition, innerCallbacks);
            if (!callbacks || !active) return;
            if (onUpdate != null) onUpdate();
            if (isComplete && !wasComplete && onComplete != null) onComplete();
        }

        /// <summary>A step of a tween that is not nested: goes to the time, then ends, kills or stops it as it stands.</summary>
        internal void Run(float to, bool innerCallbacks)
        {
            Goto(to, true, innerCallbacks);
            if (isComplete && autoKill) active = false;
            else if (isComplete && !isBackwards || isBackwards && fullPosition <= 0) isPlaying = false;
        }

        internal void DoComplete(bool withCallbacks)
        {
            if (!active || isComplete || loops < 0 || sequenceParent != null) return;
            delayComplete = true;
            isBackwards = false;
            Run(fullDuration, withCallbacks);
        }

        internal void DoKill(bool complete)
        {
            if (!active || sequenceParent != null) return;
            if (complete) DoComplete(true);
            active = false;
            isPlaying = false;
        }

        internal void DoPlay()
        {
            if (active && !(isBackwards ? fullPosition <= 0 : isComplete)) isPlaying = true;
        }

        /// <summary>Back to the start, without callbacks, delay included, and playing.</summary>
        internal void DoRestart()
        {
            if (!active) return;
            isBackwards = false;
            Goto(0, false, false);
            delayComplete = false;
            elapsedDelay = 0;
            isPlaying = true;
        }
    }

    public abstract class Tweener : Tween
    {
        internal bool hasManuallySetStartValue;

        /// <summary>New end value (and duration when above 0), from the current value if snapStartValue; the tween goes back to its start.</summary>
        public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);
        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue) { return ChangeEndValue(newEndValue, -1, snapStartValue); }

        internal abstract void SetFrom();
    }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public float end { get { return tween == null ? at : at + tween.fullDuration; } }
        }

        List<Item> m_items = new List<Item>();
        internal float lastInsertTime;

        internal Sequence()
        {
            easeType = Ease.Linear;
            TweenManager.Add(this);
        }

        internal void Insert(float at, Tween t)
        {
            TweenManager.s_tweens.Remove(t);
            t.sequenceParent = this;
            t.autoKill = false;
            at += t.delay;
            t.delay = 0;
            t.delayComplete = true;
            lastInsertTime = at;
            m_items.Add(new Item { at = at, tween = t });
            if (duration < at + t.fullDuration) duration = at + t.fullDuration;
        }

        internal void InsertCallback(float at, TweenCallback callback)
        {
            lastInsertTime = at;
            m_items.Add(new Item { at = at, callback = callback });
            if (duration < at) duration = at;
        }

        internal override void Startup()
        {
            // Stable: steps at the same time keep the order they were added in.
            List<Item> sorted = new List<Item>();
            foreach (Item item in m_items)
            {
                int i = sorted.Count;
                while (i > 0 && sorted[i - 1].at > item.at) i--;
                sorted.Insert(i, item);
            }
            m_items = sorted;
        }

        internal override void Apply(int prevLoops, float prevPosition, bool innerCallbacks)
        {
            int loop = prevPosition >= duration && prevLoops > 0 ? prevLoops - 1 : prevLoops;
            int lastLoop = isComplete ? completedLoops - 1 : completedLoops;
            float from = LocalTime(loop, prevPosition);
            if (lastLoop < loop)
            {
                Cycle(from, LocalTime(lastLoop, position), innerCallbacks, false);
                return;
            }
            for (; ; loop++)
            {
                bool ends = loop < lastLoop || isComplete;
                float loopEnd = LocalTime(loop, duration);
                Cycle(from, ends ? loopEnd : LocalTime(loop, position), innerCallbacks, ends);
                if (loop >= lastLoop || !active) break;
                from = LocalTime(loop + 1, 0);
                // A restarting loop puts every step back to its start, without callbacks.
                if (loopType == LoopType.Restart) Cycle(loopEnd, from, false, false);
            }
        }

        float LocalTime(int loop, float pos)
        {
            return loopType == LoopType.Yoyo && loop % 2 != 0 ? duration - pos : pos;
        }

        /// <summary>Runs the steps between two times of one loop, forwards or backwards.</summary>
        void Cycle(float from, float to, bool callbacks, bool loopEnds)
        {
            if (to >= from)
            {
                // Steps at the loop's start run once time leaves it.
                bool leavingStart = from == 0 && (to > 0 || loopEnds);
                foreach (Item item in m_items)
                {
                    if (item.at > to) break;
                    if (item.tween == null)
                    {
                        if (callbacks && (item.at > from || item.at == 0 && leavingStart)) item.callback();
                    }
                    else if (item.end > from || leavingStart) item.tween.Goto(to - item.at, callbacks, callbacks);
                    if (!active) return;
                }
                return;
            }
            for (int i = m_items.Count - 1; i >= 0; i--)
            {
                Item item = m_items[i];
                if (item.at >= from) continue;
                if (item.tween == null)
                {
                    if (callbacks && item.at >= to) item.callback();
                }
                else if (item.tween.startupDone) item.tween.Goto(Math.Max(0, to - item.at), callbacks, callbacks);
                if (!active) return;
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue, endValue, changeValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal ABSTweenPlugin<T1, T2, TPlugOptions> tweenPlugin;
        /// <summary>Runs when the tween starts, before the start value is read (look-at and shake tweens).</summary>
        internal TweenCallback onStartup;

        internal TweenerCore(ABSTweenPlugin<T1, T2, TPlugOptions> plugin, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
        {
            tweenPlugin = plugin;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            TweenManager.Add(this);
        }

        internal override void Startup()
        {
            if (onStartup != null) onStartup();
            if (!hasManuallySetStartValue) startValue = tweenPlugin.ConvertToStartValue(this, getter());
            tweenPlugin.SetChangeValue(this);
        }

        internal override void Apply(int prevLoops, float prevPosition, bool innerCallbacks)
        {
            float elapsed = IsMirrored() ? duration - position : position;
            tweenPlugin.EvaluateAndApply(plugOptions, this, false, getter, setter, elapsed, startValue, changeValue, duration, false, UpdateNotice.None);
        }

        internal override void SetFrom()
        {
            tweenPlugin.SetFrom(this, false);
            hasManuallySetStartValue = true;
        }

        public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
        {
            if (!(newEndValue is T2 value))
            {
                Debug.LogWarning("DOTween: ChangeEndValue was given a " + newEndValue?.GetType() + " where the tween takes a " + typeof(T2));
                return this;
            }
            endValue = value;
            if (startupDone)
            {
                if (onStartup != null) onStartup();
                if (snapStartValue) startValue = tweenPlugin.ConvertToStartValue(this, getter());
                tweenPlugin.SetChangeValue(this);
            }
            if (newDuration > 0) duration = newDuration;
            Goto(0, false, false);
            return this;
        }
    }

    /// <summary>The library's update component: steps every tween once a frame.</summary>
    public sealed class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }

        void OnDestroy()
        {
            // The scene went away with the player (EngineLoop.Reset): its tweens go too.
            foreach (Tween t in TweenManager.s_tweens) t.active = false;
            TweenManager.s_tweens.Clear();
        }
    }

    internal static class TweenManager
    {
        internal static readonly List<Tween> s_tweens = new List<Tween>();
        static DOTweenComponent s_host;

        internal static void Add(Tween t)
        {
            if (s_host == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_host = go.AddComponent<DOTweenComponent>();
            }
            s_tweens.Add(t);
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in s_tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null) continue;
                // Safe mode: a tween whose target was destroyed is killed.
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.active = false;
                    continue;
                }
                if (!t.isPlaying) continue;
                float dt = t.isIndependentUpdate ? unscaledDeltaTime : deltaTime;
                if (!t.delayComplete)
                {
                    t.elapsedDelay += dt;
                    if (t.elapsedDelay < t.delay) continue;
                    dt = t.elapsedDelay - t.delay;
                    t.delayComplete = true;
                }
                t.Run(t.isBackwards ? t.fullPosition - dt : t.fullPosition + dt, true);
            }
            s_tweens.RemoveAll(t => !t.active);
        }

        /// <summary>Applies the operation to every live tween of that target; gives how many.</summary>
        internal static int ForTarget(object target, Action<Tween> operation)
        {
            int count = 0;
            foreach (Tween t in s_tweens.ToArray())
            {
                if (!t.active || t.target != target) continue;
                operation(t);
                count++;
            }
            return count;
        }
    }
}

namespace DG.Tweening.Core.Enums
{
    public enum UpdateNotice { None = 0, RewindStep = 1 }
}
