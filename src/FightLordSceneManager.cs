/*
 * Runs a battle between an attacker side and a defender side in one of two modes, chosen through
 * GlobalValue.ReportType: an off-screen calculation (OnCalculate) or a rendered real-time playback
 * (RealTime). FightAccess, StartSimulation, StartSimulationOpenBattle and RePlay reset the
 * previous battle with reInit and pick a controller, either LordFightSimulateController or
 * LordFightVideoPlayController, before InitFight builds the opening formations. A calculation
 * starts fighting at once. A playback first sets up the scene, the camera, the music and a pending
 * Lua callback. UpdateByTime steps every formation in fixed 0.033-second ticks, tracks a
 * 180-second clock and calls FightEnd on loss of morale, full deaths or timeout. FightEnd records
 * the result and losses and, in playback, schedules FightBehaviour to stage the retreat and
 * victory.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using SLua;

/// <summary>
/// Exposes the class to SLua, so Lua scripts can call its public members; the int state getters and
/// the LuaFunction parameters serve that side.
/// </summary>
[SLua.CustomLuaClassAttribute]
public class FightLordSceneManager : MonoBehaviour, IEventReceiver, IUpdator
{
    /// <summary>
    /// 匹配时间
    /// </summary>
	private float m_leftMatchTime = 0;
    /// <summary>
    /// Awake fills this only when the scene wakes in real-time mode; otherwise it keeps whatever
    /// was assigned to the public field. The side infos, TrapPositionBinder and both controllers
    /// are handed this same instance.
    /// </summary>
    public FightManager m_fightManager;
    /// <summary>
    /// Length of a match in seconds. UpdateByTime runs its end checks only while more than 0 and
    /// less than MAX_MATCH_TIME - 10 remain, so nothing can end a fight by morale or deaths in its
    /// first 10 seconds.
    /// </summary>
    public readonly float MAX_MATCH_TIME = 180;
    //标记是否多人战斗
    [HideInInspector]
    public int IsMorePlayer = 0;
    //标记几方战斗，0，1，攻方多选，2，守方多选
    [HideInInspector]
    public int BattleTypeFlag = 0;

    /// <summary>
    /// SetAllPause pauses and resumes these effects, skipping null entries, and reInit destroys
    /// them and empties the list.
    /// </summary>
    public List<Effect> m_effectList = new List<Effect>();
    #region Menber          
    /// <summary>
    /// Set lazily by GetInstance through FindObjectOfType, not in Awake.
    /// </summary>
    private static FightLordSceneManager m_instance;
    public Transform m_UI;   
    /// <summary>
    /// Parent transform whose child Effect components ClearAll, StopPlay and FightBehaviour
    /// destroy, including effects never added to m_effectList.
    /// </summary>
    public Transform m_effectBack;
    #endregion

    #region Var
    [HideInInspector]
    public LordSideInfo m_attackerSideInfo = new LordSideInfo(true);
    [HideInInspector]
    public LordSideInfo m_defenderSideInfo = new LordSideInfo(false);

    /// <summary>
    /// When true, FightBehaviour ends by calling the Lua function CallLordFightEnd.
    /// </summary>
    public bool m_isOpenBattle = false;
    
    [HideInInspector]
    public List<int> m_attackerHeros = new List<int> { 101001000, 101001000 };
    [HideInInspector]
    public List<int> m_defenderHeros = new List<int> { 101001000, 101002000, 101002000 };
    [HideInInspector]
    public List<int> m_attackerSoldiers = new List<int>();
    [HideInInspector]
    public List<int> m_defenderSoldiers = new List<int> { 131029000 };

    /// <summary>
    /// Used as the starting capacity of m_tempList.
    /// </summary>
    public const int FORMATION_COUNT_MAX = 32;

    // 30FPS
    private const float UPDATE_TIME = 0.033f;

    [HideInInspector]
    public int FrameCount = 1;
    /// <summary>
    /// Reset to 0 by InitFight.
    /// </summary>
    private float m_battleTime = 0;

    /// <summary>
    /// True after Awake and after FightEnd, false once FightStart runs.
    /// </summary>
    public bool m_isEndFight = false;
    public UnityEngine.Object m_seed;
    /// <summary>
    /// Set by ClientSimulationAccess or ClientVideoPlayAccess and nulled by reInit, so one of those
    /// must run between reInit and InitFight, or InitFight logs and returns.
    /// </summary>
    public LordFightController m_fightController;
    private FightSceneManager.FightState m_currentState;
    private FightSceneManager.FightResult m_currentResult;
    /// <summary>
    /// Holds the last value passed to SetAllPause, and that value is sent in the pause event.
    /// </summary>
    private bool m_isBlackPause;
    /// <summary>
    /// Gates the camera follow and the fixed-step formation update in UpdateByTime. FightStart sets
    /// it; RePlay, StopPlay and SkipFight clear it.
    /// </summary>
    private bool m_isUpdateFormation;
    /// <summary>
    /// Accumulates frame time, keeping the remainder below UPDATE_TIME between frames so ticks are
    /// never lost.
    /// </summary>
    private float m_updateTime;
    /// <summary>
    /// While set, every UpdateByTime call deals -100000000 HP to each part of the defender's city
    /// wall.
    /// </summary>
    public bool isTowerAllDead = false;
    /// <summary>
    /// Chooses the retreat staging in FightBehaviour. It is set by a morale or timeout end, and by
    /// ExcuteHero when the losing side has no hero.
    /// </summary>
    public bool m_willEscape;
    /// <summary>
    /// Set when a side ends fully dead. ExcuteHero clears it again when the losing side has no hero
    /// pawn.
    /// </summary>
    public bool m_excuteHero;
    /// <summary>
    /// Attacker player IDs copied from the report in StartSimulation and searched by IsIdAttacker.
    /// </summary>
    List<int> m_playerIdAtk = new List<int>();
    public Camera m_fightCamera;
    public Camera m_uiCamera;
    private GameObject m_uiNode;
    /// <summary>
    /// The one DOTween move tween on the fight camera. CameraUpdate and CameraAddMove retarget it
    /// instead of starting a second tween, and CameraReSet kills it.
    /// </summary>
    private Tweener cameraMove = null;
    private readonly Vector3 m_cameraDefaultPosition = new Vector3(23.0f, 38.0f, -32.0f);
    private readonly Vector3 m_cameraDefaultRotation = new Vector3(50.0f, -45.0f, 0.0f);
    private readonly float m_cameraDefaultFieldOfView = 30.0f;
    /// <summary>
    /// Starting field of view for the opening zoom, which CameraFiledOfViewChange narrows to
    /// m_cameraDefaultFieldOfView.
    /// </summary>
    private readonly float m_cameraBirdVisionFieldOfView = 46.0f;
    /// <summary>
    /// -99 means there is no previous sample. FightStart resets it so the first camera-follow
    /// sample yields a change of 0.
    /// </summary>
    private float m_lastMaxZ = -99;
    /// <summary>
    /// Reusable buffer handed to GetAliveFormationList by GetSelfMaxZChange.
    /// </summary>
    private List<FormationBase> m_tempList = new List<FormationBase>(FORMATION_COUNT_MAX);

    /// <summary>
    /// Coroutine that runs FightBehaviour after a real-time FightEnd. SkipFight stops it so the end
    /// staging never plays.
    /// </summary>
    private Coroutine m_fightEnd = null;
    [HideInInspector]
    public MB3_TextureBaker m_textureBaker;
    [HideInInspector]
    public MB3_MeshBaker m_meshBaker;

    /// <summary>
    /// Heroes that are not fighting, shown beside the field. InitOutsider creates them, OutsiderRun
    /// moves them and ClearOutsider destroys them.
    /// </summary>
    private List<ActorRendererController> m_attackerOutsiders = new List<ActorRendererController>();
    private List<ActorRendererController> m_defenderOutsiders = new List<ActorRendererController>();

    [HideInInspector]
    public uint m_ServerFormationCount = 0;
    /// <summary>
    /// Built from the report by StartSimulation. With a null report they keep their earlier values.
    /// </summary>
    public LegionData attackerData;
    public LegionData defenderData;
    /// <summary>
    /// Lua callback that runs once, at the next InitFight taking the real-time path, and is then
    /// cleared.
    /// </summary>
    private LuaFunction m_initiateCallBack;
    #endregion
    [HideInInspector]
    public tutorial.BattleReportNew m_battleReport = null;
    /// <summary>
    /// Handed to LordFightVideoPlayController and, in FightStart, to VideoLordManager.InitFight.
    /// </summary>
    public tutorial.BattleReportNew m_simulatedReport = null;
    [HideInInspector]
    public List<HeroData> m_attackerUnBattledHero = null;
    [HideInInspector]
    public List<HeroData> m_defenderUnBattledHero = null;
    /// <summary>
    /// Filled by FightEnd only in OnCalculate mode, from LuaGetTroopsLost.
    /// </summary>
    private int m_attackerLost;
    private int m_defenderLost;
    public bool isSimulate = false;
    #region set get
    public FightSceneManager.FightState CurrentState
    {
        get { return m_currentState; }
    }
    /// <summary>
    /// Int form of the state, for Lua callers.
    /// </summary>
    public int LuaCurrentState
    {
        get { return (int)m_currentState; }
    }
    public int LuaGetCurrentResult
    {
        get { return (int)m_currentResult; }
    }
    public FightSceneManager.FightResult FightResult
    {
        get { return m_currentResult; }
    }
    public bool IsUpdateFormation
    {
        get { return m_isUpdateFormation; }
        set { m_isUpdateFormation = value; }
    }    
    public bool IsBlackPause
    {
        get { return m_isBlackPause; }
        set { m_isBlackPause = value; }
    }

    public int AttackerLost
    {
        get
        {
            return m_attackerLost;
        }
    }
    public int DefenderLost
    {
        get
        {
            return m_defenderLost;
        }
    }
    /// <summary>
    /// Each setter replaces the list with a new list copied from the array, so later changes to the
    /// array don't reach it.
    /// </summary>
    public void SetAttackerHeros(int[] value)
    {
        m_attackerHeros = new List<int>(value);
    }
    public void SetDefenderHeros(int[] value)
    {
        m_defenderHeros = new List<int>(value);
    }
    public void SetAttackerSoldiers(int[] value)
    {
        m_attackerSoldiers = new List<int>(value);
    }
    public void SetDefenderSoldiers(int[] value)
    {
        m_defenderSoldiers = new List<int>(value);
    }
    #endregion

    #region UnityCallback

    /// <summary>
    /// Looks up the scene's instance once and caches it. It returns null if no such component
    /// exists yet.
    /// </summary>
    public static FightLordSceneManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = GameObject.FindObjectOfType<FightLordSceneManager>();
        }
        return m_instance;
    }

    public void Awake()
    {
        // The value of isSimulate at wake time picks the mode. A calculation builds a
        // ClientHandler and calls InitLegionBattle. Real time takes the shared FightManager and
        // gives it a back-link to this manager.
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("进入军团场景");
        }
        //如果战斗要结算则使用云计算； 0 不计算则是realtime
        if (isSimulate)
        {
            GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        }
        else
        {
            GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;
        }
         
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            m_fightManager = FightManager.GetInstance(null);
            m_fightManager.LordFightSceneMgr = this;
        }
        else
        {
            ClientHandler handler = new ClientHandler();
            handler.InitLegionBattle();
        }

        // A fight counts as ended and formations are not stepped until FightStart runs.
        m_isEndFight = true;
        m_isUpdateFormation = false;
    }
    
    public void Start()
    {
        
    }

    public void FightAccess()
    {
        // reInit runs before any controller is built, so the previous battle's formations, effects
        // and outsiders are gone first.
        GlobalValue.BattleType = GameEnum.BattleType.LordBattle;
        reInit();
        // This check uses ReportType as Awake left it. The playback path sets RealTime only later,
        // inside ClientVideoPlayAccess.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            UpdatorManager.GetInstance().AddUpdator(this);
        }
        if (isSimulate)
        {
            // The simulate path calls RenderFightEnd, sets up the calculation controller, and then
            // runs InitFight and SimulateStart further down.
            m_fightManager.Handler.RenderFightEnd();
            ClientSimulationAccess();
        }
        else
        {
            // Playback starts from the preload callback: ClientVideoPlayAccess builds the video
            // controller and calls InitFight.
            LordGameObjectPreloader.Preload(ClientVideoPlayAccess);
        }
        if (isSimulate)
        {
            m_currentState = FightSceneManager.FightState.Doing;
            InitFight();
        }
        //如果战斗要结算则使用云计算； 0 不计算则是realtime
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {

            m_fightManager.Handler.SimulateStart();
        }
    }

    /// <summary>
    /// Builds a battle report out of the opening-battle configuration and runs it as a calculation.
    /// Only rows with Type 1 are used, and Data1 == 2 sends a row to the attacker while any other
    /// value sends it to the defender. A Data3 of exactly 1 makes the row a hero (template Data2,
    /// color Data5); any other Data3 is a troop count of arms Data2. For example, {Type 1, Data1 2,
    /// Data2 X, Data3 50} adds 50 of arms X to the attacker.
    /// </summary>
    public void StartSimulationOpenBattle(LuaFunction callBack = null)
    {
        // 源数据
        List<OpenBattleFightData> openBattleData = GameDataManager.GetInstance().GetOpenBattleFightData();
        // 构造假数据
        tutorial.SCBattleReport simulatedBattleReport = new tutorial.SCBattleReport();

        simulatedBattleReport.Report = new tutorial.BattleReportNew();
        simulatedBattleReport.Report.PlayerInfoDatas = new tutorial.PlayerInfoList();
        tutorial.PlayerInfo AttackerPlayerInfo = new tutorial.PlayerInfo();
        tutorial.PlayerInfo DefenderPlayerInfo = new tutorial.PlayerInfo();
        // 根据源数据构造假数据
        foreach (OpenBattleFightData data in openBattleData)
        {
            // 构造开场战斗
            if (data.Type == 1)
            {
                // Every troop row of a side goes into that side's single PlayerInfo. Each of those
                // two PlayerInfos is added once, after the loop.
                if (data.Data3 != 1)
                {
                    tutorial.ArmsData armsData = new tutorial.ArmsData();
                    armsData.ArmsCount = data.Data3;
                    armsData.ArmsID = data.Data2;

                    if (data.Data1 == 2)
                    {
                        AttackerPlayerInfo.armsData.Add(armsData);
                    }
                    else
                    {
                        DefenderPlayerInfo.armsData.Add(armsData);
                    }
                }
                else
                {
                    tutorial.PlayerInfo playerInfo = new tutorial.PlayerInfo();
                    playerInfo.PlayerTempleID = (uint)data.Data2;
                    playerInfo.PlayerColor = data.Data5;
                    if (data.Data1 == 2)
                    {
                        simulatedBattleReport.Report.PlayerInfoDatas.AttackerHeroList.Add(playerInfo);
                    }
                    else
                    {
                        simulatedBattleReport.Report.PlayerInfoDatas.DefenderHeroList.Add(playerInfo);
                    }
                }
            }
        }
        // 补充默认出兵方数据
        simulatedBattleReport.Report.PlayerInfoDatas.AttackerList.Add(AttackerPlayerInfo);
        simulatedBattleReport.Report.PlayerInfoDatas.DefenderList.Add(DefenderPlayerInfo);
        // 模拟战斗开始
        StartSimulation(simulatedBattleReport, callBack);
    }

    /// <summary>
    /// Resets the per-battle state and binds the shared FightManager. It clears the last battle
    /// with reInit, switches to OnCalculate, and rebuilds the attacker and defender LegionData from
    /// the report. It then creates the calculation controller, sets the state to Doing, builds the
    /// formations through InitFight (which calls FightStart in this mode) and starts the handler's
    /// simulation.
    /// </summary>
    public void StartSimulation(tutorial.SCBattleReport battleReport , LuaFunction callBack = null)
    {
        m_initiateCallBack = callBack;
        GlobalValue.BattleType = GameEnum.BattleType.LordBattle;
        m_playerIdAtk.Clear();
        if (battleReport != null)
        {
            // The attacker IDs and the BattleTypeFlag keep their old values when no report is
            // given, though the ID list is still cleared.
            m_playerIdAtk.AddRange(battleReport.PlayerIdsAtk.ToArray());
            BattleTypeFlag = battleReport.BattleType;
        }
        m_attackerUnBattledHero = null;
        m_defenderUnBattledHero = null;
        // Both sides, and TrapPositionBinder, must point at the same FightManager before reInit
        // and InitFight touch the formations.
        m_attackerSideInfo.SetManager(m_fightManager);
        m_defenderSideInfo.SetManager(m_fightManager);
        TrapPositionBinder.Manager = m_fightManager;
        isSimulate = true;
        m_ServerFormationCount = 0;
        // The last battle's formations and outsiders are cleared in the mode they were made in (a replay's
        // own views), before the calculation starts.
        reInit();
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        ClientHandler handler = new ClientHandler();
        handler.InitLegionBattle();

        // The report contents are read only when a report was given.
        if (battleReport != null)
        {
            m_battleReport = battleReport.Report;
            LegionData attacker;
            // Each side starts from default(LegionData) and gets fresh lists, so nothing from an
            // earlier battle carries over.
            attacker = default(LegionData);
            attacker.m_formationData = new List<ArmyController.ArmyData>();
            attacker.m_heroData = new List<HeroVo>();
            attacker.m_buffsList = new List<LegionMessageBuffData>();
            int id;
            float value;
            foreach (tutorial.BufferInfoCDBattle buff in battleReport.BufferInfoCDBattleList)
            {
                id = buff.BufferID;
                value = 0;
                // When parsing fails, TryParse leaves value at 0, so the buff is still added with
                // value 0 and the failure is only logged in debug builds.
                if (!float.TryParse(buff.BufferValue, out value))
                {
                    if (GlobalValue.IsDebug)
                    {
                        GlobalValue.DebugError("无法转换！");
                    }
                }
                LegionMessageBuffData buffVo = new LegionMessageBuffData(id, value);
                attacker.m_buffsList.Add(buffVo);
            }
            int i;
            // Troops are merged by ArmsID across all attacker players. For example, 100 of arms 5
            // from one player and 30 of arms 5 from another give one ArmyData(5, 130).
            Dictionary<int, int> attackerArmsList = new Dictionary<int, int>();
            foreach (tutorial.PlayerInfo playerInfo in m_battleReport.PlayerInfoDatas.AttackerList)
            {
                for (i = 0; i < playerInfo.armsData.Count; i++)
                {
                    if (attackerArmsList.ContainsKey(playerInfo.armsData[i].ArmsID))
                    {
                        attackerArmsList[playerInfo.armsData[i].ArmsID] += playerInfo.armsData[i].ArmsCount;
                    }
                    else
                    {
                        attackerArmsList.Add(playerInfo.armsData[i].ArmsID, playerInfo.armsData[i].ArmsCount);
                    }
                }
            }
            foreach (tutorial.PlayerInfo playerInfo in m_battleReport.PlayerInfoDatas.AttackerHeroList)
            {
                // The hero's level, star and color come from the report, and its static data from
                // the template ID.
                HeroVo.HeroLevel temp = new HeroVo.HeroLevel()
                {
                    Level = playerInfo.PlayerLv,
                    Star = playerInfo.PlayerStar,
                    Quality = playerInfo.PlayerColor
                };
                HeroVo vo = new HeroVo(temp, GameDataManager.GetInstance().GetHeroDataByID((int)playerInfo.PlayerTempleID));
                attacker.m_heroData.Add(vo);
            }
            foreach (KeyValuePair<int, int> pair in attackerArmsList)
            {
                 attacker.m_formationData.Add(new ArmyController.ArmyData(pair.Key, pair.Value));
            }
            LegionData defender;
            defender = default(LegionData);
            defender.m_formationData = new List<ArmyController.ArmyData>();
            defender.m_heroData = new List<HeroVo>();
            defender.m_buffsList = new List<LegionMessageBuffData>();
            // The defender's buffs come from the separate BufferInfoCDBattleListDef list.
            foreach (tutorial.BufferInfoCDBattle buff in battleReport.BufferInfoCDBattleListDef)
            {
                id = buff.BufferID;
                value = 0;
                if (!float.TryParse(buff.BufferValue, out value))
                {
                    if (GlobalValue.IsDebug)
                    {
                        GlobalValue.DebugError("无法转换！");
                    }
                }
                LegionMessageBuffData buffVo = new LegionMessageBuffData(id, value);
                defender.m_buffsList.Add(buffVo);
            }
            Dictionary<int, int> defenderArmsList = new Dictionary<int, int>();
            foreach (tutorial.PlayerInfo playerInfo in m_battleReport.PlayerInfoDatas.DefenderList)
            {
                for (i = 0; i < playerInfo.armsData.Count; i++)
                {
                    if (defenderArmsList.ContainsKey(playerInfo.armsData[i].ArmsID))
                    {
                        defenderArmsList[playerInfo.armsData[i].ArmsID] += playerInfo.armsData[i].ArmsCount;
                    }
                    else
                    {
                        defenderArmsList.Add(playerInfo.armsData[i].ArmsID, playerInfo.armsData[i].ArmsCount);
                    }
                }
            }
            foreach (tutorial.PlayerInfo playerInfo in m_battleReport.PlayerInfoDatas.DefenderHeroList)
            {
                HeroVo.HeroLevel temp = new HeroVo.HeroLevel()
                {
                    Level = playerInfo.PlayerLv,
                    Star = playerInfo.PlayerStar,
                    Quality = playerInfo.PlayerColor
                };
                HeroVo vo = new HeroVo(temp, GameDataManager.GetInstance().GetHeroDataByID((int)playerInfo.PlayerTempleID));
                defender.m_heroData.Add(vo);
            }
            foreach (KeyValuePair<int, int> pair in defenderArmsList)
            {
                 defender.m_formationData.Add(new ArmyController.ArmyData(pair.Key, pair.Value));
            }
            attackerData = attacker;
            defenderData = defender;
        }
        ClientSimulationAccess();
        m_currentState = FightSceneManager.FightState.Doing;
        InitFight();
        m_fightManager.Handler.SimulateStart();
    }

	/// <summary>
	/// Clears both sides, destroys the tracked effects (skipping nulls) and the outsider figures,
	/// and drops the controller. Callers must build a new controller before InitFight.
	/// </summary>
	public void reInit()
	{
        GetSideInfo(true).Clear(true);
        GetSideInfo(false).Clear(false);
        for (int i = 0; i < m_effectList.Count; i++)
        {
            if (m_effectList[i] != null)
            {
                m_effectList[i].DestroyByOther();
            }
        }
        ClearOutsider();
        m_effectList.Clear();
        m_fightController = null;
	}

    /// <summary>
    /// Destroys every Effect found under m_effectBack. GetComponentsInChildren without arguments
    /// finds only active objects.
    /// </summary>
    public void ClearAll()
    {
        foreach (Effect effect in m_effectBack.GetComponentsInChildren<Effect>())
        {
            effect.DestroyByOther();
        }
    }

    public void SimulationAccess()
    {
        
    }

    /// <summary>
    /// Forces OnCalculate and creates the calculation controller over the shared FightManager. It
    /// does not call InitFight; callers do that afterwards.
    /// </summary>
    public void ClientSimulationAccess()
    {
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        if (m_battleReport == null)
        {
            m_battleReport = GameDataManager.GetInstance()._Seeds;
        }
        m_fightController = new LordFightSimulateController(m_fightManager);
    }

    /// <summary>
    /// Restarts playback from the start. It stops the zoom, clears the video manager, the sides and
    /// the effects, and resets the camera. ClientVideoPlayAccess then rebuilds the playback
    /// controller and runs InitFight. The Lua callback fires one second later through
    /// DelayToExecute.
    /// </summary>
    public void RePlay(LuaFunction callBack)
    {
        IsUpdateFormation = false;
        if (fieldCoroutine != null)
        {
            StopCoroutine(fieldCoroutine);
            fieldCoroutine = null;
        }
        VideoLordManager.GetInstance().ClearFight();
        reInit();
        CameraReSet();
        ClearAll();
        ClientVideoPlayAccess();
        m_currentState = FightSceneManager.FightState.Doing;
        StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
        {
            if (callBack != null)
            {
                callBack.call();
            }
        }, 1.0f));
    }
    /// <summary>
    /// 终止战斗，主动地
    /// </summary>
    public void StopPlay()
    {
        // Removing the updator stops UpdateByTime calls, and the battle type returns to Unkonwn
        // after the scene content is cleared.
        IsUpdateFormation = false;
        UpdatorManager.GetInstance().RemoveUpdator(this);
        foreach (Effect effect in m_effectBack.GetComponentsInChildren<Effect>())
        {
            effect.DestroyByOther();
        }
        VideoLordManager.GetInstance().ClearFight();
        reInit();
        // Flags the resource pool for a clear pass.
        ResourcePoolManager.GetInstance().m_isClearTime = true;
        GlobalValue.BattleType = GameEnum.BattleType.Unkonwn;
    }    

    /// <summary>
    /// Switches to RealTime and builds the playback controller from m_simulatedReport. The frame
    /// rate is capped at 30, matching the 0.033-second tick.
    /// </summary>
    public void ClientVideoPlayAccess()
    {
        m_ServerFormationCount = 0;
        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;
        m_fightController = new LordFightVideoPlayController(m_fightManager, m_simulatedReport);
        Application.targetFrameRate = 30;
        m_currentState = FightSceneManager.FightState.Doing;
        InitFight();
    }

    #endregion

    #region InitData

    /* Init Heros && Init Soldiers && Init Formations */
    public void InitFight()
    {
        // InitFight asks the controller for the opening formations, then either starts the fight
        // at once (calculation) or only prepares the view (real time). Without a controller it
        // logs in debug builds and returns without building anything.
        m_battleTime = 0;      
        /* 构建战斗所需的阵型信息 */
        if (m_fightController != null)
        {
            m_fightController.CreateBeginFormations();
        }
        else
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("FightController为空");
            }
            return;
        }
        //云计算跳过	
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            // The calculation has no scene to show, so the fight starts straight away.
            FightStart();
        }
        else
        {
            // Real time creates the scene from a fixed resource ID, resets the camera and starts
            // the music. FightStart is not called from here.
            FightGameObjectCreator.CreateFightSceneInLordFight(933006000);
            CameraReSet();
            m_fightController.EnableBGM();
            // The callback is nulled after one call, so a later InitFight will not fire it again.
            if (m_initiateCallBack != null)
            {
                m_initiateCallBack.call();
                m_initiateCallBack = null;
            }
        }
    }
    
    public void FightStart()
    {
        // Both modes restart the 180-second clock, enable formation stepping and clear the end
        // flag.
        m_leftMatchTime = MAX_MATCH_TIME;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            m_isUpdateFormation = true;
            m_isEndFight = false;
        }
        else
        {
            // Only the playback controller feeds VideoLordManager, which gets both formation lists
            // and the defender's wall.
            if (m_fightController is LordFightVideoPlayController)
            {
                VideoLordManager vManager = VideoLordManager.GetInstance();
                vManager.InitFight(m_simulatedReport, m_attackerSideInfo.GetFormationList(), m_defenderSideInfo.GetFormationList(), m_defenderSideInfo.GetWall());
            }

            m_isUpdateFormation = true;
            m_isEndFight = false;
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
            {
                // Resetting the sentinel makes the first camera sample report no movement.
                m_lastMaxZ = -99;
                VideoLordManager.GetInstance().StartFight();
            }
            // A static no-op callback, created once and reused for every zoom.
            if (abk == null)
            {
                abk = () => { };
            }
            CameraFiledOfViewChange(abk);
        }
    }
    private static Action abk;    
    public void InitPosition()
    {
        // Both sides put their formations back at their start positions.
        m_attackerSideInfo.ResetFormationPostion();
        m_defenderSideInfo.ResetFormationPostion();
    }

    /// <summary>
    /// 战斗主循环
    /// </summary>
    /// <param name="deltaTime"></param>
    public void UpdateByTime(float deltaTime)
    {
        // Nothing is stepped while this flag is off. FightEnd leaves it on, so formations keep
        // being stepped during the end staging.
        if (m_isUpdateFormation)
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
            {
                // The camera follows the attackers only on every fifth rendered frame.
                if (Time.frameCount % 5 == 0)
                {
                    CameraUpdate();
                }
            }

            // This runs once per UpdateByTime call, not once per tick.
            if (isTowerAllDead)
            {
                foreach (var partWall in GetCityWall().Walls)
                {
                    partWall.ChangeHp(-100000000, true);
                }
            }

            m_updateTime += deltaTime;
            // Fixed-step loop: with deltaTime 0.1 and nothing carried over, it runs 3 ticks
            // (0.099) and keeps 0.001 for the next frame. In each tick all attacker formations
            // update before any defender formation.
            while (m_updateTime >= UPDATE_TIME)
            {
                // 阵型自身逻辑更新                
                foreach (FormationBase formation in m_attackerSideInfo.GetFormationList())
                {
                    formation.UpdateByTime(UPDATE_TIME);
                }

                foreach (FormationBase formation in m_defenderSideInfo.GetFormationList())
                {
                    formation.UpdateByTime(UPDATE_TIME);
                }
                m_updateTime -= UPDATE_TIME;
            }
        }
        if (m_currentState == FightSceneManager.FightState.Doing)
        {
            // The clock runs only in the Doing state. FightEnd moves to End and SkipFight to
            // Unknown, which stops both the countdown and the checks.
            m_leftMatchTime -= deltaTime;

            if (m_leftMatchTime > 0 && m_leftMatchTime < MAX_MATCH_TIME - 10)
            {
                // Checks run in this order: attacker morale (Lost), defender morale (Win),
                // defenders all dead (Win), attackers all dead (Lost). Only the first that holds
                // ends the fight.
                if (m_attackerSideInfo.IsNoMoral())
                {
                    m_willEscape = true;
                    FightEnd(FightSceneManager.FightResult.Lost);
                }
                else if (m_defenderSideInfo.IsNoMoral())
                {
                    m_willEscape = true;
                    FightEnd(FightSceneManager.FightResult.Win);
                }
                else if (m_defenderSideInfo.AllDead())
                {
                    m_excuteHero = true;
                    FightEnd(FightSceneManager.FightResult.Win);
                }
                else if (m_attackerSideInfo.AllDead())
                {
                    m_excuteHero = true;
                    FightEnd(FightSceneManager.FightResult.Lost);
                }
            }
            else if (m_leftMatchTime <= 0)
            {
                // A timeout counts as a loss for the attacker and uses the retreat staging.
                m_willEscape = true;
                FightEnd(FightSceneManager.FightResult.Lost);
            }
        }
    }

    #endregion

    #region Logic

    /// <summary>
    /// 获取阵营中心点的Z坐标
    /// </summary>
    /// <returns></returns>
    public Vector3 GetCenterZ()
    {
        // Averages the director positions of all live formations and keeps only z. For example,
        // two formations at z 10 and z 20 give (0, 0, 15).
        Vector3 pos = Vector3.zero;
        List<FormationBase> tempList = GetAllLiveFormation();
        for (int i = 0; i < tempList.Count; ++i)
        {
            FormationBase tempBase = tempList[i];
            pos += tempBase.GetDirectorPosition();
        }
        pos /= GetAllLiveFormation().Count;
        return new Vector3(0, 0, pos.z);
    }

    public void ExcutePrepare()
    {
        // Calls SetCircleDic on the controller of each attacker formation that is still alive.
        foreach (FormationBase formation in  GetAttackerList())
        {
            if (!formation.IsDead())
            {
                formation.GetController().SetCircleDic();
            }
        }
    }

    public void ExcuteHero(bool isAttacker)
    {
        // Gathers the hero pawns of the side opposite isAttacker. With isAttacker true, these are
        // the defenders' heroes.
        List<PawnBase> heroPawns =new List<PawnBase>();
        foreach (
            FormationBase formation in (isAttacker ?GetDefenderList(): GetAttackerList()))
        {
            if (formation.IsHeroUnit)
            {
                heroPawns.Add(formation.GetController().GetHero());
            }
        }
        // With no hero to chase, the end switches to the retreat staging right away.
        if (heroPawns.Count <= 0)
        {
            m_excuteHero = false;
            m_willEscape = true;
            FightBehaviour();
            return;
        }
        foreach (FormationBase formation in (isAttacker ? GetAttackerList() : GetDefenderList()))
        {
            if (!formation.IsDead())
            {
                // Every living formation of the winning side moves toward the first hero pawn
                // found.
                formation.MoveToExcute(heroPawns[0]);
            }
        }
    }

    /// <summary>
    /// 找到离self最近的敌人
    /// </summary>    
    public FormationBase GetNearestTypeFormationEnemy(FormationBase self)
    {
        // Searches the opposing side's live list and skips self and dead entries. A later
        // candidate replaces the current one only if strictly nearer, so on a tie the earlier one
        // is kept. It returns null when there is no candidate.
        List<FormationBase> tempList = GetSideInfo(!self.GetIsAttacker()).GetAliveFormationList();
        FormationBase form = null;
        foreach (FormationBase formation in tempList)
        {
            if (formation == self)
                continue;
            if(formation.IsDead())
                continue;
            if (form == null)
            {
                form = formation;
            }
            else if ( self.GetController().GetDistance(formation) < self.GetController().GetDistance(form))
            {
                form = formation;
            }
        }
        return form;
    }
    

    /// <summary>
    /// 按距离获取活着的目标
    /// </summary>
    /// <returns></returns>
    public List<FormationBase> GetTargetsByDistance(FormationBase caster, int targetType, int targetAIParam, FormationBase.FormationServices services)
    {
        // While the defender's city wall stands, attacking casters always target by the Building
        // priority, whatever priority was asked for.
        FormationBase.FormationServices temp = services;
        if (caster.GetIsAttacker() && !GetCityWall().isDead())
        {
            temp = FormationBase.FormationServices.Building;
        }
        // A targetType of 1 searches the caster's enemies; any other value searches the caster's
        // own side.
        return GetTargetsByDistanceServices(caster, GetSideInfo(targetType == 1?!caster.GetIsAttacker(): caster.GetIsAttacker()).GetAliveFormationList(), targetAIParam, temp);
    }
        
    /// <summary>
    /// 获取指定范围内，距离caster最近的单位
    /// </summary>
    /// <param name="castActor"></param>
    /// <param name="selectableTargets">选择范围</param>
    /// <param name="targetAIParam">目标序号</param>
    /// <param name="services">优先类型</param>
    /// <returns></returns>
    private List<FormationBase> GetTargetsByDistanceServices(FormationBase castActor, List<FormationBase> selectableTargets, int targetAIParam, FormationBase.FormationServices services)
    {
        // A rank of 0 or below is treated as 1, the nearest target.
        targetAIParam = targetAIParam > 0 ? targetAIParam : 1;
        List<FormationBase> targets = new List<FormationBase>();
        List<FormationBase> aliveTargets = new List<FormationBase>();//存储距离castActor较近的敌对方存活单位

        List<FormationBase> allAliveTargetsTemp = new List<FormationBase>();//目标敌对方活着的全体
        allAliveTargetsTemp.AddRange(selectableTargets);
        // While the wall stands, a defending Sieger caster looks for Archers unless Sieger targets
        // were asked for.
        if (castActor.GetFormationServices == FormationBase.FormationServices.Sieger && !castActor.GetIsAttacker() && !GetCityWall().isDead())
        {
            if (services != FormationBase.FormationServices.Sieger)
            {
                services = FormationBase.FormationServices.Archer;
            }
        }
        // Only priorities placed after UnKnow in the enum are filtered by type. UnKnow or lower
        // goes straight to the position fallback.
        if (services > FormationBase.FormationServices.UnKnow)
        {
            // GetSideServices removes entries from the list it is given, which is why a copy of
            // selectableTargets is passed in.
            List<FormationBase> listTarget = GetSideServices(allAliveTargetsTemp, services); //筛选旗帜兵
            // Each pass moves the nearest remaining candidate to aliveTargets, so they are ranked
            // nearest-first; the one at the requested rank is the target.
            for (int i = 0, len = listTarget.Count; i < len; i++)
            {
                FormationBase tempForm = null;
                //查找最近的目标阵型
                for (int j = 0, length = listTarget.Count; j < length; j++)
                {
                    // Formations in the OnWall state are never selected.
                    if (listTarget[j].IsDead() || listTarget[j].IsEqualState(FormationState.OnWall)) //检查目标是否死亡
                        continue;

                    if (tempForm == null)
                    {
                        tempForm = listTarget[j];
                    }
                    else if (listTarget[j].GetController().GetDistance(castActor) < tempForm.GetController().GetDistance(castActor))
                    {
                        tempForm = listTarget[j];
                    }
                }
                if (tempForm != null)
                {
                    listTarget.Remove(tempForm);
                    aliveTargets.Add(tempForm);
                }
            }
            if (aliveTargets.Count > 0 && targetAIParam > 0)
            {
                // The rank is clamped to the ranked list. With the ranking [A, B, C], rank 2 gives
                // B and rank 5 gives the last entry, C.
                targets.Add(targetAIParam <= aliveTargets.Count ? aliveTargets[targetAIParam - 1] :  aliveTargets[aliveTargets.Count - 1]);
            }
        }

        // If the Archer search for a defending Sieger found nothing, the search runs again over
        // the original targets with the Sieger priority. That second call cannot recurse again
        // because its priority is already Sieger.
        if (castActor.GetFormationServices == FormationBase.FormationServices.Sieger && !castActor.GetIsAttacker() && !GetCityWall().isDead())
        {
            if (targets.Count <= 0 && services != FormationBase.FormationServices.Sieger)
            {
                services = FormationBase.FormationServices.Sieger;
                targets = GetTargetsByDistanceServices(castActor, selectableTargets, targetAIParam, services);
            }
        }
        

        if (targets.Count <= 0)//筛选
        {
            List<FormationBase> listTarget = new List<FormationBase>();
            // Positions 0 to 3 are tried in order, and the first position that still has a living
            // formation supplies all the candidates.
            for (int i = 0; listTarget.Count <= 0 && i <= 3; i++)
            {
                allAliveTargetsTemp.Clear();
                allAliveTargetsTemp.AddRange(selectableTargets);
                listTarget.AddRange(GetSidePos(allAliveTargetsTemp, (FormationBase.FormationPos)i));
            }
            for (int i = 0, len = listTarget.Count; i < len; i++)
            {
                FormationBase tempForm = null;
                for (int j = 0, length = listTarget.Count; j < length; j++)
                {
                    if (listTarget[j].IsDead() || listTarget[j].IsEqualState(FormationState.OnWall))//检查目标是否死亡
                        continue;

                    if (tempForm == null)
                    {
                        tempForm = listTarget[j];
                    }
                    else if (listTarget[j].GetController().GetDistance(castActor) < tempForm.GetController().GetDistance(castActor))
                    {
                        tempForm = listTarget[j];
                    }
                }
                if (tempForm != null)
                {
                    listTarget.Remove(tempForm);
                    aliveTargets.Add(tempForm);
                }
            }
            if (aliveTargets.Count > 0 && targetAIParam > 0)
            {
                targets.Add(targetAIParam <= aliveTargets.Count ? aliveTargets[targetAIParam - 1] : aliveTargets[aliveTargets.Count - 1]);
            }
        }

        if (null == targets && GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("有人没找到");
        }
        // The result holds at most one formation and is empty when no target qualifies.
        return targets;
    }

    #region fightOver

    private void FightEnd(FightSceneManager.FightResult fightResult)
    {
        // The state change to End stops further end checks in UpdateByTime.
        m_currentState = FightSceneManager.FightState.End;
        m_currentResult = fightResult;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            // Losses are stored only in calculation mode.
            m_attackerLost = LuaGetTroopsLost(true);
            m_defenderLost = LuaGetTroopsLost(false);
        }
        //dispacher
        m_fightController.FightEnd();
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            VideoLordManager.GetInstance().ClearFight();
        }
        m_isEndFight = true;

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            // A zero-delay coroutine puts FightBehaviour after the current update. The handle lets
            // SkipFight cancel it. In calculation mode FightBehaviour is not run from here.
            m_fightEnd = StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
            {
                FightBehaviour();
            }, 0));
        }
    }

    private void FightBehaviour()
    {        
        // Stages the end of the fight. Retreat staging plays only when m_willEscape is set; an end
        // where a side is fully dead only moves the outsiders and notifies Lua here.
        foreach (Effect effect in m_effectBack.GetComponentsInChildren<Effect>())
        {
            effect.DestroyByOther();
        }
        if (m_currentResult == FightSceneManager.FightResult.Lost)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("输了");
            }
        }
        else if (m_currentResult == FightSceneManager.FightResult.Win)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("赢了");
                GlobalValue.DebugError("战斗结束结算");
            }
        }
        float time = 0;
        {
            // Winning by retreat: the camera moves 5 units forward, the living defenders stop
            // their skills and run to z = 300 keeping their x, and every attacker formation plays
            // its win state.
            if (m_currentResult == FightSceneManager.FightResult.Win && m_willEscape)
            {
                CameraAddMove(m_fightCamera.transform.position + 5 * Vector3.forward);                
                foreach (FormationBase formation in GetDefenderList())
                {
                    if (!formation.IsDead())
                    {
                        formation.StopSkills();
                        formation.GetController().DisableAttackedEffect();
                        formation.MoveTo(new Vector3(formation.GetDirectorPosition().x, 0, 300));
                    }
                }
                foreach (FormationBase formation in GetSideInfo(true).GetFormationList())
                {
                    formation.StopSkills();
                    formation.StateWin();
                    formation.GetController().DisableAttackedEffect();
                }
                
            }
            else if (m_currentResult == FightSceneManager.FightResult.Lost && m_willEscape)
            {
                // Losing by retreat mirrors this: the camera moves back, the living attackers run
                // to z = -300, and the defenders celebrate.
                CameraAddMove(m_fightCamera.transform.position + 5 * Vector3.back);
                foreach (FormationBase formation in GetAttackerList())
                {
                    if (!formation.IsDead())
                    {
                        formation.StopSkills();
                        formation.GetController().DisableAttackedEffect();
                        formation.MoveTo(new Vector3(formation.GetDirectorPosition().x, 0, -300));
                    }
                }
                foreach (FormationBase formation in GetSideInfo(false).GetFormationList())
                {
                    formation.StopSkills();
                    // Traps stop their skills but never play the win state.
                    if (formation.GetFormationServices != FormationBase.FormationServices.Trap)
                    {
                        formation.StateWin();
                    }
                    formation.GetController().DisableAttackedEffect();
                }
                
            }
            // Only the losing side's outsiders run off the field.
            OutsiderRun(m_currentResult == FightSceneManager.FightResult.Win);

            if (m_isOpenBattle)
            {
                CsharpCallLuaMgr.instance.Call("CallLordFightEnd", null);
            }
        }
    }

    private void SomebodyWin(LordSideInfo info)
    {
    }

    #endregion

    #endregion
        
    #region UtilFunc

    public List<FormationBase> GetAttackerList()
    {
        return GetSideInfo(true).GetFormationList();
    }

    public List<FormationBase> GetDefenderList()
    {
        return GetSideInfo(false).GetFormationList();
    }

    public List<FormationBase> GetAllFormationList()
    {
        // A new list with the attackers first, then the defenders.
        List<FormationBase> targets = new List<FormationBase>();
        targets.AddRange(GetAttackerList());
        targets.AddRange(GetDefenderList());
        return targets;
    }

    public List<FormationBase> GetAllLiveFormation()
    {
        List<FormationBase> targets = new List<FormationBase>();
        targets.AddRange(GetSideInfo(true).GetAliveFormationList());
        targets.AddRange(GetSideInfo(false).GetAliveFormationList());
        return targets;
    }

    /// <summary>
    /// 找指定优先系
    /// </summary>
    /// <param name="isAttacker"></param>
    /// <param name="services"></param>
    /// <returns></returns>
    public List<FormationBase> GetSideServices(bool isAttacker, FormationBase.FormationServices services)
    {
        // The side's list is copied first because the private overload removes entries from the
        // list it receives.
        List<FormationBase> targets = new List<FormationBase>();
        targets.AddRange(GetSideInfo(isAttacker).GetFormationList());
        return GetSideServices(targets, services);
    }

    /// <summary>
    /// 找指定优先系
    /// </summary>
    /// <param name="list"></param>
    /// <param name="services"></param>
    /// <returns></returns>
    private List<FormationBase> GetSideServices(List<FormationBase> list, FormationBase.FormationServices services)
    {
        // Filters the given list in place and returns it. Stepping i back after RemoveAt makes
        // sure the element that shifted into slot i is also checked. For example, from [dead A,
        // live Archer B], A is removed and B is kept if Archer was asked for.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].IsDead() || list[i].GetFormationServices != services)
            {
                list.RemoveAt(i);
                --i;
            }
        }
        return list;
    }

    #region 结算
    /// <summary>
    /// 伤兵比例
    /// </summary>
    /// <param name="isAttacker"></param>
    /// <returns></returns>
    public float DeadNumber(bool isAttacker)
    {
        // Returns the fraction of lost troops counted as dead; the rest count as injured. Flags 0
        // and 1 give 0.2, flag 2 gives 0.2 for the attacker and 0 for the defender, flag 6 gives
        // 0.5, and any other flag gives 0.
        switch (BattleTypeFlag)
        {
            case 0:
                return 0.2f;
            case 1:
                return 0.2f;
            case 2:
                return isAttacker ? 0.2f : 0;
            case 6:
                return 0.5f;
            default:
                return 0.0f;
        }
    }

    public List<List<tutorial.ArmyInfo>> GetDeadRecount(bool isAttacker)
    {
        List<tutorial.ArmyInfo> deadList = new List<tutorial.ArmyInfo>();
        List<tutorial.ArmyInfo> injuredList = new List<tutorial.ArmyInfo>();
        LordSideInfo info = GetSideInfo(isAttacker);
        Dictionary<int, int> resultDeadList = new Dictionary<int, int>();
        Dictionary<int, int> resultInjuredList = new Dictionary<int, int>();
        float deadNumber = DeadNumber(isAttacker);
        for (int i = 0; i < info.GetFormationList().Count; ++i)
        {
            FormationBase form = info.GetFormationList()[i];
            for (int j = 0; j < form.m_armsData.Count; ++j)
            {
                ArmyController.ArmyData data = form.m_armsData[j];
                // For each troop entry: lost = floor(max(ArmyCount - ArmyRemain, 0)), dead =
                // floor(lost * fraction), and injured = the rest. For example, a count of 100, 37
                // remaining and a fraction of 0.2 give 63 lost, 12 dead and 51 injured.
                int deadNum = Mathf.FloorToInt(Mathf.Max(data.ArmyCount - data.ArmyRemain, 0));
                int injuredNum = deadNum;
                int injuredRecount = Mathf.FloorToInt(deadNum * deadNumber);
                data.InjuredCount = deadNum - injuredRecount;
                // Dead and injured counts are summed per ArmyID across all of the side's
                // formations.
                if (resultDeadList.ContainsKey(data.ArmyID))
                {
                    resultDeadList[data.ArmyID] += injuredRecount;
                }
                else
                {
                    resultDeadList.Add(data.ArmyID, injuredRecount);
                }

                if (resultInjuredList.ContainsKey(data.ArmyID))
                {
                    resultInjuredList[data.ArmyID] += data.InjuredCount;
                }
                else
                {
                    resultInjuredList.Add(data.ArmyID, data.InjuredCount);
                }
            }
        }
        foreach (KeyValuePair<int, int> pair in resultDeadList)
        {
            tutorial.ArmyInfo tempData = new tutorial.ArmyInfo();
            tempData.ArmyID = pair.Key;
            // The army level comes from the formation configuration of that ID, and IDs whose
            // total is 0 are left out.
            tempData.ArmLevel = GameDataManager.GetInstance().GetFormationDataById(pair.Key).ArmsLevel;
            tempData.num = pair.Value;
            if (tempData.num > 0)
            {
                deadList.Add(tempData);
            }
        }
        foreach (KeyValuePair<int, int> pair in resultInjuredList)
        {
            tutorial.ArmyInfo tempData = new tutorial.ArmyInfo();
            tempData.ArmyID = pair.Key;
            tempData.ArmLevel = GameDataManager.GetInstance().GetFormationDataById(pair.Key).ArmsLevel;
            tempData.num = pair.Value;
            if (tempData.num > 0)
            {
                injuredList.Add(tempData);
            }
        }
        // The first list holds the dead and the second the injured.
        return new List<List<tutorial.ArmyInfo>> {deadList,injuredList };
    }
    public int LuaGetTroopsLost(bool isAttacker)
    {
        // Adds the dead and injured together, which gives the total troops lost. In the example
        // above that is 12 + 51 = 63.
        List<List<tutorial.ArmyInfo>> tempList = GetDeadRecount(isAttacker);
        int count = 0;
        for (int i = 0; i < tempList.Count; ++i)
        {
            List<tutorial.ArmyInfo> list = tempList[i];
            for (int j = 0; j < list.Count; ++j)
            {
                count += list[j].num;
            }
        }
        return count;
    }
    #endregion

    private List<FormationBase> GetSidePos(bool isAttacker, FormationBase.FormationPos pos)
    {
        // Copied for the same reason as GetSideServices: the filter overload edits its list.
        List<FormationBase> targets = new List<FormationBase>();
        targets.AddRange(GetSideInfo(isAttacker).GetFormationList());
        return GetSidePos(targets, pos);
    }

    private List<FormationBase> GetSidePos(List<FormationBase> list, FormationBase.FormationPos pos)
    {
        // Filters in place, keeping living formations whose position type equals pos.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].IsDead() || list[i].GetFormationPosType != pos)
            {
                list.RemoveAt(i);
                --i;
            }
        }
        return list;
    }

    public LordSideInfo GetSideInfo(bool isAttacker)
    {
        return isAttacker ? m_attackerSideInfo : m_defenderSideInfo;
    }

    public CityWall GetCityWall()
    {
        // The city wall always belongs to the defender side.
        return m_defenderSideInfo.GetWall();
    }

    #region Camera
    //镜头镜头
    void CameraFiledOfViewChange(System.Action CallBack)
    {
        // Real time only. The field of view jumps to 46 and then, if the loop runs its 90 steps,
        // drops by 0.177 each UPDATE_TIME, a total of 15.93 to about 30.07. The completion action
        // runs the callback and then sets exactly 30.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            Camera camera = m_fightCamera;
            camera.fieldOfView = m_cameraBirdVisionFieldOfView;
            // A zoom still running is stopped first, so two loops never change the field of view
            // together.
            if (fieldCoroutine != null)
            {
                StopCoroutine(fieldCoroutine);
                fieldCoroutine = null;
            }
            fieldCoroutine = StartCoroutine(MyTimeTool.GetInstance().LoopToExecute(() =>
            {
                camera.fieldOfView -= 0.177f;
            }, 90, UPDATE_TIME, () =>
            {
                if (CallBack != null)
                {
                    CallBack();
                }
                camera.fieldOfView = m_cameraDefaultFieldOfView;
            }));
        }        
    }
    /// <summary>
    /// RePlay and SkipFight also stop this coroutine.
    /// </summary>
    private Coroutine fieldCoroutine = null;
    //镜头初始化
    void CameraReSet()
    {
        // Real time only. The tween is killed and the camera is placed at the default pose, and
        // destination is reset so following starts again from there.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            if (cameraMove != null)
            {
                TweenExtensions.Kill(cameraMove);
                cameraMove = null;
            }
            Camera camera = m_fightCamera;
            destination = m_cameraDefaultPosition;
            camera.transform.position = m_cameraDefaultPosition;
            camera.transform.rotation = Quaternion.Euler(m_cameraDefaultRotation);
        }
    }
    /// <summary>
    /// The camera's target position. CameraUpdate moves its z and CameraReSet puts it back to the
    /// default.
    /// </summary>
    private Vector3 destination;
    private void CameraUpdate()
    {
        // Only during Doing: the target z moves by 30% of how far the attackers' front moved since
        // the last sample. A front going from z 10 to z 14 moves it by 1.2.
        if (m_currentState == FightSceneManager.FightState.Doing)
        {
            destination += new Vector3(0, 0, GetSelfMaxZChange() * 0.3f);
            // The duration equals the distance, so the camera moves at about one unit per second.
            float duration = Vector3.Distance(m_fightCamera.transform.position, destination);
            if (cameraMove != null)
            {
                // The running tween is retargeted. The true argument restarts it from the camera's
                // current position.
                cameraMove.ChangeEndValue(destination, duration, true);
            }
            else
            {
                cameraMove = m_fightCamera.transform.DOMove(destination, duration);
                cameraMove.SetEase(Ease.Linear);
                // A finished tween is killed and dropped, so the next update makes a new one.
                cameraMove.OnComplete(() =>
                {
                    TweenExtensions.Kill(cameraMove);
                    cameraMove = null;
                });
            }
        }
    }
    /// <summary>
    /// 修正镜头
    /// </summary>
    /// <param name="vector"></param>
    private void CameraAddMove(Vector3 vector)
    {
        // Moves the camera to the given point in one second, retargeting the running tween if
        // there is one.
        Camera camera = m_fightCamera;
        if(cameraMove != null)
        {
            cameraMove.ChangeEndValue(vector, 1);
        }else
        {
            cameraMove = camera.transform.DOMove(vector, 1, false);
            cameraMove.SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// 求玩家Z变化
    /// </summary>
    private float GetSelfMaxZChange()
    {
        // Takes the highest z among the attacker's living formations and returns how much it
        // changed since the last call. The first call after a reset returns 0. With no living
        // attackers z stays at the sentinel -99, so the next sample also returns 0.
        float z = -99;
        List<FormationBase> tempList = GetSideInfo(true).GetAliveFormationList(m_tempList);
        foreach (FormationBase form in tempList)
        {
            Vector3 pos = form.GetDirectorPosition();
            if (pos.z > z)
            {
                z = pos.z;
            }
        }
        float result = z - ((m_lastMaxZ != -99) ? m_lastMaxZ : z);
        m_lastMaxZ = z;
        return result;
    }

    #endregion
    #endregion

    #region Outsider
    public void InitOutsider()
    {
        // Creates a figure for each hero that is not fighting, under this transform, at scale 1.3
        // in the Win pose. Attacker figures go in x [-13.5, -12], z [-18.5, -10.5] facing 45
        // degrees, and defender figures in z [12.5, 20] facing 135 degrees.
        ClearOutsider();
        if (m_attackerUnBattledHero.Count > 0)
        {
            for (int i = 0; i < m_attackerUnBattledHero.Count; ++i)
            {
                //各国大将
                ActorRendererBase renderer = FightGameObjectCreator.CreateActorRendererInTransform(m_attackerUnBattledHero[i].Resource, transform, true);
                // The random generator is reseeded from the shared LordCalculater.RandomSeed for
                // each hero, and that counter is advanced.
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                Vector3 pos = new Vector3(UnityEngine.Random.Range(-13.5f, -12), 0, UnityEngine.Random.Range(-18.5f, -10.5f));
                renderer.SetPosition(pos);
                renderer.SetScale(new Vector3(1.3f, 1.3f, 1.3f));
                ActorRendererController controller = new ActorRendererController(renderer, true);
                controller.Init();
                controller.ChangeState(ActionState.Win, true, string.Empty);
                controller.SetRotation(new Vector3(0, 45, 0));
                m_attackerOutsiders.Add(controller);
            }
        }
        if (m_defenderUnBattledHero.Count > 0)
        {
            for (int i = 0; i < m_defenderUnBattledHero.Count; ++i)
            {
                //各国大将
                ActorRendererBase renderer = FightGameObjectCreator.CreateActorRendererInTransform(m_defenderUnBattledHero[i].Resource, transform, true);
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                Vector3 pos = new Vector3(UnityEngine.Random.Range(-13.5f, -12), 0, UnityEngine.Random.Range(12.5f, 20));
                renderer.SetPosition(pos);
                renderer.SetScale(new Vector3(1.3f, 1.3f, 1.3f));
                ActorRendererController controller = new ActorRendererController(renderer, false);
                controller.Init();
                controller.ChangeState(ActionState.Win, true, string.Empty);
                controller.SetRotation(new Vector3(0, 135, 0));
                m_defenderOutsiders.Add(controller);
            }
        }        
    }

    public void OutsiderRun(bool attackerWin)
    {
        if (attackerWin)
        {
            Vector3 pos = new Vector3(0, 0, 300);
            foreach (ActorRendererController controller in m_defenderOutsiders)
            {
                // The duration is the distance divided by 6, a speed of 6 units per second. A
                // figure at (-12, 0, 15) covers about 285.25 units to z 300 in about 47.5 seconds.
                controller.MoveByTime(pos, Vector3.Distance(controller.GetPosition(), pos) / 6, true);
                controller.FaceToPosition(pos);
            }
        }
        else
        {
            Vector3 pos = new Vector3(0, 0, -300);
            foreach (ActorRendererController controller in m_attackerOutsiders)
            {
                controller.MoveByTime(pos, Vector3.Distance(controller.GetPosition(), pos) / 6, true);
                controller.FaceToPosition(pos);
            }
        }       
    }

    public void ClearOutsider()
    {
        // Movement is stopped before each figure is destroyed, and both lists are emptied.
        foreach (ActorRendererController controller in m_attackerOutsiders)
        {
            controller.StopMove();
            controller.Destroy();
        }
        m_attackerOutsiders.Clear();
        foreach (ActorRendererController controller in m_defenderOutsiders)
        {
            controller.StopMove();
            controller.Destroy();
        }
        m_defenderOutsiders.Clear();
    }
    #endregion
    public void PauseAll()
    {
        // Pauses both sides and the tracked effects, the video playback and the Fight audio
        // category, which fades over 0.5 seconds.
        SetAllPause(true);
        VideoLordManager.GetInstance().Pause();
        AudioController.PauseCategory("Fight", 0.5f);
    }

    public void SkipFight()
    {
        // Stopping both coroutines keeps the zoom and the end staging from running later. Unknown
        // state and the cleared update flag stop UpdateByTime's clock and end checks. Nothing is
        // resumed here.
        PauseAll();
        if (fieldCoroutine != null)
        {
            StopCoroutine(fieldCoroutine);
            fieldCoroutine = null;
        }
        if (m_fightEnd != null)
        {
            StopCoroutine(m_fightEnd);
            m_fightEnd = null;
        }
        VideoLordManager.GetInstance().IsPlaying = false;
        m_isUpdateFormation = false;
        m_currentState = FightSceneManager.FightState.Unknown;
    }

    public void ResumeAll()
    {
        // Undoes PauseAll for the sides, the effects, the video and the audio.
        SetAllPause(false);
        VideoLordManager.GetInstance().Resume();
        AudioController.UnpauseCategory("Fight", 0.5f);
    }

    public void StopAllSkill()
    {
        // Both sides stop all their skills.
        GetSideInfo(true).StopAllSkills();
        GetSideInfo(false).StopAllSkills();
    }

    void SetAllPause(bool pause)
    {
        // Pauses or resumes both sides and every non-null effect, then broadcasts
        // LORD_FORMATION_PAUSE carrying the new pause flag.
        GetSideInfo(true).SetPause(pause);
        GetSideInfo(false).SetPause(pause);
        foreach (Effect effect in m_effectList)
        {
            if (effect == null)
                continue;
            if (pause)
            {
                effect.Pause();
            }
            else
            {
                effect.Resume();
            }
        }
        m_isBlackPause = pause;

        GameEvent e = new GameEvent();
        e.SetEventType(20112);
        e.AddParamData(m_isBlackPause);
        m_fightManager.EventMgr.SendEvent(E_GAME_EVENT.LORD_FORMATION_PAUSE, e);
    }
    public void OnEvent(GameEvent e)
    {
        
    }

    public void HideHUD()
    {
        // Deactivates the UI camera's GameObject.
        m_uiCamera.gameObject.SetActive(false);
    }
    /// <summary>
    /// 判断是否为进攻方方的Id
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public bool IsIdAttacker(int Id)
    {
        // Linear search of the attacker IDs from the last report. It returns false when the list
        // is empty, as after StartSimulation with a null report.
        bool status = false;
        for(int i =0;i< m_playerIdAtk.Count;i++)
        {
            if(m_playerIdAtk[i] == Id)
            {
                status = true;
                break;
            }
        }
        return status;
    }
}
