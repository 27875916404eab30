// Stand-in for DOTween Pro's DOTweenPath component: when the object wakes it makes a tween of the object along the
// inspector's waypoints (straight lines, from where the object is), with the inspector's settings.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isLocal;
        public bool autoPlay = true;
        public bool autoKill = true;
        public List<Vector3> wps = new List<Vector3>();
        public Tween tween;

        void Awake()
        {
            if (wps.Count < 1) return;
            Transform tr = transform;
            tween = isLocal
                ? ShortcutExtensions.PathTween(tr, () => tr.localPosition, x => tr.localPosition = x, wps.ToArray(), duration)
                : ShortcutExtensions.PathTween(tr, () => tr.position, x => tr.position = x, wps.ToArray(), duration);
            tween.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(autoKill);
            if (!autoPlay) tween.Pause();
        }

        public Tween GetTween() { return tween; }
    }
}
