/*
 * Runs a two-sided legion battle either as a fast client calculation (OnCalculate) or as a
 * real-time replay (RealTime), and GlobalValue.ReportType selects the branch in most methods.
 * Setup goes from Awake through FightAccess or StartSimulation to reInit, then a controller
 * factory (ClientSimulationAccess or ClientVideoPlayAccess), then InitFight, which builds the
 * formations. UpdateByTime then steps formations in fixed UPDATE_TIME slices and checks morale,
 * deaths and the match clock until FightEnd records the result; in real time FightBehaviour then
 * plays the ending. The attacker and defender LordSideInfo objects are the shared state behind
 * targeting, loss counting and camera following.
 */
using DG.Tweening;
using System.Collections.Generic;
using tutorial;
using UnityEngine;
using Object = UnityEngine.Object;
using System;
using System.Linq;
using SLua;
using Debug = UnityEngine.Debug;
using GameEnum;

[CustomLuaClass]
public partial class FightLordSceneManager : MonoBehaviour, IEventReceiver, IUpdator
{
    /// <summary>
    /// Each of these four setters copies the given array into a new list, so later edits to the
    /// caller's array are not seen here; a null array throws from the List constructor.
    /// </summary>
    public void SetAttackerHeros(int[] value)
    {
        m_attackerHeros=new List<int>(value);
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

    public FightSceneManager.FightState CurrentState
    {
        get
        {
            return m_currentState;
        }
    }
    /// <summary>
    /// Gives the same state as a plain int for script callers; LuaGetCurrentResult below does the
    /// same for the result.
    /// </summary>
    public int LuaCurrentState
    {
        get
        {
            return (int)m_currentState;
        }
    }
    public int LuaGetCurrentResult{
        get
        {
            return (int)m_currentResult;
        }
    }
    public FightSceneManager.FightResult FightResult
    {
        get
        {
            return m_currentResult;
        }
    }

    /// <summary>
    /// When false, UpdateByTime skips camera following and formation stepping, but the match-state
    /// checks still run.
    /// </summary>
    public bool IsUpdateFormation
    {
        get
        {
            return m_isUpdateFormation;
        }
        set
        {
            m_isUpdateFormation = value;
        }
    }
    /// <summary>
    /// SetAllPause also writes this flag and broadcasts it with a PauseAllShader event; setting it
    /// through this property sends no event.
    /// </summary>
    public bool IsBlackPause
    {
        get
        {
            return m_isBlackPause;
        }
        set
        {
            m_isBlackPause = value;
        }
    }
    /// <summary>
    /// Only FightEnd fills this and DefenderLost, and only in calculation mode, from
    /// LuaGetTroopsLost; in real-time mode both keep their previous values.
    /// </summary>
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
    /// Caches the first instance that FindObjectOfType finds and returns null if none exists.
    /// Because Unity overloads the null check, a destroyed cached instance compares equal to null
    /// and is looked up again.
    /// </summary>
    public static FightLordSceneManager GetInstance()
    {
        if (m_instance == null)
            m_instance = FindObjectOfType<FightLordSceneManager>();
        return m_instance;
    }

    /// <summary>
    /// Chooses the report mode from isSimulate before anything else. Real-time mode binds this
    /// manager to the FightManager singleton, while calculation mode only initialises a
    /// ClientHandler and does not assign m_fightManager here. The fight starts marked as ended and
    /// not updating until FightStart changes both flags.
    /// </summary>
    public void Awake()
    {
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("进入军团场景");
        }
        if (isSimulate)
        {
            GlobalValue.ReportType = ReportCalulate.OnCalculate;
        }
        else {
            GlobalValue.ReportType = ReportCalulate.RealTime;
        }
        if (GlobalValue.ReportType == ReportCalulate.RealTime)
        {
            m_fightManager = FightManager.GetInstance();
            m_fightManager.LordFightSceneMgr = this;
        }
        else {
            ClientHandler handler = new ClientHandler();
            handler.InitLegionBattle();
        }
        m_isEndFight = true;   
        m_isUpdateFormation = false;
    }

    public void Start()
    {

    }

    /// <summary>
    /// Entry point once the scene is ready. Only real-time mode registers for per-frame
    /// UpdateByTime. A simulated fight renders the end state, builds the simulate controller and
    /// starts at once. A replay waits for LordGameObjectPreloader and then runs
    /// ClientVideoPlayAccess as its callback.
    /// </summary>
    public void FightAccess()
    {
        GlobalValue.BattleType = GameEnum.BattleType.LordBattle;
        // reInit has to run before any controller is created, because it nulls m_fightController
        // and destroys the effects and outsider models left from the previous fight.
        reInit();
        if (GlobalValue.ReportType == ReportCalulate.RealTime)
        {
            UpdatorManager.GetInstance().AddUpdator(this);
        }
        if (isSimulate)
        {
            m_fightManager.Handler.RenderFightEnd();
            ClientSimulationAccess();
        }
        else
        {
            // The replay starts only after preloading finishes, so on this path FightAccess can
            // return before the replay controller exists.
            LordGameObjectPreloader.Preload(ClientVideoPlayAccess);
        }
        // ClientSimulationAccess has already set ReportType to OnCalculate, so on the simulated
        // path the check below takes the calculation branch.
        if (isSimulate)
        {
            InitFight();
            m_currentState = FightSceneManager.FightState.Doing;
        }
        if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
        {
            m_fightManager.Handler.SimulateStart();
        }
    }

