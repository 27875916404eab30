/*
 * Static helpers, exposed to Lua through SLua, that animate scene objects with DOTween and drive
 * Animators and particle effects. Most methods take an integer index, turn it into a GameObject
 * through ObjectIndexManager, and do nothing or return null when that index resolves to nothing.
 * Tweens are built on the object's transform or on a UI component, and an optional Lua function is
 * wired to run on completion. Returned tweens let Lua pass them back to the control methods such
 * as OnComplete, KillTwenner, PauseTween or DOKill. DotweenSequence is the one entry point that
 * parses a flat string and builds several tweens from it.
 */
using UnityEngine;
using DG.Tweening;
using SLua;
using System.Collections.Generic;
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;

/// <summary>
/// Every member is static, so Lua calls them on the class without going through the singleton
/// instance.
/// </summary>
[CustomLuaClass]
public class LuaDoTween : Singleton<LuaDoTween>
{
    /// <summary>
    /// 顺序播放动画
    /// </summary>
    /// <param name="interval">动画播放前的间隔</param>
    /// <param name="actionStr">序列动画</param>
    /// <param name="callback">完成回调</param>
    public static void DotweenSequence(float interval,string actionStr, int loops, LuaFunction callback)
    {
        // Each tween is described by five consecutive list elements: the method name, the object
        // index, the end value, the duration and the snapping flag.
        int tweenElementCount = 5;//当创建动画需要参数数目增加时可能需要改变该变量

        List<string> tweenElementList = CSharpUtils.Split<string>(actionStr);
        int actionCount = tweenElementList.Count;
        // A list whose length is not a multiple of five builds nothing, so the callback never
        // runs. For example, 10 elements give two groups, while 7 elements give none.
        if (actionCount % tweenElementCount == 0)
        {
            Sequence sequence = DOTween.Sequence();
            sequence.AppendInterval(interval);
            // The completion callback fires once the whole sequence, with all its loops, is done.
            sequence.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });
            for (int i = 0; i < (actionCount / tweenElementCount); i++)
            {
                // Offsets inside a group: +0 is the name, +1 the index, +2 the end value, +3 the
                // duration and +4 the snapping flag.
                int gameObject = CSharpUtils.Int(tweenElementList[tweenElementCount * i + 1]);
                float endValue = CSharpUtils.Float(tweenElementList[tweenElementCount * i + 2]);
                float duration = CSharpUtils.Float(tweenElementList[tweenElementCount * i + 3]);
                bool snapping = false;
                // Any positive integer turns snapping on, and zero or a negative value leaves it
                // off.
                if (CSharpUtils.Int(tweenElementList[tweenElementCount * i + 4]) > 0)
                {
                    snapping = true;
                }
                Tweener tween = null;
                // Only these two names are recognised. Any other name leaves tween null, so that
                // group is skipped without an error.
                if (tweenElementList[tweenElementCount * i].CompareTo("DOLocalMoveX") == 0)
                {
                    // The per-tween callback is null because completion is reported once, through
                    // the sequence's own OnComplete.
                    tween = DOLocalMoveX(gameObject, endValue, duration, snapping, null, false);
                }
                else if (tweenElementList[tweenElementCount * i].CompareTo("DOLocalMoveY") == 0)
                {
                    tween = DOLocalMoveY(gameObject, endValue, duration, snapping, null, false);
                }

                if (tween != null)
                {
                    // Every group starts at the same time, after the interval, instead of one
                    // after another. A group whose object index resolves to no object returns null
                    // and adds nothing.
                    sequence.Insert(interval, tween);
                }
            }
            // This runs after the interval and the tweens are in, so the loop count covers them all.
            sequence.SetLoops(loops);
        }
    }

	#region 动画封装
	/// <summary>
	/// 浮动字
	/// </summary>
    public static Tweener DOLocalMoveY(int gameObject, float endValue, float duration, bool snapping, LuaFunction callback,bool isFrom=false,float Delay = 0)
    {
        // A null result makes the method return null, so Lua callers must check the returned tween
        // before using it.
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (g != null)
        {
            // Delay defaults to 0, so the tween starts at once unless a caller passes a delay.
            Tweener t = g.transform.DOLocalMoveY(endValue, duration, snapping).SetDelay(Delay);

            // An object that carries a FloatingText component eases along that component's curve.
            // Any other object moves linearly.
            if (g.GetComponent<FloatingText>() != null)
            {
                AnimationCurve animationCurve = g.GetComponent<FloatingText>().floatingTextCurve;

                t.SetEase(animationCurve);
            }
            else
            {
                t.SetEase(Ease.Linear);
            }

            // DOTween keeps a single completion callback, so a later OnComplete on this tween
            // replaces this one.
            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });

            // From() swaps the ends: the object jumps to endValue and animates back to the
            // position it had when this ran.
            if (isFrom)
            {
                t.From();
            }
            return t;
        }
        return null;
    }
    
    /// <summary>
    /// 浮动字
    /// </summary>
    public static Tweener DOLocalMoveX(int gameObject, float endValue, float duration, bool snapping, LuaFunction callback, bool isFrom = false)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {

            // Unlike DOLocalMoveY, this has no delay parameter and always eases linearly, whatever
            // components the object has.
            Tweener t = g.transform.DOLocalMoveX(endValue, duration, snapping);

      
            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });
            t.SetEase(Ease.Linear);

            if (isFrom)
            {
                t.From();
            }

            return t;
        }
        return null;
    }

    /// <summary>
    /// 将一个物体移动到localPosition位置 即坐标相对于父节点
    /// </summary>
    public static Tweener DOLocalMove(int gameObject, float x, float y, float z, float duration, bool snapping, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector3 vec = new Vector3(x, y, z);
        if (g != null)
        {

            // No ease is set here, so DOTween's default ease applies. The target is an absolute
            // local position, not an offset.
            Tweener t = g.transform.DOLocalMove(vec, duration, snapping);
 
            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });
            
            return t;
        }
        return null;
    }

    /// <summary>
    /// 对一个物体进行 localScale从 (1，1，1)放大到(x,y,z)再恢复到(1,1,1)
    /// </summary>
    public static Tween DoYoyoScale(int gameObject, float x, float y, float z, float duration, int loopCount, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector3 vec = new Vector3(x, y, z);
        if (g != null)
        {
            // The scale starts from whatever the object's current scale is. With Yoyo loops, a
            // loopCount of 2 goes out to vec and back, while an odd count ends at vec. A loopCount
            // of -1 loops forever, so the callback never fires.
            Tweener t = g.transform.DOScale(vec, duration);
            t.SetLoops(loopCount, LoopType.Yoyo);
            t.SetEase(Ease.Linear);

            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });

            return t;
        }
        return null;
    }

    /// <summary>
    /// 物体平滑移动动画 物体关于自己初始位置往返移动
    /// </summary>
    public static Tween DoYoyoMove(int gameObject, float x, float y, float z, float duration, int loopCount, LuaFunction callBack)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector3 vec = new Vector3(x, y, z);

        if (g != null)
        {
            // vec is an absolute local position. The object travels between where it starts and
            // vec once per loop, reversing each time.
            Tweener t = g.transform.DOLocalMove(vec, duration);
            t.SetLoops(loopCount, LoopType.Yoyo);
            t.SetEase(Ease.Linear);
  
            t.OnComplete(delegate {
                if (callBack != null)
                    callBack.call();
            });

            return t;
        }
        return null;
    }

    /// <summary>
    /// Restarts a DOTweenAnimation component set up on the object and reports when its first live
    /// tween finishes.
    /// </summary>
    public static void DoPrefabAnimation(int GameObject, LuaFunction callBack)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(GameObject);
        if (g != null)
        {
            DOTweenAnimation anim = g.GetComponent<DOTweenAnimation>();

            // Unity's bool conversion is false both for a missing component and for a destroyed
            // one.
            if (anim)
            {
                anim.DORestart(true);     
                
                // Only the first non-null tween gets the callback. If the list has none, the Lua
                // callback is never called.
                List<Tween> tweens = anim.GetTweens();

                Tween t = null;
                for (int i = 0; i < tweens.Count; i++)
                {
                    if (tweens[i] != null)
                    {
                        t = tweens[i];
                        break;
                    }
                }
                if (t != null)
                {
                    // Assigning the field directly replaces any completion callback the component
                    // already had on that tween. The handler then calls CreateTween on the
                    // component before notifying Lua.
                    t.onComplete = delegate
                    {
                        anim.CreateTween();

                        if (callBack != null)
                            callBack.call();
                    };

                }
            }
        }
    }

    public static Tweener DOMove(int gameObject, float x, float y, float z, float duration, bool snapping)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector3 vec = new Vector3(x, y, z);

        if (g != null)
        {
            // Moves in world space, unlike the local-space helpers. No callback or ease is
            // attached.
            Tweener t = g.transform.DOMove(vec, duration, snapping);

            return t;
        }
        return null;
    }


    public static Tweener DOBlendableLocalMoveBy(int gameObject, float x, float y, float z, float duration, bool snapping, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        Vector3 vec = new Vector3(x, y, z);
        if (g != null)
        {
            // The move is a relative offset. Blendable tweens on the same transform add together
            // instead of overriding one another.
            Tweener t = g.transform.DOBlendableLocalMoveBy(vec, duration, snapping);
            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });
            return t;
        }
        return null;
    }

    /// <summary>
    /// yScale动画
    /// </summary>
    public static Tweener DOScaleY(int gameObject, float endValue, float duration, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
			// Only the Y axis of localScale changes. X and Z keep their current values.
			Tweener t = g.transform.DOScaleY (endValue, duration);
            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });
			return t;
        }
        return null;
    }



    /// <summary>
    /// scale动画
    /// </summary>
    public static Tweener DOScale(int gameObject, float endValue, float duration, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // A single float is applied to all three axes, so 2 gives a scale of (2,2,2).
            Tweener t = g.transform.DOScale(endValue, duration);
            t.OnComplete(delegate {
                if (callback != null)
                    callback.call();
            });
            return t;
        }
        return null;
    }

    /// <summary>
    /// 关闭一个动画
    /// tweener :Tweener
    /// </summary>
    public static void KillTwenner(Tweener tweener)
    {

        if (tweener != null)
        {
            // Passing false stops the tween where it is, without jumping to its end, and without
            // running its completion callback.
            tweener.Kill(false);
        }
    }

    public static void DotweenComplete(int gameObject)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // This completes tweens whose target is the transform, as every helper here makes them.
            DG.Tweening.DOTween.Complete(g.transform);
        }
    }

    public static void DOComplete(int gameObject)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // Jumps tweens that target this transform to their end state. The false argument is
            // DOTween's withCallbacks flag.
            g.transform.DOComplete(false);
        }
    }
    #region 绑定动画生命周期 （控制动画开始回调和结束回调）
    /// <summary>
    /// When there is no tweener, the callback runs at once so the Lua flow still continues.
    /// Otherwise it replaces whatever completion callback the tween had, including one set by the
    /// helper that created it.
    /// </summary>
    public static void OnComplete(Tweener tweener, LuaFunction callback)
    {
        if (tweener != null)
        {

            tweener.OnComplete(delegate
            {
                if (callback != null)
                    callback.call();
            });

        }
        else if (callback != null)
            callback.call();
    }


    /// <summary>
    /// OnStart fires when the tween first begins playing, after any delay. With a null tweener, the
    /// callback runs immediately.
    /// </summary>
    public static void OnStart(Tweener tweener, LuaFunction callback)
    {
        if (tweener != null)
        {

            tweener.OnStart(delegate
            {
                if (callback != null)
                    callback.call();
            });

        }
        else if (callback != null)
            callback.call();
    }
    #endregion


    public static void DOPause(int gameObject)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // Pauses every tween whose target is this transform. DOPlay resumes them.
            g.transform.DOPause();
        }
    }

    public static void DOPlay(int gameObject)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            g.transform.DOPlay();
        }
    }



    public static void DOKill(int gameObject, bool complete)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // With complete true, the tweens jump to their end values before they are removed.
            DOTween.Kill(g.transform,complete);
        }
    }

    public static void KillSequence(Sequence sequence)
    {
        // Uses the same non-completing kill as KillTwenner, but for a sequence handle.
        sequence.Kill(false);
    }

    public static void DOKill(Tweener tweener, bool complete)
    {
        if (tweener != null)
        {
            // Overload of DOKill that works on a tween handle instead of an object index.
            tweener.Kill(complete);
        }
    }


    public static void DOFieldOfView(GameObject target, float endValue, float duration)
    {
        // Takes the GameObject itself rather than an index, and does nothing if it has no Camera.
        Camera camera = (Camera)LuaObjectUtils.GetComponent(target, typeof(Camera));

        if (camera != null)
        {
            camera.DOFieldOfView(endValue, duration);
        }
    }

    public static void DOLookAt(int gameObject, Vector3 towards, float duration, AxisConstraint axisConstraint, Vector3 up, LuaFunction callback)
    {

        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (g != null)
        {
            // The tween is not returned. It can only be stopped through the transform-targeted
            // methods, such as DOKill by index.
            Tweener t = g.transform.DOLookAt(towards, duration, axisConstraint, up);

            t.OnComplete(delegate
            {
                if (callback != null)
                    callback.call();
            });
        }
    }

    public static void DORotate(int gameObject, Vector3 endValue, float duration, LuaFunction callback)
    {

        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (g != null)
        {
            // LocalAxisAdd adds endValue to the current rotation about local axes. For example,
            // (0,90,0) turns a further 90 degrees about local Y.
            Tweener t = g.transform.DORotate(endValue, duration, RotateMode.LocalAxisAdd);

            t.OnComplete(delegate
            {
                if (callback != null)
                    callback.call();
            });
        }
    }

    public static void DOShake(int gameObject, int shakeVirbrato, float shakeStrength, float duration, LuaFunction callback)
    {

        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (g != null)
        {
            // Shakes rotation only. Strength is the angle range and vibrato is how many shakes
            // occur over the duration.
            Tweener t = g.transform.DOShakeRotation(duration, shakeStrength, shakeVirbrato);

            t.OnComplete(delegate
            {
                if (callback != null)
                    callback.call();
            });
        }
    }
    public static void DORotateWithoutLimit(int gameObject, Vector3 endValue, float duration, LuaFunction callback)
    {

        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (g != null)
        {
            // FastBeyond360 keeps angles above 360. For example, (0,720,0) spins two full turns
            // instead of taking the shortest path.
            Tweener t = g.transform.DORotate(endValue, duration, RotateMode.FastBeyond360);

            t.OnComplete(delegate
            {
                if (callback != null)
                    callback.call();
            });
        }
    }

    //UI
    public static void DOFillAmount(int gameObject, float endValue, float duration)
    {
        Image image = LuaObjectUtils.GetImageComponent(gameObject);
        if (image != null)
        {
            // Animates Image.fillAmount. The tween is neither returned nor given a callback.
            image.DOFillAmount(endValue, duration);
        }
    }

    public static void DOChangeLoadingBarColor(int gameObject, LuaFunction callback1, LuaFunction callback2)
    {
        UnityEngine.UI.Text text = LuaObjectUtils.GetTextComponent(gameObject);
        if (text != null)
        {
            // Each loop is 8 seconds: fade to transparent over 2 s, call callback1, go opaque over
            // 2 s, go transparent over 2 s, call callback2, then go opaque over 2 s. SetLoops(-1)
            // repeats this forever, so both callbacks fire on every cycle. The sequence is not
            // returned.
            var sequence = DOTween.Sequence();
            var tempColor = new Color(1f, 1f, 1f, 0);
            var endColor = new Color(1f, 1f, 1f, 1f);
            var temp1 = text.DOColor(tempColor, 2);
            sequence.Append(temp1);
            sequence.AppendCallback(delegate {
                if (callback1 != null)
                    callback1.call();
            });
            var temp2 = text.DOColor(endColor, 2);
            var temp3 = text.DOColor(tempColor, 2);
            sequence.Append(temp2);
            sequence.Append(temp3);

            sequence.AppendCallback(delegate {
                if (callback2 != null)
                    callback2.call();
            });

            var temp = text.DOColor(endColor, 2);
            sequence.Append(temp);
            sequence.SetLoops(-1);
        }
    }

    public static Tweener DOText(int gameObject, string endValue, float duration, LuaFunction callBack)
    {
        UnityEngine.UI.Text text = LuaObjectUtils.GetTextComponent(gameObject);
        if (text != null)
        {
            // Writes the text out over the duration. The true argument enables rich text, and no
            // scrambling is applied.
            Tweener t = text.DOText(endValue, duration, true, ScrambleMode.None);
            t.SetEase(Ease.Linear);
            t.OnComplete(delegate
            {
                if (callBack != null)
	                callBack.call();
            });
            return t;
        }
        return null;
    }

    /// <summary>
    /// 透明度动画，支持Text，Image，CanvansGroup
    /// </summary>
    public static Tweener DOFade(int gameObject, Type component, float endValue, float duration)
    {
        Component com;
        com = LuaObjectUtils.GetComponent(gameObject, component);

        if (com != null)
        {
            // Only Text and CanvasGroup are checked by type. Any other component is cast to Image,
            // so it must be an Image.
            if (component.Equals(typeof(Text)))
            {
                return ((Text)com).DOFade(endValue, duration);
            }
            else if (component.Equals(typeof(CanvasGroup)))
            { 
                return ((CanvasGroup)com).DOFade(endValue, duration);
            }
            else
            {
                return ((Image)com).DOFade(endValue, duration);
            }
        }
        return null;
    }
	/// <summary>
	/// 改变物体颜色，支持材质颜色，Image，Text颜色
	/// </summary>
    public static Tweener DOColor(int gameObject, Type component, Color color, float duration)
    {
        Component com;
        com = LuaObjectUtils.GetComponent(gameObject, component);

        if (com != null)
        {
			// Types other than Text, Image, MeshRenderer and LineRenderer give null.
			if (component.Equals(typeof(Text))) 
			{
				return ((Text)com).DOColor(color, duration);
			}else if (component.Equals(typeof(Image))){
				return ((Image)com).DOColor(color, duration);
			}else if (component.Equals(typeof(MeshRenderer)))
            {
                MeshRenderer mesh = (MeshRenderer)com;
                // Reading materials gives this renderer its own material instances, so only this
                // renderer's first material changes color.
                return mesh.materials[0].DOColor(color, duration);
            }
            else if (component.Equals(typeof(LineRenderer)))
            {
                LineRenderer lineRenderer = (LineRenderer)com;
                return lineRenderer.materials[0].DOColor(color, duration);
            }
		}
        return null;
    }

    public static Tweener DOSizeDelta(int gameObject, Vector2 endValues, float duration, bool snapping = false)
    {
        Tweener mTweener = null;
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        // Returns null for a missing object or one without a RectTransform, such as a non-UI
        // object.
        if (g != null && g.GetComponent<RectTransform>() != null)
        {
            RectTransform rect = g.GetComponent<RectTransform>();
            mTweener = rect.DOSizeDelta(endValues, duration, snapping);
        }
        return mTweener;
    }

    public static Tweener DOShakeScale(int gameObject, float duration,
        Vector3 strength, int vibrato, float randomness, bool fadeOut = false, LuaFunction luaCallBack = null)
    {
        Tweener mTweener = null;
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
           
            Transform transform = g.GetComponent<Transform>();
            // The fadeOut flag makes the shake weaken toward the end. Randomness varies the shake
            // direction.
            mTweener = transform.DOShakeScale (duration, strength, vibrato, randomness, fadeOut);

            mTweener.OnComplete(delegate
            {
                if (luaCallBack != null)
                    luaCallBack.call();
            });
        }
        return mTweener;
    }

    public static void SetDOAutoKill(Tweener tweener, bool willKill)
    {
        // Turning auto-kill off keeps the tween alive after it completes, so DOPlayBack and
        // PlayTween can replay it.
        tweener.SetAutoKill(willKill);
    }

    public static void DOPlayBack(Tweener tweener)
    {
        // Plays the tween in reverse from its current position toward its start.
        tweener.PlayBackwards();
    }

    public static void PauseTween(Tweener tweener)
    {
        tweener.Pause();
    }

    public static void PlayTween(Tweener tweener)
    {
        tweener.PlayForward();
    }

	public static void PlayText()
	{
		
	}

    public static void BloodFlyAction(int gameObject, float duration1, float duration2, float delay, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // The offset has a random X and a fixed rise of 100 local units.
            Vector3 vec = new Vector3(CSharpUtils.Random(-10, 10), 100, 0);

            g.transform.DOScale(2f, duration1);

            // Phase one scales up to 2 while moving by half the offset over duration1. When the
            // move completes, phase two waits for delay, then scales back to 1 while moving by the
            // full offset over duration2. With an offset of (4,100,0), the object rises 50 and
            // then 100 more, ending 150 above its start. Only the final move carries the Lua
            // callback.
            g.transform.DOBlendableLocalMoveBy(vec / 2f, duration1).OnComplete(delegate()
            {
                g.transform.DOScale(1f, duration2).SetDelay(delay);

                g.transform.DOBlendableLocalMoveBy(vec, duration2).OnComplete(delegate()
                {
                    if (callback != null)
                        callback.call();
                }).SetDelay(delay);

               
            });
        }
     }

    public static void MoveComponentEase(Tweener tweener, LuaFunction callback)
    {
        // Forces linear easing and replaces the tween's completion callback with the given Lua
        // function.
        tweener.SetEase(Ease.Linear);

        tweener.OnComplete(delegate
        {
            if (callback != null)
                callback.call();
        });
    }
    #endregion

    #region 游戏逻辑
    public static void BodyHurt(int gameObject, float amount)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);

        if (g != null)
        {
            SkinnedMeshRenderer skin = (SkinnedMeshRenderer)LuaObjectUtils.GetComponent(g, typeof(SkinnedMeshRenderer));
            if (skin != null)
            {
                // Sets the shader property on this renderer's own first material instance.
                skin.materials[0].SetFloat("_hurtAmount", amount);

            }
        }
    }


    public static void PlayBossWarning(int gameObject1, int gameObject2, LuaFunction callback)
    {
        Image image1 = LuaObjectUtils.GetImageComponent(gameObject1);
        Image image2 = LuaObjectUtils.GetImageComponent(gameObject2);

        if (image1 != null && image2 != null)
        {
            // Four Yoyo loops go up, down, up and down, so each image ends at its starting alpha
            // after 3.2 seconds.
            image1.DOFade(1, 0.8f).SetLoops(4, LoopType.Yoyo);

            // Both images share the same timing, so the callback is attached to the second image's
            // tween only.
            image2.DOFade(1, 0.8f).SetLoops(4, LoopType.Yoyo).OnComplete(delegate
            {
                if (callback != null)
                {
                    callback.call();
                }
            });
        }
    }

    #endregion

    public static void PlayAnimation(int gameObject, string name)
    {
        Animator anim = (Animator)LuaObjectUtils.GetComponent(gameObject, typeof(Animator));

        if (anim != null)
        {
            // Plays the named state through Animator.Play without a layer argument.
            anim.Play(name);
        }
    }

    public static void SetAnimatorBool(int gameObject, string name, bool value)
    {
        Animator anim = (Animator)LuaObjectUtils.GetComponent(gameObject, typeof(Animator));

        if (anim != null)
        {
            anim.SetBool(name, value);
        }
    }

    public static void SetAnimatorSpeed(int gameObject, float speed)
    {
        Animator anim = (Animator)LuaObjectUtils.GetComponent(gameObject, typeof(Animator));
        if (anim != null)
        {
            anim.speed = speed;
        }
    }

    public static bool JudgeAnimatorStateInfoName(int gameObject, string name)
    {
        Animator anim = (Animator)LuaObjectUtils.GetComponent(gameObject, typeof(Animator));
        if (anim != null)
        {
            // Only layer 0 is checked. A missing Animator gives false.
            return anim.GetCurrentAnimatorStateInfo(0).IsName(name);
        }
        return false;
    }

    public static void AnimatorCrossFadeInFixedTime(int gameObject, string name, float duration)
    {
        Animator anim = (Animator)LuaObjectUtils.GetComponent(gameObject, typeof(Animator));
        if (anim != null)
        {
            // The duration is in seconds, not a fraction of the state's length.
            anim.CrossFadeInFixedTime(name, duration);
        }
    }

    public static void DisplaySkillName(int gameObject, Vector3 endValue, float duration, bool snapping, float delay, LuaFunction callback)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // Moves by endValue relative to the current local position, after the delay.
            Tweener t = g.transform.DOBlendableLocalMoveBy(endValue, duration, snapping).SetDelay(delay);

            t.OnComplete(delegate
            {
                if (callback != null)
                    callback.call();
            });
        }
    }

    public static void ResumeEffect(int gameObject)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            // GetComponentsInChildren includes the object itself.
            var particles = g.transform.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                particle.Play();
            }

            {
                var anims = g.transform.GetComponentsInChildren<Animator>();
                foreach (var ani in anims)
                {
                    // Speed is reset to 1 regardless of any value set earlier through
                    // SetAnimatorSpeed.
                    ani.speed = 1;
                }
            }
        }
    }

    public static void PauseEffect(int gameObject)
    {
        GameObject g = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        if (g != null)
        {
            var particles = g.transform.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                // Particles are paused rather than stopped, and Animators are frozen by setting
                // speed to 0, so ResumeEffect can continue both from the same point.
                particle.Pause();
            }

            {
                var anims = g.transform.GetComponentsInChildren<Animator>();
                foreach (var ani in anims)
                {
                    ani.speed = 0;
                }
            }
        }
    }

}
