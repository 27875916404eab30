/*
 * Runs a battle scene in Unity. It picks a FightController for the mode (PvE waves, server or
 * client PvP simulation, monster fights, replayed reports) and lets it create actors. It then
 * places those actors into the attacker and defender FightSideInfo objects and drives them through
 * UpdateByTime, which is ticked once Start1 adds the manager to UpdatorManager. The fight moves
 * through FightState values: ReadyToStart sets Doing, and SmallFightEnd sets End when a side has
 * no live actors or the timer runs out; for wave levels, PreloadNextFight and NextFight pass
 * through Interlude into the next wave. GlobalValue.ReportType splits almost every step: Live mode
 * adds camera tweens, UI, coroutine delays and Lua calls, while calculate mode runs synchronously
 * with a fixed step and only records the outcome. Big-skill events darken and pause the scene
 * while the casters keep moving, and a per-actor recount tallies damage and healing per skill.
 */
using DG.Tweening;
using SLua;
using System;
using System.Collections;
using System.Collections.Generic;
using tutorial;
using UnityEngine;

/// <summary>
/// Exposed to Lua through the SLua attribute; Awake hands the instance to the FightManager
/// singleton, and GetInstance finds it in the scene on first use.
/// </summary>
[CustomLuaClass]
public class FightSceneManager : MonoBehaviour, IEventReceiver, IUpdator
{
	/// <summary>
	/// Unknown until ReadyToStart sets Doing; SmallFightEnd and ExitFight set End, PreloadNextFight
	/// sets Interlude between waves, and NextFight, StopFight, InitStuff and Restart put it back to
	/// Unknown.
	/// </summary>
	public enum FightState
	{
		Unknown,
		Doing,
		End,
		Interlude
	}

	/// <summary>
	/// Chosen by FightNormal (ServerPlay in calculate mode, Normal otherwise) and by PlayVideo
	/// (VideoPlay); IsNeadBlack reads it to decide whether a big skill darkens the scene. The field
	/// starts as Unknown.
	/// </summary>
	public enum FightType
	{
		Normal,
		VideoPlay,
		ServerPlay,
		Unknown
	}

	/// <summary>
	/// Stored in m_fr by SmallFightEnd and reset to Unknown by every ReadyToStart.
	/// </summary>
	public enum FightResult
	{
		Unknown,
		Win,
		Lost,
		TimeOut
	}

	/// <summary>
	/// Per-actor damage and healing tally, kept under the actor's Guid in m_RecountDic; each entry
	/// of dataDic collects every hit of one skill with one damage type.
	/// </summary>
	public class RecountData : InstanceObject
	{
		public System.Guid guid;

		public int ID;

		public string Name;

		public bool IsAttacker;

		/// <summary>
		/// The key is a struct, so two keys match when both SkillID and DamageType match; the same
		/// skill dealing two damage types gets two separate entries.
		/// </summary>
		public Dictionary<FightSceneManager.RecountSkillIDContainer, RecountSkillData> dataDic = new Dictionary<FightSceneManager.RecountSkillIDContainer, RecountSkillData>();

		public RecountData(FightManager manager) : base(manager)
		{
		}

		/// <summary>
		/// Merges one hit. An existing key keeps its stored object, adds the amount and crit count,
		/// and takes HighestData from the incoming record, which AddRecountData has already set to
		/// the running maximum. A new key stores the incoming object itself. CastTime rises by one
		/// either way, so hits of 100, 250 and 80 end with data 430, HighestData 250 and CastTime
		/// 3.
		/// </summary>
		public void AddOneData(RecountSkillData data)
		{
			if (this.dataDic.ContainsKey(data.ID))
			{
				this.dataDic[data.ID].HighestData = data.HighestData;
				this.dataDic[data.ID].data += data.data;
				this.dataDic[data.ID].isCrit += data.isCrit;
			}
			else
			{
				this.dataDic[data.ID] = data;
			}
			this.dataDic[data.ID].CastTime++;
		}

		/// <summary>
		/// Builds a one-line summary for one damage type: a header with Name and the first four
		/// characters of the Guid string, then the summed amount and a per-second rate rounded to
		/// two places. Types other than the four handled return the header alone.
		/// </summary>
		public string GetTypeSumDataInDes(SkillEnum.DamageType type)
		{
			string text = string.Concat(new object[]
			{
				"角色ID :",
				this.Name,
				",  识别码:",
				this.guid.ToString()[0],
				this.guid.ToString()[1],
				this.guid.ToString()[2],
				this.guid.ToString()[3],
				","
			});
			float sum = 0f;
			float perSecond = 0f;
			foreach (FightSceneManager.RecountSkillData current in this.dataDic.Values)
			{
				if (current.DamageType == (int)type)
				{
					sum += current.data;
				}
			}
			// The divisor is 300 minus the time left reported by the scene manager; with a sum of
			// 6000 and 240 seconds left, the rate is 6000 / 60 = 100.
			perSecond = sum / (300f - this._manager.FightSceneMgr.GetFightTime());
			if (type == SkillEnum.DamageType.Hurt)
			{
				object obj = text;
				text = string.Concat(new object[]
				{
					obj,
					"        共造成了伤害 :",
					sum,
					" 点.  DPS :",
					(float)System.Math.Round((double)perSecond, 2)
				});
			}
			else if (type == SkillEnum.DamageType.Heal)
			{
				object obj = text;
				text = string.Concat(new object[]
				{
					obj,
					"        共造成了治疗 :",
					sum,
					" 点.  HPS :",
					(float)System.Math.Round((double)perSecond, 2)
				});
			}
			else if (type == SkillEnum.DamageType.GetHurt)
			{
				object obj = text;
				text = string.Concat(new object[]
				{
					obj,
					"        共承受了伤害 :",
					sum,
					" 点.  DPS :",
					(float)System.Math.Round((double)perSecond, 2)
				});
			}
			else if (type == SkillEnum.DamageType.GetHeal)
			{
				object obj = text;
				text = string.Concat(new object[]
				{
					obj,
					"        共被治疗 :",
					sum,
					" 点.  HPS :",
					(float)System.Math.Round((double)perSecond, 2)
				});
			}
			return text;
		}

		/// <summary>
		/// Same filter as GetTypeSumDataInDes, returning only the raw sum; 0 when the actor has no
		/// entry of that type.
		/// </summary>
		public float GetTypeSumData(SkillEnum.DamageType type)
		{
			float sum = 0f;
			foreach (FightSceneManager.RecountSkillData current in this.dataDic.Values)
			{
				if (current.DamageType == (int)type)
				{
					sum += current.data;
				}
			}
			return sum;
		}
	}

	/// <summary>
	/// Key of RecountData.dataDic; default struct equality compares both fields.
	/// </summary>
	public struct RecountSkillIDContainer
	{
		public int SkillID;

		public int DamageType;
	}

	/// <summary>
	/// One skill's tally for one actor, created per hit by Create and merged into an existing entry
	/// by RecountData.AddOneData.
	/// </summary>
	public class RecountSkillData : InstanceObject
	{
		public FightSceneManager.RecountSkillIDContainer ID;

		public string Name;

		public int SkillId;

		public int DamageType;

		/// <summary>
		/// A count of critical hits, not a flag: Create sets 0 or 1, and AddOneData adds these up.
		/// </summary>
		public int isCrit;

		public float data;

		/// <summary>
		/// Largest single amount seen; Create leaves it at 0, and AddRecountData fills it in.
		/// </summary>
		public float HighestData;

		public int CastTime;

		public RecountSkillData() : base(null)
		{
		}

		/// <summary>
		/// Builds a single-hit record with CastTime 0 and HighestData 0; both are filled in when
		/// the record passes through AddRecountData.
		/// </summary>
		public static FightSceneManager.RecountSkillData Create(int skillID, string Name, int damageType, bool iscrit, float causeData)
		{
			FightSceneManager.RecountSkillData recountSkillData = new FightSceneManager.RecountSkillData();
			recountSkillData.SkillId = skillID;
			recountSkillData.DamageType = damageType;
			recountSkillData.data = causeData;
			recountSkillData.Name = Name;
			FightSceneManager.RecountSkillIDContainer iD = new FightSceneManager.RecountSkillIDContainer
			{
				SkillID = skillID,
				DamageType = damageType
			};
			recountSkillData.ID = iD;
			recountSkillData.ID.SkillID = skillID;
			recountSkillData.ID.DamageType = damageType;
			if (iscrit)
			{
				recountSkillData.isCrit++;
			}
			return recountSkillData;
		}
	}

	/// <summary>
	/// Cached by GetInstance after a scene search; Awake does not set it.
	/// </summary>
	private static FightSceneManager m_instance = null;

	private int m_treasure;

	[HideInInspector]
	public bool m_isOpenBattle;

	public bool m_sendGuide;

	public bool m_isEndFight;

	/// <summary>
	/// Effects that SetAllPause, SetSkillPause and SetAllColor walk; StopFight clears the list.
	/// </summary>
	public List<Effect> m_effectList = new List<Effect>();

	private bool m_isBlackPause;

	private bool m_isSkillPause;

	/// <summary>
	/// Seconds remaining, loaded from the controller in InitToBegin and counted down in
	/// UpdateByTime while the state is Doing; below zero, the fight ends as TimeOut.
	/// </summary>
	private float m_fightLeftTime;

	private Effect m_closeup;

	private const float E_INTERLUDE_TARGET_POS_X = 8f;

	private const float E_FIGHT_TIME = 300f;

	private const float E_UPDATE_WIN_COUNT = 30f;

	private const float E_SLASH_MOVE_START_TIME = 10f;

	/// <summary>
	/// Number of big skills in progress; the scene stays dark and skill-paused until this returns
	/// to zero.
	/// </summary>
	private int m_usingBigSkillCount;

	public GameObject m_fightActorGroup;

	public GameObject m_HUDPanel;

	public GameObject m_treasurePanel;

	public GameObject m_fightGroup;

	public GameObject m_fightBack;

	public FightCamera m_fightCamera;

	public GameObject m_fightGroundBlack;

	private FightSceneManager.FightState m_fightState;

	private bool m_isUpdateActor;

	private FightSceneManager.FightResult m_fr;

	/// <summary>
	/// Set from realtimeSinceStartup when a Live fight starts, and to 0 in calculate mode.
	/// </summary>
	private float m_fightStartTime;

	/// <summary>
	/// Raised half a second after a non-final wave win by InterludeWait and cleared by
	/// PreloadNextFight; StartInterlude acts only while it is true.
	/// </summary>
	private bool m_isWaitingInterlude;

	private GameObject m_map;

	private FightResultInfo m_fightResultInfo;

	private FightController m_fightController;

	private FightSideInfo m_attacker = new FightSideInfo(true, null);

	private FightSideInfo m_defender = new FightSideInfo(false, null);

	private FightSceneManager.FightType m_fightType = FightSceneManager.FightType.Unknown;

	private bool m_readyToBeginFight;

	/// <summary>
	/// Actors casting a big skill right now; they stay bright and unpaused while the rest of the
	/// scene is dark.
	/// </summary>
	private List<ActorBase> m_bigLightActorList = new List<ActorBase>();

	/// <summary>
	/// Actor lists the controller fills; InitToBegin sorts them and hands them to the side infos.
	/// </summary>
	private List<ActorBase> m_attackerList = new List<ActorBase>();

	private List<ActorBase> m_defenderList = new List<ActorBase>();

	private bool m_isFight;

	private int m_gold;

	[SerializeField]
	public bool m_playVideoMode;

	public bool m_simulateThouSeed;

	private int m_updateCount;

	/// <summary>
	/// Multiplier applied both to Time.timeScale and to the logic step: 1, or 1.4 when double speed
	/// is on.
	/// </summary>
	public float m_playSpeed = 1f;

	/// <summary>
	/// Same value as the fixed logic step in UpdateByTime, which also uses it, scaled by
	/// m_playSpeed, as the threshold before a step runs.
	/// </summary>
	public const float E_FRAME_TIME = 0.033f;