	/// <summary>
	/// Builds a battle report from GameDataManager's open-battle rows and passes it to
	/// StartSimulation. Only rows with Type 1 are used. A Data1 of 2 puts the row on the attacker
	/// side, and any other value puts it on the defender side. A Data3 of 1 marks a hero with
	/// template id Data2 and colour Data5. Any other Data3 is a troop stack, for example Data2 100
	/// with Data3 500 becomes 500 units of arms id 100.
	/// </summary>
	public void StartSimulationOpenBattle(LuaFunction callBack =null){
		List<OpenBattleFightData> data = GameDataManager.GetInstance ().GetOpenBattleFightData ();
		SCBattleReport report = new SCBattleReport ();
		report.Report = new BattleReportNew ();
		report.Report.PlayerInfoDatas = new PlayerInfoList ();
		PlayerInfo playerInfoAtk = new PlayerInfo ();
		PlayerInfo playerInfoDef = new PlayerInfo ();
		foreach (OpenBattleFightData fightData in data) {
			if (fightData.Type == 1) {
				if (fightData.Data3 != 1) {
					ArmsData armsData = new ArmsData ();
					armsData.ArmsCount = fightData.Data3;
					armsData.ArmsID = fightData.Data2;
					if (fightData.Data1 == 2) {
						playerInfoAtk.armsData.Add (armsData);
					} else {
						playerInfoDef.armsData.Add (armsData);
					}
				} else {
					PlayerInfo heroInfo = new PlayerInfo ();
					heroInfo.PlayerTempleID = (uint)fightData.Data2;
					heroInfo.PlayerColor = fightData.Data5;
					if (fightData.Data1 == 2) {
						report.Report.PlayerInfoDatas.AttackerHeroList.Add (heroInfo);
					} else {
						report.Report.PlayerInfoDatas.DefenderHeroList.Add (heroInfo);
					}
				}
			}
		}
		// Each side gets exactly one PlayerInfo that holds all of its troop stacks, even when that
		// side has none.
		report.Report.PlayerInfoDatas.AttackerList.Add (playerInfoAtk);
		report.Report.PlayerInfoDatas.DefenderList.Add (playerInfoDef);
		StartSimulation (report,callBack);
	}

