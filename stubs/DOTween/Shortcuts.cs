// Stand-in for DOTween's API (DG.Tweening): the DOTween and DOVirtual statics, the tween settings and control
// extensions, and the DO... shortcuts on transforms, cameras, materials and UI, each making a tween of what it names.
// Only the members the game calls are here.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>Kills the tweens of that target, completing them first if asked; gives how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenManager.ForTarget(targetOrId, t => t.DoKill(complete));
        }

        /// <summary>Sends the tweens of that target to their end (their sequences' inner callbacks only withCallbacks).</summary>
        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            // Every live tween of the target is counted here, even one that DoComplete leaves as
            // it is, such as an endless loop or a tween that is already complete. DOTween counts
            // only the tweens it actually completes.
            return TweenManager.ForTarget(targetOrId, t => t.DoComplete(withCallbacks));
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after the delay, on unscaled time unless told otherwise.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence().AppendInterval(delay).OnComplete(callback);
            s.isIndependentUpdate = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween { return t.SetLoops(loops, t.loopType); }

        /// <summary>-1 loops forever; 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            t.customEase = null;
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.customEase = animCurve;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween
        {
            t.onWaypointChange = action;
            return t;
        }

        /// <summary>Runs the tween from its end value back to where the target is now, which it jumps to at once.</summary>
        public static T From<T>(this T t) where T : Tweener
        {
            t.SetFrom();
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Insert(s.duration, t);
            return s;
        }

        /// <summary>Starts the tween with the step added last.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Insert(s.lastInsertTime, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.lastInsertTime = s.duration;
            s.duration += interval;
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.InsertCallback(s.duration, callback);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Insert(atPosition, t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { t.DoKill(complete); }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.isPlaying = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.DoPlay();
            return t;
        }

        public static void PlayBackwards(this Tween t)
        {
            t.isBackwards = true;
            t.DoPlay();
        }

        public static void PlayForward(this Tween t)
        {
            t.isBackwards = false;
            t.DoPlay();
        }

        public static bool IsPlaying(this Tween t) { return t.active && t.isPlaying; }

        /// <summary>Puts a path tween at one of its waypoints (0 being where it started), playing on only if asked.</summary>
        public static void GotoWaypoint(this Tween t, int waypointIndex, bool andPlay = false)
        {
            if (!t.active || !(t is TweenerCore<Vector3, Path, NoOptions> path))
            {
                Debug.LogWarning("DOTween: GotoWaypoint works only on a live path tween");
                return;
            }
            if (!path.startupDone)
            {
                path.startupDone = true;
                path.Startup();
            }
            t.delayComplete = true;
            t.isPlaying = andPlay;
            t.Run(path.endValue.PercAt(waypointIndex) * t.duration, true);
        }
    }

    public static class ShortcutExtensions
    {
        internal static TweenerCore<Vector3, Vector3, VectorOptions> To(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, AxisConstraint axis = AxisConstraint.None, bool snapping = false)
        {
            TweenerCore<Vector3, Vector3, VectorOptions> t = new TweenerCore<Vector3, Vector3, VectorOptions>(Vector3Plugin.Instance, getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.axisConstraint = axis;
            t.plugOptions.snapping = snapping;
            return t;
        }

        internal static Tweener To(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, NoOptions>(FloatPlugin.Instance, getter, setter, endValue, duration) { target = target };
        }

        internal static Tweener To(object target, DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration, bool alphaOnly = false)
        {
            TweenerCore<Color, Color, ColorOptions> t = new TweenerCore<Color, Color, ColorOptions>(ColorPlugin.Instance, getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.alphaOnly = alphaOnly;
            return t;
        }

        internal static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            TweenerCore<Quaternion, Vector3, QuaternionOptions> t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(new QuaternionPlugin(), getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.rotateMode = mode;
            return t;
        }

        internal static Tweener PathTween(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3[] path, float duration)
        {
            return new TweenerCore<Vector3, Path, NoOptions>(PathPlugin.Instance, getter, setter, new Path(path), duration) { target = target };
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.position, x => target.position = x, endValue, duration, AxisConstraint.None, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.None, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.localPosition, x => target.localPosition = x, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0, endValue, 0), duration, AxisConstraint.Y, snapping);
        }

        /// <summary>Moves by the offset, adding to whatever else moves the object at the same time.</summary>
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 moved = Vector3.zero;
            return To(target, () => moved, x =>
            {
                target.localPosition += x - moved;
                moved = x;
            }, byValue, duration, AxisConstraint.None, snapping);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, x => target.localScale = x, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localScale, x => target.localScale = x, new Vector3(0, endValue, 0), duration, AxisConstraint.Y);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.rotation, x => target.rotation = x, endValue, duration, mode);
        }

        /// <summary>Turns to look at the point (as it is seen when the tween starts), one axis held if asked.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            TweenerCore<Quaternion, Vector3, QuaternionOptions> t = Rotate(target, () => target.rotation, x => target.rotation = x, towards, duration, RotateMode.Fast);
            t.onStartup = () =>
            {
                Vector3 dir = t.endValue - target.position;
                if (axisConstraint == AxisConstraint.X) dir.x = 0;
                else if (axisConstraint == AxisConstraint.Y) dir.y = 0;
                else if (axisConstraint == AxisConstraint.Z) dir.z = 0;
                t.endValue = Quaternion.LookRotation(dir, up ?? Vector3.up).eulerAngles;
            };
            return t;
        }

        /// <summary>Moves through the waypoints, along straight lines.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            // This stub ignores pathType, pathMode and resolution, so a CatmullRom path still runs
            // in straight lines. DOTween curves such a path through the waypoints.
            return PathTween(target, () => target.position, x => target.position = x, path, duration);
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return Shake(target, () => target.localPosition, x => target.localPosition = x, duration, strength, true, vibrato, randomness, fadeOut, snapping);
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return Shake(target, () => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), duration, new Vector3(strength, strength, strength), false, vibrato, randomness, fadeOut, false);
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return Shake(target, () => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), duration, strength, true, vibrato, randomness, fadeOut, false);
        }

        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return Shake(target, () => target.localScale, x => target.localScale = x, duration, strength, true, vibrato, randomness, fadeOut, false);
        }

        /// <summary>
        /// vibrato points a second around where the target starts, each at the strength (shrinking with fadeOut) in a
        /// direction turned about half a turn from the last, give or take randomness degrees (UnityEngine.Random); the
        /// last point is the start again. A strength given per axis holds each axis within its own.
        /// </summary>
        static Tweener Shake(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, bool perAxis, int vibrato, float randomness, bool fadeOut, bool snapping)
        {
            int count = Math.Max(2, (int)(vibrato * duration));
            float[] durations = new float[count];
            float sum = 0;
            for (int i = 0; i < count; i++) sum += durations[i] = fadeOut ? (i + 1f) / count : 1f;
            for (int i = 0; i < count; i++) durations[i] *= duration / sum;
            Vector3[] offsets = new Vector3[count];
            float magnitude = perAxis ? strength.magnitude : strength.x;
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 0; i < count - 1; i++)
            {
                if (i > 0) angle = angle - 180f + UnityEngine.Random.Range(-randomness, randomness);
                float share = fadeOut ? 1f - (float)i / count : 1f;
                Vector3 to = Quaternion.AngleAxis(UnityEngine.Random.Range(-randomness, randomness), Vector3.up)
                    * new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0) * magnitude * share;
                if (perAxis) to = new Vector3(Mathf.Clamp(to.x, -strength.x, strength.x), Mathf.Clamp(to.y, -strength.y, strength.y), Mathf.Clamp(to.z, -strength.z, strength.z));
                offsets[i] = to;
            }
            TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t = new TweenerCore<Vector3, Vector3[], Vector3ArrayOptions>(Vector3ArrayPlugin.Instance, getter, setter, new Vector3[count], duration);
            t.target = target;
            t.plugOptions.durations = durations;
            t.plugOptions.snapping = snapping;
            t.onStartup = () =>
            {
                Vector3 start = getter();
                for (int i = 0; i < count; i++) t.endValue[i] = start + offsets[i];
            };
            return t;
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return To(target, () => target.fieldOfView, x => target.fieldOfView = x, endValue, duration);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return To(target, () => target.color, x => target.color = x, endValue, duration);
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return To(target, () => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return To(target, () => target.color, x => target.color = x, endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return To(target, () => target.color, x => target.color = x, new Color(0, 0, 0, endValue), duration, true);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, () => target.alpha, x => target.alpha = x, endValue, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return To(target, () => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.sizeDelta, x => target.sizeDelta = x, endValue, duration, AxisConstraint.None, snapping);
        }

        /// <summary>Types the text in over the duration.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None)
        {
            // This stub ignores scrambleMode. For any mode but None, DOTween fills the
            // not-yet-typed part of the text with scrambled characters.
            TweenerCore<string, string, StringOptions> t = new TweenerCore<string, string, StringOptions>(StringPlugin.Instance, () => target.text, x => target.text = x, endValue, duration);
            t.target = target;
            t.plugOptions.richTextEnabled = richTextEnabled;
            return t;
        }

        /// <summary>Completes the tweens whose target is this component; gives how many.</summary>
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

        /// <summary>
        /// The count takes in every live tween of the target, whether or not it was already paused.
        /// DOTween counts only the tweens this call actually pauses.
        /// </summary>
        public static int DOPause(this Component target) { return TweenManager.ForTarget(target, t => t.Pause()); }

        /// <summary>
        /// Every live tween of the target is counted here, even one that is already playing or is
        /// complete and so does not start. DOTween counts only the tweens this call actually
        /// starts.
        /// </summary>
        public static int DOPlay(this Component target) { return TweenManager.ForTarget(target, t => t.DoPlay()); }
    }
}
