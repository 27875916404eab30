// Stand-in for DOTween's eases and plugins (DG.Tweening.Core.Easing, DG.Tweening.Plugins...): a plugin reads the
// start value, works out the change and sets the target to the eased value at a time, for one kind of value (float,
// Vector3, Color, rotation, text, path, shake, spiral). Only the members the game and its Lua bindings call are here.
using System;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Core.Easing
{
    internal static class EaseManager
    {
        /// <summary>The eased share (0 to 1, or beyond for a curve) of the way at that time.</summary>
        internal static float Evaluate(Tween t, float time, float duration)
        {
            if (duration <= 0) return 1f;
            float perc = time / duration;
            if (t.customEase != null)
            {
                // A curve is read over its own length of time.
                AnimationCurve curve = t.customEase;
                return curve.keys.Length == 0 ? perc : curve.Evaluate(perc * curve.keys[curve.keys.Length - 1].time);
            }
            switch (t.easeType)
            {
                case Ease.Linear: return perc;
                case Ease.OutQuart: return 1f - Mathf.Pow(1f - perc, 4);
                // Every ease other than Linear and OutQuart is worked out here as OutQuad, and
                // overshoot and period are never used. For example, half the time gives 1 - 0.5 *
                // 0.5 = 0.75. DOTween gives each Ease its own curve, so an InQuad tween, for one,
                // starts slowly there but quickly here.
                default: return 1f - (1f - perc) * (1f - perc);
            }
        }
    }
}

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's RotateMode also has WorldAxisAdd (2), which this stub does not have.
    /// </summary>
    public enum RotateMode { Fast = 0, FastBeyond360 = 1, LocalAxisAdd = 3 }
    /// <summary>
    /// Only None is here. DOTween also has its other scramble modes, which pick the random
    /// characters shown while text is typed.
    /// </summary>
    public enum ScrambleMode { None = 0 }
    /// <summary>
    /// Only Linear is here. DOTween also has CatmullRom curved paths.
    /// </summary>
    public enum PathType { Linear = 0 }
    public enum PathMode { Full3D = 1 }
    public enum SpiralMode { Expand = 0, ExpandThenContract = 1 }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
    public struct VectorOptions { public AxisConstraint axisConstraint; public bool snapping; }
    public struct ColorOptions { public bool alphaOnly; }
    public struct QuaternionOptions { public RotateMode rotateMode; }
    public struct StringOptions { public bool richTextEnabled; }
    public struct Vector3ArrayOptions { public float[] durations; public bool snapping; }
}

namespace DG.Tweening.Plugins.Core
{
    public abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        /// <summary>Makes the tween run from its end value to the target's current one, and puts the target at the start.</summary>
        public virtual void SetFrom(TweenerCore<T1, T2, TPlugOptions> t, bool isRelative)
        {
            T2 from = t.endValue;
            // isRelative does not move the start here, so a relative From tween begins at the
            // given value itself. In DOTween it begins at the target's current value plus the
            // given one.
            t.endValue = ConvertToStartValue(t, t.getter());
            t.startValue = from;
            SetChangeValue(t);
            EvaluateAndApply(t.plugOptions, t, isRelative, t.getter, t.setter, 0, t.startValue, t.changeValue, t.duration, false, UpdateNotice.None);
        }
        public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);
        public abstract void SetChangeValue(TweenerCore<T1, T2, TPlugOptions> t);
        public abstract void EvaluateAndApply(TPlugOptions options, Tween t, bool isRelative, DOGetter<T1> getter, DOSetter<T1> setter, float elapsed, T2 startValue, T2 changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice);
    }
}

namespace DG.Tweening.Plugins
{
    internal sealed class FloatPlugin : ABSTweenPlugin<float, float, NoOptions>
    {
        internal static readonly FloatPlugin Instance = new FloatPlugin();
        public override float ConvertToStartValue(TweenerCore<float, float, NoOptions> t, float value) { return value; }
        public override void SetChangeValue(TweenerCore<float, float, NoOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(NoOptions options, Tween t, bool isRelative, DOGetter<float> getter, DOSetter<float> setter, float elapsed, float startValue, float changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            setter(startValue + changeValue * EaseManager.Evaluate(t, elapsed, duration));
        }
    }

    internal sealed class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
    {
        internal static readonly Vector3Plugin Instance = new Vector3Plugin();
        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) { return value; }
        public override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(VectorOptions options, Tween t, bool isRelative, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Vector3 startValue, Vector3 changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            Vector3 v = startValue + changeValue * EaseManager.Evaluate(t, elapsed, duration);
            if (options.snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
            if (options.axisConstraint != AxisConstraint.None)
            {
                // Only the constrained axis moves; the others keep what the target has now.
                Vector3 now = getter();
                if (options.axisConstraint == AxisConstraint.X) now.x = v.x;
                else if (options.axisConstraint == AxisConstraint.Y) now.y = v.y;
                else now.z = v.z;
                v = now;
            }
            setter(v);
        }
    }