    /// <summary>
    /// Runs a whole fight as a client calculation from a server report. It resets per-fight state,
    /// forces OnCalculate mode and rebuilds a LegionData for each side from the report. It then
    /// creates the simulate controller, builds formations and starts. The callback is only stored
    /// here; InitFight calls it only on its real-time path. With a null report, the side data and
    /// m_battleReport keep their previous values.
    /// </summary>
    public void StartSimulation(SCBattleReport battleReport,LuaFunction callBack = null)
    {
        m_initiateCallBack = callBack;
        GlobalValue.BattleType = GameEnum.BattleType.LordBattle;

        m_playerIdAtk.Clear();
        if (battleReport != null)
        {
            m_playerIdAtk.AddRange(battleReport.PlayerIdsAtk);

            // BattleTypeFlag later selects the death ratio in DeadNumber.
            BattleTypeFlag = battleReport.BattleType;
        }
        // InitOutsider reads Count on these lists, so they must be assigned again before it runs.
        m_attackerUnBattledHero = null;
        m_defenderUnBattledHero = null;

        // The side infos and the trap binder below receive the FightManager before any formation
        // is created.
        m_attackerSideInfo.SetManager(m_fightManager);
        m_defenderSideInfo.SetManager(m_fightManager);

        TrapPositionBinder.Manager = m_fightManager;
        isSimulate = true;
        m_ServerFormationCount = 0;
        GlobalValue.ReportType = ReportCalulate.OnCalculate;
        ClientHandler clientHandler = new ClientHandler();
        clientHandler.InitLegionBattle();
        reInit();
        if (battleReport != null)
        {
            m_battleReport = battleReport.Report;

            LegionData fakeAttackerData = new LegionData();
            fakeAttackerData.m_formationData = new List<ArmyController.ArmyData>();
            fakeAttackerData.m_heroData = new List<HeroVo>();
            fakeAttackerData.m_buffsList = new List<LegionMessageBuffData>();

            foreach (var item in battleReport.BufferInfoCDBattleList)
            {
                int id = item.BufferID;
                float restTime = 0;
                // When a buff value fails to parse, TryParse leaves restTime at 0 and the buff is
                // still added, so every buff in the report gets an entry.
                if (!float.TryParse(item.BufferValue, out restTime))
                {
                    if(GlobalValue.IsDebug)
                        GlobalValue.DebugError("无法转换！");
                }

                var buffData = new LegionMessageBuffData(id, restTime);

                fakeAttackerData.m_buffsList.Add(buffData);
            }

            // Merges troop stacks by arms id across all attacker players. For example, two players
            // each holding 300 of arms 5 produce a single ArmyData(5, 600).
            var tempAtopDataDictionary = new Dictionary<int, int>();
            foreach (var playerInfo in m_battleReport.PlayerInfoDatas.AttackerList)
            {
                for (int i = 0; i < playerInfo.armsData.Count; i++)
                {
                    if (tempAtopDataDictionary.ContainsKey(playerInfo.armsData[i].ArmsID))
                    {
                        tempAtopDataDictionary[playerInfo.armsData[i].ArmsID] += playerInfo.armsData[i].ArmsCount;
                    }
                    else
                    {
                        tempAtopDataDictionary.Add(playerInfo.armsData[i].ArmsID, playerInfo.armsData[i].ArmsCount);
                    }
                }
            }
			// Level, star and quality come from the report entry, while the base hero data is
			// looked up by template id.
			foreach (var playerHeroInfo in m_battleReport.PlayerInfoDatas.AttackerHeroList)
			{
				HeroVo heroVo = new HeroVo(new HeroVo.HeroLevel(){Level = playerHeroInfo.PlayerLv,Star=playerHeroInfo.PlayerStar,Quality=playerHeroInfo.PlayerColor }, GameDataManager.GetInstance().GetHeroDataByID((int)playerHeroInfo.PlayerTempleID));
				fakeAttackerData.m_heroData.Add(heroVo);
			}
            foreach (var keyPair in tempAtopDataDictionary)
            {
                fakeAttackerData.m_formationData.Add(new ArmyController.ArmyData(keyPair.Key, keyPair.Value));
            }
            LegionData fakeDefenderData = new LegionData();
            fakeDefenderData.m_formationData = new List<ArmyController.ArmyData>();
            fakeDefenderData.m_heroData = new List<HeroVo>();
            fakeDefenderData.m_buffsList = new List<LegionMessageBuffData>();
            foreach (var item in battleReport.BufferInfoCDBattleListDef)
            {
                int id = item.BufferID;
                float restTime = 0;
                if (!float.TryParse(item.BufferValue, out restTime))
                {
                    if (GlobalValue.IsDebug)
                        GlobalValue.DebugError("无法转换！");
                }

                var buffData = new LegionMessageBuffData(id, restTime);

                fakeDefenderData.m_buffsList.Add(buffData);
            }
            // The defender pass reuses the same dictionary, so it must be cleared first or the
            // attacker counts would be added into the defender totals.
            tempAtopDataDictionary.Clear();
            foreach (var playerInfo in m_battleReport.PlayerInfoDatas.DefenderList)
            {
                for (int i = 0; i < playerInfo.armsData.Count; i++)
                {
                    if (tempAtopDataDictionary.ContainsKey(playerInfo.armsData[i].ArmsID))
                    {
                        tempAtopDataDictionary[playerInfo.armsData[i].ArmsID] += playerInfo.armsData[i].ArmsCount;
                    }
                    else
                    {
                        tempAtopDataDictionary.Add(playerInfo.armsData[i].ArmsID, playerInfo.armsData[i].ArmsCount);
                    }
                }
            }
			foreach (var playerHeroInfo in m_battleReport.PlayerInfoDatas.DefenderHeroList)
			{
				HeroVo heroVo = new HeroVo(new HeroVo.HeroLevel(){Level = playerHeroInfo.PlayerLv,Star=playerHeroInfo.PlayerStar,Quality=playerHeroInfo.PlayerColor }, GameDataManager.GetInstance().GetHeroDataByID((int)playerHeroInfo.PlayerTempleID));
				fakeDefenderData.m_heroData.Add(heroVo);
			}
            foreach (var keyPair in tempAtopDataDictionary)
            {
                fakeDefenderData.m_formationData.Add(new ArmyController.ArmyData(keyPair.Key, keyPair.Value));
            }

            attackerData = fakeAttackerData;
            defenderData = fakeDefenderData;
        }
        
        // The order matters here: the controller must exist before InitFight, which logs and
        // returns early when m_fightController is null.
        ClientSimulationAccess();

        InitFight();
        // The state becomes Doing after InitFight, which in calculation mode has already turned on
        // updating through FightStart.
        m_currentState = FightSceneManager.FightState.Doing;
        m_fightManager.Handler.SimulateStart();
    }
    /// <summary>
    /// Clears both side infos, destroys each tracked effect that is not null and every outsider
    /// model, then empties the effect list and drops the controller, so that a new controller can
    /// be created next.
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
    /// Searches the hierarchy under m_effectBack again, so it also destroys active effects that are
    /// not in m_effectList; m_effectList itself is left unchanged.
    /// </summary>
    public void ClearAll()
    {
        Effect[] nodes = m_effectBack.GetComponentsInChildren<Effect>();
        foreach (Effect item in nodes)
        {
            item.DestroyByOther();
        }
    }
    public void SimulationAccess()
    {
        
    }
    /// <summary>
    /// Switches to calculation mode and creates the simulate controller. When no report is held, it
    /// uses GameDataManager's stored seeds as the report.
    /// </summary>
    public void ClientSimulationAccess()
    {
        GlobalValue.ReportType = ReportCalulate.OnCalculate;
        if (m_battleReport == null)
        {
            m_battleReport = GameDataManager.GetInstance()._Seeds;
        }
        m_fightController = new LordFightSimulateController(m_fightManager);
    }
    /// <summary>
    /// Restarts the replay from the beginning. It stops the field-of-view coroutine, clears the
    /// video manager and the scene, resets the camera and builds a new video-play controller. The
    /// Lua callback runs through MyTimeTool.DelayToExecute with a delay of 1.0, after the replay
    /// has already started.
    /// </summary>
    public void RePlay(LuaFunction callBack)
    {
        IsUpdateFormation = false;
        if (fieldCoroutine != null)
        {
            // The zoom coroutine is stopped first so that it cannot keep changing the field of
            // view after the camera reset below.
            StopCoroutine(fieldCoroutine);
            fieldCoroutine = null;
        }
        VideoLordManager.GetInstance().ClearFight();
        //重播复位视角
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
    /// Tears down a playing fight. It removes the per-frame updates, destroys effects, clears the
    /// video manager and the scene, flags the resource pool to clear and sets the battle type back
    /// to Unkonwn.
    /// </summary>
    public void StopPlay()
    {
        IsUpdateFormation = false;
        UpdatorManager.GetInstance().RemoveUpdator(this);

        Effect[] nodes = m_effectBack.GetComponentsInChildren<Effect>();
        foreach (Effect item in nodes)
        {
            item.DestroyByOther();
        }

        VideoLordManager.GetInstance().ClearFight();
        reInit();

        ResourcePoolManager.GetInstance().m_isClearTime = true;
        GlobalValue.BattleType = GameEnum.BattleType.Unkonwn;
    }
    /// <summary>
    /// Builds the replay controller from m_simulatedReport in real-time mode, caps the frame rate
    /// at 30 and creates the opening formations.
    /// </summary>
    public void ClientVideoPlayAccess()
    {
        m_ServerFormationCount = 0;
        GlobalValue.ReportType = ReportCalulate.RealTime;
        m_fightController = new LordFightVideoPlayController(m_fightManager, m_simulatedReport);
        UnityEngine.Application.targetFrameRate = 30;

        InitFight();
        m_currentState = FightSceneManager.FightState.Doing;
    }
    /// <summary>
    /// Resets the battle clock and creates the opening formations through the controller.
    /// Calculation mode starts the fight immediately. Real-time mode instead builds the scene,
    /// resets the camera, starts the music and calls the pending Lua callback once; it clears the
    /// callback so a later InitFight does not call it again. FightStart is not called on that path.
    /// </summary>
    public void InitFight()
    {
        m_battleTime = 0;

        if (m_fightController != null)
            m_fightController.CreateBeginFormations();
        else
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("FightController为空");
            return;
        }

        if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
        {
            FightStart();
        }
        else
        {
            FightGameObjectCreator.CreateFightSceneInLordFight();
            CameraReSet();
            m_fightController.EnableBGM();
            if (m_initiateCallBack != null)
            {
                m_initiateCallBack.call();
                m_initiateCallBack = null;
            }
        }
    }

