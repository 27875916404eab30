/*
 * Drives an in-scene test bench for actor skills. Awake wires a FightManager to its scene manager,
 * side info and random generator. ReInitResources loads game data and builds the scene once, and
 * ReInitActors fills both sides from the configured ID lists plus a target actor. CreateHero adds
 * one actor under edit to the attacker side, CheckSkill picks one of its five configured skills
 * and UseSkill casts it. Update advances both sides in fixed 0.033 steps once ReInitActors has
 * re-enabled ticking, and CheckSkill, UseSkill and ResetHeroData need an actor from CreateHero
 * first.
 */
using GameEnum;
using SLua;
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

//------------------------------------
// 类  型：逻辑管理类
// 作  用：制作动作逻辑编辑器
//------------------------------------
public partial class ActorEditorMgr : MonoBehaviour, IEventReceiver
{
    /// <summary>
    /// Fight manager obtained in Awake and passed to every ActorCreator call and to SkillBase, so
    /// it must be set before Start or any create method runs.
    /// </summary>
    private FightManager _fightManager;
    //------------------------------------
    // 名  称：Awake
    // 作  用：创建逻辑管理对象及其
    //         他需要重置的数据属性
    // 类  型：私有
    // 参  数：无
    // 返回值：无
    //------------------------------------
    public void Awake()
    {
        GlobalValue.ReportType = ReportCalulate.RealTime;
        // Order matters here: the scene manager is attached before InitSideInfo receives the fight
        // manager, and the random generator is built last with a first argument of 1.
        _fightManager = FightManager.GetInstance(null);
        _fightManager.FightSceneMgr = FightSceneManager.GetInstance();
        _fightManager.FightSceneMgr.InitSideInfo(_fightManager);
        _fightManager.MersenneTwister = new MersenneTwister(1, _fightManager);
    }
    //------------------------------------
    // 名  称：OnEvent
    // 作  用：事件的逻辑调用等
    //         事件流程处理
    // 类  型：公开
    // 参  数：无
    // 返回值：无
    //------------------------------------
    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
    }

    private void CreateTargetActor()
    {
        // IDs below 100000000 build a monster and the rest build a hero; the target is then put on
        // the defender list, so a later AddActorAndInit for the defender side includes it.
        if (m_monsterID < 100000000)
            TargetActor = ActorCreator.CreateMonster(m_monsterID, _fightManager);
        else
            TargetActor = ActorCreator.CreateHero(m_monsterID, _fightManager);
        FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Add(TargetActor);
    }
    //------------------------------------
    // 名  称：GetInstance
    // 作  用：获取对象的静态方法
    // 类  型：共开
    // 参  数：无
    // 返回值：ActorEditorMgr：
    //------------------------------------
    public static ActorEditorMgr GetInstance()
    {
        // Looks up the first ActorEditorMgr in the loaded scene on first use and caches it; the
        // result stays null if none exists.
        if (m_instance == null)
            m_instance = FindObjectOfType<ActorEditorMgr>();
        return m_instance;
    }

    private void Start()
    {
        GlobalValue.GameMode = GameType.Editor;
        // Start runs after Awake, so _fightManager is already set; this object is registered to
        // receive RESET_ACTOR through OnEvent.
        _fightManager.EventMgr.RegisterEventReceiver(this, (int)EventId.RESET_ACTOR);

        m_editActor = null;
        HeroData = null;
        SkillData = null;
        BuffData = null;
    }

    public void DoShakeScreen(float shaketime, Vector2 ShakeStrength, int ShakeVirto)
    {
        // Shakes the main camera with DOTween; the Vector2 strength becomes x and y with zero z,
        // so there is no shake along z.
        Tweener Temptweener = Camera.main.transform.DOShakePosition(shaketime, new Vector3(ShakeStrength.x, ShakeStrength.y), vibrato: ShakeVirto);
    }

    public void DoHeatDistoration()
    {
        // The first call adds the HeatDistortion component; later calls restart the existing one
        // through InitDistortion.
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
        // Expects DoHeatDistoration to have added the component first, because GetComponent
        // returns null otherwise.
        Camera.main.gameObject.GetComponent<HeatDistortion>().isDistortion = false;
    }

    public void ReInitResources()
    {
        // Game data is reinitialized on every call, while the fight scene is built only on the
        // first call, guarded by m_createdScene.
        GameDataManager.GetInstance().Initialize();

        if (!m_createdScene)
        {
            FightGameObjectCreator.CreateFightSceneInFightBack(SceneId);
            m_createdScene = true;
        }
    }

    public void ReInitActors()
    {
        // Ticking stops while the lists are rebuilt, so Update does not advance half-built sides.
        m_isUpdate = false;
        // Dropping the reference makes CreateTargetActor below build a fresh target each time.
        if (TargetActor != null)
        {
            TargetActor = null;
        }

        // Both sides and both actor lists are emptied before refilling, so calling this again
        // replaces the lineup instead of adding to it.
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).Clear();
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).Clear();
        FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Clear();
        FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Clear();

        foreach (int id in m_attackerID)
        {
            // An ID of 0 is skipped.
            if (id == 0)
                continue;
            Hero hero = ActorCreator.CreateHero(id, _fightManager);
            FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Add(hero);
        }

        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).AddActorAndInit(FightManager.GetInstance(null).FightSceneMgr.GetAttackerList());

        foreach (int id in m_defenderID)
        {
            if (id == 0)
                continue;
            // Defender IDs above 160000000 become monsters and all others become heroes.
            if (id > 160000000)
            {
                Monster monster = ActorCreator.CreateMonster(id, _fightManager);
                FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Add(monster);
            }
            else
            {
                Hero hero = ActorCreator.CreateHero(id, _fightManager);
                FightManager.GetInstance(null).FightSceneMgr.GetDefenderList().Add(hero);
            }
        }

        if (TargetActor == null)
            CreateTargetActor();

        // The defender side is initialized after the target was added, so the target is part of
        // it; both sides are then moved to their start positions.
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).AddActorAndInit(FightManager.GetInstance(null).FightSceneMgr.GetDefenderList());
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).SetActorToStartPos();
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).SetActorToStartPos();
        // Name and position are set after SetActorToStartPos, so the target ends at local (0, 0,
        // 3) and not at a start slot.
        TargetActor.GetTransform().name = "靶机";
        TargetActor.GetTransform().localPosition = new Vector3(0, 0, 3);

        // Ticking resumes only after MyTimeTool's delay of 1 has passed.
        StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() => { m_isUpdate = true; }, 1));
    }

    private void Update()
    {
        // The grid is drawn every frame, independent of the tick gate.
        ShowGrid();

        m_playTime += Time.deltaTime;
        // Frame time accumulates and at most one fixed 0.033 step runs per frame; e.g. with 0.05
        // accumulated one step runs and 0.017 carries over, and with 0.02 nothing runs until later
        // frames add more.
        if (m_isUpdate && m_playTime >= 0.033f)
        {
            float fixdetaTime = 0.033f;
            if (tempSkillbase != null)
            {
                // Set only when CheckSkill chose a skill with TargetAI 4; that skill is passed to
                // the edited actor's Detecting on each step.
                m_editActor.Detecting(tempSkillbase);
            }
            // Both sides get their normal update before either dead update, with the same fixed
            // step and a true second argument.
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).Update(fixdetaTime, true);
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).Update(fixdetaTime, true);
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).DeadUpdate(fixdetaTime);
            FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(false).DeadUpdate(fixdetaTime);

            m_playTime = Mathf.Max(m_playTime - fixdetaTime, 0);
        }
    }

    public void ResetHeroData()
    {
        // Requires an actor from CreateHero and reinitializes it with the same true flag used at
        // creation.
        m_editActor.Init(true);
    }

    public void CreateHero(int Id)
    {
        // Any previous edit actor, its skill preview and colour changes are cleared first, so only
        // one edited actor exists at a time.
        QuitEditActor();

        // isCreateHero decides whether the ID is read as hero or monster data; only the matching
        // data property is filled and the other keeps its value.
        if (isCreateHero)
        {
            HeroData = GameDataManager.GetInstance().GetHeroDataByID(Id);
            m_editActor = ActorCreator.CreateHero(Id, _fightManager);
        }
        else
        {
            monsterData = GameDataManager.GetInstance().GetMonsterDataByID(Id);
            m_editActor = ActorCreator.CreateMonster(Id, _fightManager);
        }

        m_editActor.Init(true);
        m_editActor.GetTransform().name = "测试机";
        // Added to the attacker list and side true, the same two places QuitEditActor removes it
        // from.
        FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Add(m_editActor);
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).AddActorInList(m_editActor);
    }

    public int CheckSkill(int INDEX)
    {
        // Any preview from an earlier selection is disposed before the new skill is chosen.
        if (tempSkillbase != null)
        {
            tempSkillbase.GetAlertController().Dispose();
            tempSkillbase = null;
        }
        // Indexes 1 to 5 map to skill IDs 0 to 4 and their order; any other index leaves
        // m_skillData and SkillOrder as they were, e.g. 7 keeps the last choice.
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
            default:
                break;
        }

        // A preview SkillBase is created only for skills with TargetAI 4, and Update then feeds it
        // to the edited actor each step; INDEX is returned unchanged.
        if (m_skillData != null && m_skillData.TargetAI == 4)
        {
            tempSkillbase = new SkillBase(_fightManager, m_skillData, EditActor, SkillOrder, true);
        }
        return INDEX;
    }

    public void UseSkill()
    {
        // Casts whatever CheckSkill last chose; after QuitEditActor the skill data is null.
        m_editActor.UseSkillImmediately(m_skillData, SkillOrder);
    }

    void OnApplicationQuit()
    {
        IsInitData = false;
    }

    void ShowGrid()
    {
        // Draws a z axis line from -10 to 25, then one slice per unit of z, each a vertical line
        // up to y 10 plus a line across x -6 to 6. The first loop covers z -10 to 0 (11 slices)
        // and the second covers z 25 down to 0 (26 slices), so z 0 is drawn twice.
        if (GlobalValue.IsDebug)
        {
            //世界坐标显示
            GlobalValue.DebugDrawLine(new Vector3(0, 0, -10), new Vector3(0, 0, 0), Color.green);

            GlobalValue.DebugDrawLine(new Vector3(0, 0, 25), new Vector3(0, 0, 0), Color.green);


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

    public void QuitEditActor()
    {
        // Resets the skill selection, removes the edit actor from the attacker list and side true,
        // then kills it and destroys its controller.
        m_skillData = null;
        SkillOrder = SkillEnum.Order.ZeroNormal;
        FightManager.GetInstance(null).FightSceneMgr.GetAttackerList().Remove(m_editActor);
        FightManager.GetInstance(null).FightSceneMgr.GetSideInfo(true).RemoveActorInList(m_editActor);
        if (m_editActor != null)
        {
            m_editActor.Dead();
            m_editActor.GetController().Destroy();
            m_editActor = null;
        }

        if (tempSkillbase != null)
        {
            tempSkillbase.GetAlertController().Dispose();
            tempSkillbase = null;
        }
        // Every actor returned by GetAll is set back to its original colour.
        foreach (ActorBase item in FightManager.GetInstance(null).FightSceneMgr.GetAll())
        {
            item.GetController().GetActorRenderer().ChangeToOriginalColor();
        }
    }

    /// <summary>
    /// Read-only access to the actor under edit; it is null until CreateHero runs and again after
    /// QuitEditActor.
    /// </summary>
    public ActorBase EditActor
    {
        get { return m_editActor; }
    }

    public HeroData HeroData
    {
        get { return m_heroData; }
        set { m_heroData = value; }
    }

    public MonsterData monsterData
    {
        get { return m_monsterData; }
        set { m_monsterData = value; }
    }

    public SkillData SkillData
    {
        get { return m_skillData; }
        set { m_skillData = value; }
    }

    public BuffData BuffData
    {
        get { return m_buffData; }
        set { m_buffData = value; }
    }

    public ActorBase TargetActor
    {
        get { return m_targetActor; }
        set { m_targetActor = value; }
    }
    public SkillEnum.Order SkillOrder
    {
        get { return m_skillOrder; }
        set { m_skillOrder = value; }
    }

    public float BigLoopTime
    {
        get { return m_BigLoopTime; }
        set { m_BigLoopTime = value; }
    }
}
