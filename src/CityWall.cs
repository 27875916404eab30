/*
 * Holds the defender's city wall: its property (ATK, DEF and Speed from config, MaxHP from the
 * wall-level table), four tower points, a blood bar and the wall formations in Walls. ChangeHP
 * gives half of incoming damage to the wall and splits the other half among living traps.
 * ChangeHPReal lowers wall HP and calls AllTowerDead at zero. AllTowerDead kills every wall
 * formation and trap, and in normal play pauses the scene, plays the collapse and sinks the wall.
 * Init must come before SetData, which needs the fight manager and ServerID.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

//城墙
public class CityWall : MonoBehaviour, IEventReceiver
{
	private FormationState m_curState;
	private GameObject m_wall;
	private FightManager m_fightmanager;
    public uint ServerID;
	private Tweener m_moveController;
    private ActorBloodBar m_bloodBar;
    private Effect m_attackedEffect;//被攻击的特效：破损特效
	private Property m_property;
	private FormationData m_wallConfig;
    private Coroutine m_deadSound;
    private readonly int DEAD_AUDIO_ID = 949002008;
	private List<FormationBase> m_walls = new List<FormationBase>();
    private Transform[] m_towerPoints = new Transform[4];
	public void Init(FightManager manager)
	{
		m_fightmanager = manager;
        // Draws from the formation counter shared with traps; this ID tags report records and
        // selects the wall's random seeds.
        ServerID = ++m_fightmanager.LordFightSceneMgr.m_ServerFormationCount;
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
		{
			m_wall = gameObject;
			int towerIndex=0;
            // Stops a death sound still pending from an earlier AllTowerDead on this object.
            if (m_deadSound != null)
            {
                StopCoroutine(m_deadSound);
            }
            // Takes children named Tower0, Tower1 and so on in traversal order. A name matches
            // only when it is the next expected index, so one found early is skipped and blocks
            // the ones after it.
            foreach (var child in m_wall.GetComponentsInChildren<Transform>())
            {

                if (child.name == "Tower" + towerIndex)
                {
                    m_towerPoints[towerIndex] = child;
                    towerIndex++;
                }
            }

		}
		m_curState = FormationState.Fight;
	}
	/// <summary>
	/// 只有非录像需要血条
	/// </summary>
	public void InitBlood()
	{
		// Spawns the bar from the pool, puts it under the UI's Slider node at 0.8 scale, and makes
		// it the first sibling.
		var bargo = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65002);
		bargo.transform.SetParent(FightManager.GetInstance(null).LordFightSceneMgr.m_UI.transform.Find("Slider"));
		bargo.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		bargo.transform.SetSiblingIndex(0);
		m_bloodBar = bargo.GetComponent<ActorBloodBar>();
		m_bloodBar.Init(false, true);
	}

    public void Update()
    {


        // Without a bar, as in report calculation, nothing is positioned.
        if (m_bloodBar == null)
        {
            return;
        }
        // Each frame keeps the bar over the scene point (0, 4.5, 0) by mapping through the fight
        // and UI cameras.
        GlobalValue.ScenePositionToUIPosition(FightLordSceneManager.GetInstance().m_fightCamera, FightLordSceneManager.GetInstance().m_uiCamera, new Vector3(0, 4.5f, 0), m_bloodBar.transform);
       
    }

	public void SetData(FormationData data)
	{
		m_wallConfig = data;
		InitOriginProperty();
	}

	/// <summary>
	/// 计算属性
	/// </summary>
	private void InitOriginProperty()
	{
		m_property=new Property(m_fightmanager);
		int atk = 0;
		int def = 0;
		float speed = 0f;
		int hp = 0;
		// Wall level is clamped to at least 1 before the HP table lookup.
		int wallLv = Mathf.Max(m_fightmanager.LordFightSceneMgr.defenderData.m_wallLv, 1);
		atk = m_wallConfig.Attack;
		def = m_wallConfig.Defense;
		speed = m_wallConfig.Speed;
		hp = GameDataManager.GetInstance().GetWallDataByLv(wallLv).hP;
		m_property.SetAttributeVal(Property.AttributeType.ATK, atk);
		m_property.SetAttributeVal(Property.AttributeType.DEF, def);
		m_property.SetAttributeVal(Property.AttributeType.Speed, speed);
		m_property.SetAttributeVal(Property.AttributeType.MaxHP, hp);
		m_property.SetCurrentHP(m_property.MaxHP);
        // Seeds are cleared, then, when replaying a report, refilled from every defender entry
        // whose PlayerID equals this wall's ServerID.
        m_property.Seeds.Clear();
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
        {
            InitBlood();
        }
        else
        {
            foreach (var p in m_fightmanager.LordFightSceneMgr.m_battleReport.PlayerInfoDatas.DefenderList)
            {
                if (p.PlayerID == ServerID)
                {
                    m_property.Seeds.AddRange(p.RandomSeeds); 
                }
            }
        }
	}

	public void AddOnProperty(Property property)
	{
		// Adds only ATK, DEF and Speed; MaxHP and current HP stay as the wall table set them.
		var atk = m_property.GetAttributeVal(Property.AttributeType.ATK) + property.GetAttributeVal(Property.AttributeType.ATK);
		var def = m_property.GetAttributeVal(Property.AttributeType.DEF) + property.GetAttributeVal(Property.AttributeType.DEF);
		var speed = m_property.GetAttributeVal(Property.AttributeType.Speed) + property.GetAttributeVal(Property.AttributeType.Speed);
		m_property.SetAttributeVal(Property.AttributeType.ATK, atk);
		m_property.SetAttributeVal(Property.AttributeType.DEF, def);
		m_property.SetAttributeVal(Property.AttributeType.Speed, speed);
	}

	public Property GetFormationProperty()
	{
		return m_property;
	}

	public void OnEvent(GameEvent e)
	{

	}

	public bool isDead()
	{
		return m_curState == FormationState.Dead;
	}

    public Transform GetTowerPoint(int index)
    {
        // Indices outside 0 to 3 throw; GetTowerTransform reads the same array.
        return m_towerPoints[index];
    }

    public void AllTowerDead()
    {
        // Set first, so ChangeHP ignores all damage from here on, and ChangeHPReal no longer
        // refreshes the bar.
        m_curState = FormationState.Dead;

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog("Frame:" + m_fightmanager.Handler.FrameCount + ",军团:" + ServerID + ",死亡");
            }
            // Report calculation records a death entry for this ServerID at the current frame.
            tutorial.DieInfo die = new tutorial.DieInfo();
            die.DiePlayerUID = ServerID;
            m_fightmanager.FightDataSerilizer.AddDieInfo(m_fightmanager.Handler.FrameCount, die);
        }


        if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
        {
            m_bloodBar.SetValue(0, true);
            // The scene stays paused until the sink tween below completes and resumes it.
            m_fightmanager.LordFightSceneMgr.PauseAll();
            var t = FightGameObjectCreator.CreateEffectInLordGroup(919503010);
            t.transform.localPosition = Vector3.zero;


            DisableAttackedEffect();

            // The sound plays 0.1 seconds later; the handle is cleared on firing so Init only
            // stops it while it is still pending.
            m_deadSound = StartCoroutine(MyTimeTool.GetInstance().DelayToExecute(delegate()
            {
                m_deadSound = null;
                AudioMgr.Instance.PlayAudio(DEAD_AUDIO_ID, "Fight", 1, 1f);
            }, 0.1f));
        }
        // Each wall formation dies and broadcasts FormationDie with itself as parameter. A
        // PartCityWall carrying a formation shows its real pawns, releases that formation from the
        // wall, hands the pawns back and clears the link.
        foreach (var f in Walls)
        {
            f.Dead();
            GameEvent e = new GameEvent();
            e.SetEventType((int)GameEvent.GameEventType.FormationDie);
            e.AddParamData(f);
            m_fightmanager.EventMgr.SendEvent((int)GameEvent.GameEventType.FormationDie, e);
            if (f is PartCityWall && (f as PartCityWall).OnWallFormation != null)
            {
                (f as PartCityWall).GetController().SetRealPawnVisiable(true);
                (f as PartCityWall).OnWallFormation.SetOnWall(false);
                (f as PartCityWall).OnWallFormation.ResetPawns((f as PartCityWall).GetController().RealPawns);
                (f as PartCityWall).ClearOnWallFormaiton();
                // In normal play the part wall's controller is moved to x 9999.
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
                {
                    (f as PartCityWall).GetController().transform.position = new Vector3(9999, 0, 0);
                }
            }
        }

        // Every trap on the defending side is killed along with the wall.
        foreach (FormationBase fb in m_fightmanager.LordFightSceneMgr.GetSideInfo(false).GetFormationList())
        {
            if (fb is CityTrap)
            {
                fb.Dead();
            }
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
        {
            // Sinks the wall to y -5.5 over 2 seconds linearly while shaking its rotation; on
            // completion the scene resumes and all skills stop.
            m_moveController = m_wall.transform.DOMove(new Vector3(0, -5.5f, 0), 2.0f);
            m_wall.transform.DOShakeRotation(2f, 5f, 20, 5f, true);
            m_moveController.SetEase(Ease.Linear);

            m_moveController.OnComplete(delegate()
            {
                m_fightmanager.LordFightSceneMgr.ResumeAll();
                m_fightmanager.LordFightSceneMgr.StopAllSkill();
            });
        }

       
    }
    /// <summary>
    /// 获取伤害时对陷阱的临时处理方法
    /// </summary>
    /// <param name="ChangeValue"></param>
    public void ChangeHP(float ChangeValue)
    {
        // Ignored once dead. Otherwise half goes to the wall and the other half is shared evenly
        // among living traps. Example: 120 damage with 3 living traps gives the wall 60 and each
        // trap 20; with no trap alive the wall still takes only 60.
        if (m_curState== FormationState.Dead)
        {
            return;
        }

        var list = new List<object>();
        foreach (var ft in m_fightmanager.LordFightSceneMgr.GetSideInfo(false).GetFormationList())
        {
            if (ft is CityTrap && !ft.IsDead())
            {
                list.Add(ft);
            }
        }

        if (list.Count > 0)
        {
            ChangeHPReal(ChangeValue * .5f);
            for (int i = 0; i < list.Count; i++)
            {
                (list[i] as CityTrap).ChangeHpReal((ChangeValue * .5f / list.Count));

            }
        }
        else
        {
            ChangeHPReal(ChangeValue * .5f);
        }
    }
    public void ChangeHPReal(float ChangeValue)
    {
        if (m_property.GetCurrentHP() > 0)
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugLog("Frame:" + m_fightmanager.Handler.FrameCount + ",军团:" + ServerID + ",受到伤害:" + ChangeValue);
                }
                tutorial.SkillResultInfo skillResult = new tutorial.SkillResultInfo();
                skillResult.PlayerUID = 0;
                skillResult.SkillID = 0;
                skillResult.SkillUniqueID = 0;
                tutorial.OneSkillResultInfo oneSkillResult = new tutorial.OneSkillResultInfo();
                oneSkillResult.AttackedPlayerUID = ServerID;
                // The recorded change is truncated to int, while the property below receives the
                // full value.
                oneSkillResult.HpChange = (int)ChangeValue;
                oneSkillResult.IsCrit = false;
                skillResult.SkillResults.Add(oneSkillResult);
                m_fightmanager.FightDataSerilizer.AddSkillResultInfo(m_fightmanager.Handler.FrameCount, skillResult);
            }

            m_property.ChangeHP(ChangeValue);

        }

        // Reaching zero or below runs the full death sequence.
        if (m_property.GetCurrentHP() <= 0)
        {

            AllTowerDead();

        }
        // The bar updates only while alive; AllTowerDead already set it to zero.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal&&!isDead())
        {
            m_bloodBar.SetValue(m_property.GetCurrentHPPercent(), true);
        }

    }
	public virtual void EnableAttackedEffect()
    {

        // Spawned once from the pool and reused until DisableAttackedEffect returns it.
        if (m_attackedEffect == null)
        {
            m_attackedEffect = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(919503030).GetComponent<Effect>();
            m_attackedEffect.transform.localPosition = Vector3.zero;
        }
    }

    public virtual void DisableAttackedEffect()
    {
        // Report calculation never holds an effect, so nothing is returned to the pool.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }
        if (m_attackedEffect != null)
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_attackedEffect.transform);
            m_attackedEffect = null;
        }
    }

	/// <summary>
	/// The formations AllTowerDead kills and detaches, assigned from outside.
	/// </summary>
	public List<FormationBase> Walls { get { return m_walls; } set { m_walls = value; } }

	public FormationState CurState { get { return m_curState; } set { m_curState = value; } }

	public Transform[] TowerPoints { get { return m_towerPoints; } }

    public Transform GetTowerTransform(int Index)
    {
        return m_towerPoints[Index];

    }
}
