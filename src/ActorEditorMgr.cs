/*
 * Runs an editor test bench for fights. Awake connects the FightManager singleton to the scene
 * manager, its side info and a random generator. Start switches the game to editor mode and
 * registers for method-change events. ReInitResources reloads game data and builds the fight scene
 * once; ReInitActors rebuilds both sides from the ID lists plus a target actor; Update then steps
 * both sides in fixed 0.033-second ticks. CreateHero, CheckSkill, UseSkill and QuitEditActor
 * manage one edited actor on the attacker side and its chosen skill, all sharing the scene
 * manager's attacker and defender lists and its two side-info objects.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class ActorEditorMgr : MonoBehaviour, IEventReceiver
{
    #region 成员变量
    /// <summary>
    /// Filled lazily by GetInstance through FindObjectOfType; nothing else in this class assigns
    /// it.
    /// </summary>
    static ActorEditorMgr m_instance;
    /// <summary>
    /// Gates the fixed-step block in Update. ReInitActors clears it first and sets it again only in
    /// its delayed callback, so the sides are not stepped while they are rebuilt.
    /// </summary>
    bool m_isUpdate;

    /// <summary>
    /// Read only by the first ReInitResources call; once m_createdScene is true, changing it has no
    /// effect.
    /// </summary>
    public int SceneId = 191002000;
    public Transform CharacterTrans;
    public Transform OtherTrans;

    /// <summary>
    /// The actor under edit, created by CreateHero and destroyed by QuitEditActor. ResetHeroData,
    /// CheckSkill and UseSkill use it without a null check, so CreateHero must run before them.
    /// </summary>
    ActorBase m_editActor;

    [HideInInspector]
    [SerializeField]
    HeroData m_heroData;

    /// <summary>
    /// In CreateHero, true looks the Id up and builds it as a hero and sets HeroData; false builds
    /// a monster and sets monsterData instead.
    /// </summary>
    public bool isCreateHero = true;

    private MonsterData m_monsterData;

    [HideInInspector]
    [SerializeField]
    SkillData m_skillData;

    [HideInInspector]
    [SerializeField]
    BuffData m_buffData;
    /// <summary>
    /// Set together with m_skillData by CheckSkill and passed with it to UseSkillImmediately;
    /// QuitEditActor resets it to ZeroNormal.
    /// </summary>
    SkillEnum.Order m_skillOrder;
    ActorBase m_targetActor;

    public static bool IsInitData = false;

    float m_BigLoopTime;

    /// <summary>
    /// Limits CreateFightSceneInFightBack to one call per component, while GameDataManager is
    /// reinitialised on every ReInitResources call.
    /// </summary>
    bool m_createdScene;

    [SerializeField]
    public int m_monsterID = 105001000;
    /// <summary>
    /// Each nonzero entry becomes a Hero on the attacker side, in list order; 0 marks an empty slot
    /// and is skipped.
    /// </summary>
    public List<int> m_attackerID = new List<int>()
    {
        100000000,
        100001000,
        100002000,
        100003000,
    };
    /// <summary>
    /// Each nonzero entry becomes a defender: a Monster when above 160000000, otherwise a Hero.
    /// Repeated IDs create separate actors, so the four default entries give four heroes.
    /// </summary>
    public List<int> m_defenderID = new List<int>()
    {
        105001000,
        105001000,
        105001000,
        105001000
    };

    public Transform TestFightUI;
    #endregion

    #region 系统函数

    /// <summary>
    /// Runs before Start, which needs _fightManager to register for events. InitSideInfo is called
    /// only after the scene manager is assigned, and the random generator gets the same argument 1
    /// on every run.
    /// </summary>
    public void Awake()
    {
        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;

        _fightManager = FightManager.GetInstance();
        _fightManager.FightSceneMgr = FightSceneManager.GetInstance();
        _fightManager.FightSceneMgr.InitSideInfo(_fightManager);
        _fightManager.MersenneTwister = new MersenneTwister(1, _fightManager);
    }

    public void OnEvent(GameEvent e)
    {
        int type = e.GetEventType();
    }

    /// <summary>
    /// Adds the target only to the defender list. ReInitActors calls this before the defender
    /// side's AddActorAndInit, so the target is initialised with the other defenders.
    /// </summary>
    void CreateTargetActor()
    {
        if (m_monsterID < 100000000)
        {
            TargetActor = ActorCreator.CreateMonster(m_monsterID, _fightManager);
        }
        else
        {
            TargetActor = ActorCreator.CreateHero(m_monsterID,_fightManager);

        }
        FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Add(TargetActor);

    }
    public static ActorEditorMgr GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = GameObject.FindObjectOfType<ActorEditorMgr>();
        }

        return m_instance;
    }

    // Use this for initialization
    void Start()
    {
        GlobalValue.GameMode = GameEnum.GameType.Editor;

        // Registration goes through _fightManager, which Awake has already set; matching events
        // arrive in OnEvent.
        _fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.E_CHANGE_METHOD);

        // Clears edit state at start, including serialized data fields that may hold values saved
        // from the inspector.
        m_editActor = null;
        HeroData = null;
        SkillData = null;
        BuffData = null;
    }

    public void DoShakeScreen(float shaketime, Vector2 ShakeStrength, int ShakeVirto)
    {
        // DOTween shakes the main camera's position for shaketime seconds. The Vector2 strength
        // becomes x and y with z left at 0, so there is no shake along z. The returned tweener is
        // not kept.
        Tweener shaketween = Camera.main.transform.DOShakePosition(shaketime, new Vector3(ShakeStrength.x, ShakeStrength.y), ShakeVirto);
    }

    public void DoHeatDistoration()
    {
        // The first call adds HeatDistortion to the main camera; later calls call InitDistortion
        // on the existing component instead of adding another.
        if (Camera.main.gameObject.GetComponent<HeatDistortion>() == null)
        {
            Camera.main.gameObject.AddComponent<HeatDistortion>();
        }
        else
        {
            Camera.main.gameObject.GetComponent<HeatDistortion>().InitDistortion();
        }

    }

    public void RemoveHeatDistoration()
    {
        // Requires an earlier DoHeatDistoration: without the component, GetComponent returns null
        // and this line throws.
        Camera.main.gameObject.GetComponent<HeatDistortion>().isDistortion = false;
    }
    public void ReInitResources()
    {
        //清除之前的战场和角色
        GameDataManager.GetInstance().Initialize();

        //创建战场 
        if (m_createdScene == false)
        {
            // Runs only on the first call; later calls reinitialise data but keep the scene built
            // from the first SceneId.
            FightGameObjectCreator.CreateFightSceneInFightBack(SceneId);
            m_createdScene = true;
        }


    }

    /// <summary>
    /// Order: clear side info and lists, create the attackers and initialise their side, create the
    /// defenders plus a new target, initialise the defender side, then move both sides to their
    /// start positions. Ticking resumes only through the delayed callback at the end.
    /// </summary>
    public void ReInitActors()
    {
        m_isUpdate = false;

        //清除之前的角色
        if (TargetActor != null)
        {
            // Only the reference is dropped; the old actor object is not destroyed here.
            // TargetActor is therefore always null by the later check, so CreateTargetActor runs
            // on every call.
            TargetActor = null;
        }

        // Emptied before refilling so repeated calls do not stack actors; this also takes out an
        // edit actor that CreateHero added to the attacker side.
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).Clear();
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).Clear();

        FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Clear();
        FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Clear();

        foreach (int id in m_attackerID)
        {

            if (id == 0)
                continue;

            Hero hero = ActorCreator.CreateHero(id,_fightManager);
            FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Add(hero);
        }

        // Initialises the attacker side only after every attacker is in the list.
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).AddActorAndInit(FightManager.GetInstance(null).FightSceneMgr.GetAttackerList());



        foreach (int id in m_defenderID)
        {
            if (id == 0)
                continue;

            // This cutoff differs from the one in CreateTargetActor: ID 90000000 is built as a
            // Hero here but as a Monster when used as the target.
            if (id > 160000000)
            {
                Monster monster = ActorCreator.CreateMonster(id,_fightManager);
                FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Add(monster);
            }
            else
            {
                Hero hero = ActorCreator.CreateHero(id, _fightManager);
                FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Add(hero);
            }
        }

        if (null == TargetActor)
        {
            CreateTargetActor();
        }
      
        // Runs after CreateTargetActor, so the target, already in the defender list, is
        // initialised with that side.
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).AddActorAndInit(FightManager.GetInstance(null).FightSceneMgr.GetDefenderList());
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).SetActorToStartPos();
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).SetActorToStartPos();
        // Name and position are set after SetActorToStartPos, so the target ends up at local (0,
        // 0, 3) rather than at its start slot.
        TargetActor.GetTransform().name = "靶机";
        TargetActor.GetTransform().localPosition = new Vector3(0, 0, 3);
        // DelayToExecute is given 1f and the callback that sets m_isUpdate; m_playTime keeps
        // growing while ticking is off.
        StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
{
    m_isUpdate = true;
}, 1f));
    }

    private float m_playTime = 0;

    private FightManager _fightManager;

    #region 技能指示器实时处理

    /// <summary>
    /// Indicator skill for the current position-targeted skill; while it is set, Update calls
    /// Detecting with it on each tick. CheckSkill and QuitEditActor dispose its alert controller
    /// before dropping it.
    /// </summary>
    SkillBase tempSkillbase = null;

    #endregion

    // Update is called once per frame
    void Update()
    {
        // Draws every frame, even while ticking is paused.
        ShowGrid();

        m_playTime += Time.deltaTime;

        // At most one 0.033-second step per frame, and the remainder carries over. With
        // 0.05-second frames: 0.05 gives one step and leaves 0.017; the next frame reaches 0.067,
        // steps and leaves 0.034. Time built up while m_isUpdate was false is likewise drained one
        // step per frame.
        if (m_isUpdate && m_playTime >= 0.033f)
        {
            float loopTimes = 0.033f;

            if (tempSkillbase != null)
            {
                m_editActor.Detecting(tempSkillbase);
            }

            // Both sides run their update before either side's DeadUpdate.
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).Update(loopTimes, true);
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).Update(loopTimes, true);

            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).DeadUpdate(loopTimes);
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).DeadUpdate(loopTimes);
            m_playTime = Mathf.Max(m_playTime - loopTimes, 0);
        }
    }

    #endregion

    public ActorBase EditActor { get { return m_editActor; } }

    public HeroData HeroData
    {
        get
        {
            return m_heroData;
        }
        set
        {
            m_heroData = value;
        }
    }
    public MonsterData monsterData
    {
        get
        {
            return m_monsterData;
        }
        set
        {
            m_monsterData = value;
        }
    }
    public SkillData SkillData
    {
        get
        {
            return m_skillData;
        }
        set
        {
            m_skillData = value;
        }
    }

    public BuffData BuffData
    {
        get
        {
            return m_buffData;
        }
        set
        {
            m_buffData = value;
        }
    }

    public ActorBase TargetActor
    {
        get
        {
            return m_targetActor;
        }
        set
        {
            m_targetActor = value;
        }
    }

    public SkillEnum.Order SkillOrder
    {
        get
        {
            return m_skillOrder;
        }
        set
        {
            m_skillOrder = value;
        }
    }

    public float BigLoopTime
    {
        get
        {
            return m_BigLoopTime;
        }
        set
        {
            m_BigLoopTime = value;
        }
    }
    //=====================测试接口=======
    public void ResetHeroData()
    {
        // Repeats the Init(true) call that CreateHero made on the existing edit actor.
        m_editActor.Init(true);
    }

    /// <summary>
    /// QuitEditActor runs first, so only one edit actor exists at a time. The new actor is
    /// initialised with Init(true) itself and then joins the attacker side through AddActorInList,
    /// not AddActorAndInit; a later ReInitActors clears it from both.
    /// </summary>
    public void CreateHero(int Id)
    {
        //清除之前的布置
        QuitEditActor();


        if (isCreateHero)
        {
            HeroData = GameDataManager.GetInstance().GetHeroDataByID(Id);
            m_editActor = ActorCreator.CreateHero(Id,_fightManager);
        }
        else
        {
            monsterData = GameDataManager.GetInstance().GetMonsterDataByID(Id);
            m_editActor = ActorCreator.CreateMonster(Id,_fightManager);
        }
        m_editActor.Init(true);//测试用站位

        m_editActor.GetTransform().name = "测试机";

        FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Add(m_editActor);
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).AddActorInList(m_editActor);

    }

    /// <summary>
    /// Disposes any previous indicator, then maps INDEX 1 to 5 to skill IDs 0 to 4 and their
    /// orders. For example, 2 loads GetSkillID1's data with OneBig. Any other INDEX leaves
    /// m_skillData and SkillOrder as they were, and INDEX is always returned unchanged.
    /// </summary>
    public int CheckSkill(int INDEX)
    {
        if (tempSkillbase != null)
        {
            tempSkillbase.GetAlertController().Dispose();
            tempSkillbase = null;
        }


        switch (INDEX)
        {
            case 1:
                m_skillData = GameDataManager.GetInstance().GetSkillDataByID(m_editActor.GetConfigData().GetSkillID0());
                SkillOrder = SkillEnum.Order.ZeroNormal;
                break;
            case 2:
                m_skillData = GameDataManager.GetInstance().GetSkillDataByID(m_editActor.GetConfigData().GetSkillID1());
                SkillOrder = SkillEnum.Order.OneBig;
                break;
            case 3:
                m_skillData = GameDataManager.GetInstance().GetSkillDataByID(m_editActor.GetConfigData().GetSkillID2());
                SkillOrder = SkillEnum.Order.Two;
                break;
            case 4:
                m_skillData = GameDataManager.GetInstance().GetSkillDataByID(m_editActor.GetConfigData().GetSkillID3());
                SkillOrder = SkillEnum.Order.Three;
                break;
            case 5:
                m_skillData = GameDataManager.GetInstance().GetSkillDataByID(m_editActor.GetConfigData().GetSkillID4());
                SkillOrder = SkillEnum.Order.Four;
                break;
        }

        // Only skills aimed at a position get a live indicator: Update feeds it every tick to
        // Detecting, which previews their area.
        if (m_skillData != null && m_skillData.TargetAI == (int)SkillEnum.TargetAI.Pos)
        {
            tempSkillbase = new SkillBase(_fightManager,m_skillData, EditActor, SkillOrder, true);
        }

        return INDEX;
    }

    public void UseSkill()
    {
        // Uses what CheckSkill last chose; after QuitEditActor, m_skillData is null and the order
        // is ZeroNormal.
        m_editActor.UseSkillImmediately(m_skillData, SkillOrder);

    }

    void OnApplicationQuit()
    {
        // The only write to IsInitData in this class.
        IsInitData = false;
    }

    void ShowGrid()
    {
        if (GlobalValue.IsDebug)
        { 
        //横边线
        GlobalValue.DebugDrawLine(new Vector3(0, 0, -10), new Vector3(0, 0, 0), Color.green);
        GlobalValue.DebugDrawLine(new Vector3(0, 0, 25), new Vector3(0, 0, 0), Color.green);
        //纵边线
        for (int i = 0; i <= 10; i++)
        {
            GlobalValue.DebugDrawLine(new Vector3(0, 0, -10 + i), new Vector3(0, 10, -10 + i), Color.green);
            GlobalValue.DebugDrawLine(new Vector3(-6, 0, -10 + i), new Vector3(6, 0, -10 + i), Color.green);
        }

        for (int i = 0; i <= 25; i++)
        {
            GlobalValue.DebugDrawLine(new Vector3(0, 0, 25 - i), new Vector3(0, 10, 25 - i), Color.green);
            GlobalValue.DebugDrawLine(new Vector3(-6, 0, 25 - i), new Vector3(6, 0, 25 - i), Color.green);
        }
        }
    }

    /// <summary>
    /// The list removals come before the null check, so they run even when there is no edit actor.
    /// Afterwards any indicator is disposed, and every actor from GetAll, not just the edit actor,
    /// has its original colour restored.
    /// </summary>
    public void QuitEditActor()
    {
        m_skillData = null;
        SkillOrder = SkillEnum.Order.ZeroNormal;

        FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Remove(m_editActor);
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).RemoveActorInList(m_editActor);
        if (m_editActor != null)
        {
       
            // Dead runs before the controller is destroyed, and the field is cleared last so
            // EditActor no longer returns it.
            m_editActor.Dead();
            m_editActor.GetController().Destroy();
            m_editActor = null;
        }

        if(tempSkillbase!=null)
        {
            tempSkillbase.GetAlertController().Dispose();
            tempSkillbase = null;
        }

        foreach (ActorBase actor in FightManager.GetInstance(null).FightSceneMgr.GetAll())
        {
            actor.GetController().GetActorRenderer().ChangeToOriginalColor();
        }


    }
}
