/*
 * Runs a fight effect from spawn to teardown. InitOnEnable registers it with the current battle's
 * scene manager, records material colours and resets its per-life state. Update then counts down
 * its lifetime and drives alpha fading, while LateUpdate steps hero-battle particles at an
 * adjustable speed. The fly methods tween it with DOTween in real-time reports and end in
 * FlyArrived, which hands off to a bound FlyComponent, starts a two-second fade, or destroys the
 * effect. DestroyByOther runs once per life, guarded by m_isDestroy, and in real-time reports it
 * returns the object to the resource pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class Effect : FightObjectRenderer
{
    /// <summary>
    /// Callback invoked from DestroyByOther when the effect is torn down.
    /// </summary>
    public delegate void OnEnd();

    private static string m_sceneName = "TestFight";

    private float m_effectSize = 5f;
    public bool m_isChangeSize;

    /// <summary>
    /// Lifetime in seconds, copied into the countdown on enable; zero or a negative value such as
    /// the default -1 means no timed destruction.
    /// </summary>
    public float m_destroyTime = -1f;

    private bool _isPause;

    /// <summary>
    /// Read by FlyArrived; each fly call overwrites it, and it becomes true only when
    /// DestroyImmediately is 1.
    /// </summary>
    [HideInInspector] public bool m_isDestroyImmediately = true;
    protected bool m_isFly;
    protected Animator m_animator;

    /// <summary>
    /// Remaining lifetime; Update calls DestroyByOther once it drops below zero.
    /// </summary>
    private float m_realDestoryTime;

    private FlyComponent m_flyComponent;
    private PawnBase m_pawnBase;

    /// <summary>
    /// Set by DestroyByOther and cleared on enable, so teardown runs once per life and Pause and
    /// Resume do nothing in between.
    /// </summary>
    private bool m_isDestroy;
    private OnEnd m_onEnd;
    public bool m_destroyByFade;
    public float m_fadeTime;

    private bool m_fadeStart;
    private float m_lastUpdateTime;
    /// <summary>
    /// Fade step in seconds, 1/30, so alpha changes at most thirty times per second of elapsed
    /// time.
    /// </summary>
    private const float RENDERER_FRESH_RATE = 1f/30f;

    public bool IsPause
    {
        get { return _isPause; }
    }

    public bool IsDestroy
    {
        get { return m_isDestroy; }
    }

    private bool isChangeEffetSpeed = false;

    private Tweener m_moveController;
    public LineLaser laser;

    /// <summary>
    /// Prepares a spawned instance. base.Start re-collects child renderers, including inactive
    /// ones, before the colour capture reads them, and the direct OnEnable call restarts the
    /// lifetime countdown.
    /// </summary>
    public void InitOnEnable()
    {
        base.Start();
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            FightSceneManager.GetInstance().m_effectList.Add(this);
        }
        else if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
        {
            FightLordSceneManager.GetInstance().m_effectList.Add(this);
        }

        OnEnable();

        // Colours are captured only the first time, so on later use ResetOriginalColor undoes any
        // alpha lowered by an earlier fade.
        GetOriginalColor();
        ResetOriginalColor();
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            SetTrailRendererEnable(true);
            // The child FxScale is scaled uniformly to 5 when m_isChangeSize is set, otherwise to
            // 1.
            EffectChangeSize(!m_isChangeSize ? 1 : 5);
        }
        SceneMethod();
        this.m_particleSystems = this.transform.GetComponentsInChildren<ParticleSystem>();
    }
    private ParticleSystem[] m_particleSystems;

    /// <summary>
    /// In hero battles, steps child particle systems by hand so their playback follows
    /// m_particleSpeed: at speed 2, a 0.02 s frame simulates 0.04 s. While paused they are
    /// simulated by 0, and the system on this object's own transform is skipped.
    /// </summary>
    private void LateUpdate()
    {
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            if (!this.IsPause)
            {
               
                if (m_particleSystems != null)
                {
                    foreach (var item in m_particleSystems)
                    {
                        if (item.transform == transform)
                            continue;
                        item.Simulate(Time.deltaTime * m_particleSpeed, false, false);
                    }
                }
            }
            else
            {
               
                if (m_particleSystems != null)
                {
                    foreach (var item in m_particleSystems)
                    {
                        if (item.transform == transform)
                            continue;
                        item.Simulate(0, false, false);
                    }
                }
            }
            // Keeps the count label over m_CountPos by converting its world position into UI
            // camera space every frame.
            if (this.m_count != null && this.m_CountPos != null)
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

    public void SetOnEnd(OnEnd onEnd)
    {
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

    /// <summary>
    /// Resets per-life state; Unity calls it on activation, and InitOnEnable also calls it
    /// directly.
    /// </summary>
    private void OnEnable()
    {
        m_updatedFadeTime = 0f;

        _isPause = false;
        m_isDestroy = false;
        m_realDestoryTime = m_destroyTime;
    }


    /// <summary>
    /// Particle time multiplier used by LateUpdate and put back to 1 in DestroyByOther.
    /// </summary>
    float m_particleSpeed = 1;

    public void ChangeEffectSpeed(float speed)
    {
        // A speed of exactly 1 is ignored, so once changed the particle speed goes back to 1 only
        // when the effect returns to the pool.
        if (speed != 1)
        {
            m_particleSpeed = speed;
            isChangeEffetSpeed = true;
        }
    }

    /// <summary>
    /// Treats as trails the particle systems that have emission on and a positive maximum rate over
    /// distance, and toggles their GameObjects. Inactive children are searched too, so disabled
    /// trails can be turned back on.
    /// </summary>
    public void SetTrailRendererEnable(bool val)
    {
        foreach (var particleSystem in transform.GetComponentsInChildren<ParticleSystem>(true))
        {
            if (particleSystem.emission.enabled)
            {
                if (particleSystem.emission.rateOverDistance.constantMax > 0)
                {

                    particleSystem.gameObject.SetActive(val);
                }
            }
        }
    }

    /// <summary>
    /// The first recorded _Color of each renderer's material.
    /// </summary>
    Dictionary<Renderer, Color> m_meshColorDic = new Dictionary<Renderer, Color>();

    public void GetOriginalColor()
    {
        if (this.m_dontChangeMaterial)
            return;

        // Capture happens once; a filled dictionary leaves the first recorded colours in place.
        if (m_meshColorDic.Count > 0)
        {
            return;
        }
        if (m_rendererArray.Length <= 0) return;
        foreach (var item in m_rendererArray)
        {
            if (item == null)
                continue;
            Color itemColor = item.material.GetColor("_Color");
            m_meshColorDic.Add(item, itemColor);
        }
    }

    public void ResetOriginalColor()
    {
        if (this.m_dontChangeMaterial)
            return;

        foreach (var item in m_meshColorDic.Keys)
        {
            item.material.SetColor("_Color", m_meshColorDic[item]);
        }
    }

    public override void Update()
    {
        base.Update();

        // Counts down only while not paused: with m_destroyTime 1.5, the effect is destroyed on
        // the first unpaused frame after 1.5 s have passed.
        if (m_realDestoryTime > 0&&IsPause==false)
        {
            m_realDestoryTime -= Time.deltaTime;
           
            if (m_realDestoryTime < 0)
            {
                DestroyByOther();
            }
        }
        // The fade advances only after StartFade or FlyArrived set m_fadeStart, and never while
        // paused.
        if (m_destroyByFade && m_fadeStart && IsPause == false)
        {
            DestoryByFade(Time.deltaTime);
        }

    }

    /// <summary>
    /// Freezes the main animator, the move tween in real-time reports, and every child Animator and
    /// legacy Animation state. Resume later sets these speeds to 1, not to their earlier values.
    /// </summary>
    public void Pause()
    {
        if (m_isDestroy)
        {
            return;
        }

        if (!IsPause)
        {
            if (m_animator != null)
            {
                m_animator.speed = 0;
            }

            // The move tween exists only in the drawn (real-time) fight, so only then is it paused or
            // resumed.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
            {
                if (m_moveController != null)
                {
                    m_moveController.Pause();
                }
            }

            foreach (Animator animator in transform.GetComponentsInChildren<Animator>())
            {
                animator.speed = 0;
            }

            foreach (Animation animation in transform.GetComponentsInChildren<Animation>())
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 0;
                }
            }

            _isPause = true;
        }
    }

    public void Resume()
    {
        if (m_isDestroy)
        {
            return;
        }

        if (IsPause)
        {
            if (m_animator != null)
            {
                m_animator.speed = 1;
            }

            if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
            {
                if (m_moveController != null)
                {
                    m_moveController.Play();
                }
            }

            foreach (Animator animator in transform.GetComponentsInChildren<Animator>())
            {
                animator.speed = 1;
            }

            foreach (Animation animation in transform.GetComponentsInChildren<Animation>())
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 1;
                }
            }

            _isPause = false;
        }
    }

    public void BindSkill(FlyComponent skillComponent)
    {
        m_flyComponent = skillComponent;
    }

    public void BindSkill(PawnBase pawnBase)
    {
        m_pawnBase = pawnBase;
    }

    public void FlyToPosition(Vector3 pos, float speed,int DestroyImmediately=0)
    {
        // Tween time comes from straight distance over speed: 10 units at speed 5 takes 2 s at
        // linear ease.
        float totalTime = Vector3.Distance(transform.position, pos)/speed;
        m_isDestroyImmediately=DestroyImmediately==1;
        // Outside real-time reports no tween is made; only the trails and the fly flag are set.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            // Kill(false) stops an earlier tween without running its OnComplete, so FlyArrived
            // fires only for the latest flight.
            if (m_moveController != null)
                m_moveController.Kill(false);
            this.m_moveController = transform.DOMove(pos, totalTime);
            m_moveController.OnComplete(FlyArrived);
            m_moveController.SetEase(Ease.Linear);
            transform.LookAt(pos);
        }

        
        SetTrailRendererEnable(true);
        m_isFly = true;
    }

    public void FlyToPosition(Vector3[] path, float speed, bool isLookPath = true, AnimationCurve curve = null, int DestroyImmediately = 0, Action oncompelete = null)
    {
        Vector3 endPoint = path[path.Length - 1];
        m_isDestroyImmediately = DestroyImmediately == 1;

        // Time uses the straight distance from the first to the last point, not the length along
        // the path, so a curved path is covered faster than the given speed.
        float time = Mathf.Abs(Vector3.Distance(path[0], endPoint) / speed);
        
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {

            if (m_moveController != null)
                m_moveController.Kill(false);
            this.m_moveController = transform.DOPath(path, time);
            // The caller's callback runs after FlyArrived.
            m_moveController.OnComplete(() =>
            {
                FlyArrived();
                if (oncompelete != null)
                    oncompelete();
            });
            m_moveController.SetEase(Ease.Linear);
            // A given curve replaces the linear ease.
            if (curve != null)
                m_moveController.SetEase(curve);
            // At each waypoint the effect turns toward the next one when isLookPath is set;
            // reaching the last point leaves its facing unchanged.
            m_moveController.OnWaypointChange((int waypointIndex) => {
                if (waypointIndex < path.Length - 1)
                {
                    if (isLookPath)
                        transform.LookAt(path[waypointIndex + 1]);
                }
            });
        }
       

        SetTrailRendererEnable(true);
        m_isFly = true;
    }

    /// <summary>
    /// Ends a flight. A bound FlyComponent takes over first; otherwise a pawn-bound effect not
    /// marked to destroy immediately fades for two seconds, and anything else is torn down at once.
    /// </summary>
    public void FlyArrived()
    {
        if (m_flyComponent != null)
        {
            m_flyComponent.FlyArrived(this);
        }
        else
        {
            if (!m_isDestroyImmediately && m_pawnBase != null)
            {
                // Countdown and fade both last 2 s: alpha drops by 1/60 per 1/30 s step and
                // reaches 0 as the countdown destroys the effect.
                m_realDestoryTime=2;
                m_destroyByFade=true;
                m_fadeStart=true;
                m_fadeTime=2;
                m_updatedFadeTime=0;
            }
            else
            {
                DestroyByOther();
            }
        }
    }

    public void SetParent(Transform tf)
    {
        m_transformCatch.parent = tf;
    }

    public virtual void DestroyByOther()
    {
        if (!m_isDestroy)
        {
            // Resume must run before m_isDestroy is set, because it returns early afterwards; here
            // it restores animation speeds before teardown.
            this.Resume();
            m_isDestroy = true;
            m_fadeStart = false;
            m_updatedFadeTime = 0f;
            if (m_pawnBase != null)
            {
                // Lowers the live-effect count on the bound pawn's formation.
                m_pawnBase.GetFormation().FormationBase.m_effectCount--;
            }

            if (m_onEnd != null)
            {
                m_onEnd();
            }
            isChangeEffetSpeed = false;
            m_particleSpeed = 1;
            // Tween cleanup, label release, colour reset, list removal and the return to the pool
            // happen only in real-time reports; otherwise the effect is only marked destroyed.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
            {

                

                if (m_moveController != null)
                {
                    m_moveController.Kill(false);
                    m_moveController = null;
                }

                if (m_count != null)
                {
                    ResourcePoolManager.GetInstance().DespawnResource(m_count.transform);
                    m_count = null;
                }

                ResetOriginalColor();

                if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
                {
                    FightSceneManager.GetInstance().m_effectList.Remove(this);
                }
                else if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
                {
                    if(FightLordSceneManager.GetInstance().m_effectList.Contains(this))
                        FightLordSceneManager.GetInstance().m_effectList.Remove(this);
                }
                SetTrailRendererEnable(false);
                ResourcePoolManager.GetInstance().DespawnResource(gameObject.transform);
            }
        }
    }
 
    public Transform m_Hide;
    public Transform m_CountPos;
    protected UnityEngine.UI.Text m_count;
    /// <summary>
    /// Requires m_CountPos. The label is spawned once and parented under the fight UI's EffectCount
    /// node; a count of 1 shows an empty label, while 3 shows "3".
    /// </summary>
    public void InitCountText(int count)
    {
        if (m_CountPos == null)
            return;
        if (m_count == null)
        {

            m_count = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65001).GetComponent<UnityEngine.UI.Text>();
            m_count.transform.SetParent(FightSceneManager.GetInstance().fightUI.transform.Find("EffectCount"));
            m_count.transform.localScale = Vector3.one;
            m_count.transform.localPosition = Vector3.zero;
        }
        m_count.text = count == 1 ? string.Empty : count.ToString();
    }

    public bool GetIsDestoryByFade()
    {
        return m_destroyByFade;
    }

    /// <summary>
    /// In hero battles this starts the alpha fade. In every battle type the lifetime countdown
    /// becomes m_fadeTime, so the effect is destroyed when the fade should end.
    /// </summary>
    public void StartFade()
    {
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            m_fadeStart = true;
            m_lastUpdateTime = Time.realtimeSinceStartup;
        }
        m_realDestoryTime= m_fadeTime;
    }

    float m_updatedFadeTime = 0;
    float m_nowAlpha = 1f;

    /// <summary>
    /// Accumulates elapsed time and applies whole 1/30 s steps, carrying the remainder, so 0.1 s
    /// gives three steps. Each step lowers alpha on every material by step/m_fadeTime, floored at
    /// 0; with m_fadeTime 1, 30 steps take alpha from 1 to 0. Renderers named like this object are
    /// skipped.
    /// </summary>
    public void DestoryByFade(float deltaTime)
    {
        m_updatedFadeTime += deltaTime;
        while (m_updatedFadeTime > RENDERER_FRESH_RATE)
        {
            foreach (Renderer renderer in m_rendererArray)
            {
                if (renderer.transform.name == transform.name) continue;
                float aDValue = RENDERER_FRESH_RATE / m_fadeTime;
                if (!this.m_dontChangeMaterial)
                {
                    foreach (Material material in renderer.materials)
                    {
                        m_nowAlpha = material.GetColor("_Color").a - aDValue;
                        material.SetColor("_Color", new Color(material.GetColor("_Color").r, material.GetColor("_Color").g, material.GetColor("_Color").b, Mathf.Max(m_nowAlpha, 0)));
                    }
                }
            }

            m_updatedFadeTime -= RENDERER_FRESH_RATE;
        }
    }

    private void EffectChangeSize(float size)
    {
        var senceTf = transform.Find("FxScale");
        if (senceTf != null)
        {
            senceTf.localScale = new Vector3(size, size, size);
        }
    }

    /// <summary>
    /// m_Hide is shown in hero battles and hidden in lord battles.
    /// </summary>
    private void SceneMethod()
    {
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
