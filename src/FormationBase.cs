/*
 * Models one battle formation: its stats, its skill and buff containers, its per-frame AI, and how
 * it takes damage and dies. The constructor picks a controller from the configured arms type and
 * the report mode, then subscribes to formation-death and black-arrow-pause events.
 * InitFormationTotalPropertyAndPreformance must run before any update, because it builds the
 * property, the containers and the controller data. Each frame, UpdateByTime ticks the controller
 * and containers, then runs FormationAI, which calls NormalUnitAI (through FormationMoveAI), then
 * HeroUnitAI. In OnCalculate report mode, move targets, damage and deaths are written to the fight
 * serializer and most visual controller calls are skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using tutorial;

/// <summary>
/// Implementing IEventReceiver lets the constructor register this instance, so OnEvent receives
/// FormationDie and BlackArrowPause.
/// </summary>
public class FormationBase : InstanceObject, IEventReceiver
{
    /// <summary>
    /// Only stored through SetFormationPosType and read back through GetFormationPosType; nothing
    /// else here branches on it.
    /// </summary>
    public enum FormationPos
    {
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
    }

    /// <summary>
    /// These values are compared with FormationData.ArmsType. The constructor's `&lt;= Sieger` test
    /// means UnKnow and Saber through Sieger all get the ordinary controller. Trap and Building get
    /// their own controllers, and any other value above Sieger gets none.
    /// </summary>
    public enum FormationServices
    {
        UnKnow = 0,
        Saber = 270,
        Archer = 271,
        Rider = 272,
        Sieger = 273,
        Trap = 274,
        Building = 275,
    }

    /// <summary>
    /// One entry per army type, filled by InitFormationTotalPropertyAndPreformance. ChangeHp lowers
    /// each entry's ArmyRemain in list order and recomputes ATK and DEF from these entries.
    /// </summary>
    public System.Collections.Generic.List<ArmyController.ArmyData> m_armsData = new System.Collections.Generic.List<ArmyController.ArmyData>();
    protected FormationController m_formationController;
    /// <summary>
    /// 最近敌人
    /// </summary>
    protected FormationBase m_nearestEnemy;

    protected FormationBase m_lastEnemy;
    /// <summary>
    /// 我的城墙
    /// </summary>
    PartCityWall m_Wall;
    /// <summary>
    /// Drives the AI. UnKnown becomes Move after start-up, and NormalUnitAI switches between Move
    /// and Fight. OnWall, Win and Dead stop the AI (see AICondition).
    /// </summary>
    protected FormationState m_currentState;

    protected FormationSkillContainer m_skillContainer;
    protected FormationSkillContainer m_heroSkillContainer;
    protected FormationBuffContainer m_buffContainer;

    protected FormationData m_formationConfig;
    protected HeroData m_heroConfig;

    protected Property m_property;
    protected bool m_isAttacker;
    protected bool m_isHeroUnit;
    protected bool m_isUsingSkill = false;
    protected FormationBase.FormationPos m_formationPos;
    protected FormationBase.FormationServices m_services;

    /// <summary>
    /// Sum of ArmyCount over all entries. It is the basis for side morale and pawn totals and for
    /// PawnDeadNum.
    /// </summary>
    protected int m_pawnsNum;

    /// <summary>
    /// 死亡后需要削减的兵数
    /// </summary>
    protected float m_Deadvalue;
    /// <summary>
    /// While true, UpdateByTime skips the controller, the containers and the AI.
    /// </summary>
    protected bool m_isBlackPause;

    /// <summary>
    /// Absolute MaxHP gained from the latest MaxHP buff. ChangeHp spreads it over every unit when
    /// working out per-unit HP.
    /// </summary>
    protected float m_buffHpIncrease = 0;

    /// <summary>
    /// Identifies this formation in serialized move, damage and death records. InitProperty matches
    /// it against report PlayerID values to load random seeds.
    /// </summary>
    public uint ServerID;
    public int m_effectCount = 0;

    public FormationBase(FightManager manager, FormationData data, bool isAttacker):base(null)
    {
        _manager = manager;
        m_buffHpIncrease = 0;
        // Pre-increment, so each constructed formation takes the next value of the scene manager's
        // counter.
        ServerID = ++Manager.LordFightSceneMgr.m_ServerFormationCount;
        m_formationConfig = data;
        m_isAttacker = isAttacker;

        m_formationController = null;
        // OnCalculate mode builds plain controller objects with new. Otherwise
        // FightGameObjectCreator supplies them. The ArmsType branches are the same in both modes.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (data.ArmsType <= (int)FormationServices.Sieger)
            {
                m_formationController = new FormationController();
            }
            else if (data.ArmsType == (int)FormationServices.Building)
            {
                m_formationController = new PartCityWallController();
            }
            else if (data.ArmsType == (int)FormationServices.Trap)
            {
                m_formationController = new CityTrapController();
            }
            
        }
        else
        {
            if (data.ArmsType <= (int)FormationServices.Sieger)
            {
                m_formationController = FightGameObjectCreator.CreateFormationControllerInLord();
            }
            else if (data.ArmsType == (int)FormationServices.Building)
            {
                m_formationController = FightGameObjectCreator.CreateCityWallFormationControllerInLord();
            }
            else if (data.ArmsType == (int)FormationServices.Trap)
            {
                m_formationController = FightGameObjectCreator.CreateTrapFormationControllerInLord();
            }
            
        }
        // Registration is tied to this instance, so OnEvent must tolerate events arriving after
        // death; it does, by returning early when IsDead.
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, (int)GameEvent.GameEventType.FormationDie);
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, (int)GameEvent.GameEventType.BlackArrowPause);
    }
    /// <summary>
    /// Must be called once after construction. It replaces m_armsData with the given list, rebuilds
    /// the property, and adds each entry's per-unit Attack, Defense and HP times its ArmyCount,
    /// rounded up. For example, Attack 10 with ArmyCount 30 adds 300 ATK.
    /// </summary>
    public virtual void InitFormationTotalPropertyAndPreformance(List<ArmyController.ArmyData> armydatas, HeroData heroData)
    {
        int pawnsNum = 0;
        m_armsData.Clear();
        m_armsData.AddRange(armydatas);
		// Must come before the loop and the Trap check below. It creates a fresh m_property and
		// sets m_services from the config.
		InitProperty();
        for (int i = 0; i < armydatas.Count; i++)
        {
            FormationData formationController = GameDataManager.GetInstance().GetFormationDataById(armydatas[i].ArmyID);
            m_property.ChangeAttribute(Property.AttributeType.ATK, Mathf.CeilToInt(formationController.Attack * armydatas[i].ArmyCount));
            m_property.ChangeAttribute(Property.AttributeType.DEF, Mathf.CeilToInt(formationController.Defense * armydatas[i].ArmyCount));
            m_property.ChangeAttribute(Property.AttributeType.MaxHP, Mathf.CeilToInt(formationController.HP * armydatas[i].ArmyCount));

            pawnsNum += armydatas[i].ArmyCount;
        }

        // A new formation starts at full health, equal to the summed MaxHP.
        m_property.SetCurrentHP(m_property.MaxHP);

        //英雄
        if (heroData != null)
        {
            IsHeroUnit = true;
            m_heroConfig = heroData;
        }

        m_pawnsNum = pawnsNum;
        // Traps add nothing to side morale, but their pawns still count toward the side's pawn
        // totals below.
        if (m_services != FormationServices.Trap)
        {
            Manager.LordFightSceneMgr.GetSideInfo(GetIsAttacker()).ChangeMoral(m_pawnsNum);
            Manager.LordFightSceneMgr.GetSideInfo(GetIsAttacker()).SetMaxMoral(m_pawnsNum);
        }
        Manager.LordFightSceneMgr.GetSideInfo(GetIsAttacker()).SetMaxPawnsNum(m_pawnsNum);
        Manager.LordFightSceneMgr.GetSideInfo(GetIsAttacker()).ChangePawnsNum(m_pawnsNum);
        // Caps the number of pawns passed to the controller at FullNumber. With 150 pawns and
        // FullNumber 100, InitFormation receives 100.
        int appearpawnnum = pawnsNum <= m_formationConfig.FullNumber ? pawnsNum : m_formationConfig.FullNumber; 
        InitFormation(appearpawnnum);
    }

	/// <summary>
	/// Binds the controller to this formation, then creates the containers. The arms skill
	/// container holds only skill0. A hero unit also gets a second container with its four skills.
	/// GetStrikeDistance and UpdateByTime need m_skillContainer, so nothing may call them before
	/// this runs.
	/// </summary>
	protected virtual void InitFormation(int PawnNum)
    {
        m_formationController.BindFormationBase(this);
        FormationSkillContainer.FormationSkillDataContainer container = new FormationSkillContainer.FormationSkillDataContainer();
        container.skill0 = m_formationConfig.ArmsSkill;
        m_skillContainer = new FormationSkillContainer(this, container);
        m_buffContainer = new FormationBuffContainer(this);

        if (IsHeroUnit)
        {
            FormationSkillContainer.FormationSkillDataContainer container2 = new FormationSkillContainer.FormationSkillDataContainer();
            container2.skill0 = m_heroConfig.LSkill0;
            container2.skill1 = m_heroConfig.LSkill1;
            container2.skill2 = m_heroConfig.LSkill2;
            container2.skill3 = m_heroConfig.LSkill3;
            m_heroSkillContainer = new FormationSkillContainer(this, container2);
        }
        // The hero config is passed only for hero units; otherwise null.
        GetController().InitFormationDatas(m_formationConfig, PawnNum, m_isAttacker, !IsHeroUnit ? null : m_heroConfig);
    }

    /// <summary>
    /// Resets the property with speed from the config, and sets m_services by casting ArmsType
    /// directly. ATK, DEF and HP are left for the caller's per-army loop.
    /// </summary>
    protected virtual void InitProperty()
    {
        m_property = new Property(_manager);
        int atk = 0;
        int def = 0;
        float speed = 0;
        int hp = 0;
        m_services = (FormationServices)m_formationConfig.ArmsType;
        atk = m_formationConfig.Attack;
        def = m_formationConfig.Defense;
        speed = m_formationConfig.Speed;
        hp = m_formationConfig.HP;

        m_property.SetAttributeVal(Property.AttributeType.Speed, speed);

        // Seeds are cleared first, so a repeated init does not stack them. In OnCalculate mode,
        // each report entry on this side whose PlayerID equals ServerID appends its seeds, so
        // several matches all contribute.
        m_property.Seeds.Clear();

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            foreach (var tmp in !GetIsAttacker() ? FightManager.GetInstance(this).LordFightSceneMgr.m_battleReport.PlayerInfoDatas.DefenderList : FightManager.GetInstance(this).LordFightSceneMgr.m_battleReport.PlayerInfoDatas.AttackerList)
            {
                if (tmp.PlayerID == ServerID)
                {
                    m_property.Seeds.AddRange(tmp.RandomSeeds);
                }
            }
        }
    }

	/// <summary>
	/// Multiplies the attribute by 1 + value. With current 1000 and value 0.2, the result is 1200.
	/// For MaxHP the 200 gained is stored in m_buffHpIncrease, replacing any earlier amount.
	/// Current HP is not touched here.
	/// </summary>
	public void PropertyBuffUp(Property.AttributeType type, float value)
	{
		float current = m_property.GetAttributeVal(type);
		float newValue = current * (1 + value);

        if(type == Property.AttributeType.MaxHP)
        {
            m_buffHpIncrease = newValue-current;
        }
		m_property.SetAttributeVal(type, newValue);
	}

    /// <summary>
    /// OnCalculate controllers are positioned through SetPosition. Otherwise the controller's
    /// transform is moved directly.
    /// </summary>
    public virtual void ResetPosition(Vector3 positon)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            GetController().SetPosition(positon);
        else
            GetController().transform.position = positon;
    }

    /// <summary>
    /// Dead formations ignore all events. FormationDie matters only when the dying formation is the
    /// current target: the battle pause is released, the target is cleared, and the state returns
    /// to Move unless on a wall. BlackArrowPause carries a bool as its first parameter, which both
    /// sets the pause flag and pauses the controller.
    /// </summary>
    public virtual void OnEvent(GameEvent e)
    {
        int type = e.GetEventType();
        if (IsDead()) return;
        switch (type)
        {
            case (int)GameEvent.GameEventType.FormationDie:
                if (e.GetParamData()[0] == m_nearestEnemy)
                {
                    GetController().PauseBattle(false);
                    m_nearestEnemy = null;

                    if (m_currentState != FormationState.OnWall)
                    {
                        m_currentState = FormationState.Move;
                    }
                }
                break;
            case (int)GameEvent.GameEventType.BlackArrowPause:
                SetIsBlackPause((bool)e.GetParamData()[0]);
                GetController().Pause((bool)e.GetParamData()[0]);
                break;
        }
    }
    public virtual bool IsDead()
    {
        return m_currentState == FormationState.Dead;
    }
    /// <summary>
    /// 基础AI，如果是状态AI，这个方法会被改写
    /// </summary>
    public virtual void UpdateByTime(float deltaTime)
    {
        // Leaves UnKnown only after more than three seconds of real time since application start,
        // whatever deltaTime says.
        if (m_currentState == FormationState.UnKnown)
        {
            if (Time.realtimeSinceStartup > 3)
                m_currentState = FormationState.Move;
        }
        if (!m_isBlackPause)
        {
            m_formationController.UpdateByTime(deltaTime);
            m_skillContainer.UpdateByTime(deltaTime);
            m_buffContainer.UpdateByTime(deltaTime);
            if (m_heroSkillContainer != null)
                m_heroSkillContainer.UpdateByTime(deltaTime);
            // In OnCalculate mode the counter makes the AI run on one call out of every six.
            // Starting at 5, the first call resets it and runs the AI, the next five calls only
            // count, and the seventh runs it again. Containers still tick on every call.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if (UpdateAiCount < 5)
                {
                    UpdateAiCount++;
                    return;
                }
                UpdateAiCount = 0;
            }
            // AI decisions are made only while the fight scene is in the Doing state.
            if (FightManager.GetInstance(this).LordFightSceneMgr.CurrentState == FightSceneManager.FightState.Doing)
                FormationAI();
        }
    }

    /// <summary>
    /// Starts at 5 so the first OnCalculate update runs the AI at once.
    /// </summary>
    protected int UpdateAiCount=5;
    /// <summary>
    /// AI条件 主要为了便于扩展
    /// </summary>
    protected virtual bool AICondition()
    {
        // Override to add conditions. By default the AI runs unless the formation is dead, has
        // won, or is on a wall.
        return m_currentState != FormationState.Dead && m_currentState != FormationState.Win && m_currentState != FormationState.OnWall;
    }

    protected virtual void FormationAI()
    {
        if (AICondition())
        {
            // While the city wall stands, defenders other than siege units make no decisions at
            // all.
            if (false == GetIsAttacker() && m_services != FormationServices.Sieger && !FightManager.GetInstance(this).LordFightSceneMgr.GetCityWall().isDead())
            {
                return;
            }
            // Order matters: HeroUnitAI acts only in Fight, a state that NormalUnitAI has just set
            // or kept.
            NormalUnitAI();
            HeroUnitAI();
        }
    }

    /// <summary>
    /// 普通军团AI
    /// </summary>
    protected virtual void NormalUnitAI()
    {
        // Chooses the state. An existing target while already in Fight keeps Fight. Otherwise a
        // usable skill lets FormationMoveAI decide: false means in range, which gives Fight. With
        // no usable skill the formation moves. With neither a target nor a skill, the AI only
        // releases the battle pause.
        if (m_skillContainer != null)
        {

            FormationSkillBase skill = m_skillContainer.GetFirstCanUseSkillForAI();

            if (m_nearestEnemy == null && skill == null)
            {
                GetController().PauseBattle(false); //不然右下可能会卡住
                return;
            }
            if (m_nearestEnemy != null && m_currentState == FormationState.Fight)
            {
                m_currentState = FormationState.Fight;
            }
            else if (skill != null)
            {
                if (!FormationMoveAI(skill))
                    m_currentState = FormationState.Fight;
                else
                    m_currentState = FormationState.Move;
            }
            else
            {
                m_currentState = FormationState.Move;
            }

            if (m_currentState == FormationState.Fight)
            {
                if (m_nearestEnemy == null)
                {
                    m_currentState = FormationState.Move;
                }
                else
                {
                    // The arms skill fires only when the container is not already running a skill.
                    if (skill != null && !m_skillContainer.IsUsingSkill)
                    {
                        skill.Use();
                    }

                    // OnCalculate mode skips BattleWith, so the formation does not engage through
                    // the controller here.
                    if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;
                    
                    // The second argument tells the controller whether the target is a building.
                    GetController().BattleWith(m_nearestEnemy, m_nearestEnemy.GetFormationServices == FormationServices.Building);

                }
            }
        }
    }

    /// <summary>
    /// 英雄单位AI
    /// </summary>
    protected virtual void HeroUnitAI()
    {
        // Acts only in Fight and while no hero skill is running. With no usable hero skill, the
        // battle is paused with true. Otherwise the skill is used and, outside OnCalculate mode,
        // the hero engages.
        if (m_isHeroUnit && m_heroSkillContainer != null)
        {
            if (m_heroSkillContainer.IsUsingSkill) return;
            
            if (m_currentState == FormationState.Fight)
            {
                FormationSkillBase selectSkill = m_heroSkillContainer.GetFirstCanUseSkillForAI();
                if (selectSkill == null)
                {
                    GetController().PauseBattle(true);
                    return;
                }
                else
                {
                    selectSkill.Use();
                    if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;
                    // The third argument is true when the skill's order is OneBig, and the fourth
                    // marks this as the hero's engagement.
                    GetController().BattleWith(m_nearestEnemy, m_nearestEnemy.GetFormationServices == FormationServices.Building, selectSkill.GetOrder() == SkillEnum.Order.OneBig, true);
                }
            }
        }
    }

    /// <summary>
    /// 移动（不放技能）AI
    /// </summary>
    /// <param name="skill"></param>
    /// <returns>true意味着要继续移动</returns>
    protected virtual bool FormationMoveAI(FormationSkillBase skill)
    {
        // Refreshes the skill's TargetList. An empty list returns true, so the formation keeps
        // moving.
        skill.SearchTargets();

        if (skill.TargetList.Count <= 0)
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("NO TARGET");
            return true;
        }

        int i = 0;
        // Stops at the first living target. It never passes the last index, so if every target is
        // dead the last one is chosen.
        for (; i < skill.TargetList.Count - 1 && skill.TargetList[i].IsDead(); i++) ;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            MoveTarChanged moveTarChanged = new MoveTarChanged();
            // While on a wall, the record names the wall's ServerID as the mover instead of this
            // formation's.
            moveTarChanged.PlayerUID = !IsEqualState(FormationState.OnWall) ? ServerID : Wall.ServerID;
            moveTarChanged.TarPlayerUID = skill.TargetList[i].ServerID;
            Manager.FightDataSerilizer.StoreMoveTarChangedInfo(Manager.Handler.FrameCount, moveTarChanged);
        }

        var distance = GetController().GetDistance(skill.TargetList[i]) ;
        bool bPureAttack = false;
        m_nearestEnemy = skill.TargetList[i];

        // Attackers other than archers charge straight at the target's position while the city
        // wall stands.
        if (m_isAttacker && !FightManager.GetInstance(this).LordFightSceneMgr.GetCityWall().isDead() && GetFormationServices != FormationServices.Archer)
        {
            bPureAttack = true;
        }
        // Reach is 2 plus strike distance, plus the enemy front length once spread out. For
        // example, with strike distance 3 and not yet spread, reach is 5, and spreading starts
        // within 5 + 15 = 20 units of the target.
        float M = 2.0f;
        float formationlength = M + GetStrikeDistance() + (GetController().GetIsSpreadOut() ? m_nearestEnemy.GetController().Frontlength : 0);
        if (GetController().GetDistance(m_nearestEnemy.GetDirectorPosition()) <= formationlength + GetStrikeDistance() * 5 &&
            GetController().GetIsSpreadOut() == false)
        {
            GetController().SetIsSpreadOut(true);
        }

        // Out of reach: the formation keeps moving and returns true. Within reach:
        // DirectorMoveArrive is called and false returns, so NormalUnitAI switches to Fight.
        if (distance > formationlength)
        {
            Vector3 pos = Vector3.zero;
            if (bPureAttack)
            {
                Vector3 position = m_nearestEnemy.GetDirectorPosition();
                pos = new Vector3(position.x, 0, m_nearestEnemy.GetDirectorPosition().z);
            }
            else
            {
                // Stops short by both front lengths. For example, at distance 20 with front
                // lengths 3 and 2, t = 15/20 = 0.75, so the destination is 5 units before the
                // enemy.
                pos = Vector3.Lerp(GetDirectorPosition(), m_nearestEnemy.GetDirectorPosition(), (distance - (m_nearestEnemy.GetController().Frontlength + GetController().Frontlength)) / distance);

            }
            // Speed doubles only when the formation is both spread out and charging.
            GetController().DirectorMove(pos, m_nearestEnemy.GetDirectorPosition(), GetController().GetDistance(pos), GetController().GetIsSpreadOut() && bPureAttack ? m_formationConfig.Speed * 2 : m_formationConfig.Speed, bPureAttack);

            return true;
        }
        else
        {
            GetController().DirectorMoveArrive();
            return false;
        }
    }

    public void MoveTo(Vector3 position)
    {
        // Within 5 units there is no move. The battle pause is set and then released.
        if (GetController().GetDistance(position) <= 5)
        {
            GetController().PauseBattle(true);
            GetController().PauseBattle(false);
            return;
        }
        // Moves at six times the configured speed, facing the destination itself.
        GetController().DirectorMove(position, position, GetController().GetDistance(position), m_formationConfig.Speed * 6);
    }

    /// <summary>
    /// Stops skills on every living pawn and the living hero, and forces them to Stand.
    /// </summary>
    public virtual void StopSkills()
    {
        foreach (PawnBase p in GetController().Pawns)
        {
            if (p.GetState() == PawnBase.PawnState.Dead) continue;
            p.StopSkill();
            p.ChangeStateImmediately(ActionState.Stand);
        }
        if (GetController().GetHero() != null && GetController().GetHero().GetState() != PawnBase.PawnState.Dead)
        {
            GetController().GetHero().StopSkill();
            GetController().GetHero().ChangeStateImmediately(ActionState.Stand);
        }
    }

    /// <summary>
    /// Does nothing in OnCalculate mode or for siege units. Otherwise the director goes to the
    /// point 4 units from the target pawn on the line between them. At distance 10 it advances 6,
    /// and at distance 1 it backs off 3.
    /// </summary>
    public void MoveToExcute(PawnBase position)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;
        if (m_services == FormationServices.Sieger) return;
        float distance = GetController().GetDistance(position.Postion);
        Vector3 movePosition = distance > 4 ? GetController().GetPosition() + (distance - 4) * (position.Postion - GetController().GetPosition()).normalized : GetController().GetPosition() - (4 - distance) * (position.Postion - GetController().GetPosition()).normalized;
        GetController().DirectorMove(movePosition, movePosition, GetController().GetDistance(position.Postion), m_formationConfig.Speed * 2, false,true);

        foreach (PawnBase pb in GetController().Pawns)
        {
            //把攻击目标所在点作为参照点，以说扩散的方式散开
            Vector3 targetposition = new Vector3(999, 0, 999);

            // Each pawn goes to a random point on the formation's side of the target. The radius
            // is 4 plus up to a third of the pawn count, and the direction is rotated by up to 45
            // degrees either way. Travel time is distance divided by twice the speed.
            Vector3 pos = Quaternion.Euler(0, Random.Range(-45f, 45f), 0) * ((4 + Random.Range(0f, GetController().Pawns.Count / 3f)) * (GetController().GetPosition() - position.Postion).normalized);
            targetposition = position.Postion + pos;
            pb.PawnMoveByTime(targetposition, Vector3.Distance(targetposition, pb.GetPosition()) / (m_formationConfig.Speed * 2), true, () =>
            {
                pb.m_isWin = true;
                // Reseeding from LordCalculater.RandomSeed, and advancing it on each use, makes
                // every win-time draw follow that seed sequence.
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                pb.m_winTime = UnityEngine.Random.Range(-1f, 0f);
                pb.FaceToPosition(position.Postion);
            },0.5f);

        }
        
        if (GetController().GetHero() != null)
        {
            
            // The hero goes to the director's destination, not to a ring point, then faces the
            // target.
            GetController().GetHero().PawnMoveByTime(movePosition, Vector3.Distance(movePosition, GetController().GetHero().GetPosition()) / (m_formationConfig.Speed * 2), true, () =>
            {
                GetController().GetHero().m_isWin = true;
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                GetController().GetHero().m_winTime = UnityEngine.Random.Range(-1f, 0f);
                GetController().GetHero().FaceToPosition(position.Postion);
            },0.5f);
        }
    }

    /// <summary>
    /// Does nothing if already dead or won. In OnCalculate mode it also returns before the state
    /// changes, so the state never becomes Win there. Buildings only mark their pawns and hero as
    /// won in place. Other formations advance 5 units toward their side's far edge at four times
    /// speed, and each pawn is marked won when its own 5-unit move ends.
    /// </summary>
    public void StateWin()
    {
        if (m_currentState == FormationState.Dead || m_currentState == FormationState.Win)
            return;

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;

        m_currentState = FormationState.Win;
        if (m_services == FormationServices.Building)
        {
            if (m_currentState == FormationState.Win)
                foreach (var tmp in GetController().Pawns)
                {
                    tmp.m_isWin = true;
                    UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                    tmp.m_winTime = UnityEngine.Random.Range(-1f, 0f);
                }
            // For hero units this assumes the controller has a hero.
            if (m_isHeroUnit)
            {
                GetController().GetHero().m_isWin = true;
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                GetController().GetHero().m_winTime = UnityEngine.Random.Range(-1f, 0f);
            }
            return;
        }
        Vector3 targetPos = (GetIsAttacker() ? new Vector3(0, 0, 300) : new Vector3(0, 0, -300));
        Vector3 pos = GetController().GetPosition() + (m_isAttacker ? new Vector3(0, 0, 5) : new Vector3(0, 0, -5));
        GetController().DirectorMove(pos, targetPos, GetController().GetDistance(pos), m_formationConfig.Speed * 4, false, true);


        if (m_currentState == FormationState.Win)
            foreach (var tmp in GetController().Pawns)
            {
                tmp.PawnStopMove();
                Vector3 tartpos = (tmp.GetPosition() + (m_isAttacker ? new Vector3(0, 0, 5) : new Vector3(0, 0, -5)));
                tmp.PawnMoveByTime(tartpos, Vector3.Distance(tartpos, tmp.GetPosition()) / (m_formationConfig.Speed * 4), true, () =>
                {
                    tmp.m_isWin = true;
                    UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                    tmp.m_winTime = UnityEngine.Random.Range(-1f, 0f);
                },0.5f);

            }
        if (m_isHeroUnit)
        {
            GetController().GetHero().PawnStopMove();
            Vector3 tartpos = GetController().GetHero().GetPosition() + (m_isAttacker ? new Vector3(0, 0, 5) : new Vector3(0, 0, -5));
            GetController().GetHero().PawnMoveByTime(tartpos,Vector3.Distance(tartpos,GetController().GetHero().GetPosition())/ (m_formationConfig.Speed * 4),true,()=>{ 
                GetController().GetHero().m_isWin = true;
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                GetController().GetHero().m_winTime = UnityEngine.Random.Range(-1f, 0f);
            },0.5f);
        }
    }

    /// <summary>
    /// Passes the cooldown value straight to the controller's pawns.
    /// </summary>
    public void ChangeSkillCD(float t)
    {
        GetController().SetPawnsCD(t);
    }

    /// <summary>
    /// 无状态机的换血
    /// </summary>
    public virtual void ChangeHp(float ChangeValue, bool isArrowWound)
    {
        if (m_currentState == FormationState.Dead)
            return;
        if (GetFormationProperty().GetCurrentHP() > 0)
        {
            int changeInt = -Mathf.FloorToInt(ChangeValue);
            if(GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if(GlobalValue.IsDebug && GlobalValue.IsDebug)
                    GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",军团:" + ServerID + ",受到伤害:" + ChangeValue);
                SkillResultInfo skillResultInfo = new SkillResultInfo();
                // The source fields are left zero because this record holds only the damage taken,
                // not its caster.
                skillResultInfo.PlayerUID = 0;
                skillResultInfo.SkillID = 0;
                skillResultInfo.SkillUniqueID = 0;
                OneSkillResultInfo oneSkillResultInfo = new OneSkillResultInfo();
                oneSkillResultInfo.AttackedPlayerUID = ServerID;
                oneSkillResultInfo.HpChange = (int)ChangeValue;
                oneSkillResultInfo.IsCrit = false;
                skillResultInfo.SkillResults.Add(oneSkillResultInfo);
                Manager.FightDataSerilizer.AddSkillResultInfo(Manager.Handler.FrameCount, skillResultInfo);
            }
            for (int i = 0; i < m_armsData.Count; i++)
            {
                if(changeInt<=0)
                {
                    break;
                }
                // Per-unit HP is the base per-unit HP plus this army's share of the buff gain,
                // rounded up. For example, perArmHp 10, a 600 buff, 2 armies and ArmyCount 30 give
                // 10 + 600/60 = 20.
                float pc = Mathf.CeilToInt(m_armsData[i].perArmHp + m_buffHpIncrease / (m_armsData.Count * m_armsData[i].ArmyCount));
                float atkdeftemp = m_armsData[i].ArmyRemain * (float)pc;
                // A blow at least as large as this army's remaining pool wipes it. The side loses
                // two morale per unit lost and one pawn each.
                if (changeInt >= atkdeftemp)//如果此兵种剩余的总血量小于需要减去的总血量，则此兵种设置为0；
                {
                    if (m_services != FormationServices.Trap)
                    {
                        Manager.LordFightSceneMgr.GetSideInfo(GetIsAttacker()).ChangeMoral(-(int)m_armsData[i].ArmyRemain * 2);
                    }
                    Manager.LordFightSceneMgr.GetSideInfo(m_isAttacker).ChangePawnsNum(-(int)m_armsData[i].ArmyRemain);
                    m_armsData[i].ArmyRemain = 0;
                }
                else//如果此兵种剩余的总血量多，则此兵种按总伤害处理;
                {
                    if (m_services != FormationServices.Trap)
                    {
                        // Partial loss: units lost are changeInt / pc, rounded up. With changeInt
                        // 50, pc 20 and 30 remaining, side counts drop by 3 and morale by 6, while
                        // ArmyRemain becomes floor(27.5) = 27.
                        Manager.LordFightSceneMgr.GetSideInfo(GetIsAttacker()).ChangeMoral(-Mathf.Max(Mathf.CeilToInt(changeInt / pc), 0)*2);
                    }
                    Manager.LordFightSceneMgr.GetSideInfo(m_isAttacker).ChangePawnsNum(-Mathf.Max(Mathf.CeilToInt(changeInt / pc), 0));
                    m_armsData[i].ArmyRemain = Mathf.FloorToInt(Mathf.Max(m_armsData[i].ArmyRemain - changeInt / pc,0));
                }
                // Subtracts this army's whole pool even after a partial hit. changeInt then goes
                // negative and the next pass breaks, so damage flows to later armies only after
                // earlier ones are wiped.
                changeInt -= Mathf.CeilToInt(atkdeftemp);
            }
            float totalAtk = 0;
            float totalDef = 0;
            for (int i = 0; i < m_armsData.Count; i++)
            {
                // ATK and DEF are rebuilt from the remaining units rather than reduced
                // proportionally.
                totalAtk += m_armsData[i].perAtk * m_armsData[i].ArmyRemain;
                totalDef += m_armsData[i].perDef * m_armsData[i].ArmyRemain;
            }
            m_property.SetAttributeVal(Property.AttributeType.ATK, totalAtk);
            m_property.SetAttributeVal(Property.AttributeType.DEF, totalDef);
            // HP changes by the raw ChangeValue, independent of the per-army bookkeeping above.
            GetFormationProperty().ChangeHP(ChangeValue);
            GetController().RandomPawnDead(PawnDeadNum(), isArrowWound);
            

            
        }
        
        if (GetFormationProperty().GetCurrentHP() <= 0)
        {
            Dead();
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;
        // Outside OnCalculate mode, the blood bar shows the current HP percentage.
        GetController().SetBloodBarValue(GetFormationProperty().GetCurrentHPPercent());
    }

    /// <summary>
    /// Records the death in OnCalculate mode, sets the Dead state, then broadcasts FormationDie
    /// with this formation as the first parameter; formations targeting it clear their target on
    /// that event. The controller's hero and pawns are then marked dead.
    /// </summary>
    public virtual void Dead()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if(GlobalValue.IsDebug)
                GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",军团:" + ServerID + ",死亡");
            DieInfo dieInfo = new DieInfo();
            dieInfo.DiePlayerUID = ServerID;
            Manager.FightDataSerilizer.AddDieInfo(Manager.Handler.FrameCount, dieInfo);
        }
        m_currentState = FormationState.Dead;
        GameEvent e = new GameEvent();
        e.AddParamData(this);
        FightManager.GetInstance(this).EventMgr.SendEvent((int)GameEvent.GameEventType.FormationDie, e);
        GetController().HeroAlsoDead();
        GetController().PauseBattle(false);
        if (m_isHeroUnit)
        {
            // Hero units get the pause set again after the release just above.
            GetController().PauseBattle(true);
        }
        foreach (var tmp in GetController().Pawns)
        {
            tmp.SetState(PawnBase.PawnState.Dead);
        }

        if (GlobalValue.ReportType != GameEnum.ReportCalulate.OnCalculate)
        {
            //需要还原被弓箭的特效用的高亮特效
            GetController().DisableAttackedEffect();
        }
        // Traps are destroyed through their controller once dead.
        if (GetFormationServices == FormationBase.FormationServices.Trap)
        {
            GetController().DestroyByOther();//死亡之后归还爆炸魔法阵
        }
    }

    /// <summary>
    /// Splits MaxHP into at most 20 visible-pawn slots and subtracts the pawns already gone. For
    /// example, MaxHP 1000 and 50 pawns give a slot of 50. At HP 700 that is 6 slots lost, and with
    /// 18 of 20 pawns still shown the result is 6 - 2 = 4 more to remove.
    /// </summary>
    protected virtual int PawnDeadNum()
    {
        int needChange = 0;
        needChange = Mathf.CeilToInt(GetFormationProperty().MaxHP / (m_pawnsNum <= 20 ? m_pawnsNum : 20));
        int diff = (m_pawnsNum <= 20 ? m_pawnsNum : 20) - GetController().Pawns.Count; 

        int changeNum = Mathf.CeilToInt((GetFormationProperty().MaxHP - GetFormationProperty().GetCurrentHP()) / needChange) - diff ;


        return changeNum;
    }
    /// <summary>
    /// Unknown buff ids find no data and are ignored.
    /// </summary>
    public void AddBuff(int id,FormationBase castActor,int level,int skillMaxLevel)
    {
        FormationBuffData data = GameDataManager.GetInstance().GetFormationBuffDataById(id);
        if(data != null)
        {
            AddBuff(data,castActor, level, skillMaxLevel);
        }
    }

    /// <summary>
    /// Dead formations take no buffs. With Condition 3, ConditionParam 1 admits only same-side
    /// casters and 2 only opposing casters; any other parameter admits none. Every other Condition
    /// adds the buff unconditionally.
    /// </summary>
    public  void AddBuff(FormationBuffData buffdata,FormationBase castActor,int skillLevel,int skillMaxLevel)
    {
        if(!IsDead())
        {
            if (buffdata.Condition == 3)
            {
                if (buffdata.ConditionParam == 1 && castActor.GetIsAttacker() == GetIsAttacker())
                {
                    m_buffContainer.AddBuff(buffdata, castActor, skillLevel, skillMaxLevel);
                }
                else if (buffdata.ConditionParam == 2 && castActor.GetIsAttacker() != GetIsAttacker())
                {
                    m_buffContainer.AddBuff(buffdata, castActor, skillLevel, skillMaxLevel);
                }
            }
            else
            {
                m_buffContainer.AddBuff(buffdata, castActor, skillLevel, skillMaxLevel);
            }
            
        }
    }

    public void ResetPawns(List<PawnBase> pawns)
    {
        // Replaces the controller's non-hero pawns with the given list.
        GetController().ReInitUnheroPawns(pawns);
    }

    public void SetOnWall(bool Onwall)
    {
        // Leaving a wall sets Stay rather than restoring the earlier state. While OnWall,
        // AICondition keeps the AI from running.
        m_currentState = Onwall == true ? FormationState.OnWall : FormationState.Stay;
    }

    public void SetTargetByTower(FormationBase target)
    {
        // Sets the target directly. A FormationDie event for this target clears it as usual.
        m_nearestEnemy = target;
    }

    protected void ChangeFormationVector()
    {
    }
    #region Getter Or Setter

    public Property GetFormationProperty()
    {
        return m_property;
    }

    public FormationBase TargetEnemy { get { return m_nearestEnemy; } }

    public FormationBase.FormationPos GetFormationPosType { get { return m_formationPos; } }

    public FormationBase.FormationServices GetFormationServices
    {
        get
        {
            return m_services;
        }
    }

    /// <summary>
    /// Strike distance is the length of the ZeroNormal-order arms skill, so it needs the container
    /// built by InitFormation.
    /// </summary>
    public virtual float GetStrikeDistance()
    {
        return m_skillContainer.GetSkillByOrder(SkillEnum.Order.ZeroNormal).SkillLength;
    }

    public bool IsUsingSkill
    {
        get
        {
            return m_isUsingSkill;
        }
        set
        {
            m_isUsingSkill = value;
        }
    }

    public virtual FormationController GetController()
    {
        return m_formationController;
    }

    protected virtual GameObject GetDirector()
    {
        return m_formationController.TargetObj;
    }

    /// <summary>
    /// Flattens the controller position onto the ground plane by zeroing y.
    /// </summary>
    public virtual Vector3 GetDirectorPosition()
    {
        var ret = GetController().GetPosition();
        return new Vector3(ret.x, 0, GetController().GetPosition().z);
    }

    public bool GetIsAttacker()
    {
        return m_isAttacker;
    }

    public void SetFormationPosType(FormationPos posType)
    {
        m_formationPos = posType;
    }

    /// <summary>
    /// OnCalculate mode only records the flag. Otherwise the controller is paused as well.
    /// </summary>
    public void SetIsBlackPause(bool value)
    {
        m_isBlackPause = value;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) return;
        GetController().SetPause(value);
    }

    #endregion
    public FormationBuffContainer GetBuffContainer()
    {
        return m_buffContainer;
    }

    public FormationData GetData()
    {
        return m_formationConfig;
    }

    public HeroData GetHeroData()
    {
        return m_heroConfig;
    }

    public FormationSkillContainer GetSkillContainer()
    {
        return m_skillContainer;
    }

    public FormationSkillContainer GetHeroSkillContainer()
    {
        return m_heroSkillContainer;
    }

    /// <summary>
    /// Set true by InitFormationTotalPropertyAndPreformance when hero data is given. InitFormation
    /// reads it to decide whether to build the hero skill container.
    /// </summary>
    public bool IsHeroUnit
    {
        get
        {
            return m_isHeroUnit;
        }
        set
        {
            m_isHeroUnit = value;
        }
    }
    public int PawnsNum
    {
        get
        {
            return m_pawnsNum;
        }
        set
        {
            m_pawnsNum = value;
        }
    }
    public bool IsEqualState(FormationState state)
    {
        return m_currentState == state;
    }

    /// <summary>
    /// Read by FormationMoveAI while on a wall, so that the wall's ServerID is recorded as the
    /// mover.
    /// </summary>
    public PartCityWall Wall
    {
        get
        {
            return m_Wall;
        }
        set
        {
            m_Wall = value;
        }
    }
}
