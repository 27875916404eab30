/*
 * Runs one battle scene from setup to result, for play on the device and for calculation without
 * rendering. An entry method (Start1, or one of the *Access and MonsterFight methods) picks a
 * FightController and passes it to Fight, which initializes the controller and starts it.
 * StartFight or StartVideoFight then go through InitToBegin and ReadyToStart, after which
 * UpdateByTime advances both FightSideInfo sides each frame until SmallFightEnd reports a result
 * or starts an interlude to the next stage. Most methods branch on GlobalValue.ReportType:
 * OnDevice adds camera tweens, UI, Lua calls and delayed coroutines, while OnCalculate runs the
 * same steps at once. Shared flags such as m_fightState, m_isFight, m_isUpdateActor and the pause
 * flags tie these paths together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SLua;
using UnityEngine;

[CustomLuaClass]
public partial class FightSceneManager : MonoBehaviour, IEventReceiver, IUpdator
{
    /// <summary>
    /// Assigning a value equal to the current one changes nothing and sends no event, so listeners
    /// only hear about real changes.
    /// </summary>
    public int Gold
    {
        set
        {
            if (m_gold != value)
            {
                m_gold = value;
                _fightManager.EventMgr.SendEvent(20020);
            }
        }

        get { return m_gold; }
    }

    /// <summary>
    /// Same guard as Gold, but with its own event id, so treasure and gold listeners can be told
    /// apart.
    /// </summary>
    public int Treasure
    {
        set
        {
            if (m_treasure != value)
            {
                m_treasure = value;
                _fightManager.EventMgr.SendEvent(20021);
            }
        }

        get { return m_treasure; }
    }

    #region 伤害统计处理
    /// <summary>
    /// Merges one skill record into the per-actor statistics keyed by guid. For a known actor,
    /// HighestData on the incoming record becomes the larger of the stored peak and this hit before
    /// AddOneData copies it over. For example, a stored peak of 120 and a new hit of 80 give
    /// HighestData 120 and add 80 to the total. A new guid gets a RecountData whose display name
    /// comes from the hero table or the monster table.
    /// </summary>
    public void AddRecountData(Guid guid, int ID, bool isAttacker, RecountSkillData data)
    {
        if (m_RecountDic.ContainsKey(guid))
        {
            if (m_RecountDic[guid].dataDic.ContainsKey(data.ID))
            {
                // The peak has to be computed here, because AddOneData overwrites the stored
                // HighestData with whatever the incoming record carries.
                data.HighestData = m_RecountDic[guid].dataDic[data.ID].HighestData > data.data ? m_RecountDic[guid].dataDic[data.ID].HighestData : data.data;
            }
            else
            {
                data.HighestData = data.data;
            }
            m_RecountDic[guid].AddOneData(data);
        }
        else
        {
            RecountData newData = new RecountData(_fightManager);
            newData.guid = guid;
            newData.ID = ID;
            newData.IsAttacker = isAttacker;
            // Hero names are used for the attacking side and also for every actor when running in
            // server mode or in OnCalculate reporting, where defenders are looked up as heroes
            // too; otherwise defenders are looked up as monsters.
            if (isAttacker || GlobalValue.RunMode == GameEnum.RunMode.Server || GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                HeroData herodata = GameDataManager.GetInstance().GetHeroDataByID(ID);
                newData.Name = GameDataManager.GetInstance().GetLanguageDescriptionContent(herodata.Name);
            }
            else
            {
                MonsterData monsterdata = GameDataManager.GetInstance().GetMonsterDataByID(ID);
                newData.Name = GameDataManager.GetInstance().GetLanguageDescriptionContent(monsterdata.MonsterNameID);
            }
            // AddOneData stores this same object under a new key, so setting HighestData on the
            // next line also updates the stored entry: a first hit of 50 leaves a stored peak of
            // 50.
            newData.AddOneData(data);
            data.HighestData = data.data;
            m_RecountDic[guid] = newData;
        }
    }

    /// <summary>
    /// Returns the live dictionary itself, so callers see later additions and any change they make
    /// affects the statistics.
    /// </summary>
    public Dictionary<Guid, RecountData> GetRecountDic()
    {
        return m_RecountDic;
    }
    #endregion

    public partial class RecountData : InstanceObject
    {
        /// <summary>
        /// key为skilID和伤害类型
        /// </summary>
        public Dictionary<RecountSkillIDContainer, RecountSkillData> dataDic;
        /// <summary>
        /// Each actor's record keeps one RecountSkillData per skill id and damage type pair; the
        /// manager is passed to the base so report methods can read the scene's fight time.
        /// </summary>
        public RecountData(FightManager manager) : base(manager)
        {
            this.dataDic = new Dictionary<RecountSkillIDContainer, RecountSkillData>();
        }

        /// <summary>
        /// Accumulates by RecountSkillIDContainer key. For an existing key it takes the incoming
        /// peak, adds the amount and adds the crit count. For a new key it stores the incoming
        /// object itself, so later merges mutate that object. CastTime is incremented on both
        /// paths, so it counts calls per key.
        /// </summary>
        public void AddOneData(RecountSkillData data)
        {
            if (dataDic.ContainsKey(data.ID))
            {
                dataDic[data.ID].HighestData = data.HighestData;
                dataDic[data.ID].data += data.data;
                dataDic[data.ID].isCrit += data.isCrit;
            }
            else
            {
                dataDic[data.ID] = data;
            }
            dataDic[data.ID].CastTime++;
        }
        /// <summary>
        /// 参数为你换成的伤害类型；返回一个指定伤害类型的字符串和对应类型的伤害值
        /// </summary>
        /// <returns></returns>
        public string GetTypeSumDataInDes(SkillEnum.DamageType type)
        {
            // The identifier shown is only the first four characters of the guid's default string
            // form, enough to tell actors with the same name apart in a log line.
            string Data = "角色ID :" + this.Name + ",  识别码:" + guid.ToString()[0] + guid.ToString()[1] + guid.ToString()[2] + guid.ToString()[3] + ",";
            float SumData = 0;
            float SecondTime = 0;
            foreach (RecountSkillData nowData in dataDic.Values)
            {
                if (nowData.DamageType == (int)type)
                    SumData += nowData.data;
            }
            // The rate divides the total by elapsed time, which is the total fight time minus the
            // time still left. For example, 30 elapsed seconds and a sum of 3000 give 100 per
            // second. With no time elapsed, float division yields infinity or NaN instead of
            // throwing.
            SecondTime = SumData / (E_FIGHT_TIME - _manager.FightSceneMgr.GetFightTime());
            // Only the four listed damage types get a label and rate appended; any other type
            // returns just the name and identifier prefix.
            if (type == SkillEnum.DamageType.Hurt)
                Data += "        共造成了伤害 :" + SumData + " 点.  DPS :" + (float)Math.Round(SecondTime, 2);
            if (type == SkillEnum.DamageType.Heal)
                Data += "        共造成了治疗 :" + SumData + " 点.  HPS :" + (float)Math.Round(SecondTime, 2);
            if (type == SkillEnum.DamageType.GetHurt)
                Data += "        共承受了伤害 :" + SumData + " 点.  DPS :" + (float)Math.Round(SecondTime, 2);
            if (type == SkillEnum.DamageType.GetHeal)
                Data += "        共被治疗 :" + SumData + " 点.  HPS :" + (float)Math.Round(SecondTime, 2);
            return Data;
        }
        /// <summary>
        /// 参数为你换成的伤害类型；返回对应类型的伤害值总和
        /// </summary>
        /// <returns></returns>
        public float GetTypeSumData(SkillEnum.DamageType type)
        {
            float SumData = 0;
            foreach (RecountSkillData nowData in dataDic.Values)
            {
                if (nowData.DamageType == (int)type)
                    SumData += nowData.data;
            }
            return SumData;
        }

    }

    public partial class RecountSkillData : InstanceObject
    {
        /// <summary>
        /// Statistic records are not bound to a manager, so the base is given null.
        /// </summary>
        public RecountSkillData() : base(null)
        {
        }

        /// <summary>
        /// int skillID = 0;           // 技能ID
        /// float causeData = 0;       // 造成的伤害/治疗/等等数据
        /// </summary>
        /// <param name="skillID"></param>
        /// <param name="causeData"></param>
        public static RecountSkillData Create(int skillID, string Name, int damageType, bool iscrit, float causeData)
        {
            RecountSkillData data = new RecountSkillData();
            data.SkillId = skillID;
            data.DamageType = damageType;
            data.data = causeData;
            data.Name = Name;
            data.ID = new RecountSkillIDContainer();
            data.ID.SkillID = skillID;
            data.ID.DamageType = damageType;
            if (iscrit) data.isCrit += 1;
            return data;
        }
    }
    /// <summary>
    /// Lazily looks the component up in the loaded scene and caches it in the static field. Unity
    /// returns null when no instance exists, and the next call searches again.
    /// </summary>
    public static FightSceneManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = GameObject.FindObjectOfType<FightSceneManager>();
        }
        return m_instance;
    }

    /// <summary>
    /// Registers this scene manager with the FightManager singleton first, so code reaching the
    /// scene through FightManager finds it, then caches the same manager for local use. Damage
    /// statistics mode starts switched off.
    /// </summary>
    private void Awake()
    {
        FightManager.GetInstance().FightSceneMgr = this;
        _fightManager = FightManager.GetInstance();
        GlobalValue.RecountMode = GameEnum.GameRecountMode.Off;
    }

    /// <summary>
    /// 初始化FightSceneMgr为战斗管理类
    /// </summary>
    /// <param name="manager"></param>
    public void InitSideInfo(FightManager manager = null)
    {
        // A null argument falls back to the manager cached in Awake, so both sides always get some
        // manager.
        if (manager == null)
        {
            manager = _fightManager;
        }
        m_attacker.SetManager(manager);

        m_defender.SetManager(manager);
    }

    /// <summary>
    /// Marks the scene as inited and picks one of three starts: replay of a recorded video, client
    /// replay of a simulation, or a normal PvE fight. Only the normal branch registers event
    /// receivers and updaters here, and only it restores the saved speed setting.
    /// </summary>
    public void Start1()
    {
        inited = true;
        if (m_playVideoMode)
            VideoFightAccess();
        else if (m_simulateThouSeed)
        {
            ClientSimulationAccess();
        }
        else
        {
            GlobalValue.GameMode = GameEnum.GameType.Normal;
            // Game data is initialized before PrepareFight, which reads level and monster tables
            // from it.
            GameDataManager.GetInstance().Initialize();
            _fightManager.EventMgr.RegisterEventReceiver(this, 20014);
            _fightManager.EventMgr.RegisterEventReceiver(this, 20015);
            _fightManager.EventMgr.RegisterEventReceiver(this, 20016);
            _fightManager.EventMgr.RegisterEventReceiver(this, 20018);
            // After these registrations, events with these ids reach OnEvent.
            _fightManager.EventMgr.RegisterEventReceiver(this, 990003);
            _fightManager.EventMgr.RegisterEventReceiver(this, 20026);
            // Adding this object to the UpdatorManager is what drives UpdateByTime during a normal
            // fight.
            UpdatorManager.GetInstance().AddUpdator(FightVideoPlayManager.GetInstance());
            UpdatorManager.GetInstance().AddUpdator(this);
            m_attacker.SetManager(_fightManager);
            m_defender.SetManager(_fightManager);
            PrepareFight();
            // Reapplies the speed choice that DoubleSpeed itself saves under the "playSpeed" key.
            DoubleSpeed(UserDefault.getInstance().getBoolForKey("playSpeed"));
        }

    }

    /// <summary>
    /// Builds the PvE controller and loads the level. When the level id has no config it logs in
    /// debug builds and returns before m_isFight is set, so no fight starts. Otherwise it loads the
    /// level's monster groups, creates the starting actors, plays music and starts the fight.
    /// </summary>
    private void PrepareFight()
    {
        m_fightController = new BasePveFightController(_fightManager);
        (m_fightController as BasePveFightController).ResetPlayerID(PlayerCharacterID);
        m_CurLevelData = GameDataManager.GetInstance().GetLevelDataByID(LevelID);

        if (m_CurLevelData == null)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("关卡配置表有误");
            }
            return;
        }
        m_CurLevelMonsterGroupData = GameDataManager.GetInstance().GetMonsterGroupDataByGroupID(m_CurLevelData.MonsterGroupID);
        m_fightController.CreateBeginActors();
        m_fightController.PlayBGMusic();
        m_isFight = true;
        // StartFight checks IsFight, which is why m_isFight is set just before this call.
        StartFight();
    }

    /// <summary>
    /// Converts server hero records into HeroVo objects and appends them to vos. Each record brings
    /// level, quality and star, the equipment configs it can resolve, and its skills.
    /// </summary>
    public void PlayerInfoInitiate(ref List<HeroVo> vos,List<tutorial.HeroPropertyCD> playerList)
    {
        foreach (var player in playerList)
        {
            HeroVo.HeroLevel heroLevel = new HeroVo.HeroLevel();
            heroLevel.Level = player.lv;
            heroLevel.Quality = player.layer;
            heroLevel.Star = player.star;
            HeroData data = GameDataManager.GetInstance().GetHeroDataByID(player.Object);
            List<HeroFightEquipInfo> EquipInfos = new List<HeroFightEquipInfo>();
            for (int j = 0; j < player.EquipList.Count; j++)
            {
                tutorial.EquipInfo ec = player.EquipList[j];
                HeroFightEquipInfo fightData = GameDataManager.GetInstance().GetHeroFightEquipInfoByID((int)ec.EquipId);
                // Equipment ids with no matching config are dropped without error.
                if (fightData != null) EquipInfos.Add(fightData);
            }
            List<HeroVo.HeroSkill> heroSkillList = new List<HeroVo.HeroSkill>();
            for (int k = 0; k < player.SkillList.Count; k++)
            {
                var skill = player.SkillList[k];
                HeroVo.HeroSkill heroSkill = new HeroVo.HeroSkill();
                // Skill ids from the record are converted with ConvertFZ_ID2CD_ID before use, so
                // the HeroVo holds converted ids rather than the raw ones.
                heroSkill.SkillID = GameDataManager.GetInstance().ConvertFZ_ID2CD_ID((int)skill.SkillId);
                heroSkill.SkillLevel = (int)skill.SkillLv;
                heroSkillList.Add(heroSkill);
            }
            HeroVo newVo = new HeroVo(heroLevel, data, EquipInfos, heroSkillList);
            vos.Add(newVo);
        }
    }
    /// <summary>
    /// Lighter overload for battle records: only level, quality, star and hero data are filled, and
    /// the equipment and skill lists are left null.
    /// </summary>
    public void PlayerInfoInitiate(ref List<HeroVo> vos, List<tutorial.HeroInfoCDBattle> playerList)
    {
        foreach (var player in playerList)
        {
            HeroVo.HeroLevel heroLevel = new HeroVo.HeroLevel();
            heroLevel.Level = player.HeroLv;
            heroLevel.Quality = player.HeroColor;
            heroLevel.Star = player.HeroStar;
            HeroData data = GameDataManager.GetInstance().GetHeroDataByID(player.HeroID);
            HeroVo newVo = new HeroVo(heroLevel, data, null, null);
            vos.Add(newVo);
        }
    }
    /// <summary>
    /// 服务器介入模拟，生成战报
    /// </summary>
    public void ServerSimulationAccess()
    {
        // Both sides are pointed at the cached manager before the controller is created, since the
        // controller's initialization fills these sides.
        m_attacker.SetManager(_fightManager);
        m_defender.SetManager(_fightManager);
        m_fightController = new ServerPvPFightController(_fightManager);
        Fight(m_fightController);
    }
    /// <summary>
    /// 客户端重播一次模拟战斗
    /// </summary>
    public void ClientSimulationAccess()
    {
        m_attacker.SetManager(_fightManager);
        m_defender.SetManager(_fightManager);
        // Client replay uses the same PvP controller as the server simulation.
        m_fightController = new ServerPvPFightController(_fightManager);
        // After the fight starts, m_isMeAttacker records whether the local player was the attacker
        // in the report; SmallFightEnd uses it to turn the attacker's result into this player's
        // win or loss.
        Fight(m_fightController);
        //重播可能是对手发起的pvp,从local pvp通知得到
        m_isMeAttacker = NetCenter.m_battleReport.AtkPLayerID == selfPlayerId;
    }

    /// <summary>
    /// 野怪战斗
    /// </summary>
    public void MonsterFight()
    {
        m_attacker.SetManager(_fightManager);
        m_defender.SetManager(_fightManager);
        // The map monster controller is built from the last battle report held by NetCenter.
        m_fightController = new MapMonsterFightController(NetCenter.m_battleReport, _fightManager);
        Fight(m_fightController);
    }
    /// <summary>
    /// 重置模拟面板
    /// </summary>
    public void InitSimulation()
    {
        // Empties both sides and both actor lists and resets the server counters and VO
        // references, so the next simulation starts from nothing.
        GetSideInfo(true).Clear();
        GetSideInfo(false).Clear();
        GetAttackerList().Clear();
        GetDefenderList().Clear();

        ServerBUFFCount = 0;
        ServerCharacterCount = 0;

        ServerCharacterCount = 0;
        m_attackersVo = null;
        m_defendersVo = null;
    }


    public void FightAccess()
    {
        // Same sequence as the other entries, with the base PvE controller.
        m_attacker.SetManager(_fightManager);
        m_defender.SetManager(_fightManager);
        m_fightController = new BasePveFightController(_fightManager);
        Fight(m_fightController);
    }

    public void VideoFightAccess()
    {
        // Replays the stored simulated report through the PK controller.
        m_fightController = new PKFightController(m_simulatedReport, _fightManager);
        Fight(m_fightController);
    }

    /// <summary>
    /// 播放野怪打野视频
    /// </summary>
    public void MonterVideoAccess()
    {
        // Replays a map monster fight from the stored simulated report.
        m_fightController = new MapMonsterVideoFightController(m_simulatedReport, _fightManager);
        Fight(m_fightController);
    }

    /// <summary>
    /// 控制战斗逻辑
    /// 加载数据等
    /// </summary>
    /// <param name="controller"></param>
    private void Fight(FightController controller)
    {
        // The order matters: the controller is stored first, because the scene and data
        // initialization may call back into this manager. The hero death count is reset, since
        // StarNum grades the result from it. m_isFight is set before FightStart so StartFight's
        // IsFight check passes.
        m_fightController = controller;
        m_heroDeadCount = 0;
        m_fightController.FightSceneInit();
        m_fightController.GameDataInit();
        m_isFight = true;
        m_fightController.FightStart();
    }

    /// <summary>
    /// 战斗初始化
    /// </summary>
    public void InitStuff()
    {
        // Resets this scene to an empty, paused state: state Unknown, actor updates off, all sides
        // paused, lists cleared, effects and actor renderers under the scene groups destroyed (the
        // true argument also finds inactive ones), and the map returned to the pool. Restart calls
        // it before running Fight again.
        m_fightState = FightState.Unknown;
        m_heroDeadCount = 0;
        m_isUpdateActor = false;
        // SetAllPause(true) also sets m_isBlackPause, which holds the big-skill countdown; Restart
        // lifts it right after this call.
        SetAllPause(true);
        m_isFight = false;
        GetAttackerList().Clear();
        GetDefenderList().Clear();
        GetSideInfo(true).Clear();
        GetSideInfo(false).Clear();

        // 全屏特效回去
        foreach (Effect effect in m_fightBack.GetComponentsInChildren<Effect>(true))
        {
            effect.DestroyByOther();
        }
        // Only actor renderers and effects are destroyed; any other FightObjectRenderer under the
        // actor group is left in place.
        foreach (FightObjectRenderer child in m_fightActorGroup.GetComponentsInChildren<FightObjectRenderer>(true))
        {
            if (child is ActorRendererBase)
            {
                ActorRendererBase actorRenderer2 = child as ActorRendererBase;
                actorRenderer2.DestorByOhter();
            }
            else if (child is Effect)
            {
                Effect effect = child as Effect;
                effect.DestroyByOther();
            }
        }
        if (m_map != null)
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_map.transform);
            m_map = null;
        }

    }


    /// <summary>
    /// 开始战斗
    /// </summary>
    public void StartFight()
    {
        // Does nothing unless m_isFight is set; the map is only built when rendering on the
        // device.
        if (IsFight())
        {

            FightNormal(GetAttackerList(), GetDefenderList());
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
            { ChangeMap(); }
        }
    }

    public void StartVideoFight()
    {
        // PlayVideo sets the video fight type before the map is built.
        PlayVideo();
        ChangeMap();
    }

    /// <summary>
    /// The fight type is set to VideoPlay before InitToBegin, and ReadyToStart later checks it to
    /// start video playback. The video manager is initialized from the report of whichever video
    /// controller is active; any other controller type skips that step.
    /// </summary>
    private void PlayVideo()
    {
        m_fightType = FightType.VideoPlay;
        if (m_fightController is PKFightController)
        {
            FightVideoPlayManager.GetInstance().VideoReportInit((m_fightController as PKFightController).BattleReport, GetAttackerList(), GetDefenderList());
        }
        else if (m_fightController is MapMonsterVideoFightController)
        {
            FightVideoPlayManager.GetInstance().VideoReportInit((m_fightController as MapMonsterVideoFightController).BattleReport, GetAttackerList(), GetDefenderList());
        }
        InitToBegin(GetAttackerList(), GetDefenderList());
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugLog("PlayVideo");
        }
    }



    public void FightNormal(List<ActorBase> attackers, List<ActorBase> defenders)
    {
        // The fight type chosen here is what IsNeadBlack checks when a big skill starts.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            m_fightType = FightType.ServerPlay;
        else
            m_fightType = FightType.Normal;
        // After the sides are set up, the start event carries the attacker hero count.
        InitToBegin(attackers, defenders);
        SendStartEvent();
    }

    /// <summary>
    /// Orders both teams, adds them to their sides and initializes properties, then places actors
    /// at their start positions. PvE only resets the defender positions list. PvP also sorts
    /// defenders, while attackers are sorted in every mode. On the device it builds the UI and
    /// calls the Lua callback; in OnCalculate it goes straight into ReadyToStart.
    /// </summary>
    private void InitToBegin(List<ActorBase> attackers, List<ActorBase> defenders)
    {
        if (GetFightType() == FightController.FightType.PVE)
        {
            InitMonsterPos();
        }
        else if (GetFightType() == FightController.FightType.PVP)
        {
            if (defenders.Count > 1)
            {
                // List.Sort is not stable, so ties on position sequence are broken by ServerID to
                // get the same order on every run: two actors with sequence 1 and ServerIDs 7 and
                // 3 end up as 3 then 7.
                defenders.Sort((a, b) =>
                {
                    var result = a.GetConfigData().GetPositionSequence().CompareTo(b.GetConfigData().GetPositionSequence());
                    if (result != 0)
                    {
                        return result;
                    }
                    return a.ServerID.CompareTo(b.ServerID);
                });
            }
        }

        if (attackers.Count > 1)
        {
            attackers.Sort((a, b) =>
            {
                var result = a.GetConfigData().GetPositionSequence().CompareTo(b.GetConfigData().GetPositionSequence());
                if (result != 0)
                {
                    return result;
                }
                return a.ServerID.CompareTo(b.ServerID);
            });
        }


        GetSideInfo(true).AddActorAndInit(attackers);
        GetSideInfo(false).AddActorAndInit(defenders);

        // Original properties are set before HP and MP, which are initialized from them.
        m_fightController.InitBeginActorsOriginalProperty();
        m_fightController.InitBeginActorsHPAndMP();
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            List<ActorBase> heros = new List<ActorBase>();
            foreach (var hero in attackers)
            {
                if (!hero.IsVideoType(ActorType.Summon))
                {
                    // Summons get no skill button; only non-summon attackers are passed to the UI.
                    heros.Add(hero);
                }
            }
            fightUI.InitBtn(heros);
        }

        // The countdown checked for timeout in UpdateByTime starts from the controller's fight
        // time.
        m_fightLeftTime = m_fightController.GetFightTime();
        GetSideInfo(true).SetActorToStartPos();
        GetSideInfo(false).SetActorToStartPos();
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            // On the device the fight does not start here; the Lua callback takes over, and
            // LuaReadToStart is the public way to run ReadyToStart.
            if (m_callBack != null)
                m_callBack.call();
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            ReadyToStart();
    }

    void InitMonsterPos()
    {
        // Replaces the list with a new empty one rather than clearing it, so anyone still holding
        // the old list through DefenderPos keeps the old contents.
        m_defenderPos = new List<Vector3>();
    }

    /// <summary>
    /// Public wrapper so Lua can trigger the private ReadyToStart after its own preparation.
    /// </summary>
    public void LuaReadToStart()
    {
        ReadyToStart();
    }
    /// <summary>
    /// Starts a stage. On the device the camera snaps to the close-up pose, then after 0.5 s tweens
    /// for 2.5 s toward the follow position while the controller plays its opening. A second
    /// coroutine turns actor updates on after 2.5 s. In OnCalculate everything happens at once with
    /// start time 0 and the simulation handler is started. m_fr is reset to Unknown before any
    /// delayed step runs.
    /// </summary>
    void ReadyToStart()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            ShowLoading(false);
            // Stopping an earlier camera coroutine keeps two openings from running when NextFight
            // or Restart call this again.
            if (m_cameraCoroutine1 != null)
            {
                StopCoroutine(m_cameraCoroutine1);
                m_cameraCoroutine1 = null;
            }
            // Index 1 of the zoom arrays is the opening close-up pose and index 0 the pose tweened
            // to afterwards; the FOV of 36 matches the base FOV that UpdateCameraPos computes.
            Camera.main.transform.localPosition = _cameraZoomInPos[1];
            Camera.main.transform.localRotation = Quaternion.Euler(_cameraZoomInRo[1]);
            Camera.main.fieldOfView = 36;
            m_cameraCoroutine1 = StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
            {
                // Passing false only computes the follow position, so UpdateCameraPos does not
                // start its own tween on top of this one.
                Camera.main.transform.DOMove(UpdateCameraPos(false), 2.5f);
                Camera.main.transform.DORotate(_cameraZoomInRo[0], 2.5f);
                m_fightController.FightOpenningFunc();

            }, 0.5f));
        }



        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        { fightUI.UpdateFightProgress(m_fightController.GetFightProgress(), 3); }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            // As with the camera coroutine, a pending delayed start is cancelled so a stage never
            // starts twice.
            if (m_readToStartCoroutine != null)
            {
                StopCoroutine(m_readToStartCoroutine);
                m_readToStartCoroutine = null;
            }
            m_readToStartCoroutine = StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
            {
                // Passive skills are applied only when the stage really begins, after the opening
                // delay.
                m_fightController.InitBeginActorsUsePassiveSkill();
                m_fightStartTime = Time.realtimeSinceStartup;
                m_isUpdateActor = true;
                SetFightState(FightState.Doing);
                if (m_fightType == FightType.VideoPlay)
                {
                    FightVideoPlayManager.GetInstance().StartVideo();
                }
                m_isFight = true;
            }, 2.5f));
        }
        else
        {
            // A calculated fight uses no real clock, so its start time is 0.
            m_fightStartTime = 0;
            m_isUpdateActor = true;
            m_fightController.InitBeginActorsUsePassiveSkill();
            SetFightState(FightState.Doing);
            m_isFight = true;
            m_isEndFight = false;
            _fightManager.Handler.SimulateStart();
        }

        m_fr = FightResult.Unknown;
    }

    /// <summary>
    /// 停止战斗
    /// </summary>
    public void StopFight()
    {
        // Turns off updates and clears both sides, lists and effects. Both delayed coroutines are
        // stopped, because either could otherwise set the fight running again after it was
        // stopped.
        m_isUpdateActor = false;
        m_isFight = false;
        m_fightState = FightState.Unknown;
        GetAttackerList().Clear();
        GetDefenderList().Clear();
        GetSideInfo(true).Clear();
        GetSideInfo(false).Clear();
        m_effectList.Clear();
        if (m_cameraCoroutine1 != null)
        {
            StopCoroutine(m_cameraCoroutine1);
            m_cameraCoroutine1 = null;
        }
        if (m_readToStartCoroutine != null)
        {
            StopCoroutine(m_readToStartCoroutine);
            m_readToStartCoroutine = null;
        }
    }

    /// <summary>
    /// 重开
    /// </summary>
    public void Restart()
    {
        // Shows loading, cancels pending openings, then after one second rebuilds everything with
        // the same controller: InitStuff pauses and empties the scene, SetAllPause(false) lifts
        // that pause, Fight initializes the controller again, and ReadyToStart runs the opening.
        fightUI.GridResetValue();
        fightUI.ShowLoading(true);
        fightUI._ArrowTips.SetActive(false);

        m_fightState = FightState.Unknown;
        if (m_cameraCoroutine1 != null)
        {
            StopCoroutine(m_cameraCoroutine1);
            m_cameraCoroutine1 = null;
        }
        if (m_readToStartCoroutine != null)
        {
            StopCoroutine(m_readToStartCoroutine);
            m_readToStartCoroutine = null;
        }
        StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(() =>
        {
            InitStuff();
            SetAllPause(false);

            Fight(m_fightController);

            ReadyToStart();
        }, 1.0f));
    }

    public void Clear()
    {
        // Colors are restored before the sides are cleared, because GetALLRendererBase finds
        // renderers through the sides' living actors and would find none afterwards.
        SetAllColor(false);
        m_isWaitingInterlude = false;
        GetSideInfo(true).Clear();
        GetSideInfo(false).Clear();
        m_isUpdateActor = false;
        m_isBlackPause = false;
        DespawnMap();
        DespawnEffect();
        m_bigLightActorList.Clear();

        m_usingBigSkillCount = 0;
        // Sets timeScale back to the chosen play speed, undoing a PauseFight or the doubled speed
        // used during an interlude.
        ResumeFight();
    }

    /// <summary>
    /// 退出战斗
    /// </summary>
    public void ExitFight()
    {
        // Setting End first makes CanCameraMove refuse any further camera moves while the scene is
        // torn down.
        SetFightState(FightState.End);
        Clear();

        // A CVC fight is a replay, so its video playback is ended as well.
        if (m_fightController.GetFightType() == FightController.FightType.CVC)
        {
            //回看
            FightVideoPlayManager.GetInstance().EndVideo();
        }
        DespawnMap();
    }

    /// <summary>
    /// 特效回归
    /// </summary>
    private void DespawnEffect()
    {
        // Without the includeInactive argument only active effects are found and returned to their
        // owners.
        foreach (var effect in m_fightGroup.GetComponentsInChildren<Effect>())
        {
            effect.DestroyByOther();
        }
    }

    /// <summary>
    /// 重置动物动画时间
    /// </summary>
    /// <param name="isAttacker"></param>
    public void ResetAnimalWaitTime(bool isAttacker)
    {
        // Forwards to the chosen side only.
        GetSideInfo(isAttacker).ResetAnimalWaitTime();
    }
    /// <summary>
    /// 设置全部暂停
    /// </summary>
    /// <param name="pause"></param>
    public void SetAllPause(bool pause)
    {
        // Pauses or resumes both sides and every tracked effect. m_isBlackPause, exposed as
        // IsPause, blocks camera moves and holds the big-skill countdown in UpdateByTime.
        GetSideInfo(true).SetPause(pause);
        GetSideInfo(false).SetPause(pause);
        foreach (var effect in m_effectList)
        {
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
    }

    /// <summary>
    /// 设置技能暂停
    /// </summary>
    /// <param name="pause">若为真则暂停，反之恢复</param>
    /// <param name="actor">null时除自己外暂停，非空时仅暂停自身特效动作，用于技能特效使用</param>
    public void SetSkillPause(bool pause, ActorBase actor)
    {

        // The attacker side gets the actor so its caster can keep acting, while the defender side
        // is fully paused or resumed whatever actor is given. On the device, rendered effects are
        // paused inside a try block whose errors are logged only in debug builds. In calculation
        // only effect movement is paused.
        GetSideInfo(true).SetSkillPause(pause, actor);
        GetSideInfo(false).SetPause(pause);

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            try
            {
                foreach (var effect in m_effectList)
                {
                    if (pause)
                    {
                        effect.Pause();
                    }
                    else
                    {
                        effect.Resume();
                    }
                }
            }
            catch (Exception ex)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugError(ex.ToString());
                }
            }
        }
        else
        {
            foreach (var effect in m_effectTransformList)
            {
                if (pause)
                {
                    effect.PauseMove();
                }
                else
                {
                    effect.ResumeMove();
                }
            }
        }

        m_isSkillPause = pause;
    }
    /// <summary>
    /// 暂停战斗
    /// </summary>
    public void PauseFight()
    {
        // With timeScale at 0, UpdateByTime skips the actor step, which requires a positive
        // timeScale; ResumeFight restores the chosen play speed, not 1.
        Time.timeScale = 0.0f;
    }
    /// <summary>
    /// 恢复战斗
    /// </summary>
    public void ResumeFight()
    {
        Time.timeScale = m_playSpeed;
    }

    /// <summary>
    /// 糊面
    /// </summary>
    public void DoHeatDistoration()
    {
        // The first call adds the distortion component to the main camera; later calls restart the
        // existing one.
        if (Camera.main.gameObject.GetComponent<HeatDistortion>() == null)
        {
            Camera.main.gameObject.AddComponent<HeatDistortion>();
        }
        else
        {
            Camera.main.gameObject.GetComponent<HeatDistortion>().InitDistortion();
        }
    }

    public void ShackCamera(float time)
    {
        m_fightCamera.Shack(time);
    }

    public void RemoveHeatDistoration()
    {
        // Expects DoHeatDistoration to have added the component; it only switches the effect off
        // and leaves the component in place.
        Camera.main.gameObject.GetComponent<HeatDistortion>().isDistortion = false;
    }


    /// <summary>
    /// 抖动镜头
    /// </summary>
    /// <param name="shaketime"></param>
    /// <param name="ShakeStrength"></param>
    /// <param name="ShakeVirto"></param>
    public void DoShakeScreen(float shaketime, Vector2 ShakeStrength, int ShakeVirto)
    {
        // Camera shake has no meaning in calculation. A running shake is killed before the new one
        // starts, and m_isShakeCamera keeps UpdateCameraPos from tweening the camera until the
        // shake completes.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;
        if (m_shakeController != null)
        {
            m_shakeController.Kill();
            m_shakeController = null;
        }
        m_isShakeCamera = true;
        m_shakeController = Camera.main.transform.DOShakePosition(shaketime, new Vector3(ShakeStrength.x, ShakeStrength.y), ShakeVirto);
        m_shakeController.OnComplete(() =>
        {
            m_isShakeCamera = false;
            m_shakeController = null;
        });

    }

    /// <summary>
    /// 镜头是否可以被移动
    /// </summary>
    /// <param name="goVec">目标位置</param>
    /// <returns>满足条件移动</returns>
    public bool CanCameraMove(Vector3 goVec)
    {
        // Movement is refused while any pause is active or the fight has ended. Otherwise the
        // target must be more than 0.5 units from the main camera, so small changes in the target
        // do not restart the tween every frame.
        if (isSkillPause || IsPause || CurFightState() == FightState.End)
        {
            return false;
        }
        if (Vector3.Distance(goVec, Camera.main.transform.position) > 0.5f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Computes a follow position from living non-summon actors: x and the base z follow the ally
    /// furthest forward (largest z), and the distance back to the rearmost actor of either side
    /// beyond 6 units pulls the camera back and widens the FOV. Example: front ally at x 3, z 10,
    /// rearmost actor at z -2 gives spread 12, position (9.6, 8.5, -11) and FOV 42. Battles other
    /// than HeroBattle get the zero vector.
    /// </summary>
    public Vector3 UpdateCameraPos(bool isMove = true)
    {
        Vector3 pos = Vector3.zero;
        if (GlobalValue.BattleType != GameEnum.BattleType.HeroBattle)
        {

            return pos;
        }

        //可移动
        Camera camera = m_fight3DCamera;

        myActor.Clear();
        allActor.Clear();
        bool isDeath = true;
        for (int i = 0; i < m_attacker.GetActorList().Count; i++)
        {
            if (!m_attacker.GetActorList()[i].IsDead())
            {
                isDeath = false;
                break;
            }
        }

        // When every attacker is dead the camera stays where it is.
        if (isDeath)
        {
            return m_fight3DCamera.transform.position;
        }

        for (int i = 0; i < m_attacker.GetActorList().Count; i++)
        {
            var ac = m_attacker.GetActorList()[i];
            if (ac.IsDead() || ac.IsActorType(ActorType.Summon) || ac.IsVideoType(ActorType.Summon))
            {
                continue;
            }
            myActor.Add(ac);
            allActor.Add(ac);
        }

        for (int i = 0; i < m_defender.GetActorList().Count; i++)
        {
            var ac = m_defender.GetActorList()[i];
            if (ac.IsDead() || ac.IsActorType(ActorType.Summon) || ac.IsVideoType(ActorType.Summon))
            {
                continue;
            }
            allActor.Add(ac);
        }
        if (myActor.Count < 1)
        {
            if (m_fight3DCamera)
                return m_fight3DCamera.transform.position;
        }
        // After sorting by z, the last ally is the front-most and allActor[0] the rearmost actor
        // of either side.
        myActor.Sort((a, b) =>
        {
            return a.GetPosition().z.CompareTo(b.GetPosition().z);
        });

        allActor.Sort((a, b) =>
        {
            return a.GetPosition().z.CompareTo(b.GetPosition().z);
        });

        pos.x = 8f + 0.53333336f * myActor[myActor.Count - 1].GetPosition().x;
        pos.y = 8.5f;
        float value = myActor[myActor.Count - 1].GetPosition().z - allActor[0].GetPosition().z;
        pos.z = myActor[myActor.Count - 1].GetPosition().z - 15 - Mathf.Max(value - 6, 0);

        float filedOfView = 36 + Mathf.Max(value - 6, 0);


        // Each move kills the previous tween. Its duration is distance divided by 1.5, so the
        // camera moves linearly at 1.5 units per second.
        if (isMove && CanCameraMove(pos) && !m_isShakeCamera)
        {
            if (m_cameraController != null)
            {
                m_cameraController.Kill();
                m_cameraController = null;
            }
            m_cameraController = camera.transform.DOMove(pos, Vector3.Distance(camera.transform.position, pos) / 1.5f);
            m_cameraController.SetEase(Ease.Linear);
            // The starting distance is captured once so progress during the tween can be measured
            // against it.
            float oldDistance = Vector3.Distance(camera.transform.position, pos);
            m_cameraController.OnUpdate(() =>
            {
                // The lerp factor is the fraction of the path covered, so the FOV reaches the
                // target as the camera arrives; Mathf.Min keeps the factor at or below 1.
                camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, filedOfView, Mathf.Min(1 - Vector3.Distance(camera.transform.position, pos) / oldDistance, 1.0f));
            });

        }
        return pos;
    }


    /// <summary>
    /// 更新战斗
    /// </summary>
    /// <param name="time"></param>
    public void UpdateByTime(float time)
    {

        // One tick of the fight. It runs the server-side tweens in calculation, steps both sides
        // when enough time has built up, and runs death updates on every call. While the state is
        // Doing it counts down and checks for a win, loss or timeout. It also starts and finishes
        // interludes between stages.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate && m_fightState == FightState.End)
        {
            m_isEndFight = true;
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            UpdateTweener(time);
        }

        if (m_isUpdateActor && Time.timeScale > 0)
        {
            m_playTime += time;
            // Time builds up in m_playTime, and a side step runs only once it reaches one frame
            // length scaled by speed. Device PvE steps by the real elapsed time times speed. PvP
            // and calculation use the fixed frame length times speed, so the same input steps the
            // same way each run.
            if (m_playTime >= E_FRAME_TIME * m_playSpeed)
            {
                float deltaTime;
                if (GetFightType() != FightController.FightType.PVP && GlobalValue.ReportType != GameEnum.ReportCalulate.OnCalculate)
                {
                    deltaTime = time * m_playSpeed;
                }
                else
                {
                    deltaTime = E_FRAME_TIME * m_playSpeed;
                }

                GetSideInfo(true).Update(deltaTime, IsFighting());
                GetSideInfo(false).Update(deltaTime, IsFighting());
                // Only the consumed time is subtracted, so a remainder carries into the next call,
                // and the clamp at 0 keeps the real-time branch from going negative.
                m_playTime = Mathf.Max(m_playTime - deltaTime, 0);
                // The big-skill countdown only runs while nothing is paused.
                if (!m_isBlackPause && !isSkillPause && !IsPause)
                    m_bigCountDown = Mathf.Max(m_bigCountDown - deltaTime, 0);
            }

        }

        GetSideInfo(true).DeadUpdate(time);
        GetSideInfo(false).DeadUpdate(time);



        if (m_fightState == FightState.Doing)
        {

            m_updateCount++;
            // The countdown uses the raw time argument, so play speed does not shorten the time
            // limit.
            m_fightLeftTime -= time;

            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
            { UpdateCameraPos(); }

            // Live counts are checked only once every E_UPDATE_WIN_COUNT + 1 calls. Attackers are
            // checked first, so if both sides are wiped out at once it counts as a loss.
            if (m_updateCount > E_UPDATE_WIN_COUNT)
            {
                m_updateCount = 0;
                int myCount = GetSideInfo(true).GetLiveCount();
                if (myCount == 0)
                {
                    SmallFightEnd(FightResult.Lost);
                }
                else
                {
                    int enemyCount = GetSideInfo(false).GetLiveCount();
                    if (enemyCount == 0)
                    {
                        SmallFightEnd(FightResult.Win);
                    }
                }
            }

            if (m_fightLeftTime < 0)
            {
                SmallFightEnd(FightResult.TimeOut);
            }
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (m_isWaitingInterlude)
            {
                StartInterlude();
            }
        }
        else
        {
            // On the device the interlude starts by itself only in auto mode.
            if (m_isWaitingInterlude && m_attacker.GetIsAuto())
            {
                StartInterlude();
            }
        }
        if (m_fightState == FightState.Interlude)
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                NextFight();
            }
            else if (CheckIsAllHeroesInterluded())
            {
                Time.timeScale = m_playSpeed;
                NextFight();
            }
        }
    }
    /// <summary>
    /// 让因为子线程与服务器逻辑线程的分离必须靠服务器驱动的动画通通恢复动画
    /// </summary>
    /// <param name="deltaTime"></param>
    private void UpdateTweener(float deltaTime)
    {
        // Actor controllers and effect transforms are advanced by hand with the same delta, since
        // in calculation they are driven from this update loop.
        if (GetAttackerList().Count > 0)
        {
            for (int i = 0; i < GetAttackerList().Count; i++)
            {
                GetAttackerList()[i].GetController().UpdateServerLogic(deltaTime);
            }
        }
        if (GetDefenderList().Count > 0)
        {
            for (int i = 0; i < GetDefenderList().Count; i++)
            {
                GetDefenderList()[i].GetController().UpdateServerLogic(deltaTime);
            }
        }
        for (int i = 0; i < m_effectTransformList.Count; i++)
        {
            m_effectTransformList[i].Update(deltaTime);
        }
    }
    /// <summary>
    /// 进入结算阶段
    /// </summary>
    public void StartInterlude()
    {
        // Only runs while an interlude is pending. Living attackers are healed, their AI count
        // refreshed and their effects removed, and heroes run 50 units forward at 1.5 times their
        // speed. Time then runs at double the play speed and dropped treasure flies away. On the
        // device PreloadNextFight clears the pending flag at once, then shows loading and switches
        // to the Interlude state.
        if (m_isWaitingInterlude)
        {
            RecoveryAttackerHPAnger();
            _fightManager.EventMgr.SendEvent(20025, new GameEvent());

            foreach (var ac in m_attacker.GetActorList())
            {
                if (!ac.IsDead())
                {
                    ac.RefreshAiUpdateCount();
                    ac.GetController().GetActorRenderer().RemoveAllEffectResource();
                    if (ac.IsActorType(ActorType.Hero))
                    {
                        ac.MoveBySpeed(ac.GetPosition() + 50 * Vector3.forward, ac.GetConfigData().GetMoveSpeed() * 1.5f, true);
                    }
                }
            }
            Time.timeScale = m_playSpeed * 2;
            FlyTreasure();
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
                StartCoroutine(PreloadNextFight());
        }
    }
    /// <summary>
    /// 检查是否所有存活的英雄都已越过分界线
    /// </summary>
    /// <returns><c>true</c>, if is all heroes interluded was checked, <c>false</c> otherwise.</returns>
    private bool CheckIsAllHeroesInterluded()
    {
        // The line runs between two fixed points at z 5.25. Only living heroes are checked, so the
        // result is true when none is left.
        bool isAllHeroesInterluded = true;
        // 陷阱位置偏调
        Vector3 left = new Vector3(-7.56f, 0.0f, 5.25f);
        Vector3 right = new Vector3(7.56f, 0.0f, 5.25f);

        foreach (ActorBase ac in m_attacker.GetActorList())
        {
            if (!ac.IsDead() && ac.IsActorType(ActorType.Hero))
            {
                if (!ac.GetController().IsCrossLine(left, right))
                {
                    isAllHeroesInterluded = false;
                    break;
                }
            }
        }
        return isAllHeroesInterluded;
    }


    /// <summary>
    /// 回复除愤怒以外的一切
    /// </summary>
    private void RecoveryAttackerHPAnger()
    {
        // Living heroes are restored to full HP and get MPRecover added to their MP. The heal
        // number shown is HPRecover truncated to an int and only appears when it is positive.
        foreach (Hero hero in m_attacker.GetHeroList())
        {
            if (!hero.IsDead())
            {
                hero.RecoveryHP();
                hero.ChangeMP(hero.GetActorProperty().MPRecover, true);
                int heal = (int)hero.GetActorProperty().HPRecover;
                if (heal > 0)
                {
                    hero.AddHUDText(heal, FightHUDText.Type.NormalHeal);
                }
            }
        }
    }

    /// <summary>
    /// 小战斗结束
    /// </summary>
    /// <param name="fr"></param>
    private void SmallFightEnd(FightResult fr)
    {
        // Records the result and stops the fight. A stage win asks the controller whether the
        // whole fight is over, while losses and timeouts always end it. On a real end, results go
        // to listeners, the UI and Lua. Otherwise the device clears summons and waits for the
        // interlude, and calculation finishes directly.
        m_fr = fr;
        m_isFight = false;
        bool bRealEnd = true;
        switch (fr)
        {
            case FightResult.Win:
                {
                    bRealEnd = m_fightController.IsRealEndWhenSmallFightWin();
                    break;
                }
            case FightResult.Lost:
            case FightResult.TimeOut:
            case FightResult.Unknown:
            default:
                {
                    break;
                }
        }
        SetFightState(FightState.End);

        if (bRealEnd)
        {
            CSingletonMonoBehaviour<AudioMgr>.Instance.StopBGMusicFade();

            // Open battles hand control to Lua and skip the result event and all UI below.
            if (m_isOpenBattle)
            {
                CsharpCallLuaMgr.instance.Call("CallOpenBattleFightEnd");
                return;
            }

            // m_isShowing keeps the bench heroes' entry from being played twice.
            if (!m_isShowing)
            {
                SideActorShowButAnimal(true, true);
            }
            FightResultInfo fightRlt = new FightResultInfo();
            fightRlt.SetFightResult(m_fr);
            // SetFightResultInfo also calls the controller's RealEnd.
            SetFightResultInfo(fightRlt);

            GameEvent evt = new GameEvent();
            evt.AddParamData(m_fr);

            // 结果回调用于更新结果和显示UI
            _fightManager.EventMgr.SendEvent(20009, evt);
            if (m_fr == FightResult.Win)
            {
                ActorListWin(m_attacker.GetActorList());
                CsharpCallLuaMgr.instance.CallPVE(4);

                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
                {
                    fightUI.ShowWin(true, "赢了,你是最棒的!");
                    StartCoroutine(EndFlyTreasure());
                    ResourcePoolManager.GetInstance().SetIsClearTime(true);

                    if (isPve)
                    {
						CsharpCallLuaMgr.instance.CallLuaFun("EventRecordManager.GetInstance():CSRecordDLogCostumEvent(WholeDefine.DlogUrlType.About2QuitHeroFight, " + LevelID.ToString() + ",\"0\",\"\")");
                        CsharpCallLuaMgr.instance.CallPVEend(true, StarNum());
                    }
                    else
                        CsharpCallLuaMgr.instance.CallPVPend(m_isMeAttacker ? true : false);

                    // Time scale is set to 1 instead of the play speed for the result screen.
                    Time.timeScale = 1.0f;
                }
            }
            else
            {
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
                {
                    fightUI.LoseHideHeroitem();
                    // ClearAttacker(false) removes non-hero attackers and clears heroes' fight
                    // state for a final end.
                    ClearAttacker(false);
                    ResourcePoolManager.GetInstance().SetIsClearTime(true);
                    if (isPve)
                    {
                        CsharpCallLuaMgr.instance.CallLuaFun("EventRecordManager.GetInstance():CSRecordDLogCostumEvent(WholeDefine.DlogUrlType.About2QuitHeroFight, " + LevelID.ToString() + ",\"0\",\"\")");
                        CsharpCallLuaMgr.instance.CallPVEend(false, StarNum());
                    }
                    else
                        CsharpCallLuaMgr.instance.CallPVPend(m_isMeAttacker ? false : true);

                    Time.timeScale = 1.0f;
                }
                else
                {
                    // Calculation only stops the actors and flags the end for the driver; no UI or
                    // Lua is involved.
                    m_isUpdateActor = false;
                    m_isEndFight = true;
                    if (GlobalValue.IsDebug)
                        GlobalValue.DebugLog("Frame:" + _fightManager.Handler.FrameCount + ",战斗结束");
                }
            }
        }
        else
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
            {
                // For a stage win the heroes stay and are cleared with the small-end flag, while
                // summons and other non-hero attackers are removed.
                ClearAttacker(true);
                GameEvent evt = new GameEvent();
                evt.AddParamData(GetSideInfo(true).GetIsAuto());
                _fightManager.EventMgr.SendEvent(20024, evt);
                m_isUpdateActor = false;
                // After 0.5 s the interlude becomes pending; UpdateByTime starts it once auto is
                // on or the player triggers it.
                StartCoroutine(InterludeWait());
            }
            else
            {
                m_fightController.RealEnd();
                ClearAttacker(false);
                m_isUpdateActor = false;
                m_isEndFight = true;
                if (GlobalValue.IsDebug)
                    GlobalValue.DebugLog("Frame:" + _fightManager.Handler.FrameCount + ",战斗结束");
            }
        }
    }


    /// <summary>
    /// 小战斗结束特效协程
    /// </summary>
    /// <returns></returns>
    IEnumerator InterludeWait()
    {
        // Sets the pending interlude flag after the short delay.
        yield return new WaitForSeconds(.5f);
        m_isWaitingInterlude = true;
    }

    /// <summary>
    /// 掉落物消失协程
    /// </summary>
    /// <returns></returns>
    IEnumerator EndFlyTreasure()
    {
        // Treasure flies 2.5 s after a win, once the win UI is showing.
        yield return new WaitForSeconds(2.5f);
        FlyTreasure();
    }

    /// <summary>
    /// 下一场战斗预加载
    /// </summary>
    /// <returns></returns>
    IEnumerator PreloadNextFight()
    {
        // Clearing the flag first stops UpdateByTime from starting the interlude again while this
        // coroutine waits.
        m_isWaitingInterlude = false;
        yield return new WaitForSeconds(2.0f);
        ShowLoading(true);
        yield return new WaitForSeconds(0.5f);
        SetFightState(FightState.Interlude);
    }

    /// <summary>
    /// 所有角色胜利
    /// </summary>
    /// <param name="actors"></param>
    private void ActorListWin(IEnumerable<ActorBase> actors)
    {
        // All actors are cleared of fight state first, then living ones play the win animation on
        // the device, so no actor is still fighting when the others celebrate.
        foreach (ActorBase child in actors)
        {
            child.ClearFight(false);
        }

        foreach (ActorBase child in actors)
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
            {
                if (child.IsLifeState(LifeState.Live))
                {
                    ((child.GetController().GetActorRenderer()) as ActorRendererUnity).PlayActorByQueue("Win");
                }
            }
        }
    }
    /// <summary>
    /// 所有角色待机
    /// </summary>
    /// <param name="actors"></param>
    private void ActorListStand(IEnumerable<ActorBase> actors)
    {
        // Queues the stand animation for living actors only.
        foreach (ActorBase child in actors)
        {
            if (child.IsLifeState(LifeState.Live))
            {
                ((child.GetController().GetActorRenderer()) as ActorRendererUnity).PlayActorByQueue("Stand");
            }
        }
    }

    /// <summary>
    /// 清除所有攻击方角色
    /// </summary>
    void ClearAttacker(bool isSmallFightEnd)
    {
        // Walks backwards so indices stay valid if RemoveActor shrinks this list. Heroes stay and
        // only have their fight state cleared; every other actor is killed if still alive and
        // removed.
        var list = m_attacker.GetActorList();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].IsActorType(ActorType.Hero))
            {
                list[i].ClearFight(isSmallFightEnd);
            }
            else
            {
                if (!list[i].IsDead())
                {
                    list[i].Dead();
                }
                m_attacker.RemoveActor(list[i]);
            }
        }
    }

    /// <summary>
    /// 进入下一关
    /// </summary>
    void NextFight()
    {
        // Clears the defenders, advances the controller, creates and fully heals the new stage's
        // defenders, removes active effects from the background, moves the map to the new stage's
        // offset, returns actors to their start positions and runs the opening again. The cast
        // expects a BasePveFightController.
        GetSideInfo(false).Clear();
        GetDefenderList().Clear();

        m_fightController.EnterNextFight();
        (m_fightController as BasePveFightController).CreateDefenders(
            m_fightController.GetFightProgress());
        foreach (ActorBase ac in GetDefenderList())
        {
            GetSideInfo(false).AddActorAndInit(ac);
            ac.FullHP();
        }

        // 陷阱动态销毁
        foreach (Effect effect in m_fightBack.GetComponentsInChildren<Effect>())
        {
            effect.DestroyByOther();
        }
        InitMonsterPos();

        // The map offset is read from _mapPos by stage index, so each stage needs an entry there.
        ChangeMapPos();
        m_fightState = FightState.Unknown;
        GetSideInfo(true).SetActorToStartPos();
        GetSideInfo(false).SetActorToStartPos();
        ReadyToStart();
    }



    /// <summary>
    /// Darkens or restores effects, living actor renderers and every map material's _Color. Effects
    /// already destroyed are skipped, and any exception is only logged in debug builds, so a
    /// failure partway leaves some objects recolored and others not.
    /// </summary>
    private void SetAllColor(bool isDark)
    {
        try
        {
            foreach (var effect in m_effectList)
            {
                if (effect.IsDestroy)
                {
                    continue;
                }
                if (isDark)
                {
                    effect.ChangeToDark();
                }
                else
                {
                    effect.ChangeToOriginalColor();
                }
            }
            foreach (ActorRendererBase actorRenderer in GetALLRendererBase())
            {
                if (isDark)
                {
                    actorRenderer.ChangeToDark();
                }
                else
                {
                    actorRenderer.ChangeToOriginalColor();
                }
            }
            if (m_map != null)
            {
                if (isDark)
                {
                    foreach (var renderer in m_map.GetComponentsInChildren<Renderer>(true))
                    {
                        foreach (var material in renderer.materials)
                        {
                            material.SetColor("_Color", E_GAME_COMMON.E_COLOR_DARK);
                        }
                    }
                }
                else
                {
                    foreach (var renderer in m_map.GetComponentsInChildren<Renderer>(true))
                    {
                        foreach (var material in renderer.materials)
                        {
                            material.SetColor("_Color", Color.white);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError(ex.ToString());
            }
        }
    }

    /// <summary>
    /// 让旁边没上场的英雄显示及出现动画
    /// </summary>
    /// <param name="isAttacker"></param>
    private void SideActorShowButAnimal(bool isAttacker, bool show)
    {
        // For the attacker side it also sends one of two events depending on show. It then moves
        // every actor of that side in or out of the scene and records the new state in
        // m_isShowing.
        FightSideInfo info = GetSideInfo(isAttacker);

        if (isAttacker)
        {
            _fightManager.EventMgr.SendEvent(show ? 20040 : 20041);
        }

        foreach (var actor in info.GetActorList())
        {
            if (show)
            {
                actor.GetController().EnterScene();
            }
            else
            {
                actor.GetController().LeftScene();
            }
        }

        m_isShowing = show;
    }

    /// <summary>
    /// Adds and initializes one actor on the given side.
    /// </summary>
    public void AddActorBase(bool isAttacker, ActorBase actor)
    {
        GetSideInfo(isAttacker).AddActorAndInit(actor);
    }

    /// <summary>
    /// 金币掉落物飞到玩家身上消失
    /// </summary>
    private void FlyTreasure()
    {
        // The list is cleared after the fly call, so each item flies only once.
        foreach (var item in m_treasureItemList)
        {
            item.Fly();
        }
        m_treasureItemList.Clear();
    }

    /// <summary>
    /// 按键使用大招
    /// </summary>
    /// <param name="order">角色位置</param>
    public void AttackerUseBigSkill(int order)
    {
        // Order is a position on the attacker side; missing or unavailable heroes are ignored.
        ActorBase actor = GetSideInfo(true).GetHeroByOrder(order);
        if (actor != null && actor.IsFightAvailable())
        {
            actor.UseBigSkill();
        }
    }

    /// <summary>
    /// Matches by config ID, not by position, and uses the first attacker with that ID; returns
    /// false when none matches.
    /// </summary>
    public bool CanUseBig(int i)
    {
        ActorBase hero = null;
        foreach (var Hero in GetAttackerList())
        {
            if (Hero.GetConfigData().GetID() == i)
            {
                hero = Hero;
                break;
            }
        }
        if (hero == null)
        {
            return false;
        }
        return hero.CanUseBigSkill();
    }

    /// <summary>
    /// Refuses a null actor or when no fight is running. The UI flag and Lua notification are set
    /// only when the skill can be used, but the immediate use is tried in either case and its
    /// result returned.
    /// </summary>
    public bool UseBigOne(ActorBase ac)
    {
        if (ac == null)
        {
            return false;
        }
        if (!m_isFight)
        {
            return false;
        }
        bool canUseSkill = ac.CanUseBigSkill();
        if (canUseSkill)
        {
            FightUI.UsingSkill = true;
            CsharpCallLuaMgr.instance.CallPVE(2);
        }
        bool Result = ac.UseBigSkillImmidiately();
        return Result;
    }

    /// <summary>
    /// 获取范围内离技能释放者最近的敌人
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public ActorBase GetNearestEnemy(ActorBase self)
    {
        // Searches the opposite side for the closest selectable living enemy, skipping summons
        // that cannot be targeted. Because the comparison is strict, the first of two equally near
        // enemies wins; returns null when none qualifies.
        ActorBase nearestAc = null;
        var list = GetSideInfo(!self.IsAttacker()).GetActorList();
        foreach (ActorBase enemyAc in list)
        {
            if (enemyAc == self)	// 注意，npc释放协击时需要避免对自己造成伤害
            {
                continue;
            }
            if (enemyAc.IsDead())
            {
                continue;
            }
            if (enemyAc.IsLifeState(LifeState.Live) && enemyAc.IsCanSelect())
            {
                if (enemyAc is Summon && !(enemyAc as Summon).CanBeTarget())
                {
                    continue;
                }
                if (nearestAc == null)
                {
                    nearestAc = enemyAc;
                }
                else
                {
                    if (self.GetController().Get3DDistance(enemyAc) < self.GetController().Get3DDistance(nearestAc))
                    {
                        nearestAc = enemyAc;
                    }
                }
            }
        }
        return nearestAc;
    }

    /// <summary>
    /// Compares local positions of renderer objects, skipping actors without a renderer, the given
    /// object itself and inactive objects; returns null when none is left.
    /// </summary>
    public Transform getNearestObj(List<ActorBase> list, GameObject self)
    {
        Transform nearstTransform = null;
        foreach (ActorBase child in list)
        {
            ActorRendererBase childRenderer = child.GetController().GetActorRenderer();
            Transform checkedTransform = childRenderer != null ? childRenderer.gameObject.transform : null;
            if (checkedTransform == null || checkedTransform == self.transform || checkedTransform.gameObject.activeSelf == false)
            {
                continue;
            }
            if (nearstTransform == null)
            {
                nearstTransform = checkedTransform;
            }
            else
            {
                if (Vector3.Distance(self.transform.localPosition, checkedTransform.transform.localPosition) <
                    Vector3.Distance(self.transform.localPosition, nearstTransform.transform.localPosition))
                {
                    nearstTransform = checkedTransform;
                }
            }
        }
        return nearstTransform;
    }

    /// <summary>
    /// 获取在X轴方向在rangeX范围内的战友
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="rangeX"></param>
    public List<ActorBase> GetFriendInRangeX(ActorBase actor, float rangeX)
    {
        // Finds which side the actor belongs to, then collects its available living teammates
        // other than crystals whose 3D distance is below rangeX. The actor must belong to one of
        // the two sides.
        List<ActorBase> friendInRangeListX = new List<ActorBase>();
        List<ActorBase> teamActorList = null;
        var info = GetSideInfo(true);
        foreach (ActorBase ac in info.GetActorList())
        {
            if (ac == actor)
            {
                teamActorList = info.GetActorList();
                break;
            }
        }
        info = GetSideInfo(false);
        foreach (ActorBase ac in info.GetActorList())
        {
            if (ac == actor)
            {
                teamActorList = info.GetActorList();
                break;
            }
        }
        foreach (ActorBase ac in teamActorList)
        {
            if (ac.IsFightAvailable() && !ac.IsDead()
                && !ac.Equals(actor))
            {
                if (ac.IsActorType(ActorType.Crystal))
                {
                    continue;
                }
                if (actor.GetController().Get3DDistance(ac) < rangeX)
                {
                    friendInRangeListX.Add(ac);
                }
            }
        }
        return friendInRangeListX;
    }

    /// <summary>
    /// 获取在X轴方向在rangeX范围内的战友中，z轴坐标距离最近的
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="rangeX"></param>
    /// <returns></returns>
    public ActorBase GetZNearestFriendInRangeX(ActorBase actor, float rangeX)
    {
        // Among those teammates, anyone using a movement skill is skipped, and the one with the
        // smallest z distance is returned, or null if none remains.
        ActorBase nearestAc = null;
        List<ActorBase> friendInRangeListX = GetFriendInRangeX(actor, rangeX);
        foreach (ActorBase enemyAc in friendInRangeListX)
        {
            SkillBase skill = enemyAc.GetUsingSkill();
            if (skill != null)
            {
                if (skill.IsMoveSkill()) continue;
            }
            if (nearestAc == null)
            {
                nearestAc = enemyAc;
            }
            else
            {
                if (actor.GetController().GetDistanceZ(enemyAc) <
                    actor.GetController().GetDistanceZ(nearestAc))
                {
                    nearestAc = enemyAc;
                }
            }
        }
        return nearestAc;
    }

    /// <summary>
    /// Determines whether this instance is fighting.
    /// </summary>
    /// <returns><c>true</c> if this instance is fighting; otherwise, <c>false</c>.</returns>
    public bool IsFighting()
    {
        // True only in the Doing state.
        return (m_fightState == FightState.Doing);
    }

    /// <summary>
    /// 判断是否需要黑场
    /// </summary>
    /// <param name="useSkillActor"></param>
    /// <returns></returns>
    private bool IsNeadBlack(ActorBase useSkillActor)
    {
        // In a normal fight only skills from the attacker side darken the screen; in video and
        // server fights every big skill does. Any other type keeps the default of true.
        bool needBlack = true;
        if (m_fightType == FightSceneManager.FightType.Normal)
        {
            needBlack = GetRealSide(useSkillActor);
        }
        else if (m_fightType == FightSceneManager.FightType.VideoPlay)
        {
            // 模拟环境，未决定播放主动方还是被动方
            needBlack = true;
        }
        else if (m_fightType == FightSceneManager.FightType.ServerPlay)
        {
            needBlack = true;
        }
        return needBlack;
    }

    private void SendStartEvent()
    {
        GameEvent evt = new GameEvent();
        evt.AddParamData(GetSideInfo(true).GetHeroCount());
        // Listeners receive the number of attacker heroes as the event's parameter.
        _fightManager.EventMgr.SendEvent(20008, evt);
    }

    private void SendBlackChangeEvent()
    {
        GameEvent evt = new GameEvent();
        // Listeners receive the current number of big skills in progress.
        evt.AddParamData(m_usingBigSkillCount);
        _fightManager.EventMgr.SendEvent(20017, evt);
    }

    /// <summary>
    /// 事件响应
    /// </summary>
    /// <param name="e"></param>
    public void OnEvent(GameEvent e)
    {
        // Dispatches by event id. Actor deaths only count when the actor is an attacking hero, and
        // that count feeds StarNum.
        switch (e.GetEventType())
        {
            case 20014:
                HeroBigSkillStart(e);
                break;
            case 20015:
                HeroBigSkillEnd(e);
                break;
            case 20006:
                ActorHurt(e);
                break;
            case 20018:
                MonsterDead(e);
                break;
            case 20026:
                {
                    ActorBase ab = e.GetParamData()[0] as ActorBase;
                    if (ab.IsAttacker() && ab.IsActorType(ActorType.Hero))
                    {
                        HeroDead();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Darkens the scene on the device, pauses everything except the caster, and adds the caster to
    /// the lit list. Every lit caster is then restored to its own color and unpaused, so
    /// overlapping big skills keep all their casters visible. The camera tween is paused and the
    /// new count is broadcast.
    /// </summary>
    private void HeroBigSkillStart(GameEvent e)
    {
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        if (!IsNeadBlack(actor))
        {
            return;
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
            SetAllColor(true);
        SetSkillPause(true, actor);
        m_bigLightActorList.Add(actor);
        m_usingBigSkillCount++;
        for (var i = 0; i < m_bigLightActorList.Count; i++)
        {
            //白色的恢复背景颜色，而非白色的肯定绑定了恢复资源颜色不用担心！
            var act = m_bigLightActorList[i];
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
            {
                act.GetController().ChangeToOriginalColor();
            }
            act.GetController().SetIsBlackPause(false);
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            if (m_cameraController != null)
            {
                m_cameraController.Pause();
            }
        }

        if (actor != null)
        {
            if (actor.IsAttacker())
            {
                SkillBase bigSkill = actor.GetSkillContainer().GetSkillByOrder(SkillEnum.Order.OneBig);
            }
        }

        SendBlackChangeEvent();
    }

    /// <summary>
    /// Each end lowers the count, and colors, pause and close-up are only restored when the last
    /// overlapping big skill ends. A start must be matched by an end or the scene stays dark.
    /// </summary>
    void HeroBigSkillEnd(GameEvent e)
    {
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        if (!IsNeadBlack(actor))
        {
            return;
        }
        actor.BigOneEnd();
        m_usingBigSkillCount--;
        if (m_usingBigSkillCount == 0)
        {
            m_bigLightActorList.Clear();
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
                SetAllColor(false);
            SetSkillPause(false, null);
            if (m_closeup != null)
            {
                m_closeup.DestroyByOther();
                m_closeup = null;
            }
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnDevice)
        {
            if (m_cameraController != null)
            {
                // The camera tween resumes on every end, even while other big skills are still
                // running.
                m_cameraController.Play();
            }
        }
        SendBlackChangeEvent();
    }

    /// <summary>
    /// 怪物死亡
    /// </summary>
    /// <param name="e"></param>
    void MonsterDead(GameEvent e)
    {
        // Only War fights pay out: a monster worth money shows the amount, adds it to Gold (which
        // fires the gold event) and spawns the coin effect.
        if (GetFightType() == global::FightController.FightType.War)
        {
            Monster monster = e.GetParamDataByIndex(0) as Monster;
            if (monster != null)
            {
                int count = monster.GetMonsterData().m_money;
                if (count > 0)
                {
                    monster.AddHUDText(count, FightHUDText.Type.Money);
                    Gold += count;

                    Effect effect = FightGameObjectCreator.CreateEffect(19916, true); //钱币掉落特效
                }
            }
        }
    }

    /// <summary>
    /// 角色受伤
    /// </summary>
    /// <param name="e"></param>
    void ActorHurt(GameEvent e)
    {
        if (GetFightType() == global::FightController.FightType.War)
        {
            Monster monster = e.GetParamDataByIndex(0) as Monster;

            if (monster != null)
            {
            }
        }
    }

    /// <summary>
    /// The count only grows during a fight; Fight resets it and StarNum reads it.
    /// </summary>
    void HeroDead()
    {
        m_heroDeadCount++;
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("英雄死亡" + m_heroDeadCount);
        }
    }

    public FightResult GetFightResult()
    {
        return m_fr;
    }
    /// <summary>
    /// Sums positions of actors whose renderer is active but divides by the count of all living
    /// actors, hidden ones included. For example, two visible actors out of three living ones give
    /// their sum divided by 3.
    /// </summary>
    public Vector3 GetCenter()
    {
        List<ActorBase> actors = GetAll();
        Vector3 center = Vector3.zero;

        foreach (ActorBase actorBase in actors)
        {
            if ((!(actorBase.GetController().GetActorRenderer() != null)) || (actorBase.GetController().GetActorRenderer() != null && !actorBase.GetController().GetActorRenderer().gameObject.activeSelf))
            {
                continue;
            }
            center += actorBase.GetPosition();
        }
        center /= GetAll().Count;
        return center;
    }

    /// <summary>
    /// Plain average of all attacker positions, then shifted 3 units along z.
    /// </summary>
    public Vector3 GetAttackerCenter()
    {
        List<ActorBase> attackerActors = GetAttackerList();

        Vector3 newCenter = Vector3.zero;
        foreach (ActorBase actorBase in attackerActors)
        {
            newCenter += actorBase.GetPosition();
        }
        newCenter /= attackerActors.Count;
        //防瞄准中心镜头卡地面
        newCenter += new Vector3(0, 0, 3.0f);
        return newCenter;
    }

    /// <summary>
    /// Enumerating the returned Transform walks the group's direct children. Returns false when any
    /// active child lies within E_SLASH_MOVE_START_TIME pixels of the left or right edge, or within
    /// 60 pixels of the top or bottom.
    /// </summary>
    public bool isAllInSight()
    {
        float edgeToPixels = E_SLASH_MOVE_START_TIME;
        float bottomToPixles = 60;
        foreach (Transform actorBase in GetFightGroup().GetComponentInChildren<Transform>())
        {
            if (!actorBase.gameObject.activeSelf)
            {
                continue;
            }
            Vector3 screenPos = Camera.main.WorldToScreenPoint(actorBase.position);

            if (screenPos.x > Screen.width - edgeToPixels || screenPos.x < edgeToPixels ||
                screenPos.y > Screen.height - bottomToPixles || screenPos.y < bottomToPixles)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true when any active child is on screen but inside a band 60 pixels wide at the
    /// sides or 120 pixels tall at the top and bottom; points off screen do not count.
    /// </summary>
    public bool EdgeDetect()
    {
        float edgeToPixels = 60;
        float BottomToPixels = 120;
        foreach (Transform actorBase in GetFightGroup().GetComponentInChildren<Transform>())
        {
            if (!actorBase.gameObject.activeSelf)
            {
                continue;
            }
            Vector3 screenPos = Camera.main.WorldToScreenPoint(actorBase.position);

            if (screenPos.x > Screen.width - edgeToPixels && screenPos.x < Screen.width ||
                (screenPos.x > 0 && screenPos.x < edgeToPixels) ||
                (screenPos.y > 0 && screenPos.y < BottomToPixels) ||
                (screenPos.y > Screen.height - BottomToPixels && screenPos.y < Screen.height))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// For each direct child, casts a ray toward the camera and hides any object tagged Build that
    /// it hits, also setting its red channel to 0 and alpha to 0.5. Objects hidden earlier and not
    /// hit again stay in m_lastColliderObject, and after all children are checked they are shown
    /// again with red and alpha restored to 1.
    /// </summary>
    public void CoverDetect()
    {
        foreach (Transform actorBase in GetFightGroup().GetComponentInChildren<Transform>())
        {
            RaycastHit[] hit = Physics.RaycastAll(actorBase.position, Camera.main.transform.position - actorBase.position, Vector3.Distance(actorBase.position, Camera.main.transform.position));

            if (m_currentColliderObject != null)
            {
                for (int i = 0; i < m_currentColliderObject.Count; i++)
                {
                    m_lastColliderObject.Add(m_currentColliderObject[i]);
                }
            }
            m_currentColliderObject.Clear();
            for (int i = 0; i < hit.Length; i++)
            {
                if (hit[i].transform.tag == "Build")
                {
                    m_currentColliderObject.Add(hit[i].transform.gameObject);
                    hit[i].transform.gameObject.SetActive(false);
                    foreach (Renderer mR in hit[i].transform.GetComponentsInChildren<Renderer>())
                    {
                        if (GlobalValue.IsDebug)
                        {
                            GlobalValue.DebugLog("有人挡到了");
                        }
                        mR.material.SetColor("_Color", new Color(0, mR.material.color.g, mR.material.color.b, 0.5f));
                    }
                }
            }
            for (int i = 0; i < m_lastColliderObject.Count; i++)
            {
                for (int j = 0; j < m_currentColliderObject.Count; j++)
                {
                    if (m_currentColliderObject[j] != null)
                    {
                        // An object hit again is nulled in the last list so the final pass does
                        // not show it again.
                        if (m_lastColliderObject[i] == m_currentColliderObject[j])
                        {
                            m_lastColliderObject[i] = null;
                            break;
                        }
                    }
                }
            }
        }
        for (int i = 0; i < m_lastColliderObject.Count; i++)
        {
            if (m_lastColliderObject[i] != null)
            {
                m_lastColliderObject[i].SetActive(true);
                foreach (Renderer mR in m_lastColliderObject[i].GetComponentsInChildren<Renderer>())
                {
                    mR.material.SetColor("_Color", new Color(1, mR.material.color.g, mR.material.color.b, 1));
                }
            }
        }
    }

    /// <summary>
    /// Clamps x to -3.5..3.5 and z to -15..15 from the static constructor and keeps y, so (5, 1,
    /// -20) becomes (3.5, 1, -15).
    /// </summary>
    public static Vector3 MapEdgeDetect(Vector3 toPoint)
    {
        return new Vector3(Mathf.Clamp(toPoint.x, MAP_SIZE_X[0], MAP_SIZE_X[1]), toPoint.y,
                Mathf.Clamp(toPoint.z, MAP_SIZE_Z[0], MAP_SIZE_Z[1]));
    }
    public float GetFightTime()
    {
        return m_fightLeftTime;
    }
    private void SetFightState(FightState state)
    {
        m_fightState = state;
    }
    /// <summary>
    /// Toggles attacker auto mode, but it can only be turned on when isCanAutoFight allows it, and
    /// the result is saved. Example: off and allowed becomes on; on becomes off; off and not
    /// allowed stays off.
    /// </summary>
    public bool SetIsAuto()
    {
        bool oldIsAuto = m_attacker.GetIsAuto();
        m_attacker.SetIsAuto(!(oldIsAuto) && isCanAutoFight);
        SetIsAuto(m_attacker.GetIsAuto() && isCanAutoFight);

        return m_attacker.GetIsAuto();
    }

    public void SetUIAuto()
    {
        fightUI.btnAutoClick(null);
    }

    public void SetIsAuto(bool flag)
    {
        // Saved as 1 or 0 under TEMP_AUTO_SET.
        PlayerPrefs.SetInt("TEMP_AUTO_SET", (flag) ? 1 : 0);
    }

    public bool GetIsAuto()
    {
        // A missing key reads as 0, so auto is off until it has been saved once.
        return (PlayerPrefs.GetInt("TEMP_AUTO_SET") == 1) ? true : false;
    }


    /// <summary>
    /// Returns true only for members of the attacker side; defenders and actors on neither side
    /// both give false.
    /// </summary>
    public bool GetRealSide(ActorBase actor)
    {
        bool isAttacker = false;
        FightSideInfo myInfo = GetSideInfo(true);
        if (myInfo.IsActorIn(actor)) return true;
        FightSideInfo enemyInfo = GetSideInfo(false);
        if (enemyInfo.IsActorIn(actor)) return false;
        return isAttacker;
    }
    private int StarNum()
    {
        // Three stars minus one per attacking hero death, never below one: 0 deaths give 3, 1
        // gives 2, 5 give 1.
        int val = Mathf.Max(3 - this.m_heroDeadCount, 1);
        return val;
    }

    /// <summary>
    /// 技能瞄准区分，地面与英雄瞄准方式的切换
    /// </summary>
    /// <param name="data"></param>
    public void SetSkillSelectLayer(SkillData data)
    {
        // Skills with TargetAI 8 aim at characters; every other value aims at the ground.
        if (data.TargetAI == 8)
        {
            fightUI.Selectelayer = SelectLayer.character;
        }
        else
        {
            fightUI.Selectelayer = SelectLayer.ground;
        }
    }

    /// <summary>
    /// Reflects m_isBlackPause, set by SetAllPause.
    /// </summary>
    public bool IsPause
    {
        get { return m_isBlackPause; }
    }

    public bool isSkillPause
    {
        get
        { return m_isSkillPause; }
    }

    /// <summary>
    /// Storing the result also calls the controller's RealEnd, so this marks the end of the fight,
    /// not just a stored value.
    /// </summary>
    public void SetFightResultInfo(FightResultInfo val)
    {
        m_fightResultInfo = val;
        m_fightController.RealEnd();
    }

    public FightResultInfo GetFightResultInfo()
    {
        return m_fightResultInfo;
    }

    /// <summary>
    /// This and the getters below forward to the current controller, so they need a controller to
    /// have been set through Fight or PrepareFight.
    /// </summary>
    public bool IsNewFightTime()
    {
        return m_fightController.IsNewFightTime();
    }

    public FightController.FightType GetFightType()
    {
        return m_fightController.GetFightType();
    }

    public int GetMapResourceID()
    {
        return m_fightController.GetMapResourceID();
    }


    public bool IsFight()
    {
        return m_isFight;
    }

    public int GetFightProgress()
    {
        return m_fightController.GetFightProgress();
    }

    public FightState CurFightState()
    {
        return m_fightState;
    }

    public bool IsPressSkill
    {
        get
        {
            return FightUI.UsingSkill;
        }
    }

    public LevelData CurLevelData
    {
        get { return m_CurLevelData; }
    }

    public void SetLevelData(LevelData data)
    {
        m_CurLevelData = data;
    }

    public List<MonsterGroupData> CurLevelMonsterGroupData
    {
        get { return m_CurLevelMonsterGroupData; }
    }

    public void SetLevelMonsterGroupData(List<MonsterGroupData> data)
    {
        m_CurLevelMonsterGroupData = data;
    }

    public List<Vector3> DefenderPos
    {
        get { return m_defenderPos; }
    }

    public FightController FightController
    {
        get { return m_fightController; }
    }

    /// <summary>
    /// Setting the count directly sends no change event and does not touch the lit list.
    /// </summary>
    public int UsingBigSkillCount
    {
        set
        {
            m_usingBigSkillCount = value;
        }
        get { return m_usingBigSkillCount; }
    }


    public float GetPlaySpeed()
    {
        return m_playSpeed;
    }

    /// <summary>
    /// Builds a new list of living actors, attackers first, on each call.
    /// </summary>
    public List<ActorBase> GetAll()
    {
        List<ActorBase> list = new List<ActorBase>();
        list.AddRange(GetSideInfo(true).GetAliveActorList());
        list.AddRange(GetSideInfo(false).GetAliveActorList());

        return list;
    }


    /// <summary>
    /// Includes only living actors that have a renderer.
    /// </summary>
    public List<ActorRendererBase> GetALLRendererBase()
    {
        List<ActorRendererBase> list = new List<ActorRendererBase>();
        foreach (var ac in GetAll())
        {
            if (!ac.IsDead() && ac.GetController().GetActorRenderer() != null)
            {
                list.Add(ac.GetController().GetActorRenderer());
            }
        }
        return list;
    }

    public List<ActorBase> GetAttackerList()
    {
        return m_attackerList;
    }

    public List<ActorBase> GetDefenderList()
    {
        return m_defenderList;
    }

    public GameObject GetFightGroup()
    {
        return m_fightActorGroup;
    }

    public GameObject GetHUDPanel()
    {
        return m_HUDPanel;
    }

    /// <summary>
    /// Returns the stored side. If that field is null, a new FightSideInfo is created on each call
    /// and not stored, so changes to it do not carry over to the next call.
    /// </summary>
    public FightSideInfo GetSideInfo(bool isAttacker)
    {
        FightSideInfo info = isAttacker ? m_attacker : m_defender;
        if (info == null)
        {
            info = new FightSideInfo(isAttacker, _fightManager);
        }
        return info;
    }

    /// <summary>
    /// Returns the old map to the pool, then creates the controller's map, or a fixed default map
    /// when there is no controller or its id is 0. Start is called directly on the environment and
    /// render queue components of the new map, then the map is moved to the current stage's offset.
    /// </summary>
    void ChangeMap()
    {
        DespawnMap();
        if (m_fightController != null && m_fightController.GetMapResourceID() != 0)
        {
            m_map = FightGameObjectCreator.CreateFightSceneInFightBack(
                m_fightController.GetMapResourceID());
        }
        else
        {
            m_map = FightGameObjectCreator.CreateFightSceneInFightBack(933001000);
        }
        m_map.GetComponent<EnvironmentSetting>().Start();
        foreach (RenderQueueSetting renderQueueSetting in m_map.GetComponentsInChildren<RenderQueueSetting>())
        {
            renderQueueSetting.Start();
        }
        ChangeMapPos();
    }

    void ChangeMapPos()
    {
        // Index is the current stage, as in NextFight.
        m_map.transform.localPosition = _mapPos[m_fightController.GetFightProgress()];
    }

    public void DespawnMap()
    {
        // Nulling the field makes repeat calls do nothing.
        if (m_map != null)
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_map.transform);
            m_map = null;
        }
    }

    public void ShowLoading(bool show)
    {
        // Without a fight UI it only logs in debug builds and returns.
        if (fightUI == null)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("战斗场景UI为空");
            }
            return;
        }
        fightUI.ShowLoading(show);
    }

    public void ShowUI(bool Show)
    {
        // Does nothing when no fight UI is attached.
        if (fightUI != null)
        {
            if (Show)
                fightUI.ShowSelf();
            else
                fightUI.HideSelf();
        }
    }

    public void DoubleSpeed(bool isDoubleSpeed)
    {
        // When double speed is not allowed, neither the speed nor the saved setting changes.
        if (!isCanDoubleSpeed)
        {
            return;
        }
        // Double speed is 1.4 times, not 2. UpdateByTime scales its frame length by the same
        // value, and ResumeFight restores it.
        m_playSpeed = isDoubleSpeed ? 1.4f : 1.0f;
        UserDefault.getInstance().setBoolForKey("playSpeed", isDoubleSpeed);
        Time.timeScale = m_playSpeed;
    }

    /// <summary>
    /// Sets the map bounds used by MapEdgeDetect and the camera zoom constants before any instance
    /// exists.
    /// </summary>
    static FightSceneManager()
    {
        m_instance = null;
        MAP_SIZE_X = new float[] { -3.5f, 3.5f };
        MAP_SIZE_Z = new float[] { -15f, 15f };
        CAMERA_ZOOM_X = 6f;
        CAMERA_ZOOM_SPEED = 0.2f;
    }
}