    /// <summary>
    /// Starts the match clock at MAX_MATCH_TIME and turns on formation updates in both modes. On
    /// the real-time path, a video-play controller also passes the report, both formation lists and
    /// the wall to VideoLordManager. m_lastMaxZ is reset to -99 so that the first camera step sees
    /// no movement, and then the bird's-eye zoom-in starts.
    /// </summary>
    public void FightStart()
    {
        m_leftMatchTime = MAX_MATCH_TIME;

        if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
        {
            m_isUpdateFormation = true;
            m_isEndFight = false;
        }
        else
        {
            if (m_fightController is LordFightVideoPlayController)
            {
                VideoLordManager videoLordManager = VideoLordManager.GetInstance();
                videoLordManager.InitFight(m_simulatedReport, m_attackerSideInfo.GetFormationList(), m_defenderSideInfo.GetFormationList(), m_defenderSideInfo.GetWall());
            }
            m_isUpdateFormation = true;
            m_isEndFight = false;
            if (GlobalValue.ReportType == ReportCalulate.RealTime)
            {
                m_lastMaxZ = -99;
                VideoLordManager.GetInstance().StartFight();
            }

            CameraFiledOfViewChange(() => { });

        }
    }

    public void InitPosition()
    {
        m_attackerSideInfo.ResetFormationPostion();

        m_defenderSideInfo.ResetFormationPostion();
    }

    public void OnEvent(GameEvent e)
    {
    }

    /// <summary>
    /// Pauses the formations, effects, the video manager and the Fight audio category together;
    /// ResumeAll undoes the same steps.
    /// </summary>
    public void PauseAll()
    {
        SetAllPause(true);
        VideoLordManager.GetInstance().Pause();
        AudioController.PauseCategory("Fight");
    }

    public void ResumeAll()
    {
        SetAllPause(false);
        VideoLordManager.GetInstance().Resume();
        AudioController.UnpauseCategory("Fight");
    }

    public void StopAllSkill()
    {
        GetSideInfo(true).StopAllSkills();

        GetSideInfo(false).StopAllSkills();
    }

    /// <summary>
    /// Pauses or resumes both sides and every effect that is not null, records the flag, and sends
    /// a PauseAllShader event that carries the new flag to listeners of that event.
    /// </summary>
    void SetAllPause(bool pause)
    {
        GetSideInfo(true).SetPause(pause);

        GetSideInfo(false).SetPause(pause);

        foreach (Effect item in m_effectList)
        {
            if (item == null)
                continue;

            if (pause)
                item.Pause();
            else
                item.Resume();
        }

        m_isBlackPause = pause;

        GameEvent fightOverEvent = new GameEvent();
        fightOverEvent.SetEventType((int)FightEventType.PauseAllShader);
        fightOverEvent.AddParamData(m_isBlackPause);
        m_fightManager.EventMgr.SendEvent((int)FightEventType.PauseAllShader, fightOverEvent);
    }