    internal sealed class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
    {
        internal static readonly ColorPlugin Instance = new ColorPlugin();
        public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) { return value; }
        public override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t) { t.changeValue = t.endValue - t.startValue; }
        public override void EvaluateAndApply(ColorOptions options, Tween t, bool isRelative, DOGetter<Color> getter, DOSetter<Color> setter, float elapsed, Color startValue, Color changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            Color v = startValue + changeValue * EaseManager.Evaluate(t, elapsed, duration);
            if (options.alphaOnly)
            {
                Color now = getter();
                now.a = v.a;
                v = now;
            }
            setter(v);
        }
    }

    /// <summary>Rotations, tweened through their Euler angles.</summary>
    public class QuaternionPlugin : ABSTweenPlugin<Quaternion, Vector3, QuaternionOptions>
    {
        public void Reset(TweenerCore<Quaternion, Vector3, QuaternionOptions> t) { }

        public override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value) { return value.eulerAngles; }

        public void SetRelativeEndValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t) { t.endValue += t.startValue; }

        public override void SetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
        {
            if (t.plugOptions.rotateMode == RotateMode.LocalAxisAdd)
            {
                t.changeValue = t.endValue;
                return;
            }
            Vector3 change = t.endValue - t.startValue;
            if (t.plugOptions.rotateMode == RotateMode.Fast)
            {
                // Each angle takes the short way round.
                Vector3 end = new Vector3(t.endValue.x % 360f, t.endValue.y % 360f, t.endValue.z % 360f);
                change = new Vector3(Shortest(end.x - t.startValue.x), Shortest(end.y - t.startValue.y), Shortest(end.z - t.startValue.z));
            }
            t.changeValue = change;
        }

        static float Shortest(float angle)
        {
            float abs = Math.Abs(angle);
            return abs > 180f ? (angle > 0 ? -(360f - abs) : 360f - abs) : angle;
        }

        public float GetSpeedBasedDuration(QuaternionOptions options, float unitsXSecond, Vector3 changeValue)
        {
            return changeValue.magnitude / unitsXSecond;
        }

        public override void EvaluateAndApply(QuaternionOptions options, Tween t, bool isRelative, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, float elapsed, Vector3 startValue, Vector3 changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            float e = EaseManager.Evaluate(t, elapsed, duration);
            if (options.rotateMode == RotateMode.LocalAxisAdd) setter(Quaternion.Euler(startValue) * Quaternion.Euler(changeValue * e));
            else setter(Quaternion.Euler(startValue + changeValue * e));
        }
    }

    /// <summary>A spiral around the axis given as end value: frequency turns a second, the radius growing to speed (and back
    /// for ExpandThenContract) while the position moves depth along the axis.</summary>
    public struct SpiralOptions
    {
        public float depth;
        public float frequency;
        public float speed;
        public SpiralMode mode;
        public bool snapping;
    }

    public class SpiralPlugin : ABSTweenPlugin<Vector3, Vector3, SpiralOptions>
    {
        public static readonly Vector3 DefaultDirection = Vector3.forward;
        static readonly SpiralPlugin s_instance = new SpiralPlugin();

        public static ABSTweenPlugin<Vector3, Vector3, SpiralOptions> Get() { return s_instance; }

        public void Reset(TweenerCore<Vector3, Vector3, SpiralOptions> t) { }

        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, SpiralOptions> t, Vector3 value) { return value; }

        // The end value is the spiral's axis, not a place to reach.
        public void SetRelativeEndValue(TweenerCore<Vector3, Vector3, SpiralOptions> t) { }

        public override void SetChangeValue(TweenerCore<Vector3, Vector3, SpiralOptions> t) { t.changeValue = t.endValue; }

        public float GetSpeedBasedDuration(SpiralOptions options, float unitsXSecond, Vector3 changeValue) { return unitsXSecond; }

        public override void EvaluateAndApply(SpiralOptions options, Tween t, bool isRelative, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Vector3 startValue, Vector3 changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            float e = EaseManager.Evaluate(t, elapsed, duration);
            float radius = options.speed * (options.mode == SpiralMode.ExpandThenContract ? 1f - Math.Abs(2f * e - 1f) : e);
            float angle = 2f * Mathf.PI * options.frequency * elapsed;
            Vector3 offset = new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, options.depth * e);
            Vector3 v = startValue + Quaternion.LookRotation(changeValue == Vector3.zero ? DefaultDirection : changeValue) * offset;
            if (options.snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
            setter(v);
        }
    }

    /// <summary>Text typed in: the first characters of the end text, then what is left of the old one (rich-text tags are
    /// kept whole and not counted).</summary>
    internal sealed class StringPlugin : ABSTweenPlugin<string, string, StringOptions>
    {
        internal static readonly StringPlugin Instance = new StringPlugin();
        public override string ConvertToStartValue(TweenerCore<string, string, StringOptions> t, string value) { return value ?? ""; }
        public override void SetChangeValue(TweenerCore<string, string, StringOptions> t) { t.changeValue = t.endValue ?? ""; }
        public override void EvaluateAndApply(StringOptions options, Tween t, bool isRelative, DOGetter<string> getter, DOSetter<string> setter, float elapsed, string startValue, string changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            StringBuilder shown = new StringBuilder();
            int total = Type(changeValue, options.richTextEnabled, 0, null);
            int wanted = (int)Math.Round(total * EaseManager.Evaluate(t, elapsed, duration));
            Type(changeValue, options.richTextEnabled, wanted, shown);
            if (wanted < total && wanted < startValue.Length) shown.Append(startValue, wanted, startValue.Length - wanted);
            setter(shown.ToString());
        }

        /// <summary>Copies the tags and the first characters of the text; gives how many characters (tags left out) it has.</summary>
        static int Type(string text, bool richText, int characters, StringBuilder into)
        {
            int count = 0;
            for (int i = 0; i < text.Length; i++)
            {
                int close = richText && text[i] == '<' ? text.IndexOf('>', i) : -1;
                if (close > i)
                {
                    into?.Append(text, i, close - i + 1);
                    i = close;
                }
                else if (count++ < characters) into?.Append(text[i]);
            }
            return count;
        }
    }

    /// <summary>Waypoints joined by straight lines, the first being where the target was when the tween started.</summary>
    internal sealed class Path
    {
        internal readonly Vector3[] given;
        internal Vector3[] wps;
        internal float[] lengthTo;
        internal int waypoint = -1;

        internal Path(Vector3[] waypoints) { given = waypoints; }

        internal void Start(Vector3 from)
        {
            wps = new Vector3[given.Length + 1];
            wps[0] = from;
            given.CopyTo(wps, 1);
            lengthTo = new float[wps.Length];
            for (int i = 1; i < wps.Length; i++) lengthTo[i] = lengthTo[i - 1] + Vector3.Distance(wps[i - 1], wps[i]);
        }

        internal float length { get { return lengthTo[lengthTo.Length - 1]; } }

        /// <summary>The share of the path's length at which a waypoint lies.</summary>
        internal float PercAt(int index)
        {
            index = Math.Max(0, Math.Min(index, wps.Length - 1));
            return length > 0 ? lengthTo[index] / length : (index > 0 ? 1f : 0f);
        }

        internal int WaypointAt(float perc)
        {
            float at = perc * length;
            int i = 0;
            while (i < wps.Length - 1 && lengthTo[i + 1] <= at) i++;
            return i;
        }

        internal Vector3 PointAt(float perc)
        {
            float at = Mathf.Clamp01(perc) * length;
            int i = Math.Min(WaypointAt(Mathf.Clamp01(perc)), wps.Length - 2);
            if (i < 0) return wps[0];
            float segment = lengthTo[i + 1] - lengthTo[i];
            return segment > 0 ? Vector3.LerpUnclamped(wps[i], wps[i + 1], (at - lengthTo[i]) / segment) : wps[i + 1];
        }
    }

    internal sealed class PathPlugin : ABSTweenPlugin<Vector3, Path, NoOptions>
    {
        internal static readonly PathPlugin Instance = new PathPlugin();
        public override Path ConvertToStartValue(TweenerCore<Vector3, Path, NoOptions> t, Vector3 value)
        {
            t.endValue.Start(value);
            return t.endValue;
        }
        public override void SetChangeValue(TweenerCore<Vector3, Path, NoOptions> t) { t.changeValue = t.endValue; }
        public override void EvaluateAndApply(NoOptions options, Tween t, bool isRelative, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Path startValue, Path changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            float perc = EaseManager.Evaluate(t, elapsed, duration);
            setter(changeValue.PointAt(perc));
            int now = changeValue.WaypointAt(Mathf.Clamp01(perc)), was = changeValue.waypoint;
            changeValue.waypoint = now;
            if (t.onWaypointChange == null) return;
            if (now > was) for (int i = was + 1; i <= now; i++) t.onWaypointChange(i);
            else for (int i = was - 1; i >= now; i--) t.onWaypointChange(i);
        }
    }

    /// <summary>Shakes: a run of points, each reached in its own time with the tween's ease.</summary>
    internal sealed class Vector3ArrayPlugin : ABSTweenPlugin<Vector3, Vector3[], Vector3ArrayOptions>
    {
        internal static readonly Vector3ArrayPlugin Instance = new Vector3ArrayPlugin();
        public override Vector3[] ConvertToStartValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, Vector3 value)
        {
            Vector3[] starts = new Vector3[t.endValue.Length];
            for (int i = 0; i < starts.Length; i++) starts[i] = i == 0 ? value : t.endValue[i - 1];
            return starts;
        }
        public override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t)
        {
            t.changeValue = new Vector3[t.endValue.Length];
            for (int i = 0; i < t.endValue.Length; i++) t.changeValue[i] = t.endValue[i] - t.startValue[i];
        }
        public override void EvaluateAndApply(Vector3ArrayOptions options, Tween t, bool isRelative, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Vector3[] startValue, Vector3[] changeValue, float duration, bool usingInversePosition, UpdateNotice updateNotice)
        {
            float before = 0;
            int i = 0;
            while (i < startValue.Length - 1 && elapsed > before + options.durations[i]) before += options.durations[i++];
            Vector3 v = startValue[i] + changeValue[i] * EaseManager.Evaluate(t, elapsed - before, options.durations[i]);
            if (options.snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
            setter(v);
        }
    }
}
