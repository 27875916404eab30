// Stand-in for DOTween Pro's DOTweenAnimation component: a tween of the object set up in the inspector (move, rotate,
// scale, or the colour or fade of its Graphic or CanvasGroup), made when the object wakes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public enum DOTweenAnimationType { None = 0, Move = 1, LocalMove = 2, Rotate = 3, LocalRotate = 4, Scale = 5, Color = 6, Fade = 7 }
}

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public Core.DOTweenAnimationType animationType;
        public float duration = 1;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isFrom;
        public bool autoPlay = true;
        public bool autoKill = true;
        public Vector3 endValueV3;
        public float endValueFloat;
        public Color endValueColor = Color.white;
        public Tween tween;

        void Awake()
        {
            CreateTween();
        }

        public void CreateTween()
        {
            if (tween != null) tween.Kill();
            Transform tr = transform;
            Tweener t = null;
            switch (animationType)
            {
                case Core.DOTweenAnimationType.Move: t = tr.DOMove(endValueV3, duration); break;
                case Core.DOTweenAnimationType.LocalMove: t = tr.DOLocalMove(endValueV3, duration); break;
                case Core.DOTweenAnimationType.Rotate: t = tr.DORotate(endValueV3, duration); break;
                case Core.DOTweenAnimationType.LocalRotate:
                    t = ShortcutExtensions.Rotate(tr, () => tr.localRotation, x => tr.localRotation = x, endValueV3, duration, RotateMode.Fast);
                    break;
                case Core.DOTweenAnimationType.Scale: t = tr.DOScale(endValueV3, duration); break;
                case Core.DOTweenAnimationType.Color:
                    // Only a Graphic gets a colour tween in this stub. DOTween Pro's component can
                    // also colour other targets, such as a renderer's material, and here those
                    // leave tween null.
                    if (GetComponent<Graphic>() != null) t = GetComponent<Graphic>().DOColor(endValueColor, duration);
                    break;
                case Core.DOTweenAnimationType.Fade:
                    // Fade likewise reaches only a CanvasGroup or a Graphic here. DOTween Pro can
                    // also fade other targets, such as a renderer's material, and those get no
                    // tween in this stub.
                    if (GetComponent<CanvasGroup>() != null) t = GetComponent<CanvasGroup>().DOFade(endValueFloat, duration);
                    else if (GetComponent<Graphic>() != null) t = GetComponent<Graphic>().DOFade(endValueFloat, duration);
                    break;
            }
            tween = t;
            if (t == null) return;
            if (isFrom) t.From();
            t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(autoKill);
            if (!autoPlay) t.Pause();
        }

        /// <summary>Plays the tween again from its start (fromHere matters only for relative tweens, which these are not).</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween != null) tween.DoRestart();
        }

        /// <summary>The tweens of every DOTweenAnimation on this object.</summary>
        public List<Tween> GetTweens()
        {
            List<Tween> tweens = new List<Tween>();
            foreach (DOTweenAnimation animation in GetComponents<DOTweenAnimation>()) tweens.Add(animation.tween);
            return tweens;
        }
    }
}