	/// <summary>
	/// Time accumulated since the last actor update; UpdateByTime subtracts each step from it.
	/// </summary>
	private float m_playTime;

	/// <summary>
	/// Counted down in UpdateByTime only while nothing is paused, and floored at 0.
	/// </summary>
	public float m_bigCountDown;

	/// <summary>
	/// 'Build' objects hidden by the previous and the current CoverDetect pass; comparing the two
	/// lists decides which objects are shown again.
	/// </summary>
	private List<GameObject> m_lastColliderObject = new List<GameObject>();

	private List<GameObject> m_currentColliderObject = new List<GameObject>();

	public List<HeroVo> m_attackersVo;

	public List<HeroVo> m_defendersVo;

	/// <summary>
	/// Passed to BasePveFightController.ResetPlayerID in PrepareFight.
	/// </summary>
	public int[] PlayerCharacterID = new int[]
	{
		101001000,
		101001000,
		101003000
	};

	private List<PropDropItem> m_treasureItemList = new List<PropDropItem>();

	public List<FlyComponent.EffectTramsform> m_effectTransformList = new List<FlyComponent.EffectTramsform>();

	[HideInInspector]
	public bool isPve = true;

	/// <summary>
	/// Map offsets by fight progress, index 0, 1 and 2 for the first three waves; ChangeMapPos
	/// reads it.
	/// </summary>
	private Vector3[] _mapPos = new Vector3[]
	{
		Vector3.zero,
		new Vector3(0f, 0f, -30.1f),
		new Vector3(0f, 0f, -56f)
	};

	private LevelData m_CurLevelData;

	private List<MonsterGroupData> m_CurLevelMonsterGroupData;

	private List<Vector3> m_defenderPos;

	private bool m_isShakeCamera;

	private int m_heroDeadCount;

	public int LevelID = 1;

	private Tweener m_shakeController;

	public uint ServerCharacterCount;

	public uint ServerSkillCount;

	public uint ServerBUFFCount;

	[HideInInspector]
	public BattleReportNew m_battleReport;

	public bool isCalculateWin;

	public int isBossLevel;

	public LuaFunction m_callBack;

	public float m_lastUpdateTime;

	public Camera m_fightUiCamera;

	public Camera m_fight3DCamera;

	public Coroutine m_cameraCoroutine1;

	public Coroutine m_readToStartCoroutine;

	private Tweener m_cameraController;

	public bool IsDistoration;

	public bool IsCancleDistoration;

	/// <summary>
	/// True when the battle report's attacker is the local player; SmallFightEnd uses it to turn
	/// the attacker side's result into the local player's win or loss.
	/// </summary>
	private bool m_isMeAttacker;

	/// <summary>
	/// Camera positions; ReadyToStart puts the camera at index 1 before the opening tween.
	/// </summary>
	private Vector3[] _cameraZoomInPos = new Vector3[]
	{
		new Vector3(8f, 8.5f, -16.5f),
		new Vector3(10f, 11f, -15f)
	};

	private Vector3[] _cameraZoomInPosInvert = new Vector3[0];

	/// <summary>
	/// Euler angles paired with _cameraZoomInPos: ReadyToStart applies index 1 at once, and index 0
	/// is the target of the 2.5 second rotation that follows.
	/// </summary>
	private Vector3[] _cameraZoomInRo = new Vector3[]
	{
		new Vector3(27.5f, -30f, 0f),
		new Vector3(35f, -40f, 0f)
	};

	private Vector3 m_lastUpdateCameraPos = Vector3.zero;

	public int selfPlayerId;

	public FightUI fightUI;

	public bool isCanDoubleSpeed;

	public bool isCanAutoFight;

	public bool m_isEnableRecount;

	/// <summary>
	/// Bounds used by MapEdgeDetect: x within [-3.5, 3.5] and z within [-15, 15].
	/// </summary>
	private static readonly float[] MAP_SIZE_X = new float[]
	{
		-3.5f,
		3.5f
	};

	private static readonly float[] MAP_SIZE_Z = new float[]
	{
		-15f,
		15f
	};

	public bool IsLevelTest;

	public bool IsTestAngry;

	private static readonly float CAMERA_ZOOM_X = 6f;

	private static readonly float CAMERA_ZOOM_SPEED = 0.2f;

	/// <summary>
	/// Recount per actor Guid, filled by AddRecountData and returned as-is by GetRecountDic.
	/// </summary>
	private Dictionary<System.Guid, FightSceneManager.RecountData> m_RecountDic = new Dictionary<System.Guid, FightSceneManager.RecountData>();

	public BattleReportNew m_simulatedReport;

	public FightManager _fightManager;

	/// <summary>
	/// False while SideActorShowButAnimal has made the attacker side leave the scene; SmallFightEnd
	/// brings the side back before showing results.
	/// </summary>
	private bool m_isShowing = true;

	public List<int> StarLevels = new List<int>();

	public List<int> QualityLevels = new List<int>();

	public List<int> Levels = new List<int>();

	/// <summary>
	/// Buffers that UpdateCameraPos clears and refills on each call.
	/// </summary>
	private List<ActorBase> myActor = new List<ActorBase>();

	private List<ActorBase> allActor = new List<ActorBase>();

	public bool inited;