    /// <summary>
    /// Per-frame driver. While updating is on, it follows the camera on every fifth frame in real
    /// time and advances formations in fixed UPDATE_TIME slices. While the state is Doing, it runs
    /// the match clock and the end checks.
    /// </summary>
    public void UpdateByTime(float deltaTime)
    {
        if (m_isUpdateFormation)
        {
            if (GlobalValue.ReportType == ReportCalulate.RealTime && UnityEngine.Time.frameCount % 5 == 0)
            {
                CameraUpdate();
            }

            // This applies on every frame while isTowerAllDead stays set, not just once.
            if (isTowerAllDead)
            {
                List<PartCityWall> walls = GetCityWall().Walls;
                foreach (var wall in walls)
                {
                    wall.ChangeHp(-100000000, true);
                }
            }
            // Fixed-step accumulator that keeps the leftover time for the next frame. For example,
            // if UPDATE_TIME were 0.05, a 0.12 frame gives two steps and carries 0.02 over. In
            // each step all attackers advance before any defender does.
            m_updateTime += deltaTime;
            while (m_updateTime >= UPDATE_TIME)
            {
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
            // End checks are skipped during the first 10 units of match time. For example, with
            // MAX_MATCH_TIME 180 they run only while 0 < left < 170. The checks go in this order:
            // attacker morale, defender morale, defenders all dead, attackers all dead. The first
            // one that matches decides, so a morale collapse wins over elimination. When the clock
            // runs out, the attacker loses with a retreat. FightEnd sets End, so the checks stop
            // after that.
            m_leftMatchTime -= deltaTime;
            if (m_leftMatchTime > 0 && m_leftMatchTime < MAX_MATCH_TIME - 10)
            {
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
            else if (m_leftMatchTime <= 0f)
            {
                m_willEscape = true;
                FightEnd(FightSceneManager.FightResult.Lost);
            }
        }
    }

    /// <summary>
    /// Adds up the director positions of all live formations on both sides, divides by their count
    /// and returns only the z part, with x and y set to 0.
    /// </summary>
    public Vector3 GetCenterZ()
    {
        Vector3 vector = Vector3.zero;
        List<FormationBase> formations = GetAllLiveFormation();
        for (int i = 0; i < formations.Count; i++)
        {
            FormationBase item = formations[i];
            vector += item.GetDirectorPosition();
        }
        vector /= (float)GetAllLiveFormation().Count;
        return new Vector3(0, 0, vector.z);
    }


    //破城战斗相关方法
    public void ExcutePrepare()
    {
        // Only living attacker formations are prepared; defender formations are not touched.
        foreach (FormationBase item in GetAttackerList())
        {
            if (!item.IsDead())
            {
                item.GetController().SetCircleDic();
            }
        }
    }
    /// <summary>
    /// Collects the hero of every hero-unit formation on the other side, dead or alive. Every
    /// living formation of the given side then moves toward the first hero found. If there is no
    /// hero, the execution flag is dropped, the fight is treated as a retreat and FightBehaviour
    /// runs at once.
    /// </summary>
    public void ExcuteHero(bool isAttacker)
    {
        List<PawnBase> HeroList = new List<PawnBase>();
        foreach (FormationBase item in isAttacker ? GetDefenderList() : GetAttackerList())
        {
            if (item.IsHeroUnit)
            {
                HeroList.Add(item.GetController().GetHero());
            }
        }
        if (HeroList.Count <= 0)
        {
            m_excuteHero = false;
            m_willEscape = true;
            FightBehaviour();
            return;
        }
        foreach (FormationBase item in isAttacker ? GetAttackerList() : GetDefenderList())
        {
            if (!item.IsDead())
            {
                item.MoveToExcute(HeroList[0]);
            }
        }

    }

    /// <summary>
    /// Linear search over the opposing side's living formations for the one nearest to self by
    /// controller distance. On a tie the earlier formation is kept, and the method returns null
    /// when no formation is left.
    /// </summary>
    public FormationBase GetNearestTypeFormationEnemy(FormationBase self)
    {
        List<FormationBase> list = GetSideInfo(!self.GetIsAttacker()).GetAliveFormationList();
        FormationBase result = null;

        foreach (FormationBase item in list)
        {
            if (item == self)
            {
                continue;
            }
            if (item.IsDead())
            {
                continue;
            }
            if (result == null)
            {
                result = item;
            }
            else if (self.GetController().GetDistance(item) < self.GetController().GetDistance(result))
            {
                result = item;
            }
        }
        return result;
    }

    /// <summary>
    /// While the city wall stands, an attacker's search is forced to the Building service, whatever
    /// service was asked for.
    /// </summary>
    public List<FormationBase> GetTargetsByDistance(FormationBase caster, int targetType, int targetAIParam, FormationBase.FormationServices services)
    {
        FormationBase.FormationServices tempServices = services;
        if (caster.GetIsAttacker())
        {
            if (!GetCityWall().isDead())
            {
                tempServices = FormationBase.FormationServices.Building;
            }
        }

        // Enemy selects the side opposite the caster; any other targetType selects the caster's
        // own side.
        return GetTargetsByDistanceServices(caster, GetSideInfo(targetType == ActionTargetType.Enemy ? !caster.GetIsAttacker() : caster.GetIsAttacker()).GetAliveFormationList(), targetAIParam, tempServices);
    }

    /// <summary>
    /// Returns at most one formation: the targetAIParam-th nearest (1-based) of the preferred
    /// service, or otherwise of the first position band that has a living formation. A param beyond
    /// the end picks the farthest one; for example, param 3 with only two candidates picks the
    /// second.
    /// </summary>
    private List<FormationBase> GetTargetsByDistanceServices(FormationBase castActor, List<FormationBase> selectableTargets, int targetAIParam, FormationBase.FormationServices services)
    {
        // A zero or negative param counts as 1, which means the nearest formation.
        targetAIParam = targetAIParam > 0 ? targetAIParam : 1;

        List<FormationBase> formations = new List<FormationBase>();
        List<FormationBase> recordFormation = new List<FormationBase>();
        List<FormationBase> tempTargetFormation = new List<FormationBase>();
        // Working copy, because GetSideServices and GetSidePos remove entries in place from the
        // list they are given.
        tempTargetFormation.AddRange(selectableTargets);

        // A defending siege unit looks for archers first while the wall stands, unless it was
        // asked for siege units.
        if (castActor.GetFormationServices == FormationBase.FormationServices.Sieger && !castActor.GetIsAttacker() &&
                !GetCityWall().isDead() && services != FormationBase.FormationServices.Sieger)
        {
            services = FormationBase.FormationServices.Archer;
        }

        // Service filtering only applies to services above Normal; a search for Normal goes
        // straight to the position fallback.
        if (services > FormationBase.FormationServices.Normal)
        {
            List<FormationBase> tempList = GetSideServices(tempTargetFormation, services);
            // Selection sort by distance: each pass moves the nearest remaining living formation
            // that is not on the wall into recordFormation, so recordFormation ends up ordered
            // nearest first. Dead or on-wall entries are never taken.
            for (int i = 0, n = tempList.Count; i < n; i++)
            {
                FormationBase nearestFormation = null;
                for (int j = 0, m = tempList.Count; j < m; j++)
                {
                    if (tempList[j].IsDead() || tempList[j].IsEqualState(FormationState.OnWall))
                    {
                        continue;
                    }
                    if (nearestFormation == null)
                    {
                        nearestFormation = tempList[j];
                    }
                    else if (tempList[j].GetController().GetDistance(castActor) < nearestFormation.GetController().GetDistance(castActor))
                    {
                        nearestFormation = tempList[j];
                    }
                }
                if (nearestFormation != null)
                {
                    tempList.Remove(nearestFormation);
                    recordFormation.Add(nearestFormation);
                }
            }

            if (recordFormation.Count > 0 && targetAIParam > 0)
            {
                // With targetAIParam 3 and two ranked formations, the index is clamped to the last
                // one, the second-nearest.
                formations.Add(targetAIParam <= recordFormation.Count ? recordFormation[targetAIParam - 1] : recordFormation[recordFormation.Count - 1]);
            }
        }

        // When the archer search found nothing, the search is retried once as Sieger. The
        // recursion ends because both Sieger conditions fail once services is Sieger.
        if (castActor.GetFormationServices == FormationBase.FormationServices.Sieger && !castActor.GetIsAttacker() &&
            !GetCityWall().isDead() && formations.Count <= 0 && services != FormationBase.FormationServices.Sieger)
        {
            services = FormationBase.FormationServices.Sieger;
            formations = GetTargetsByDistanceServices(castActor, selectableTargets, targetAIParam, services);
        }

        // Position fallback: scans bands from 0 up to Back, refilling the working copy for each
        // band because GetSidePos trims it, and stops at the first band that has a living
        // formation. That band is then ranked by distance in the same way as above.
        if (formations.Count <= 0)
        {
            List<FormationBase> temp = new List<FormationBase>();
            for (int i = 0; temp.Count <= 0 && i <= (int)FormationBase.FormationPos.Back; i++)
            {
                tempTargetFormation.Clear();
                tempTargetFormation.AddRange(selectableTargets);
                temp.AddRange(GetSidePos(tempTargetFormation, (FormationBase.FormationPos)i));
            }

            for (int i = 0, n = temp.Count; i < n; i++)
            {
                FormationBase nearestFormation = null;
                for (int j = 0, m = temp.Count; j < m; j++)
                {
                    if (temp[j].IsDead() || temp[j].IsEqualState(FormationState.OnWall))
                    {
                        continue;
                    }
                    if (nearestFormation == null)
                    {
                        nearestFormation = temp[j];
                    }
                    else if (temp[j].GetController().GetDistance(castActor) < nearestFormation.GetController().GetDistance(castActor))
                    {
                        nearestFormation = temp[j];
                    }
                }
                if (nearestFormation != null)
                {
                    temp.Remove(nearestFormation);
                    recordFormation.Add(nearestFormation);
                }
            }

            if (recordFormation.Count > 0 && targetAIParam > 0)
            {
                formations.Add(targetAIParam <= recordFormation.Count ? recordFormation[targetAIParam - 1] : recordFormation[recordFormation.Count - 1]);
            }
        }
        if (formations == null && GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("有人没找到");
        }
        return formations;
    }

    /// <summary>
    /// Fixes the state and result, then lets the controller finish. Losses are counted only in
    /// calculation mode. In real time the video manager is cleared and FightBehaviour is queued
    /// through DelayToExecute with delay 0. In calculation mode this method never reaches
    /// FightBehaviour.
    /// </summary>
    void FightEnd(FightSceneManager.FightResult fightResult)
    {
        m_currentState = FightSceneManager.FightState.End;
        m_currentResult = fightResult;
        if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
        {
            m_attackerLost = LuaGetTroopsLost(true);
            m_defenderLost = LuaGetTroopsLost(false);
        }
        m_fightController.FightEnd();
        if (GlobalValue.ReportType == ReportCalulate.RealTime)
        {
            VideoLordManager.GetInstance().ClearFight();
        }
        m_isEndFight = true;
        if (GlobalValue.ReportType == ReportCalulate.RealTime)
        {
            StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
           {
               FightBehaviour();
           }, 0));
        
        }
    }
	/// <summary>
	/// Plays the end of a fight. It always destroys the effects under m_effectBack and sends the
	/// outsiders off. Only when m_willEscape is set does it pan the camera 5 units toward the
	/// losing side, march the losing side's living formations to z 300 or -300 and put the winning
	/// formations into their win state. At the end, open battles notify Lua.
	/// </summary>
	private void FightBehaviour()
    {
        Effect[] nodes = m_effectBack.GetComponentsInChildren<Effect>();
        foreach (Effect item in nodes)
        {
            item.DestroyByOther();
        }

        if (m_currentResult == FightSceneManager.FightResult.Lost)
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("输了");
        }
        else if (m_currentResult == FightSceneManager.FightResult.Win)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("赢了");
                GlobalValue.DebugError("战斗结束结算");
            }
        }
        
        if (m_currentResult == FightSceneManager.FightResult.Win && m_willEscape)
        {

            CameraAddMove(m_fightCamera.transform.position + 5 * Vector3.forward);

            foreach (FormationBase item in GetDefenderList())
            {
                if (!item.IsDead())
                {
                    item.StopSkills();
                    item.GetController().DisableAttackedEffect();
                    item.MoveTo(new Vector3(item.GetDirectorPosition().x, 0f, 300));
                }
            }

            // Every attacker formation in the list gets StateWin here, dead or alive.
            foreach (FormationBase item in GetSideInfo(true).GetFormationList())
            {
                item.StopSkills();
                item.StateWin();
                item.GetController().DisableAttackedEffect();
            }
        }
        else if (m_currentResult == FightSceneManager.FightResult.Lost && m_willEscape)
        {
            CameraAddMove(m_fightCamera.transform.position + 5 * Vector3.back);

            foreach (FormationBase item in GetAttackerList())
            {
                if (!item.IsDead())
                {
                    item.StopSkills();
                    item.GetController().DisableAttackedEffect();
                    item.MoveTo(new Vector3(item.GetDirectorPosition().x, 0f, -300));
                }
            }
           
            foreach (FormationBase item in GetSideInfo(false).GetFormationList())
            {
                item.StopSkills();
                // Defender traps stop their skills but do not enter the win state.
                if (item.GetFormationServices != FormationBase.FormationServices.Trap)
                    item.StateWin();
                item.GetController().DisableAttackedEffect();
            }

        }

        // Win sends the defender outsiders away; any other result sends the attacker outsiders
        // away.
        OutsiderRun(m_currentResult == FightSceneManager.FightResult.Win);
        if (m_isOpenBattle)
        {
			CsharpCallLuaMgr.instance.Call ("CallLordFightEnd",null);
        }
    }

    void SomebodyWin(LordSideInfo info)
    {
    }

    public List<FormationBase> GetAttackerList()
    {
        return GetSideInfo(true).GetFormationList();
    }

    public List<FormationBase> GetDefenderList()
    {
        return GetSideInfo(false).GetFormationList();
    }

    /// <summary>
    /// Returns a new list on each call, with attackers first, so changing it does not change the
    /// side infos.
    /// </summary>
    public List<FormationBase> GetAllFormationList()
    {
        List<FormationBase> result = new List<FormationBase>();
        result.AddRange(GetAttackerList());
        result.AddRange(GetDefenderList());
        return result;
    }

    public List<FormationBase> GetAllLiveFormation()
    {
        List<FormationBase> result = new List<FormationBase>();
        result.AddRange(GetSideInfo(true).GetAliveFormationList());
        result.AddRange(GetSideInfo(false).GetAliveFormationList());
        return result;
    }

    /// <summary>
    /// Copies the side's list before filtering, because the private overload removes dead and
    /// non-matching entries in place.
    /// </summary>
    public List<FormationBase> GetSideServices(bool isAttacker, FormationBase.FormationServices services)
    {
        List<FormationBase> result = new List<FormationBase>();

        result.AddRange(GetSideInfo(isAttacker).GetFormationList());

        return GetSideServices(result, services);
    }
    /// <summary>
    /// Filters in place and returns the same list; the i-- after RemoveAt keeps the element that
    /// shifts into slot i from being skipped.
    /// </summary>
    private List<FormationBase> GetSideServices(List<FormationBase> list, FormationBase.FormationServices services)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].IsDead() || list[i].GetFormationServices != services)
            {
                list.RemoveAt(i);
                i--;
            }
        }
        return list;
    }

    /// <summary>
    /// Share of lost troops counted as dead rather than injured, chosen by BattleTypeFlag: 0.2 for
    /// types 0 and 1, 0.2 for the attacker only in type 2, 0.5 in type 6, and 0 otherwise, in which
    /// case every loss counts as injured.
    /// </summary>
    public float DeadNumber(bool isAttacker)
    {
        switch (BattleTypeFlag)
        {
            case 0:
            case 1:
                return 0.2f;
            case 2:
                return isAttacker ? 0.2f : 0f;
            case 6:
                return 0.5f;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Splits one side's troop losses into dead and injured per arms id. Lost is count minus
    /// remaining, floored and never below zero. Dead is lost times DeadNumber, floored, and the
    /// rest is injured. For example, 1000 sent with 350 left at ratio 0.2 gives 650 lost, 130 dead
    /// and 520 injured. It returns two lists, dead first and injured second, and each leaves out
    /// ids whose total is zero.
    /// </summary>
    public List<List<ArmyInfo>> GetDeadRecount(bool isAttacker)
    {
        List<ArmyInfo> troopsVo = new List<ArmyInfo>();
        List<ArmyInfo> injuredTroopsVo = new List<ArmyInfo>();

        LordSideInfo info = GetSideInfo(isAttacker);
        Dictionary<int, int> lostDic = new Dictionary<int, int>();
        Dictionary<int, int> injuredDic = new Dictionary<int, int>();
        float deadNumber = DeadNumber(isAttacker);
        for (int i = 0; i < info.GetFormationList().Count; i++)
        {
            FormationBase formation = info.GetFormationList()[i];
            for (int j = 0; j < formation.m_armsData.Count; j++)
            {
                ArmyController.ArmyData vo = formation.m_armsData[j];
                int lost = Mathf.FloorToInt(Mathf.Max(vo.ArmyCount - vo.ArmyRemain, 0));
                int death = Mathf.FloorToInt(lost * deadNumber);
                // InjuredCount is set on vo and then read back just below for the injured total.
                vo.InjuredCount = lost - death;

                if (lostDic.ContainsKey(vo.ArmyID))
                {
                    lostDic[vo.ArmyID] += death;
                }
                else
                {
                    lostDic.Add(vo.ArmyID, death);
                }

                if (injuredDic.ContainsKey(vo.ArmyID))
                {
                    injuredDic[vo.ArmyID] += vo.InjuredCount;
                }
                else
                {
                    injuredDic.Add(vo.ArmyID, vo.InjuredCount);
                }
            }
        }

        foreach (var item in lostDic)
        {
            ArmyInfo data = new ArmyInfo();
            data.ArmyID = item.Key;
            // The arms level comes from the formation data looked up by arms id.
            data.ArmLevel = GameDataManager.GetInstance().GetFormationDataById(item.Key).ArmsLevel;
            data.num = item.Value;
            if (data.num > 0)
            {
                troopsVo.Add(data);
            }
        }

        foreach (var item in injuredDic)
        {
            ArmyInfo data = new ArmyInfo();
            data.ArmyID = item.Key;
            data.ArmLevel = GameDataManager.GetInstance().GetFormationDataById(item.Key).ArmsLevel;
            data.num =  item.Value;
            if (data.num > 0)
            {
                injuredTroopsVo.Add(data);
            }
        }

        List<List<ArmyInfo>> armyData = new List<List<ArmyInfo>>();
        armyData.Add(troopsVo);
        armyData.Add(injuredTroopsVo);

        return armyData;
    }

    /// <summary>
    /// Adds up both lists from GetDeadRecount, so the total is dead plus injured; in the earlier
    /// example that is 650.
    /// </summary>
    public int LuaGetTroopsLost(bool isAttacker)
    {
        List<List<ArmyInfo>> data = GetDeadRecount(isAttacker);
        int count = 0;
        for (int i = 0; i < data.Count; i++)
        {
            List<ArmyInfo> list = data[i];
            for (int j = 0; j < list.Count; j++)
            {
                count += list[j].num;
            }
        }
        return count;
    }

    private List<FormationBase> GetSidePos(bool isAttacker, FormationBase.FormationPos pos)
    {
        List<FormationBase> result = new List<FormationBase>();
        result.AddRange(GetSideInfo(isAttacker).GetFormationList());
        return GetSidePos(result, pos);
    }
    /// <summary>
    /// Same in-place filter as GetSideServices, but it keeps living formations in the given
    /// position band.
    /// </summary>
    private List<FormationBase> GetSidePos(List<FormationBase> list, FormationBase.FormationPos pos)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].IsDead() || list[i].GetFormationPosType != pos)
            {
                list.RemoveAt(i);
                i--;
            }
        }
        return list;
    }

    public LordSideInfo GetSideInfo(bool isAttacker)
    {
        return isAttacker ? m_attackerSideInfo : m_defenderSideInfo;
    }
    /// <summary>
    /// The wall always comes from the defender side.
    /// </summary>
    public CityWall GetCityWall()
    {
        return m_defenderSideInfo.GetWall();
    }

    /// <summary>
    /// Real time only. It jumps to the bird's-eye field of view and narrows it by 0.177 per step
    /// for 90 steps at UPDATE_TIME intervals, about 15.9 degrees in total. It then runs the
    /// callback and snaps to the default field of view. Any zoom already running is stopped first,
    /// so two zooms never change the field of view at once.
    /// </summary>
    void CameraFiledOfViewChange(Action CallBack)
    {
        if (GlobalValue.ReportType == ReportCalulate.RealTime)
        {
            Camera camera = m_fightCamera;

            camera.fieldOfView = m_cameraBirdVisionFieldOfView;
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
                    CallBack();

                camera.fieldOfView = m_cameraDefaultFieldOfView;

            }, 0f));
        }
    }
    /// <summary>
    /// Kills any running camera tween without completing it, then returns both the camera and the
    /// follow destination to the default pose. The destination must be reset as well, or the next
    /// CameraUpdate would continue from the old target.
    /// </summary>
    void CameraReSet()
    {
        if (GlobalValue.ReportType == ReportCalulate.RealTime)
        {
            //防止被打断需要重置
            if (cameraMove != null)
            {
                cameraMove.Kill(false);
                cameraMove = null;
            }

            Camera camera = m_fightCamera;
            destination = m_cameraDefaultPosition;
            camera.transform.position = m_cameraDefaultPosition;
            camera.transform.rotation = Quaternion.Euler(m_cameraDefaultRotation);
        }
    }
    /// <summary>
    /// Moves the follow target forward by 30% of how far the front-most attacker advanced since the
    /// last call; for example, a 2-unit advance shifts the target by 0.6. The tween duration equals
    /// the remaining distance in seconds, so the camera moves at about one unit per second. A
    /// running tween is retargeted instead of restarted.
    /// </summary>
    void CameraUpdate()
    {
        if (CurrentState == FightSceneManager.FightState.Doing)
        {
            destination = destination + new Vector3(0f, 0f, GetSelfMaxZChange() * 0.3f);
            float length = Vector3.Distance(m_fightCamera.transform.position, destination);
            if (cameraMove != null)
            {
                cameraMove.ChangeEndValue(destination, length, true);
            }
            else
            {
                cameraMove = m_fightCamera.transform.DOMove(destination, length);
                cameraMove.SetEase(Ease.Linear);
                cameraMove.OnComplete(() =>
                {
                    cameraMove.Kill(false);
                    cameraMove = null;
                });
            }
        }
    }
    /// <summary>
    /// Tweens the camera to the given point over 1 second and retargets any running tween without
    /// snapping its start; unlike CameraUpdate, it adds no completion handler to a new tween.
    /// </summary>
    void CameraAddMove(Vector3 vector)
    {
        Camera camera = m_fightCamera;
        if (cameraMove != null)
        {
            cameraMove.ChangeEndValue(vector, 1, false);
        }
        else
        {
            cameraMove = camera.transform.DOMove(vector, 1);
            cameraMove.SetEase(Ease.Linear);
        }
    }
    /// <summary>
    /// Returns how much the largest z among living attackers changed since the last call. The value
    /// -99 means there is no previous value, so the first call after a reset returns 0. m_tempList
    /// is reused as the buffer for the alive list.
    /// </summary>
    float GetSelfMaxZChange()
    {
        float max = -99;

        List<FormationBase> bases = GetSideInfo(true).GetAliveFormationList(m_tempList);
        foreach (FormationBase formation in bases)
        {
            Vector3 position = formation.GetDirectorPosition();
            if (position.z > max)
            {
                max = position.z;
            }
        }

        float change = max - (m_lastMaxZ == -99 ? max : m_lastMaxZ);
        m_lastMaxZ = max;

        return change;
    }

    /// <summary>
    /// Creates a standing model for each hero that is not in battle. Attackers are placed at random
    /// points with x in -13.5..-12 and z in -18.5..-10.5, facing 45 degrees. Defenders use x in
    /// -13.5..-12 and z in 12.5..20, facing 135 degrees. All are scaled to 1.3 and shown in the win
    /// pose. Each model reseeds Unity's random generator from LordCalculater.RandomSeed and
    /// advances that seed, so positions depend on the seed and change it for later users.
    /// </summary>
    public void InitOutsider()
    {

        // Old outsider models are destroyed first, so repeated calls do not stack models.
        ClearOutsider();
        if (m_attackerUnBattledHero.Count > 0)
        {
            for (int i = 0; i < m_attackerUnBattledHero.Count; i++)
            {
                ActorRendererBase controller = FightGameObjectCreator.CreateActorRendererInTransform(m_attackerUnBattledHero[i].Resource, gameObject.transform);
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                Vector3 position = new Vector3(
                    UnityEngine.Random.Range(-13.5f, -12f),
                    0, UnityEngine.Random.Range(-18.5f, -10.5f));
                controller.SetPosition(position);
				controller.SetScale(new Vector3(1.3f, 1.3f, 1.3f));
                ActorRendererController actorController = new ActorRendererController(controller, true);
                actorController.Init();
                actorController.ChangeState(ActionState.Win, true);
                actorController.SetRotation(new Vector3(0, 45, 0));

                m_attackerOutsiders.Add(actorController);
            }

        }
        if (m_defenderUnBattledHero.Count > 0)
        {
            for (int i = 0; i < m_defenderUnBattledHero.Count; i++)
            {
                ActorRendererBase controller = FightGameObjectCreator.CreateActorRendererInTransform(m_defenderUnBattledHero[i].Resource, gameObject.transform);
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                Vector3 position = new Vector3(
                    UnityEngine.Random.Range(-13.5f, -12f),
                    0, UnityEngine.Random.Range(12.5f, 20f));
                controller.SetPosition(position);
				controller.SetScale(new Vector3(1.3f, 1.3f, 1.3f));
                ActorRendererController actorController = new ActorRendererController(controller, false);
                actorController.Init();
                actorController.ChangeState(ActionState.Win, true);
                actorController.SetRotation(new Vector3(0, 135, 0));

                m_defenderOutsiders.Add(actorController);
            }
        }
    }

    /// <summary>
    /// The duration is distance divided by 6, so the outsiders move at a steady pace; for example,
    /// an outsider 300 units from the target takes 50. Each one also turns to face where it is
    /// going.
    /// </summary>
    public void OutsiderRun(bool attackerWin)
    {
        if (attackerWin)
        {
            Vector3 center = new Vector3(0, 0, 300);
            foreach (ActorRendererController item in m_defenderOutsiders)
            {
                item.MoveByTime(center, (Vector3.Distance(item.GetPosition(), center) / 6), true);
                item.FaceToPosition(center);
            }
        }
        else
        {
            Vector3 center = new Vector3(0, 0, -300);
            foreach (ActorRendererController item in m_attackerOutsiders)
            {
                item.MoveByTime(center, (Vector3.Distance(item.GetPosition(), center) / 6), true);
                item.FaceToPosition(center);
            }
        }
    }
    /// <summary>
    /// Stops and destroys every outsider model on both sides and empties both lists, so a later
    /// InitOutsider starts from nothing.
    /// </summary>
    public void ClearOutsider()
    {
        foreach (ActorRendererController item in m_attackerOutsiders)
        {
            item.StopMove();
            item.Destroy();
        }
        m_attackerOutsiders.Clear();
        foreach (ActorRendererController item in m_defenderOutsiders)
        {
            item.StopMove();
            item.Destroy();
        }
        m_defenderOutsiders.Clear();
    }

    /// <summary>
    /// Deactivates the whole UI camera object.
    /// </summary>
    public void HideHUD()
    {
        m_uiCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// Linear search of the attacker player ids from the last StartSimulation report. Any id not in
    /// that list, including every id when the report was null, counts as not attacking.
    /// </summary>
    public bool IsIdAttacker(int Id)
    {
        bool isAtk = false;
        for (int i = 0; i < m_playerIdAtk.Count; i++)
        {
            if (m_playerIdAtk[i] == Id)
            {
                isAtk = true;
                break;
            }
        }
        return isAtk;
    }
}
