/*
 * Runs a pooled battle effect from spawn to despawn. InitOnEnable registers it in the current
 * battle manager's effect list, resets per-use state, restores its captured colors and caches
 * child particle systems. In hero battles LateUpdate then steps those systems by hand at
 * m_particleSpeed, or holds them while paused. Update counts down m_realDestoryTime and drives
 * fading, and Pause and Resume freeze and restore animators and the movement tween together. Both
 * FlyToPosition overloads build a DOTween mover whose completion reaches FlyArrived; that hands
 * off to a bound FlyComponent, starts a two-second fade, or calls DestroyByOther, which runs once
 * per activation, fires the end callback and, in CustomProcess reports, returns the effect to
 * ResourcePoolManager.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using GameEnum;

/// <summary>
/// 场景中可能的所有特效的基础
/// </summary>
public partial class Effect : FightObjectRenderer
{
    public delegate void  OnEnd();
	/// <summary>
	/// A destroy time of -1 disables the timed destroy, because Update only counts down while
	/// m_realDestoryTime, copied from it in OnEnable, is above 0.
	/// </summary>
	public Effect()
	{
		m_effectSize = 5;
        m_destroyTime = -1;
        m_isDestroyImmediately = true;
        m_meshColorDic = new Dictionary<Renderer, Color>();
        m_nowAlpha = 1;
        m_particleSpeed = 1;
    }

    public bool IsPause
    {get { return _isPause; }}
    public bool IsDestroy{get{return m_isDestroy;}}

    public void InitOnEnable()
    {
        // Calls the base Start so m_rendererArray is filled before GetOriginalColor reads its
        // Length below.
        base.Start();

        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            FightSceneManager.GetInstance().m_effectList.Add(this);
        }
        else if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
        {
            FightLordSceneManager.GetInstance().m_effectList.Add(this);
        }
        // Resets pause, destroy and fade progress and reloads the countdown from m_destroyTime;
        // Unity also calls OnEnable itself when the object is activated.
        OnEnable();
        // Colors are captured only on the first call per instance; restoring them right after
        // undoes any fade left on a pooled instance from its last use.
        GetOriginalColor();
        ResetOriginalColor();

        if(GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            // Shows the distance-emitting trail objects that DestroyByOther hid, and scales the
            // FxScale child to 5 when m_isChangeSize is set, otherwise to 1.
            SetTrailRendererEnable(true);
            EffectChangeSize(m_isChangeSize ? 5 : 1);
        }

        //加载该场景和隐藏场景中的其他元素
        SceneMethod();

        // Cached after the trails are re-enabled, since GetComponentsInChildren without
        // includeInactive skips inactive objects and LateUpdate only steps what is in this array.
        m_particleSystems = transform.GetComponentsInChildren<ParticleSystem>();
    }

    private void LateUpdate()
    {
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            if (!IsPause)
            {
                if (m_particleSystems != null)
                {
                    // Each child system is advanced by scaled time, e.g. m_particleSpeed 2 and a
                    // 0.016 s frame give 0.032 s; the root's own system is skipped, and
                    // withChildren is false because every descendant is already in the array and
                    // would otherwise be stepped twice.
                    foreach (var tempParticleSystem in m_particleSystems)
                    {
                        if (tempParticleSystem.transform == transform)
                        {
                            continue;
                        }

                        ///防止与父粒子之间有状态不一致,错误的模拟,和最外面一个粒子速度不一致
                        tempParticleSystem.Simulate(Time.deltaTime * m_particleSpeed, false, false);
                    }
                }
            }
            else
            {
                if (m_particleSystems != null)
                {
                    foreach (var tempParticleSystem in m_particleSystems)
                    {
                        if (tempParticleSystem.transform == transform)
                        {
                            continue;
                        }
                        // While paused, a zero-length simulate keeps each child held where it
                        // stopped.
                        tempParticleSystem.Simulate(0, false, false);
                    }
                }
            }

            // Keeps the label made by InitCountText over m_CountPos by projecting that world
            // position from the first camera in Camera.allCameras into the fight UI camera's
            // space.
            if (m_count != null && m_CountPos != null)
            {
                if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
                {
                    GlobalValue.ScenePositionToUIPosition(Camera.allCameras[0], FightSceneManager.GetInstance().fightUI.GetUICamera(), m_CountPos.position, m_count.transform);
                }
                else
                {
                    GlobalValue.ScenePositionToUIPosition(Camera.allCameras[0], Camera.allCameras.ToList().Find(x => x.name == "UICameraFight"), m_CountPos.position, m_count.transform);
                }
            }
        }
    }

    /// <summary>
    /// 播放结束回调
    /// </summary>
    /// <param name="onEnd"></param>
    public void SetOnEnd(OnEnd onEnd)
    {
        // Only one callback is kept; a later call replaces it, and DestroyByOther invokes it
        // during teardown.
        m_onEnd = onEnd; 
    }

    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    private void OnEnable()
    {
        // Per-activation reset for pooled reuse; m_realDestoryTime is the working countdown, so
        // the configured m_destroyTime is left intact.
        m_updatedFadeTime = 0;
        _isPause = false;
        m_isDestroy = false;

        m_realDestoryTime = m_destroyTime;
    }

    public void ChangeEffectSpeed(float speed)
    {
        // A speed of exactly 1 is ignored and leaves any earlier multiplier in place; LateUpdate
        // applies m_particleSpeed to the child particle systems.
        if (speed != 1)
        {
            m_particleSpeed = speed;
            isChangeEffetSpeed = true;
        }
    }

    public void SetTrailRendererEnable(bool val)
    {
        // Includes inactive children so hidden trails can be shown again. Only systems with
        // emission enabled and a positive rate over distance are toggled, e.g. a child with
        // rateOverDistance 10 is switched while one emitting only over time is left alone.
        ParticleSystem[] ps = this.transform.GetComponentsInChildren<ParticleSystem>(true);

        foreach (ParticleSystem eachP in ps)
        {
            ParticleSystem.EmissionModule tempEM = eachP.emission;

            if (tempEM.enabled)
            {
                if (eachP.emission.rateOverDistance.constantMax > 0)
                {
                    eachP.gameObject.SetActive(val);
                }
            }
        }
    }

    /// <summary>
    /// 获取物体本色
    /// </summary>
    public void GetOriginalColor()
    {
        if(m_dontChangeMaterial)
        {
            return;
        }

        // Captured once per instance; later calls keep the first colors even if a fade has since
        // lowered alpha.
        if(m_meshColorDic.Count>0)
        {
            return;
        }

        if (m_rendererArray.Length <= 0)
        {
            return;
        }

        foreach (Renderer eachRenderer in m_rendererArray)
        {
            if(eachRenderer==null)
            {
                continue;
            }

            // Reading material gives the renderer its own material instance; only that first
            // material's _Color is recorded, keyed by renderer.
            Color color = eachRenderer.material.GetColor("_Color");
            m_meshColorDic.Add(eachRenderer, color);
        }
    }

    /// <summary>
    /// 还原物体本色
    /// </summary>
    public void ResetOriginalColor()
    {
        if (m_dontChangeMaterial)
        {
            return;
        }

        foreach (Renderer key in m_meshColorDic.Keys)
        {
            // Writes back the recorded color, alpha included, which undoes DestoryByFade on those
            // materials.
            key.material.SetColor("_Color", m_meshColorDic[key]);
        }
    }

    public override void Update()
    {
        base.Update();

        // Non-positive values mean no timer; e.g. 1.5 drops below 0 after 1.5 s of unpaused frames
        // and then destroys. Both the countdown and the fade stop while paused.
        if (m_realDestoryTime > 0 && !IsPause)
        {
            m_realDestoryTime -= Time.deltaTime;

            if (m_realDestoryTime < 0)
            {
                DestroyByOther();
            }
        }

        if (m_destroyByFade && m_fadeStart && !IsPause)
        {
            DestoryByFade(Time.deltaTime);
        }
    }

    /// <summary>
    /// 暂停粒子系统
    /// </summary>
    public void Pause()
    {
        // Ignored once destroyed, and a repeated Pause does nothing because of the IsPause check.
        if(m_isDestroy == true)
        {
            return;
        }

        if (!IsPause)
        {
            if (m_animator != null)
            {
                m_animator.speed = 0;
            }

            // The tween only exists in CustomProcess reports, where FlyToPosition creates it.
            if (GlobalValue.ReportType == GameEnum.ReportType.CustomProcess)
            {
                if (m_moveController != null)
                {
                    m_moveController.Pause();
                }
            }

            // Freezes every active child Animator and legacy Animation state; particles are frozen
            // separately by LateUpdate reading IsPause.
            foreach (var item in transform.GetComponentsInChildren<Animator>())
            {
                item.speed = 0;
            }

            foreach (var item in transform.GetComponentsInChildren<Animation>())
            {
                foreach (AnimationState animationState in item)
                {
                    animationState.speed = 0;
                }
            }

            _isPause = true;
        }
    }

    /// <summary>
    /// 恢复粒子系统
    /// </summary>
    public void Resume()
    {
        if (m_isDestroy == true)
        {
            return;
        }

        // Sets every speed back to 1 rather than to a value saved by Pause.
        if (IsPause)
        {
            if (m_animator != null)
            {
                m_animator.speed = 1f;
            }

            if (GlobalValue.ReportType == GameEnum.ReportType.CustomProcess)
            {
                if (m_moveController != null)
                {
                    m_moveController.Play();
                }
            }

            foreach (var item in transform.GetComponentsInChildren<Animator>())
            {
                item.speed = 1f;
            }

            foreach (var item in transform.GetComponentsInChildren<Animation>())
            {
                foreach (AnimationState animationState in item)
                {
                    animationState.speed = 1f;
                }
            }

            _isPause = false;
        }
    }

    /// <summary>
    /// 绑定技能信息
    /// </summary>
    /// <param name="skillComponent"></param>
    public void BindSkill(FlyComponent skillComponent)
    {
        // FlyArrived gives a bound FlyComponent priority over every other arrival behavior.
        m_flyComponent = skillComponent;
    }

    /// <summary>
    /// 试验性质，绑定技能信息
    /// </summary>
    /// <param name="pawnBase"></param>
    public void BindSkill(PawnBase pawnBase)
    {
        // A bound pawn enables the fade-out arrival in FlyArrived and makes DestroyByOther
        // decrement its formation's effect count.
        m_pawnBase = pawnBase;
    }

    /// <summary>
    /// 飞到指定位置
    /// </summary>
    /// <param name="pos">位置</param>
    /// <param name="speed">流速</param>
    public void FlyToPosition(Vector3 pos, float speed, int DestroyImmediately = 0)
    {
        // Duration is distance over speed, e.g. 10 units at speed 20 gives a 0.5 s linear tween.
        float distance = Vector3.Distance(transform.position, pos);
        float time = distance / speed;

        // Only 1 selects immediate destroy on arrival; the default 0 lets a pawn-bound effect fade
        // out instead.
        m_isDestroyImmediately = DestroyImmediately == 1;
        if (GlobalValue.ReportType == GameEnum.ReportType.CustomProcess)
        {
            if (m_moveController != null)
            {
                // Kills any earlier tween so a single mover drives the transform; a killed tween
                // does not run its OnComplete.
                m_moveController.Kill();
            }
            m_moveController = transform.DOMove(pos, time);
            m_moveController.OnComplete(FlyArrived);
            m_moveController.SetEase(Ease.Linear);
            transform.LookAt(pos);
        }
        
        SetTrailRendererEnable(true);
        m_isFly = true;
    }

    public void FlyToPosition(Vector3[] path, float speed, bool isLookPath = true, AnimationCurve curve = null, int DestroyImmediately = 0, Action oncompelete = null)
    {
        // Needs at least one point. Duration uses the straight distance from first to last point,
        // not the path length: for (0,0,0), (0,5,0), (10,0,0) at speed 5 it is 10 / 5 = 2 s.
        Vector3 _targetPosition = path[path.Length - 1];

        m_isDestroyImmediately = DestroyImmediately == 1;
        float time = Mathf.Abs(Vector3.Distance(path[0], _targetPosition) / speed);
        if (GlobalValue.ReportType == GameEnum.ReportType.CustomProcess)
        {
            if (m_moveController != null)
            {
                m_moveController.Kill();
            }

            m_moveController = transform.DOPath(path, time, DG.Tweening.PathType.Linear, DG.Tweening.PathMode.Full3D);
            // oncompelete runs only after FlyArrived has handled the arrival.
            m_moveController.OnComplete(() =>
            {
                FlyArrived();
                if (oncompelete != null)
                    oncompelete.Invoke();
            });
            m_moveController.SetEase(Ease.Linear);
            if (curve != null)
            {
                // A supplied curve replaces the linear ease set just above.
                m_moveController.SetEase(curve);
            }
            // On reaching waypoint i the effect turns toward point i + 1; the last waypoint has no
            // next point, so there is no turn.
            m_moveController.OnWaypointChange(waypointIndex =>
            {
                if (waypointIndex < path.Length - 1 && isLookPath)
                    this.transform.LookAt(path[waypointIndex + 1]);
            });
        }

        SetTrailRendererEnable(true);
        m_isFly = true;
    }

    /// <summary>
    ///飞到指定位置到达指定位置绑定在flycomponent上的触发
    /// </summary>
    public void FlyArrived()
    {
        // Arrival has three outcomes: a bound FlyComponent takes over, a pawn-bound effect without
        // immediate destroy fades for 2 s, and anything else is destroyed now.
        if (m_flyComponent != null)
        {
            m_flyComponent.FlyArrived(this);
            return;
        }

        if (!m_isDestroyImmediately && m_pawnBase != null)
        {
            // Update destroys it when this 2 s countdown runs out, while DestoryByFade lowers
            // alpha by RENDERER_FRESH_RATE / 2 per step so it reaches 0 at about the same time;
            // Update needs both fade flags set to fade.
            m_realDestoryTime = 2;
            m_destroyByFade = true;
            m_fadeStart = true;
            m_fadeTime = 2;
            this.m_updatedFadeTime = 0;
            return;
        }
        DestroyByOther();
    }

    /// <summary>
    /// 设置特效父物体
    /// </summary>
    /// <param name="tf"></param>
    public void SetParent(Transform tf)
    {
        // Uses the transform cached in Awake.
        m_transformCatch.parent = tf;
    }

    public virtual void DestroyByOther()
    {
        // Guards against a second teardown until OnEnable clears m_isDestroy on the next
        // activation.
        if (m_isDestroy)
        {
            return;
        }

        // Animators are restored to speed 1 before pooling so the next user does not get a frozen
        // effect; Resume returns early once m_isDestroy is set.
        Resume();

        // Set before m_onEnd so any re-entrant calls from it return early.
        m_isDestroy = true;
        m_fadeStart = false;
        m_updatedFadeTime = 0;

        if (m_pawnBase != null)
        {
            // Balances the effect count on the bound pawn's formation.
            m_pawnBase.GetFormation().FormationBase.m_effectCount--;
        }

        if (m_onEnd != null)
        {
            m_onEnd();
        }

        isChangeEffetSpeed = false;

        // Pool return and list removal happen only in CustomProcess reports; otherwise the object
        // stays where it is with m_isDestroy set.
        if (GlobalValue.ReportType == GameEnum.ReportType.CustomProcess)
        {
            if (m_count != null)
            {
                // Returned to the pool and cleared so InitCountText spawns a fresh label on the
                // next use.
                ResourcePoolManager.GetInstance().DespawnResource(m_count.transform);
                m_count = null;
            }

            // Restores captured colors so the next user of this pooled instance does not start
            // faded.
            ResetOriginalColor();

            if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
            {
                FightSceneManager.GetInstance().m_effectList.Remove(this);
            }
            else if(GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
            {
                if (FightLordSceneManager.GetInstance().m_effectList.Contains(this))
                {
                    FightLordSceneManager.GetInstance().m_effectList.Remove(this);
                }
            }
            // Hides the trail objects before pooling; InitOnEnable or a FlyToPosition call shows
            // them again.
            SetTrailRendererEnable(false);
            ResourcePoolManager.GetInstance().DespawnResource(gameObject.transform);
        }
    }

    public void InitCountText(int count)
    {
        // Without an m_CountPos anchor no label is made.
        if(m_CountPos==null)
        {
            return;
        }
        if (m_count == null)
        {
            // Spawned from the pool once and parented under the fight UI's EffectCount child with
            // unit scale and zero offset; LateUpdate then moves it each frame.
            m_count = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65001).GetComponent<UnityEngine.UI.Text>();
            m_count.transform.SetParent(FightSceneManager.GetInstance().fightUI.transform.Find("EffectCount"));
            m_count.transform.localScale = Vector3.one;
            m_count.transform.localPosition = Vector3.zero;
        }
        // A count of 1 shows nothing, while e.g. 3 shows "3".
        m_count.text = count == 1 ? string.Empty : count.ToString();
    }

	public bool GetIsDestoryByFade()
	{
		return m_destroyByFade;
	}

    public void StartFade()
    {
        // Fading only runs in hero battles, but the countdown is set in every battle type, so the
        // effect is destroyed after m_fadeTime seconds of unpaused time whenever m_fadeTime is
        // positive.
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            m_fadeStart = true;
            m_lastUpdateTime = Time.realtimeSinceStartup;
        }

        m_realDestoryTime = m_fadeTime;
    }

    public void DestoryByFade(float deltaTime)
    {
        // Time accumulates and is spent in fixed RENDERER_FRESH_RATE steps, so a long frame runs
        // several steps. Each step lowers alpha by RENDERER_FRESH_RATE / m_fadeTime, so alpha 1
        // reaches 0 after m_fadeTime seconds of steps at any frame rate.
        m_updatedFadeTime += deltaTime;
        
        while(m_updatedFadeTime > RENDERER_FRESH_RATE)
        {
            foreach (Renderer eachRenderer in m_rendererArray)
            {
                // Renderers whose GameObject shares the effect root's name are left unfaded.
                if(eachRenderer.transform.name == this.transform.name)
                {
                    continue;
                }

                float colorDeltaAlpha = RENDERER_FRESH_RATE / m_fadeTime;

                if (!m_dontChangeMaterial)////这个设置之后不能使用optimize draw call batches 合并材质！！！技能buff特效
                {
                    foreach (Material meterial in eachRenderer.materials)
                    {
                        // Alpha is floored at 0 when written, while m_nowAlpha keeps the unclamped
                        // last value.
                        m_nowAlpha = meterial.GetColor("_Color").a - colorDeltaAlpha;

                        meterial.SetColor("_Color", new Color(meterial.GetColor("_Color").r, meterial.GetColor("_Color").g, meterial.GetColor("_Color").b,
                            Mathf.Max(m_nowAlpha, 0f)));
                    }
                }
            }

            m_updatedFadeTime -= RENDERER_FRESH_RATE;
        }
    }

    /// <summary>
    /// 改变特效大小
    /// </summary>
    /// <param name="size">大小</param>
    private void EffectChangeSize(float size)
    {
        // transform.Find with a plain name only searches direct children, so the FxScale object
        // must sit right under the root.
        Transform tf = transform.Find("FxScale");
        if (tf != null)
        {
            tf.localScale = new Vector3(size, size, size);
        }
    }

    static string m_sceneName = "TestFight";
    /// <summary>
    /// 加载该场景中需要隐藏或显示的元素
    /// </summary>
    private void SceneMethod()
    {
        // Shows m_Hide in hero battles and hides it in lord battles; other battle types leave it
        // unchanged.
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            if (m_Hide != null)
            {
                m_Hide.gameObject.SetActive(true);
            }
        }
        else if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
        {
            if (m_Hide != null)
            {
                m_Hide.gameObject.SetActive(false);
            }
        }
    }
}