	/// <summary>
	/// Sends FIGHT_GOLD_CHANGE only when the value actually changes; setting the same amount sends
	/// nothing.
	/// </summary>
	public int Gold
	{
		get
		{
			return this.m_gold;
		}
		set
		{
			if (this.m_gold != value)
			{
				this.m_gold = value;
				this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_GOLD_CHANGE);
			}
		}
	}

	/// <summary>
	/// Same pattern as Gold: FIGHT_TREASURE_CHANGE fires only on a real change.
	/// </summary>
	public int Treasure
	{
		get
		{
			return this.m_treasure;
		}
		set
		{
			if (this.m_treasure != value)
			{
				this.m_treasure = value;
				this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_TREASURE_CHANGE);
			}
		}
	}

	/// <summary>
	/// Adds one hit to the actor's tally. Before merging, HighestData on the incoming record is set
	/// to the larger of its amount and the stored maximum, so AddOneData carries the running
	/// maximum forward. A first hit for a Guid creates the RecountData and resolves its display
	/// name from the hero table for attackers or in server and calculate modes, and from the
	/// monster table otherwise.
	/// </summary>
	public void AddRecountData(System.Guid guid, int ID, bool isAttacker, FightSceneManager.RecountSkillData data)
	{
		if (this.m_RecountDic.ContainsKey(guid))
		{
			if (this.m_RecountDic[guid].dataDic.ContainsKey(data.ID))
			{
				// A tie keeps the new amount; either way the result is the maximum of the two.
				data.HighestData = ((this.m_RecountDic[guid].dataDic[data.ID].HighestData <= data.data) ? data.data : this.m_RecountDic[guid].dataDic[data.ID].HighestData);
			}
			else
			{
				data.HighestData = data.data;
			}
			this.m_RecountDic[guid].AddOneData(data);
		}
		else
		{
			FightSceneManager.RecountData recountData = new FightSceneManager.RecountData(this._fightManager);
			recountData.guid = guid;
			recountData.ID = ID;
			recountData.IsAttacker = isAttacker;
			if (isAttacker || GlobalValue.RunMode == GameEnum.RunMode.Server || GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
			{
				HeroData heroDataByID = GameDataManager.GetInstance().GetHeroDataByID(ID);
				recountData.Name = GameDataManager.GetInstance().GetLanguageDescriptionContent(heroDataByID.Name);
			}
			else
			{
				MonsterData monsterDataByID = GameDataManager.GetInstance().GetMonsterDataByID(ID);
				recountData.Name = GameDataManager.GetInstance().GetLanguageDescriptionContent(monsterDataByID.MonsterNameID);
			}
			recountData.AddOneData(data);
			// Runs after AddOneData, but the stored entry is this same object because the new
			// tally had no entries, so the value still lands in the dictionary.
			data.HighestData = data.data;
			this.m_RecountDic[guid] = recountData;
		}
	}

	public Dictionary<System.Guid, FightSceneManager.RecountData> GetRecountDic()
	{
		return this.m_RecountDic;
	}

	/// <summary>
	/// Searches the scene only while nothing is cached; returns null when no instance exists.
	/// </summary>
	public static FightSceneManager GetInstance()
	{
		if (FightSceneManager.m_instance == null)
		{
			FightSceneManager.m_instance = UnityEngine.Object.FindObjectOfType<FightSceneManager>();
		}
		return FightSceneManager.m_instance;
	}

	/// <summary>
	/// Hands this instance to the FightManager singleton and keeps a reference to it; recount stays
	/// off until Fight turns it on for a fight.
	/// </summary>
	private void Awake()
	{
		FightManager.GetInstance(null).FightSceneMgr = this;
		this._fightManager = FightManager.GetInstance(null);
		GlobalValue.RecountMode = GameEnum.GameRecountMode.Off;
	}

	/// <summary>
	/// UpdatorManager outlives the scene, so the manager leaves it with its scene; kept, it would go on ticking the old
	/// fight's actors (a fallen one, removed late, despawned its destroyed body into the pool).
	/// </summary>
	private void OnDestroy()
	{
		UpdatorManager.GetInstance().RemoveUpdator(this);
	}

	/// <summary>
	/// A null manager falls back to the one captured in Awake.
	/// </summary>
	public void InitSideInfo(FightManager manager = null)
	{
		if (manager == null)
		{
			manager = this._fightManager;
		}
		this.m_attacker.SetManager(manager);
		this.m_defender.SetManager(manager);
	}

	/// <summary>
	/// Scene entry point. The replay flag runs the report in m_simulatedReport, the simulation flag
	/// runs a client simulation, and otherwise a PvE level starts. For PvE, event receivers and
	/// updators are registered, and the side infos get their manager before PrepareFight creates
	/// actors.
	/// </summary>
	public void Start1()
	{
		this.inited = true;
		if (this.m_playVideoMode)
		{
			this.VideoFightAccess();
		}
		else if (this.m_simulateThouSeed)
		{
			this.ClientSimulationAccess();
		}
		else
		{
			GlobalValue.GameMode = GameEnum.GameType.Normal;
			GameDataManager.GetInstance().Initialize();
			this._fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_START);
			this._fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_END);
			this._fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ANIMAL_DEAD);
			this._fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_MONSTER_DEAD);
			this._fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_COMPLETE_ALL);
			this._fightManager.EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_DEAD);
			UpdatorManager.GetInstance().AddUpdator(FightVideoPlayManager.GetInstance());
			UpdatorManager.GetInstance().AddUpdator(this);
			this.m_attacker.SetManager(this._fightManager);
			this.m_defender.SetManager(this._fightManager);
			this.PrepareFight();
			// Restores the saved double-speed choice; DoubleSpeed ignores it unless
			// isCanDoubleSpeed is set.
			this.DoubleSpeed(UserDefault.getInstance().getBoolForKey("playSpeed"));
		}
	}

	/// <summary>
	/// Builds the PvE controller for LevelID and starts the fight directly, without going through
	/// Fight. A LevelID with no level data logs an error in debug builds and returns before any
	/// actors are created.
	/// </summary>
	private void PrepareFight()
	{
		this.m_fightController = new BasePveFightController(this._fightManager);
		(this.m_fightController as BasePveFightController).ResetPlayerID(this.PlayerCharacterID);
		this.m_CurLevelData = GameDataManager.GetInstance().GetLevelDataByID(this.LevelID);
		if (this.m_CurLevelData == null)
		{
			if (GlobalValue.IsDebug)
			{
				GlobalValue.DebugError("关卡配置表有误");
			}
			return;
		}
		this.m_CurLevelMonsterGroupData = GameDataManager.GetInstance().GetMonsterGroupDataByGroupID(this.m_CurLevelData.MonsterGroupID);
		this.m_fightController.CreateBeginActors();
		this.m_fightController.PlayBGMusic();
		this.m_isFight = true;
		this.StartFight();
	}

	/// <summary>
	/// Turns server hero records into HeroVo entries appended to vos. Equipment ids with no local
	/// entry are skipped, and skill ids pass through ConvertFZ_ID2CD_ID before use.
	/// </summary>
	public void PlayerInfoInitiate(ref List<HeroVo> vos, List<HeroPropertyCD> playerList)
	{
		foreach (HeroPropertyCD current in playerList)
		{
			HeroVo.HeroLevel level = default(HeroVo.HeroLevel);
			level.Level = current.lv;
			level.Quality = current.layer;
			level.Star = current.star;
			HeroData heroDataByID = GameDataManager.GetInstance().GetHeroDataByID(current.Object);
			List<HeroFightEquipInfo> list = new List<HeroFightEquipInfo>();
			for (int i = 0; i < current.EquipList.Count; i++)
			{
				EquipInfo equipInfo = current.EquipList[i];
				HeroFightEquipInfo heroFightEquipInfoByID = GameDataManager.GetInstance().GetHeroFightEquipInfoByID((int)equipInfo.EquipId);
				if (heroFightEquipInfoByID != null)
				{
					list.Add(heroFightEquipInfoByID);
				}
			}
			List<HeroVo.HeroSkill> list2 = new List<HeroVo.HeroSkill>();
			for (int j = 0; j < current.SkillList.Count; j++)
			{
				SkillInfo skillInfo = current.SkillList[j];
				HeroVo.HeroSkill heroSkill = default(HeroVo.HeroSkill);
				heroSkill.SkillID = GameDataManager.GetInstance().ConvertFZ_ID2CD_ID((int)skillInfo.SkillId);
				heroSkill.SkillLevel = (int)skillInfo.SkillLv;
				list2.Add(heroSkill);
			}
			HeroVo item = new HeroVo(level, heroDataByID, list, list2);
			vos.Add(item);
		}
	}

	/// <summary>
	/// Lighter overload: level, quality and star only, with null equipment and skill lists.
	/// </summary>
	public void PlayerInfoInitiate(ref List<HeroVo> vos, List<HeroInfoCDBattle> playerList)
	{
		foreach (HeroInfoCDBattle current in playerList)
		{
			HeroVo.HeroLevel level = default(HeroVo.HeroLevel);
			level.Level = current.HeroLv;
			level.Quality = current.HeroColor;
			level.Star = current.HeroStar;
			HeroData heroDataByID = GameDataManager.GetInstance().GetHeroDataByID(current.HeroID);
			HeroVo item = new HeroVo(level, heroDataByID, null, null);
			vos.Add(item);
		}
	}

	/// <summary>
	/// Server-side PvP run, with m_isMeAttacker taken from NetCenter's battle report; its steps
	/// match ClientSimulationAccess.
	/// </summary>
	public void ServerSimulationAccess()
	{
		this.m_attacker.SetManager(this._fightManager);
		this.m_defender.SetManager(this._fightManager);
		this.m_fightController = new ServerPvPFightController(this._fightManager);
		this.m_isMeAttacker = (NetCenter.m_battleReport.AtkPLayerID == this.selfPlayerId);
		this.Fight(this.m_fightController);
	}

	public void ClientSimulationAccess()
	{
		this.m_attacker.SetManager(this._fightManager);
		this.m_defender.SetManager(this._fightManager);
		this.m_fightController = new ServerPvPFightController(this._fightManager);
		this.m_isMeAttacker = (NetCenter.m_battleReport.AtkPLayerID == this.selfPlayerId);
		this.Fight(this.m_fightController);
	}

	/// <summary>
	/// Monster fight built from NetCenter's battle report; as in the other simulation entries, the
	/// side managers are set before Fight.
	/// </summary>
	public void MonsterFight()
	{
		this.m_attacker.SetManager(this._fightManager);
		this.m_defender.SetManager(this._fightManager);
		this.m_fightController = new MapMonsterFightController(NetCenter.m_battleReport, this._fightManager);
		this.m_isMeAttacker = (NetCenter.m_battleReport.AtkPLayerID == this.selfPlayerId);
		this.Fight(this.m_fightController);
	}

	/// <summary>
	/// Resets shared state between simulated fights: both sides, both actor lists, the server
	/// counters and the hero value lists.
	/// </summary>
	public void InitSimulation()
	{
		this.GetSideInfo(true).Clear();
		this.GetSideInfo(false).Clear();
		this.GetAttackerList().Clear();
		this.GetDefenderList().Clear();
		this.ServerBUFFCount = 0u;
		this.ServerCharacterCount = 0u;
		this.ServerCharacterCount = 0u;
		this.m_attackersVo = null;
		this.m_defendersVo = null;
	}

	public void FightAccess()
	{
		this.m_attacker.SetManager(this._fightManager);
		this.m_defender.SetManager(this._fightManager);
		this.m_fightController = new BasePveFightController(this._fightManager);
		this.Fight(this.m_fightController);
	}

	public void VideoFightAccess()
	{
		this.m_fightController = new PKFightController(this.m_simulatedReport, this._fightManager);
		this.Fight(this.m_fightController);
	}

	public void MonterVideoAccess()
	{
		this.m_fightController = new MapMonsterVideoFightController(this.m_simulatedReport, this._fightManager);
		this.Fight(this.m_fightController);
	}

	/// <summary>
	/// Common start path: the controller sets up the scene, then GameDataInit runs, then FightStart
	/// runs only if the fight is still on. m_isFight is raised before GameDataInit, so the check
	/// afterwards sees any stop made inside it.
	/// </summary>
	private void Fight(FightController controller)
	{
		// The recount (RecountData per actor) is kept only while it is enabled for the fight.
		GlobalValue.RecountMode = this.m_isEnableRecount ? GameEnum.GameRecountMode.On : GameEnum.GameRecountMode.Off;
		this.m_fightController = controller;
		this.m_heroDeadCount = 0;
		this.m_fightController.FightSceneInit();
		this.m_isFight = true;
		this.m_fightController.GameDataInit();
		// GameDataInit stops the fight where its data is missing (a level id without a row).
		if (this.m_isFight)
		{
			this.m_fightController.FightStart();
		}
	}

	/// <summary>
	/// Tears the scene down to an empty, paused state. It clears sides and lists, destroys effects
	/// under the background (inactive ones included), destroys every actor renderer or effect under
	/// the actor group, and returns the map to the pool. Restart calls it before building the fight
	/// again.
	/// </summary>
	public void InitStuff()
	{
		this.m_fightState = FightSceneManager.FightState.Unknown;
		this.m_heroDeadCount = 0;
		this.m_isUpdateActor = false;
		this.SetAllPause(true);
		this.m_isFight = false;
		this.GetAttackerList().Clear();
		this.GetDefenderList().Clear();
		this.GetSideInfo(true).Clear();
		this.GetSideInfo(false).Clear();
		Effect[] componentsInChildren = this.m_fightBack.GetComponentsInChildren<Effect>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Effect effect = componentsInChildren[i];
			effect.DestroyByOther();
		}
		FightObjectRenderer[] componentsInChildren2 = this.m_fightActorGroup.GetComponentsInChildren<FightObjectRenderer>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			FightObjectRenderer fightObjectRenderer = componentsInChildren2[j];
			if (fightObjectRenderer is ActorRendererBase)
			{
				ActorRendererBase actorRendererBase = fightObjectRenderer as ActorRendererBase;
				actorRendererBase.DestorByOhter();
			}
			else if (fightObjectRenderer is Effect)
			{
				Effect effect2 = fightObjectRenderer as Effect;
				effect2.DestroyByOther();
			}
		}
		if (this.m_map != null)
		{
			ResourcePoolManager.GetInstance().DespawnResource(this.m_map.transform);
			this.m_map = null;
		}
	}

	/// <summary>
	/// Does nothing unless m_isFight is set; the map is loaded only in Live mode.
	/// </summary>
	public void StartFight()
	{
		if (this.IsFight())
		{
			this.FightNormal(this.GetAttackerList(), this.GetDefenderList());
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
			{
				this.ChangeMap();
			}
		}
	}

	/// <summary>
	/// Replay start: PlayVideo sets up the actors from the report, then the map is loaded whatever
	/// the report mode.
	/// </summary>
	public void StartVideoFight()
	{
		this.PlayVideo();
		this.ChangeMap();
	}

	/// <summary>
	/// Only PKFightController and MapMonsterVideoFightController reports are fed to
	/// FightVideoPlayManager; with any other controller, InitToBegin runs with no report loaded.
	/// </summary>
	private void PlayVideo()
	{
		this.m_fightType = FightSceneManager.FightType.VideoPlay;
		if (this.m_fightController is PKFightController)
		{
			FightVideoPlayManager.GetInstance().VideoReportInit((this.m_fightController as PKFightController).BattleReport, this.GetAttackerList(), this.GetDefenderList(), false);
		}
		else if (this.m_fightController is MapMonsterVideoFightController)
		{
			FightVideoPlayManager.GetInstance().VideoReportInit((this.m_fightController as MapMonsterVideoFightController).BattleReport, this.GetAttackerList(), this.GetDefenderList(), false);
		}
		this.InitToBegin(this.GetAttackerList(), this.GetDefenderList());
		if (GlobalValue.IsDebug)
		{
			GlobalValue.DebugLog("PlayVideo");
		}
	}

	/// <summary>
	/// Marks the fight as ServerPlay in calculate mode and Normal otherwise, then places the actors
	/// and sends FIGHT_START with the attacker hero count.
	/// </summary>
	public void FightNormal(List<ActorBase> attackers, List<ActorBase> defenders)
	{
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
		{
			this.m_fightType = FightSceneManager.FightType.ServerPlay;
		}
		else
		{
			this.m_fightType = FightSceneManager.FightType.Normal;
		}
		this.InitToBegin(attackers, defenders);
		this.SendStartEvent();
	}

	/// <summary>
	/// Places both sides for a new fight or wave. Sorting by position sequence with ServerID as the
	/// tie-break fixes the order whatever the input order, since List.Sort is not stable. Defenders
	/// are sorted only in PvP, while PvE resets the defender position list. Stats, HP and MP are
	/// initialised after the actors join their sides, and the timer is reloaded from the
	/// controller. Calculate mode moves straight on to ReadyToStart; Live mode does not call it
	/// here.
	/// </summary>
	private void InitToBegin(List<ActorBase> attackers, List<ActorBase> defenders)
	{
		if (this.GetFightType() == FightController.FightType.PVE)
		{
			this.InitMonsterPos();
		}
		else if (this.GetFightType() == FightController.FightType.PVP && defenders.Count > 1)
		{
			defenders.Sort(delegate(ActorBase a, ActorBase b)
			{
				int num = a.GetConfigData().GetPositionSequence().CompareTo(b.GetConfigData().GetPositionSequence());
				if (num == 0)
				{
					return a.ServerID.CompareTo(b.ServerID);
				}
				return num;
			});
		}
		if (attackers.Count > 1)
		{
			attackers.Sort(delegate(ActorBase a, ActorBase b)
			{
				int num = a.GetConfigData().GetPositionSequence().CompareTo(b.GetConfigData().GetPositionSequence());
				if (num == 0)
				{
					return a.ServerID.CompareTo(b.ServerID);
				}
				return num;
			});
		}
		this.GetSideInfo(true).AddActorAndInit(attackers);
		this.GetSideInfo(false).AddActorAndInit(defenders);
		this.m_fightController.InitBeginActorsOriginalProperty();
		this.m_fightController.InitBeginActorsHPAndMP();
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			// UI buttons are created only for the attacker's non-summon actors.
			List<ActorBase> list = new List<ActorBase>();
			foreach (ActorBase current in attackers)
			{
				if (!current.IsVideoType(ActorType.Summon))
				{
					list.Add(current);
				}
			}
			this.fightUI.InitBtn(list);
		}
		this.m_fightLeftTime = this.m_fightController.GetFightTime();
		this.GetSideInfo(true).SetActorToStartPos();
		this.GetSideInfo(false).SetActorToStartPos();
		// The Lua callback runs only in Live mode, after the actors are at their start positions.
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live && this.m_callBack != null)
		{
			this.m_callBack.call(new object[0]);
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
		{
			this.ReadyToStart();
		}
	}

	/// <summary>
	/// Only resets the list; nothing here fills it.
	/// </summary>
	private void InitMonsterPos()
	{
		this.m_defenderPos = new List<Vector3>();
	}

	public void LuaReadToStart()
	{
		this.ReadyToStart();
	}

	/// <summary>
	/// Starts the actual fighting. In Live mode the camera snaps to the close-up with field of view
	/// 36, then after 0.5 s it tweens for 2.5 s toward UpdateCameraPos while the controller's
	/// opening runs. A separate 2.5 s timer started at the same moment applies passive skills,
	/// records the start time and switches to Doing. Calculate mode does all of that at once and
	/// starts the handler's simulation. Either way the result is reset to Unknown immediately,
	/// before any Live delay ends.
	/// </summary>
	private void ReadyToStart()
	{
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			this.ShowLoading(false);
			// A pending camera opening from an earlier call is cancelled, so two cannot run at
			// once.
			if (this.m_cameraCoroutine1 != null)
			{
				base.StopCoroutine(this.m_cameraCoroutine1);
				this.m_cameraCoroutine1 = null;
			}
			UnityEngine.Camera.main.transform.localPosition = this._cameraZoomInPos[1];
			UnityEngine.Camera.main.transform.localRotation = Quaternion.Euler(this._cameraZoomInRo[1]);
			UnityEngine.Camera.main.fieldOfView = 36f;
			this.m_cameraCoroutine1 = base.StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(delegate()
			{
				UnityEngine.Camera.main.transform.DOMove(this.UpdateCameraPos(false), 2.5f, false);
				UnityEngine.Camera.main.transform.DORotate(this._cameraZoomInRo[0], 2.5f, RotateMode.Fast);
				this.m_fightController.FightOpenningFunc();
			}, 0.5f));
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			// The progress bar total is GetStepAmount() + 1, so a level whose StepAmount is 3
			// shows 3 steps.
			this.fightUI.UpdateFightProgress(this.m_fightController.GetFightProgress(), this.GetStepAmount() + 1);
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			if (this.m_readToStartCoroutine != null)
			{
				base.StopCoroutine(this.m_readToStartCoroutine);
				this.m_readToStartCoroutine = null;
			}
			this.m_readToStartCoroutine = base.StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(delegate
			{
				this.m_fightController.InitBeginActorsUsePassiveSkill();
				this.m_fightStartTime = Time.realtimeSinceStartup;
				this.m_isUpdateActor = true;
				this.SetFightState(FightSceneManager.FightState.Doing);
				if (this.m_fightType == FightSceneManager.FightType.VideoPlay)
				{
					FightVideoPlayManager.GetInstance().StartVideo();
				}
				this.m_isFight = true;
			}, 2.5f));
		}
		else
		{
			this.m_fightStartTime = 0f;
			this.m_isUpdateActor = true;
			this.m_fightController.InitBeginActorsUsePassiveSkill();
			this.SetFightState(FightSceneManager.FightState.Doing);
			this.m_isFight = true;
			this.m_isEndFight = false;
			this._fightManager.Handler.SimulateStart();
		}
		this.m_fr = FightSceneManager.FightResult.Unknown;
	}

	/// <summary>
	/// Stops actors and empties sides and lists. Both pending coroutines are cancelled, because the
	/// delayed start in ReadyToStart would otherwise set Doing and m_isFight again after the stop.
	/// </summary>
	public void StopFight()
	{
		this.m_isUpdateActor = false;
		this.m_isFight = false;
		this.m_fightState = FightSceneManager.FightState.Unknown;
		this.GetAttackerList().Clear();
		this.GetDefenderList().Clear();
		this.GetSideInfo(true).Clear();
		this.GetSideInfo(false).Clear();
		this.m_effectList.Clear();
		if (this.m_cameraCoroutine1 != null)
		{
			base.StopCoroutine(this.m_cameraCoroutine1);
			this.m_cameraCoroutine1 = null;
		}
		if (this.m_readToStartCoroutine != null)
		{
			base.StopCoroutine(this.m_readToStartCoroutine);
			this.m_readToStartCoroutine = null;
		}
	}

	/// <summary>
	/// Shows loading and cancels pending starts. After 1 s it rebuilds with the same controller:
	/// InitStuff (which pauses everything), then unpause, Fight and ReadyToStart.
	/// </summary>
	public void Restart()
	{
		this.fightUI.GridResetValue();
		this.fightUI.ShowLoading(true);
		this.fightUI._ArrowTips.SetActive(false);
		this.m_fightState = FightSceneManager.FightState.Unknown;
		if (this.m_cameraCoroutine1 != null)
		{
			base.StopCoroutine(this.m_cameraCoroutine1);
			this.m_cameraCoroutine1 = null;
		}
		if (this.m_readToStartCoroutine != null)
		{
			base.StopCoroutine(this.m_readToStartCoroutine);
			this.m_readToStartCoroutine = null;
		}
		base.StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(delegate
		{
			this.InitStuff();
			this.SetAllPause(false);
			this.Fight(this.m_fightController);
			this.ReadyToStart();
		}, 1f));
	}

	/// <summary>
	/// Resets visuals and per-fight flags without touching the actor lists, and restores
	/// Time.timeScale to the play speed through ResumeFight.
	/// </summary>
	public void Clear()
	{
		this.SetAllColor(false);
		this.m_isWaitingInterlude = false;
		this.GetSideInfo(true).Clear();
		this.GetSideInfo(false).Clear();
		this.m_isUpdateActor = false;
		this.m_isBlackPause = false;
		this.DespawnMap();
		this.DespawnEffect();
		this.m_bigLightActorList.Clear();
		this.m_usingBigSkillCount = 0;
		this.ResumeFight();
	}

	/// <summary>
	/// Ends the state, clears the scene, and stops the video player for CVC fights; by the second
	/// DespawnMap the map is already gone after Clear.
	/// </summary>
	public void ExitFight()
	{
		this.SetFightState(FightSceneManager.FightState.End);
		this.Clear();
		if (this.m_fightController.GetFightType() == FightController.FightType.CVC)
		{
			FightVideoPlayManager.GetInstance().EndVideo();
		}
		this.DespawnMap();
	}

	/// <summary>
	/// Cuts a running fight short: pauses everyone, cancels pending starts, stops updates and the
	/// video, then reports isCalculateWin, the value SmallFightEnd stores in calculate mode, to Lua
	/// as the PvP outcome.
	/// </summary>
	public void SkipFight()
	{
		this.SetAllPause(true);
		if (this.m_cameraCoroutine1 != null)
		{
			base.StopCoroutine(this.m_cameraCoroutine1);
			this.m_cameraCoroutine1 = null;
		}
		if (this.m_readToStartCoroutine != null)
		{
			base.StopCoroutine(this.m_readToStartCoroutine);
			this.m_readToStartCoroutine = null;
		}
		this.m_isUpdateActor = false;
		FightVideoPlayManager.GetInstance().EndVideo();
		CsharpCallLuaMgr.instance.CallPVPend(this.isCalculateWin);
	}

	/// <summary>
	/// Destroys only active effects under the fight group, since GetComponentsInChildren is called
	/// without includeInactive.
	/// </summary>
	private void DespawnEffect()
	{
		Effect[] componentsInChildren = this.m_fightGroup.GetComponentsInChildren<Effect>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Effect effect = componentsInChildren[i];
			effect.DestroyByOther();
		}
	}

	public void ResetAnimalWaitTime(bool isAttacker)
	{
		this.GetSideInfo(isAttacker).ResetAnimalWaitTime();
	}

	/// <summary>
	/// Pauses or resumes both sides and every tracked effect. The flag set here is what IsPause
	/// returns, which blocks camera moves and the big-skill countdown.
	/// </summary>
	public void SetAllPause(bool pause)
	{
		this.GetSideInfo(true).SetPause(pause);
		this.GetSideInfo(false).SetPause(pause);
		foreach (Effect current in this.m_effectList)
		{
			if (pause)
			{
				current.Pause();
			}
			else
			{
				current.Resume();
			}
		}
		this.m_isBlackPause = pause;
	}

	/// <summary>
	/// During a big skill the attacker side gets SetSkillPause with the casting actor, while the
	/// defender side is paused outright. Live mode pauses the tracked effects and logs any
	/// exception in debug builds; other modes pause the movement of flying effect transforms
	/// instead.
	/// </summary>
	public void SetSkillPause(bool pause, ActorBase actor)
	{
		this.GetSideInfo(true).SetSkillPause(pause, actor);
		this.GetSideInfo(false).SetPause(pause);
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			try
			{
				foreach (Effect current in this.m_effectList)
				{
					if (pause)
					{
						current.Pause();
					}
					else
					{
						current.Resume();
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
			foreach (FlyComponent.EffectTramsform current2 in this.m_effectTransformList)
			{
				if (pause)
				{
					current2.PauseMove();
				}
				else
				{
					current2.ResumeMove();
				}
			}
		}
		this.m_isSkillPause = pause;
	}

	/// <summary>
	/// A time scale of 0 also halts actor logic, because UpdateByTime skips actor steps unless
	/// Time.timeScale is above zero.
	/// </summary>
	public void PauseFight()
	{
		Time.timeScale = 0f;
	}

	public void ResumeFight()
	{
		Time.timeScale = this.m_playSpeed;
	}

	/// <summary>
	/// Adds the distortion component to the main camera on first use, or reinitialises the existing
	/// one.
	/// </summary>
	public void DoHeatDistoration()
	{
		if (UnityEngine.Camera.main.gameObject.GetComponent<HeatDistortion>() == null)
		{
			UnityEngine.Camera.main.gameObject.AddComponent<HeatDistortion>();
		}
		else
		{
			UnityEngine.Camera.main.gameObject.GetComponent<HeatDistortion>().InitDistortion();
		}
	}

	public void ShackCamera(float time)
	{
		this.m_fightCamera.Shack(time);
	}

	/// <summary>
	/// Requires the component on the main camera, which DoHeatDistoration adds.
	/// </summary>
	public void RemoveHeatDistoration()
	{
		UnityEngine.Camera.main.gameObject.GetComponent<HeatDistortion>().isDistortion = false;
	}

	/// <summary>
	/// Skipped in calculate mode. A running shake is killed first, so only one drives the camera,
	/// and while it runs m_isShakeCamera keeps UpdateCameraPos from starting a move tween.
	/// DOShakePosition gets randomness 90, no snapping and fade-out on.
	/// </summary>
	public void DoShakeScreen(float shaketime, Vector2 ShakeStrength, int ShakeVirto)
	{
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
		{
			return;
		}
		if (this.m_shakeController != null)
		{
			this.m_shakeController.Kill(false);
			this.m_shakeController = null;
		}
		this.m_isShakeCamera = true;
		this.m_shakeController = UnityEngine.Camera.main.transform.DOShakePosition(shaketime, new Vector3(ShakeStrength.x, ShakeStrength.y), ShakeVirto, 90f, false, true);
		this.m_shakeController.OnComplete(delegate
		{
			this.m_isShakeCamera = false;
			this.m_shakeController = null;
		});
	}

	/// <summary>
	/// Blocks camera moves during pauses or after the fight ends. It also ignores targets within
	/// 0.5 units of the current position, so UpdateCameraPos does not kill and restart its tween
	/// for tiny changes.
	/// </summary>
	public bool CanCameraMove(Vector3 goVec)
	{
		return !this.isSkillPause && !this.IsPause && this.CurFightState() != FightSceneManager.FightState.End && Vector3.Distance(goVec, UnityEngine.Camera.main.transform.position) > 0.5f;
	}

	/// <summary>
	/// Works out where the camera should be from the living non-summon actors and, when isMove is
	/// set, tweens it there. The camera follows the friendly actor with the highest z: x = 8 +
	/// 0.53333336 × its x, y = 8.5, and z = its z − 15. It is pulled back further by however much
	/// the spread from that actor to the lowest-z actor of either side exceeds 6, which also widens
	/// the field of view from 36. Battles other than HeroBattle return zero, and with no living
	/// attacker the camera's current position comes back.
	/// </summary>
	public Vector3 UpdateCameraPos(bool isMove = true)
	{
		Vector3 result = Vector3.zero;
		if (GlobalValue.BattleType != GameEnum.BattleType.HeroBattle)
		{
			return result;
		}
		Camera camera = this.m_fight3DCamera;
		this.myActor.Clear();
		this.allActor.Clear();
		bool allAttackersDead = true;
		for (int i = 0; i < this.m_attacker.GetActorList().Count; i++)
		{
			if (!this.m_attacker.GetActorList()[i].IsDead())
			{
				allAttackersDead = false;
				break;
			}
		}
		if (allAttackersDead)
		{
			return this.m_fight3DCamera.transform.position;
		}
		for (int j = 0; j < this.m_attacker.GetActorList().Count; j++)
		{
			ActorBase actorBase = this.m_attacker.GetActorList()[j];
			if (!actorBase.IsDead() && !actorBase.IsActorType(ActorType.Summon) && !actorBase.IsVideoType(ActorType.Summon))
			{
				this.myActor.Add(actorBase);
				this.allActor.Add(actorBase);
			}
		}
		for (int k = 0; k < this.m_defender.GetActorList().Count; k++)
		{
			ActorBase actorBase2 = this.m_defender.GetActorList()[k];
			if (!actorBase2.IsDead() && !actorBase2.IsActorType(ActorType.Summon) && !actorBase2.IsVideoType(ActorType.Summon))
			{
				this.allActor.Add(actorBase2);
			}
		}
		if (this.myActor.Count < 1 && this.m_fight3DCamera)
		{
			return this.m_fight3DCamera.transform.position;
		}
		this.myActor.Sort((ActorBase a, ActorBase b) => a.GetPosition().z.CompareTo(b.GetPosition().z));
		this.allActor.Sort((ActorBase a, ActorBase b) => a.GetPosition().z.CompareTo(b.GetPosition().z));
		// Example: with the front friendly at x 3, z 2 and the rearmost actor at z −10, the spread
		// is 12 and the excess 6, giving a target of (9.6, 8.5, −19) and a field of view of 42.
		result.x = 8f + 0.53333336f * this.myActor[this.myActor.Count - 1].GetPosition().x;
		result.y = 8.5f;
		float spread = this.myActor[this.myActor.Count - 1].GetPosition().z - this.allActor[0].GetPosition().z;
		result.z = this.myActor[this.myActor.Count - 1].GetPosition().z - 15f - Mathf.Max(spread - 6f, 0f);
		float filedOfView = 36f + Mathf.Max(spread - 6f, 0f);
		if (isMove && this.CanCameraMove(result) && !this.m_isShakeCamera)
		{
			if (this.m_cameraController != null)
			{
				this.m_cameraController.Kill(false);
				this.m_cameraController = null;
			}
			// Duration is distance / 1.5, a constant 1.5 units per second with linear easing; any
			// earlier move tween is killed first.
			this.m_cameraController = camera.transform.DOMove(result, Vector3.Distance(camera.transform.position, result) / 1.5f, false);
			this.m_cameraController.SetEase(Ease.Linear);
			float oldDistance = Vector3.Distance(camera.transform.position, result);
			this.m_cameraController.OnUpdate(delegate
			{
				// Field of view moves toward the target by the fraction of the distance already
				// covered, reaching it when the camera arrives.
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, filedOfView, Mathf.Min(1f - Vector3.Distance(camera.transform.position, result) / oldDistance, 1f));
			});
		}
		return result;
	}

	/// <summary>
	/// Per-tick driver. Actor logic advances in steps: time accumulates in m_playTime until it
	/// reaches 0.033 × m_playSpeed, then both sides update once. After that the fight state is
	/// checked for win, loss, timeout and the interlude hand-off.
	/// </summary>
	public void UpdateByTime(float time)
	{
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate && this.m_fightState == FightSceneManager.FightState.End)
		{
			this.m_isEndFight = true;
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
		{
			this.UpdateTweener(time);
		}
		// Actors advance only while updates are enabled and PauseFight has not frozen time.
		if (this.m_isUpdateActor && Time.timeScale > 0f)
		{
			this.m_playTime += time;
			if (this.m_playTime >= 0.033f * this.m_playSpeed)
			{
				// PvP and calculate runs use the fixed step 0.033 × m_playSpeed; other fights use
				// the tick time × m_playSpeed. At speed 1.4 the threshold is 0.0462 s, and a 0.05
				// s tick gives a Live PvE step of 0.07.
				float deltaTime = (this.GetFightType() != FightController.FightType.PVP && GlobalValue.ReportType != GameEnum.ReportCalulate.OnCalculate) ? (time * this.m_playSpeed) : (0.033f * this.m_playSpeed);
				this.GetSideInfo(true).Update(deltaTime, this.IsFighting());
				this.GetSideInfo(false).Update(deltaTime, this.IsFighting());
				// Leftover time carries into the next tick, floored at 0 when the step was larger
				// than the accumulated time.
				this.m_playTime = Mathf.Max(this.m_playTime - deltaTime, 0f);
				if (!this.m_isBlackPause && !this.isSkillPause && !this.IsPause)
				{
					this.m_bigCountDown = Mathf.Max(this.m_bigCountDown - deltaTime, 0f);
				}
			}
		}
		// Dead actors keep updating even while live actors are paused or stopped.
		this.GetSideInfo(true).DeadUpdate(time);
		this.GetSideInfo(false).DeadUpdate(time);
		if (this.m_fightState == FightSceneManager.FightState.Doing)
		{
			this.m_updateCount++;
			// The timer is reduced by the tick time as passed in, not by the scaled step.
			this.m_fightLeftTime -= time;
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
			{
				this.UpdateCameraPos(true);
			}
			// m_updateCount rises once per Doing tick, so the live-count check runs every 31st
			// tick. An attacker wipe is checked first and takes precedence over a defender wipe.
			if (this.m_updateCount > 30f)
			{
				this.m_updateCount = 0;
				int attackerLiveCount = this.GetSideInfo(true).GetLiveCount();
				if (attackerLiveCount == 0)
				{
					this.SmallFightEnd(FightSceneManager.FightResult.Lost);
				}
				else
				{
					int defenderLiveCount = this.GetSideInfo(false).GetLiveCount();
					if (defenderLiveCount == 0)
					{
						this.SmallFightEnd(FightSceneManager.FightResult.Win);
					}
				}
			}
			// The timeout applies only if no win or loss has been recorded in this update.
			if (this.m_fightState == FightSceneManager.FightState.Doing && this.m_fightLeftTime < 0f)
			{
				this.SmallFightEnd(FightSceneManager.FightResult.TimeOut);
			}
		}
		// In calculate mode the interlude starts from the tick loop as soon as the waiting flag is
		// up.
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate && this.m_isWaitingInterlude)
		{
			this.StartInterlude();
		}
		// Calculate mode moves to the next wave on the first Interlude tick. Live mode waits until
		// every living hero has crossed the line in CheckIsAllHeroesInterluded, then drops the
		// doubled time scale back to the play speed.
		if (this.m_fightState == FightSceneManager.FightState.Interlude)
		{
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
			{
				this.NextFight();
			}
			else if (this.CheckIsAllHeroesInterluded())
			{
				Time.timeScale = this.m_playSpeed;
				this.NextFight();
			}
		}
	}

	/// <summary>
	/// Calculate-mode driver for the actors' server logic and the flying effect transforms, given
	/// the tick time.
	/// </summary>
	private void UpdateTweener(float deltaTime)
	{
		if (this.GetAttackerList().Count > 0)
		{
			for (int i = 0; i < this.GetAttackerList().Count; i++)
			{
				this.GetAttackerList()[i].GetController().UpdateServerLogic(deltaTime);
			}
		}
		if (this.GetDefenderList().Count > 0)
		{
			for (int j = 0; j < this.GetDefenderList().Count; j++)
			{
				this.GetDefenderList()[j].GetController().UpdateServerLogic(deltaTime);
			}
		}
		for (int k = 0; k < this.m_effectTransformList.Count; k++)
		{
			this.m_effectTransformList[k].Update(deltaTime);
		}
	}

	/// <summary>
	/// Begins the walk between waves, only while the waiting flag is up. Attackers recover HP and
	/// MP, FIGHT_INTERLUDING is sent, each living attacker's effects are removed, and heroes run 50
	/// units forward at 1.5 × move speed. Time runs at double the play speed until UpdateByTime
	/// restores it, and dropped treasure flies off. In Live mode PreloadNextFight clears the flag
	/// right away, so repeat calls do nothing.
	/// </summary>
	public void StartInterlude()
	{
		if (this.m_isWaitingInterlude)
		{
			this.RecoveryAttackerHPAnger();
			this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_INTERLUDING, new GameEvent());
			foreach (ActorBase current in this.m_attacker.GetActorList())
			{
				if (!current.IsDead())
				{
					current.RefreshAiUpdateCount();
					current.GetController().GetActorRenderer().RemoveAllEffectResource(false);
					if (current.IsActorType(ActorType.Hero))
					{
						current.MoveBySpeed(current.GetPosition() + 50f * Vector3.forward, (float)current.GetConfigData().GetMoveSpeed() * 1.5f, true);
					}
				}
			}
			Time.timeScale = this.m_playSpeed * 2f;
			this.FlyTreasure();
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
			{
				base.StartCoroutine(this.PreloadNextFight());
			}
		}
	}

	/// <summary>
	/// The line runs from x −7.56 to 7.56 at z 5.25. Dead actors and non-heroes are ignored, so
	/// with no living hero the result is true.
	/// </summary>
	private bool CheckIsAllHeroesInterluded()
	{
		bool result = true;
		Vector3 lineStart = new Vector3(-7.56f, 0f, 5.25f);
		Vector3 lineEnd = new Vector3(7.56f, 0f, 5.25f);
		foreach (ActorBase current in this.m_attacker.GetActorList())
		{
			if (!current.IsDead() && current.IsActorType(ActorType.Hero) && !current.GetController().IsCrossLine(lineStart, lineEnd))
			{
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Only living heroes recover. The HUD shows HPRecover truncated to an int, and only when that
	/// value is above 0.
	/// </summary>
	private void RecoveryAttackerHPAnger()
	{
		foreach (Hero current in this.m_attacker.GetHeroList())
		{
			if (!current.IsDead())
			{
				current.RecoveryHP();
				current.ChangeMP(current.GetActorProperty().MPRecover, true);
				int recover = (int)current.GetActorProperty().HPRecover;
				if (recover > 0)
				{
					current.AddHUDText(recover, FightHUDText.Type.NormalHeal);
				}
			}
		}
	}

	/// <summary>
	/// Settles the end of one wave or of the whole fight. Loss and timeout always end for real; a
	/// win ends for real only when the controller says so, otherwise another wave follows. Outside
	/// open-battle mode, a real end records the result and sends FIGHT_END. In Live mode it then
	/// reports to Lua: PvE with the StarNum rating, PvP with whether the local player won.
	/// Calculate runs only store isCalculateWin and stop updating.
	/// </summary>
	private void SmallFightEnd(FightSceneManager.FightResult fr)
	{
		this.m_fr = fr;
		this.m_isFight = false;
		bool isRealEnd = true;
		if (this.m_fr == FightSceneManager.FightResult.Win)
		{
			isRealEnd = this.m_fightController.IsRealEndWhenSmallFightWin();
		}
		this.SetFightState(FightSceneManager.FightState.End);
		if (isRealEnd)
		{
			AudioMgr.Instance.StopBGMusicFade();
			if (this.m_isOpenBattle)
			{
				CsharpCallLuaMgr.instance.Call("CallOpenBattleFightEnd", null, null);
			}
			else
			{
				if (!this.m_isShowing)
				{
					this.SideActorShowButAnimal(true, true);
				}
				FightResultInfo fightResultInfo = new FightResultInfo();
				fightResultInfo.SetFightResult(this.m_fr);
				this.SetFightResultInfo(fightResultInfo);
				GameEvent gameEvent = new GameEvent();
				gameEvent.AddParamData(this.m_fr);
				this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_END, gameEvent);
				if (this.m_fr == FightSceneManager.FightResult.Win)
				{
					this.ActorListWin(this.m_attacker.GetActorList());
					CsharpCallLuaMgr.instance.CallPVE(4);
					if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
					{
						this.fightUI.ShowWin(true, "赢了,你是最棒的!");
						base.StartCoroutine(this.EndFlyTreasure());
						ResourcePoolManager.GetInstance().SetIsClearTime(true);
						if (this.isPve)
						{
							CsharpCallLuaMgr.instance.CallLuaFun("EventRecordManager.GetInstance():CSRecordDLogCostumEvent(WholeDefine.DlogUrlType.About2QuitHeroFight, " + this.LevelID.ToString() + ",\"0\",\"\")");
							CsharpCallLuaMgr.instance.CallPVEend(true, this.StarNum());
						}
						else
						{
							// A win here means the attacker side won, so it counts as the local
							// player's win only when m_isMeAttacker is set.
							CsharpCallLuaMgr.instance.CallPVPend(this.m_isMeAttacker);
						}
						Time.timeScale = 1f;
					}
					else
					{
						// Calculate mode: an attacker victory is the local player's win exactly
						// when they attacked.
						this.isCalculateWin = this.m_isMeAttacker;
					}
				}
				else if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
				{
					this.fightUI.LoseHideHeroitem();
					this.ClearAttacker(false);
					ResourcePoolManager.GetInstance().SetIsClearTime(true);
					if (this.isPve)
					{
						CsharpCallLuaMgr.instance.CallLuaFun("EventRecordManager.GetInstance():CSRecordDLogCostumEvent(WholeDefine.DlogUrlType.About2QuitHeroFight, " + this.LevelID.ToString() + ",\"0\",\"\")");
						CsharpCallLuaMgr.instance.CallPVEend(false, this.StarNum());
					}
					else
					{
						// The defender side won, so the local player wins only as defender.
						CsharpCallLuaMgr.instance.CallPVPend(!this.m_isMeAttacker);
					}
					Time.timeScale = 1f;
				}
				else
				{
					this.m_isUpdateActor = false;
					this.m_isEndFight = true;
					this.isCalculateWin = !this.m_isMeAttacker;
					if (GlobalValue.IsDebug)
					{
						GlobalValue.DebugLog("Frame:" + this._fightManager.Handler.FrameCount + ",战斗结束");
					}
				}
			}
		}
		else if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			// A Live win with more waves to go: non-hero attackers are removed and heroes reset
			// for the next wave, the UI learns whether auto mode is on, and actors stop until the
			// interlude; InterludeWait raises the waiting flag after 0.5 s.
			this.ClearAttacker(true);
			GameEvent waitingEvent = new GameEvent();
			waitingEvent.AddParamData(this.GetSideInfo(true).GetIsAuto());
			this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_WAITING_INTERLUDE, waitingEvent);
			this.m_isUpdateActor = false;
			base.StartCoroutine(this.InterludeWait());
		}
		else
		{
			// Outside Live mode, a wave win that is not final still ends the run here.
			this.m_fightController.RealEnd();
			this.ClearAttacker(false);
			this.m_isUpdateActor = false;
			this.m_isEndFight = true;
			if (GlobalValue.IsDebug)
			{
				GlobalValue.DebugLog("Frame:" + this._fightManager.Handler.FrameCount + ",战斗结束");
			}
		}
	}

	/// <summary>
	/// Half-second pause before StartInterlude is allowed to act.
	/// </summary>
	private IEnumerator InterludeWait()
	{
		yield return new WaitForSeconds(0.5f);
		this.m_isWaitingInterlude = true;
		yield break;
	}

	/// <summary>
	/// Treasure flies 2.5 s after the win screen appears.
	/// </summary>
	private IEnumerator EndFlyTreasure()
	{
		yield return new WaitForSeconds(2.5f);
		this.FlyTreasure();
		yield break;
	}

	/// <summary>
	/// Clears the waiting flag at once, since StartCoroutine runs up to the first yield. It shows
	/// loading after 2 s and enters Interlude 0.5 s later, and UpdateByTime then moves to the next
	/// wave once the heroes have crossed.
	/// </summary>
	private IEnumerator PreloadNextFight()
	{
		this.m_isWaitingInterlude = false;
		yield return new WaitForSeconds(2f);
		this.ShowLoading(true);
		yield return new WaitForSeconds(0.5f);
		this.SetFightState(FightSceneManager.FightState.Interlude);
		yield break;
	}

	/// <summary>
	/// Every actor leaves fight mode first; then, in Live mode only, the survivors play the Win
	/// animation.
	/// </summary>
	private void ActorListWin(IEnumerable<ActorBase> actors)
	{
		foreach (ActorBase current in actors)
		{
			current.ClearFight(false);
		}
		foreach (ActorBase current2 in actors)
		{
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live && current2.IsLifeState(LifeState.Live))
			{
				(current2.GetController().GetActorRenderer() as ActorRendererUnity).PlayActorByQueue("Win");
			}
		}
	}

	private void ActorListStand(IEnumerable<ActorBase> actors)
	{
		foreach (ActorBase current in actors)
		{
			if (current.IsLifeState(LifeState.Live))
			{
				(current.GetController().GetActorRenderer() as ActorRendererUnity).PlayActorByQueue("Stand");
			}
		}
	}

	/// <summary>
	/// Heroes stay and are reset with ClearFight; every non-hero attacker is killed if still alive,
	/// then removed. The loop runs backward, so a removal does not shift entries still to be
	/// visited.
	/// </summary>
	private void ClearAttacker(bool isSmallFightEnd)
	{
		List<ActorBase> actorList = this.m_attacker.GetActorList();
		for (int i = actorList.Count - 1; i >= 0; i--)
		{
			if (actorList[i].IsActorType(ActorType.Hero))
			{
				actorList[i].ClearFight(isSmallFightEnd);
			}
			else
			{
				if (!actorList[i].IsDead())
				{
					actorList[i].Dead();
				}
				this.m_attacker.RemoveActor(actorList[i]);
			}
		}
	}

	/// <summary>
	/// Builds the next wave. Defenders are rebuilt from the controller's new progress and put at
	/// full HP, active background effects are destroyed, the map moves to the offset for that
	/// progress, and ReadyToStart runs again. The cast requires a BasePveFightController, and
	/// _mapPos covers progress 0 to 2.
	/// </summary>
	private void NextFight()
	{
		this.GetSideInfo(false).Clear();
		this.GetDefenderList().Clear();
		this.m_fightController.EnterNextFight();
		(this.m_fightController as BasePveFightController).CreateDefenders(this.m_fightController.GetFightProgress());
		foreach (ActorBase current in this.GetDefenderList())
		{
			this.GetSideInfo(false).AddActorAndInit(current);
			current.FullHP();
		}
		Effect[] componentsInChildren = this.m_fightBack.GetComponentsInChildren<Effect>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Effect effect = componentsInChildren[i];
			effect.DestroyByOther();
		}
		this.InitMonsterPos();
		this.ChangeMapPos();
		this.m_fightState = FightSceneManager.FightState.Unknown;
		this.GetSideInfo(true).SetActorToStartPos();
		this.GetSideInfo(false).SetActorToStartPos();
		this.ReadyToStart();
	}

	/// <summary>
	/// Darkens or restores the tracked effects, every living actor renderer and the map's materials
	/// through their _Color property. Renderer.materials hands back per-renderer copies, so shared
	/// materials elsewhere stay unchanged. Any exception is swallowed and logged in debug builds.
	/// </summary>
	private void SetAllColor(bool isDark)
	{
		try
		{
			foreach (Effect current in this.m_effectList)
			{
				if (!current.IsDestroy)
				{
					if (isDark)
					{
						current.ChangeToDark();
					}
					else
					{
						current.ChangeToOriginalColor();
					}
				}
			}
			foreach (ActorRendererBase current2 in this.GetALLRendererBase())
			{
				if (isDark)
				{
					current2.ChangeToDark();
				}
				else
				{
					current2.ChangeToOriginalColor();
				}
			}
			if (this.m_map != null)
			{
				if (isDark)
				{
					Renderer[] componentsInChildren = this.m_map.GetComponentsInChildren<Renderer>(true);
					for (int i = 0; i < componentsInChildren.Length; i++)
					{
						Material[] materials = componentsInChildren[i].materials;
						for (int j = 0; j < materials.Length; j++)
						{
							Material material = materials[j];
							material.SetColor("_Color", E_GAME_COMMON.E_COLOR_DARK);
						}
					}
				}
				else
				{
					Renderer[] componentsInChildren2 = this.m_map.GetComponentsInChildren<Renderer>(true);
					for (int k = 0; k < componentsInChildren2.Length; k++)
					{
						Material[] materials2 = componentsInChildren2[k].materials;
						for (int l = 0; l < materials2.Length; l++)
						{
							Material material2 = materials2[l];
							material2.SetColor("_Color", Color.white);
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
	/// Makes every actor on one side, of any type, enter or leave the scene; for the attacker side,
	/// one of two event ids is sent first depending on show.
	/// </summary>
	private void SideActorShowButAnimal(bool isAttacker, bool show)
	{
		FightSideInfo sideInfo = this.GetSideInfo(isAttacker);
		if (isAttacker)
		{
			this._fightManager.EventMgr.SendEvent((!show) ? 20041 : 20040);
		}
		foreach (ActorBase current in sideInfo.GetActorList())
		{
			if (show)
			{
				current.GetController().EnterScene();
			}
			else
			{
				current.GetController().LeftScene();
			}
		}
		this.m_isShowing = show;
	}

	public void AddActorBase(bool isAttacker, ActorBase actor)
	{
		this.GetSideInfo(isAttacker).AddActorAndInit(actor);
	}

	/// <summary>
	/// Sends every collected treasure drop flying and empties the list, so a second call before new
	/// drops arrive does nothing.
	/// </summary>
	private void FlyTreasure()
	{
		foreach (PropDropItem current in this.m_treasureItemList)
		{
			current.Fly();
		}
		this.m_treasureItemList.Clear();
	}

	/// <summary>
	/// order picks a hero through the attacker side; nothing happens if no hero is found or it
	/// cannot fight.
	/// </summary>
	public void AttackerUseBigSkill(int order)
	{
		ActorBase heroByOrder = this.GetSideInfo(true).GetHeroByOrder(order);
		if (heroByOrder != null && heroByOrder.IsFightAvailable())
		{
			heroByOrder.UseBigSkill();
		}
	}

	/// <summary>
	/// Takes the first attacker whose config ID equals i; false when none matches.
	/// </summary>
	public bool CanUseBig(int i)
	{
		ActorBase actorBase = null;
		foreach (ActorBase current in this.GetAttackerList())
		{
			if (current.GetConfigData().GetID() == i)
			{
				actorBase = current;
				break;
			}
		}
		return actorBase != null && actorBase.CanUseBigSkill();
	}

	/// <summary>
	/// Refused when the actor is null or no fight is running. When the actor can cast, the UI skill
	/// flag is raised and Lua is notified first. The return value comes from UseBigSkillImmidiately
	/// whether or not that check passed.
	/// </summary>
	public bool UseBigOne(ActorBase ac)
	{
		if (ac == null)
		{
			return false;
		}
		if (!this.m_isFight)
		{
			return false;
		}
		bool canUse = ac.CanUseBigSkill();
		if (canUse)
		{
			FightUI.UsingSkill = true;
			CsharpCallLuaMgr.instance.CallPVE(2);
		}
		return ac.UseBigSkillImmidiately();
	}

	/// <summary>
	/// Nearest selectable living enemy by 3D distance from the side opposite self; summons count
	/// only if they can be targets. Ties keep the one met first, and null comes back when nothing
	/// qualifies.
	/// </summary>
	public ActorBase GetNearestEnemy(ActorBase self)
	{
		ActorBase result = null;
		List<ActorBase> actorList = this.GetSideInfo(!self.IsAttacker()).GetActorList();
		foreach (ActorBase current in actorList)
		{
			if (current != self)
			{
				if (!current.IsDead())
				{
					if (current.IsLifeState(LifeState.Live) && current.IsCanSelect())
					{
						if (!(current is Summon) || (current as Summon).CanBeTarget())
						{
							if (result == null)
							{
								result = current;
							}
							else if (self.GetController().Get3DDistance(current) < self.GetController().Get3DDistance(result))
							{
								result = current;
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Compares local positions, skipping self and inactive renderers; null when nothing qualifies.
	/// </summary>
	public Transform getNearestObj(List<ActorBase> list, GameObject self)
	{
		Transform nearest = null;
		foreach (ActorBase current in list)
		{
			Transform checkedTransform = current.GetController().GetActorRenderer().transform;
			if (!(checkedTransform == self.transform) && checkedTransform.gameObject.activeSelf)
			{
				if (nearest == null)
				{
					nearest = checkedTransform;
				}
				else if (Vector3.Distance(self.transform.localPosition, checkedTransform.transform.localPosition) < Vector3.Distance(self.transform.localPosition, nearest.transform.localPosition))
				{
					nearest = checkedTransform;
				}
			}
		}
		return nearest;
	}

	/// <summary>
	/// Finds which side holds actor and returns that side's other available, living, non-crystal
	/// actors closer than rangeX by 3D distance. actor must belong to one of the two sides.
	/// </summary>
	public List<ActorBase> GetFriendInRangeX(ActorBase actor, float rangeX)
	{
		List<ActorBase> list = new List<ActorBase>();
		List<ActorBase> list2 = null;
		List<ActorBase> actorList = this.GetSideInfo(true).GetActorList();
		foreach (ActorBase current in actorList)
		{
			if (current == actor)
			{
				list2 = actorList;
				break;
			}
		}
		List<ActorBase> actorList2 = this.GetSideInfo(false).GetActorList();
		foreach (ActorBase current2 in actorList2)
		{
			if (current2 == actor)
			{
				list2 = actorList2;
				break;
			}
		}
		foreach (ActorBase current3 in list2)
		{
			if (current3.IsFightAvailable())
			{
				if (!current3.IsDead())
				{
					if (!current3.Equals(actor))
					{
						if (!current3.IsActorType(ActorType.Crystal))
						{
							if (actor.GetController().Get3DDistance(current3) < rangeX)
							{
								list.Add(current3);
							}
						}
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Among the friends from GetFriendInRangeX, skips any that is using a movement skill and
	/// returns the one closest along z; null when none qualifies.
	/// </summary>
	public ActorBase GetZNearestFriendInRangeX(ActorBase actor, float rangeX)
	{
		ActorBase result = null;
		List<ActorBase> friendInRangeX = this.GetFriendInRangeX(actor, rangeX);
		foreach (ActorBase current in friendInRangeX)
		{
			SkillBase usingSkill = current.GetUsingSkill();
			if (usingSkill == null || !usingSkill.IsMoveSkill())
			{
				if (result == null)
				{
					result = current;
				}
				else if (actor.GetController().GetDistanceZ(current) < actor.GetController().GetDistanceZ(result))
				{
					result = current;
				}
			}
		}
		return result;
	}

	public bool IsFighting()
	{
		return this.m_fightState == FightSceneManager.FightState.Doing;
	}

	/// <summary>
	/// Normal fights darken only for actors on the attacker side; replays and server runs darken
	/// for everyone, and Unknown falls through to true.
	/// </summary>
	private bool IsNeadBlack(ActorBase useSkillActor)
	{
		bool result = true;
		switch (this.m_fightType)
		{
		case FightSceneManager.FightType.Normal:
			result = this.GetRealSide(useSkillActor);
			break;
		case FightSceneManager.FightType.VideoPlay:
			result = true;
			break;
		case FightSceneManager.FightType.ServerPlay:
			result = true;
			break;
		}
		return result;
	}

	private void SendStartEvent()
	{
		GameEvent gameEvent = new GameEvent();
		gameEvent.AddParamData(this.GetSideInfo(true).GetHeroCount());
		this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_START, gameEvent);
	}

	private void SendBlackChangeEvent()
	{
		GameEvent gameEvent = new GameEvent();
		gameEvent.AddParamData(this.m_usingBigSkillCount);
		this._fightManager.EventMgr.SendEvent(E_GAME_EVENT.FIGHT_BLACK_CHANGE, gameEvent);
	}

	/// <summary>
	/// FIGHT_ACTOR_DEAD counts only attacker heroes, which feeds StarNum.
	/// </summary>
	public void OnEvent(GameEvent e)
	{
		int eventType = e.GetEventType();
		switch (eventType)
		{
		case E_GAME_EVENT.FIGHT_ACTOR_HURT:
			this.ActorHurt(e);
			break;
		case E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_START:
			this.HeroBigSkillStart(e);
			break;
		case E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_END:
			this.HeroBigSkillEnd(e);
			break;
		case E_GAME_EVENT.FIGHT_MONSTER_DEAD:
			this.MonsterDead(e);
			break;
		case E_GAME_EVENT.FIGHT_ACTOR_DEAD:
		{
			ActorBase actorBase = e.GetParamData()[0] as ActorBase;
			if (actorBase.IsAttacker() && actorBase.IsActorType(ActorType.Hero))
			{
				this.HeroDead();
			}
			break;
		}
		}
	}

	/// <summary>
	/// Each big skill darkens the scene (Live only), skill-pauses the rest and adds the caster to
	/// m_bigLightActorList. Every caster in that list is then relit and unpaused, so overlapping
	/// casts keep moving. The camera tween is paused, and listeners get the new cast count.
	/// </summary>
	private void HeroBigSkillStart(GameEvent e)
	{
		ActorBase actorBase = e.GetParamDataByIndex(0) as ActorBase;
		if (!this.IsNeadBlack(actorBase))
		{
			return;
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
		{
			this.SetAllColor(true);
		}
		this.SetSkillPause(true, actorBase);
		this.m_bigLightActorList.Add(actorBase);
		this.m_usingBigSkillCount++;
		for (int i = 0; i < this.m_bigLightActorList.Count; i++)
		{
			ActorBase actorBase2 = this.m_bigLightActorList[i];
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
			{
				actorBase2.GetController().ChangeToOriginalColor();
			}
			actorBase2.GetController().SetIsBlackPause(false);
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live && this.m_cameraController != null)
		{
			this.m_cameraController.Pause<Tweener>();
		}
		this.SendBlackChangeEvent();
	}

	/// <summary>
	/// The scene returns to normal only when the last overlapping cast ends and the count reaches
	/// 0; the closeup effect is destroyed at that point too.
	/// </summary>
	private void HeroBigSkillEnd(GameEvent e)
	{
		ActorBase actorBase = e.GetParamDataByIndex(0) as ActorBase;
		if (!this.IsNeadBlack(actorBase))
		{
			return;
		}
		actorBase.BigOneEnd();
		this.m_usingBigSkillCount--;
		if (this.m_usingBigSkillCount == 0)
		{
			this.m_bigLightActorList.Clear();
			if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live)
			{
				this.SetAllColor(false);
			}
			this.SetSkillPause(false, null);
			if (this.m_closeup != null)
			{
				this.m_closeup.DestroyByOther();
				this.m_closeup = null;
			}
		}
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Live && this.m_cameraController != null)
		{
			this.m_cameraController.Play<Tweener>();
		}
		this.SendBlackChangeEvent();
	}

	/// <summary>
	/// War fights only: a monster worth money above 0 shows the amount on the HUD, adds it to Gold
	/// (which fires the gold event) and spawns an effect.
	/// </summary>
	private void MonsterDead(GameEvent e)
	{
		if (this.GetFightType() != FightController.FightType.War)
		{
			return;
		}
		Monster monster = e.GetParamDataByIndex(0) as Monster;
		if (monster != null)
		{
			int money = monster.GetMonsterData().m_money;
			if (money > 0)
			{
				monster.AddHUDText(money, FightHUDText.Type.Money);
				this.Gold += money;
				FightGameObjectCreator.CreateEffect(19916, true);
			}
		}
	}

	private void ActorHurt(GameEvent e)
	{
		if (this.GetFightType() != FightController.FightType.War)
		{
			return;
		}
		Monster monster = e.GetParamDataByIndex(0) as Monster;
		if (monster != null)
		{
		}
	}

	/// <summary>
	/// Incremented once per attacker hero death; StarNum turns the count into the PvE star rating.
	/// </summary>
	private void HeroDead()
	{
		this.m_heroDeadCount++;
		if (GlobalValue.IsDebug)
		{
			GlobalValue.DebugError("英雄死亡" + this.m_heroDeadCount);
		}
	}

	public FightSceneManager.FightResult GetFightResult()
	{
		return this.m_fr;
	}

	/// <summary>
	/// Sums the positions of living actors whose renderer is active, then divides by the number of
	/// all living actors.
	/// </summary>
	public Vector3 GetCenter()
	{
		Vector3 a = default(Vector3);
		foreach (ActorBase current in this.GetAll())
		{
			if (current.GetController().GetActorRenderer() != null)
			{
				if (current.GetController().GetActorRenderer() == null || current.GetController().GetActorRenderer().gameObject.activeSelf)
				{
					a += current.GetPosition();
				}
			}
		}
		return a / this.GetAll().Count;
	}

	/// <summary>
	/// Average attacker position, shifted 3 units along +z.
	/// </summary>
	public Vector3 GetAttackerCenter()
	{
		Vector3 a = default(Vector3);
		foreach (ActorBase current in this.GetAttackerList())
		{
			a += current.GetPosition();
		}
		return a / this.GetAttackerList().Count + new Vector3(0f, 0f, 3f);
	}

	/// <summary>
	/// False as soon as any active child of the fight group projects within 10 px of the left or
	/// right screen edge, or within 60 px of the top or bottom.
	/// GetComponentInChildren&lt;Transform&gt; returns the group's own transform, and enumerating
	/// it visits its direct children.
	/// </summary>
	public bool isAllInSight()
	{
		float marginX = 10f;
		float marginY = 60f;
		foreach (Transform transform in this.GetFightGroup().GetComponentInChildren<Transform>())
		{
			if (transform.gameObject.activeSelf)
			{
				Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);
				if (screenPos.x > Screen.width - marginX || screenPos.x < marginX || screenPos.y > Screen.height - marginY || screenPos.y < marginY)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// True if any active direct child projects into a band 60 px wide on the left or right, or 120
	/// px on the top or bottom, strictly inside the screen; points off screen do not count.
	/// </summary>
	public bool EdgeDetect()
	{
		float edgeX = 60f;
		float edgeY = 120f;
		foreach (Transform transform in this.GetFightGroup().GetComponentInChildren<Transform>())
		{
			if (transform.gameObject.activeSelf)
			{
				Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);
				if ((screenPos.x > Screen.width - edgeX && screenPos.x < Screen.width) || (screenPos.x > 0f && screenPos.x < edgeX) || (screenPos.y > 0f && screenPos.y < edgeY) || (screenPos.y > Screen.height - edgeY && screenPos.y < Screen.height))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Hides 'Build'-tagged objects found between any fight-group child and the main camera,
	/// tinting them with red 0 and alpha 0.5. Objects hidden last time but not hit this time are
	/// shown again, with red 1 and alpha 1.
	/// </summary>
	public void CoverDetect()
	{
		this.m_lastColliderObject.Clear();
		if (this.m_currentColliderObject != null)
		{
			for (int i = 0; i < this.m_currentColliderObject.Count; i++)
			{
				this.m_lastColliderObject.Add(this.m_currentColliderObject[i]);
			}
		}
		this.m_currentColliderObject.Clear();
		foreach (Transform transform in this.GetFightGroup().GetComponentInChildren<Transform>())
		{
			RaycastHit[] array = Physics.RaycastAll(transform.position, UnityEngine.Camera.main.transform.position - transform.position, Vector3.Distance(transform.position, UnityEngine.Camera.main.transform.position));
			for (int j = 0; j < array.Length; j++)
			{
				if (array[j].transform.tag == "Build")
				{
					this.m_currentColliderObject.Add(array[j].transform.gameObject);
					array[j].transform.gameObject.SetActive(false);
					Renderer[] componentsInChildren = array[j].transform.GetComponentsInChildren<Renderer>();
					for (int k = 0; k < componentsInChildren.Length; k++)
					{
						Renderer renderer = componentsInChildren[k];
						if (GlobalValue.IsDebug)
						{
							GlobalValue.DebugLog("有人挡到了");
						}
						renderer.material.SetColor("_Color", new Color(0f, renderer.material.color.g, renderer.material.color.b, 0.5f));
					}
				}
			}
			// Matches are set to null rather than removed, so indexes stay valid; the restore loop
			// skips the nulls.
			for (int l = 0; l < this.m_lastColliderObject.Count; l++)
			{
				for (int m = 0; m < this.m_currentColliderObject.Count; m++)
				{
					if (this.m_currentColliderObject[m] != null && this.m_lastColliderObject[l] == this.m_currentColliderObject[m])
					{
						this.m_lastColliderObject[l] = null;
						break;
					}
				}
			}
		}
		for (int n = 0; n < this.m_lastColliderObject.Count; n++)
		{
			if (this.m_lastColliderObject[n] != null)
			{
				this.m_lastColliderObject[n].SetActive(true);
				Renderer[] componentsInChildren2 = this.m_lastColliderObject[n].GetComponentsInChildren<Renderer>();
				for (int num = 0; num < componentsInChildren2.Length; num++)
				{
					Renderer renderer2 = componentsInChildren2[num];
					renderer2.material.SetColor("_Color", new Color(1f, renderer2.material.color.g, renderer2.material.color.b, 1f));
				}
			}
		}
	}

	/// <summary>
	/// Clamps x to [-3.5, 3.5] and z to [-15, 15], leaving y unchanged: (5, 1, -20) becomes (3.5,
	/// 1, -15).
	/// </summary>
	public static Vector3 MapEdgeDetect(Vector3 toPoint)
	{
		return new Vector3(Mathf.Clamp(toPoint.x, FightSceneManager.MAP_SIZE_X[0], FightSceneManager.MAP_SIZE_X[1]), toPoint.y, Mathf.Clamp(toPoint.z, FightSceneManager.MAP_SIZE_Z[0], FightSceneManager.MAP_SIZE_Z[1]));
	}

	/// <summary>
	/// Seconds left, not seconds elapsed; GetTypeSumDataInDes derives an elapsed time from it.
	/// </summary>
	public float GetFightTime()
	{
		return this.m_fightLeftTime;
	}

	private void SetFightState(FightSceneManager.FightState state)
	{
		this.m_fightState = state;
	}

	/// <summary>
	/// StepAmount minus one, or 0 when StepAmount is 0 or the level data is missing; 3 gives 2.
	/// </summary>
	public int GetStepAmount()
	{
		if (this.CurLevelData == null)
		{
			GlobalValue.DebugError("Current Level Data is Null !");
			return 0;
		}
		return this.CurLevelData.StepAmount != 0 ? (this.CurLevelData.StepAmount - 1) : this.CurLevelData.StepAmount;
	}

	/// <summary>
	/// Toggles auto mode on the attacker side, turning it on only when isCanAutoFight is set. It
	/// saves the result to PlayerPrefs and returns it.
	/// </summary>
	public bool SetIsAuto()
	{
		bool isAuto = this.m_attacker.GetIsAuto();
		this.m_attacker.SetIsAuto(!isAuto && this.isCanAutoFight, false);
		this.SetIsAuto(this.m_attacker.GetIsAuto() && this.isCanAutoFight);
		return this.m_attacker.GetIsAuto();
	}

	public void SetUIAuto()
	{
		this.fightUI.btnAutoClick(null);
	}

	public void SetIsAuto(bool flag)
	{
		// Stored as 1 or 0; GetIsAuto reads 0 for a key never written, so auto starts off.
		PlayerPrefs.SetInt("TEMP_AUTO_SET", (!flag) ? 0 : 1);
	}

	public bool GetIsAuto()
	{
		return PlayerPrefs.GetInt("TEMP_AUTO_SET") == 1;
	}

	/// <summary>
	/// True for attacker-side actors, false for defenders and for actors on neither side.
	/// </summary>
	public bool GetRealSide(ActorBase actor)
	{
		bool result = false;
		FightSideInfo sideInfo = this.GetSideInfo(true);
		if (sideInfo.IsActorIn(actor))
		{
			return true;
		}
		FightSideInfo sideInfo2 = this.GetSideInfo(false);
		if (sideInfo2.IsActorIn(actor))
		{
			return false;
		}
		return result;
	}

	/// <summary>
	/// Three stars minus one per dead attacker hero, never below 1: no deaths gives 3, and two or
	/// more give 1.
	/// </summary>
	private int StarNum()
	{
		return Mathf.Max(3 - this.m_heroDeadCount, 1);
	}

	/// <summary>
	/// TargetAI 8 selects the character layer; every other value selects the ground layer.
	/// </summary>
	public void SetSkillSelectLayer(SkillData data)
	{
		if (data.TargetAI == 8)
		{
			this.fightUI.Selectelayer = SelectLayer.character;
		}
		else
		{
			this.fightUI.Selectelayer = SelectLayer.ground;
		}
	}

	public bool IsPause
	{
		get
		{
			return this.m_isBlackPause;
		}
	}

	public bool isSkillPause
	{
		get
		{
			return this.m_isSkillPause;
		}
	}

	/// <summary>
	/// Also calls the controller's RealEnd, so storing the result is itself the controller's end
	/// step.
	/// </summary>
	public void SetFightResultInfo(FightResultInfo val)
	{
		this.m_fightResultInfo = val;
		this.m_fightController.RealEnd();
	}

	public FightResultInfo GetFightResultInfo()
	{
		return this.m_fightResultInfo;
	}

	public bool IsNewFightTime()
	{
		return this.m_fightController.IsNewFightTime();
	}

	public FightController.FightType GetFightType()
	{
		return this.m_fightController.GetFightType();
	}

	public int GetMapResourceID()
	{
		return this.m_fightController.GetMapResourceID();
	}

	public bool IsFight()
	{
		return this.m_isFight;
	}

	public int GetFightProgress()
	{
		return this.m_fightController.GetFightProgress();
	}

	public FightSceneManager.FightState CurFightState()
	{
		return this.m_fightState;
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
		get
		{
			return this.m_CurLevelData;
		}
	}

	public void SetLevelData(LevelData data)
	{
		this.m_CurLevelData = data;
	}

	public List<MonsterGroupData> CurLevelMonsterGroupData
	{
		get
		{
			return this.m_CurLevelMonsterGroupData;
		}
	}

	public void SetLevelMonsterGroupData(List<MonsterGroupData> data)
	{
		this.m_CurLevelMonsterGroupData = data;
	}

	public List<Vector3> DefenderPos
	{
		get
		{
			return this.m_defenderPos;
		}
	}

	public FightController FightController
	{
		get
		{
			return this.m_fightController;
		}
	}

	public int UsingBigSkillCount
	{
		get
		{
			return this.m_usingBigSkillCount;
		}
		set
		{
			this.m_usingBigSkillCount = value;
		}
	}

	public float GetPlaySpeed()
	{
		return this.m_playSpeed;
	}

	/// <summary>
	/// Fresh list of living actors, attackers first.
	/// </summary>
	public List<ActorBase> GetAll()
	{
		List<ActorBase> list = new List<ActorBase>();
		list.AddRange(this.GetSideInfo(true).GetAliveActorList());
		list.AddRange(this.GetSideInfo(false).GetAliveActorList());
		return list;
	}

	public List<ActorRendererBase> GetALLRendererBase()
	{
		List<ActorRendererBase> list = new List<ActorRendererBase>();
		foreach (ActorBase current in this.GetAll())
		{
			if (!current.IsDead() && current.GetController().GetActorRenderer() != null)
			{
				list.Add(current.GetController().GetActorRenderer());
			}
		}
		return list;
	}

	public List<ActorBase> GetAttackerList()
	{
		return this.m_attackerList;
	}

	public List<ActorBase> GetDefenderList()
	{
		return this.m_defenderList;
	}

	public GameObject GetFightGroup()
	{
		return this.m_fightActorGroup;
	}

	public GameObject GetHUDPanel()
	{
		return this.m_HUDPanel;
	}

	/// <summary>
	/// Falls back to a new, unstored side info only if the field is null.
	/// </summary>
	public FightSideInfo GetSideInfo(bool isAttacker)
	{
		FightSideInfo fightSideInfo = (!isAttacker) ? this.m_defender : this.m_attacker;
		if (fightSideInfo == null)
		{
			fightSideInfo = new FightSideInfo(isAttacker, this._fightManager);
		}
		return fightSideInfo;
	}

	/// <summary>
	/// Returns the old map to the pool, then spawns the controller's map, or a fixed resource id
	/// when there is no controller or its id is 0. It runs the environment and render-queue setup
	/// on the new map, then offsets it for the current progress.
	/// </summary>
	private void ChangeMap()
	{
		this.DespawnMap();
		if (this.m_fightController != null && this.m_fightController.GetMapResourceID() != 0)
		{
			this.m_map = FightGameObjectCreator.CreateFightSceneInFightBack(this.m_fightController.GetMapResourceID());
		}
		else
		{
			this.m_map = FightGameObjectCreator.CreateFightSceneInFightBack(933001000);
		}
		this.m_map.GetComponent<EnvironmentSetting>().Start();
		RenderQueueSetting[] componentsInChildren = this.m_map.GetComponentsInChildren<RenderQueueSetting>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			RenderQueueSetting renderQueueSetting = componentsInChildren[i];
			renderQueueSetting.Start();
		}
		this.ChangeMapPos();
	}

	/// <summary>
	/// Indexes _mapPos by fight progress, so progress must stay within 0 to 2.
	/// </summary>
	private void ChangeMapPos()
	{
		this.m_map.transform.localPosition = this._mapPos[this.m_fightController.GetFightProgress()];
	}

	public void DespawnMap()
	{
		if (this.m_map != null)
		{
			ResourcePoolManager.GetInstance().DespawnResource(this.m_map.transform);
			this.m_map = null;
		}
	}

	/// <summary>
	/// Logs in debug builds and does nothing when no FightUI is attached.
	/// </summary>
	public void ShowLoading(bool show)
	{
		if (this.fightUI == null)
		{
			if (GlobalValue.IsDebug)
			{
				GlobalValue.DebugError("战斗场景UI为空");
			}
			return;
		}
		this.fightUI.ShowLoading(show);
	}

	public void ShowUI(bool Show)
	{
		if (this.fightUI != null)
		{
			if (Show)
			{
				this.fightUI.ShowSelf();
			}
			else
			{
				this.fightUI.HideSelf();
			}
		}
	}

	/// <summary>
	/// Ignored entirely when double speed is not allowed. Otherwise it sets the play speed to 1.4
	/// or 1, saves the choice and applies it to Time.timeScale at once.
	/// </summary>
	public void DoubleSpeed(bool isDoubleSpeed)
	{
		if (!this.isCanDoubleSpeed)
		{
			return;
		}
		this.m_playSpeed = ((!isDoubleSpeed) ? 1f : 1.4f);
		UserDefault.getInstance().setBoolForKey("playSpeed", isDoubleSpeed);
		Time.timeScale = this.m_playSpeed;
	}
}
