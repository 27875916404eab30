/*
 * Runs one skill of a battle formation from cooldown through target search, damage and carried
 * buffs. The owning FormationSkillContainer calls Update each tick, which counts down the
 * cooldown, advances the active cast, and fires delayed projectile hits. Use picks targets,
 * records the cast when a battle report is being calculated, restarts the cooldown and enters the
 * Using stage. Damage is applied later in Blood, either once the blood delay has passed or when a
 * projectile reaches its targets. During that stage the container's IsUsingSkill flag stays set,
 * and Blood sends before and after battle events around the HP changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class FormationSkillBase: InstanceObject
{
	/// <summary>
	/// Table row that drives every timing, targeting and damage choice made here.
	/// </summary>
	protected FormationSkillData m_skillData;

	//施放者
	protected FormationBase m_castActor;

	//技能容器引用
	protected FormationSkillContainer m_container;

	// 技能状态
	private SkillEnum.UseState m_stage;
	// 执行时间
	private float m_usingTime;
	// 冷却时间
	private float m_leftCD;
	/// <summary>
	/// Slot the container assigned to this skill, returned by GetOrder and compared by IsOrder.
	/// </summary>
	private SkillEnum.Order m_order = SkillEnum.Order.Unknown;
	//是否直接使用，而不是作为玩家技能使用
	private bool m_isDirect = true;
	// 技能目标列表
	private List<FormationBase> m_targetList = new List<FormationBase>();

	/// <summary>
	/// Multiplier applied to each new cooldown in Use and to the time left when SetCDReduce is
	/// called; 1 means no change.
	/// </summary>
	private float m_cdXReduce = 1.0f;

	/// <summary>
	/// Makes sure a non-projectile skill deals damage only once per cast.
	/// </summary>
	private bool m_isBlooded;
	/// <summary>
	/// Seconds after Use when damage lands: the scaled blood delay, plus the average flight time
	/// for projectile skills.
	/// </summary>
	private float m_bloodTime;

	/// <summary>
	/// Projectile hits still in flight; several casts can be pending at once, each with its own
	/// copy of the targets.
	/// </summary>
	private List<FlyBlood> m_flyBloodList = new List<FlyBlood>();

	public FormationSkillBase(FightManager manager, FormationSkillData data, FormationBase castActor, SkillEnum.Order order, FormationSkillContainer container, bool isDirect = true):base(manager)
	{
		m_container = container;
		m_order = order;
		m_isDirect = isDirect;
		m_skillData = data;
		m_castActor = castActor;
		// The first cooldown comes from InitialCD, not CDTime, so a skill can start ready or
		// partly cooled.
		m_leftCD = (data.InitialCD / SkillCalculater.calculateBase);
		m_flyBloodList.Clear();
	}
	

	private SkillEnum.DamageType GetDamageType()
	{
		return (SkillEnum.DamageType)this.m_skillData.DamageType;
	}

	public void Update(float deltaTime)
	{
		if(this.m_leftCD > 0.0f)
		{
			// Clamped at zero so isInCD turns false exactly when the time runs out.
			this.m_leftCD = Mathf.Max(this.m_leftCD - deltaTime, 0.0f);
		}
		UpdateUsingTime(deltaTime);
		// Entries that land are removed in place, and i is stepped back so the entry that shifts
		// into this index is not skipped.
		for(int i = 0; i < this.m_flyBloodList.Count; i++)
		{
			this.m_flyBloodList[i].curtime += deltaTime;
			if(this.m_flyBloodList[i].curtime >= this.m_flyBloodList[i].AimTime)
			{
				// Projectile damage passes isArrow as true through to ChangeHp on each target.
				Blood(this.m_flyBloodList[i].targetlist, true);
				this.m_flyBloodList.Remove(this.m_flyBloodList[i]);
				i--;
			}
		}
	}

	private class FlyBlood
	{
		public float curtime = 0;
		public float AimTime = 0;
		public List<FormationBase> targetlist;
	}

	// 使用技能
	public virtual void Use()
	{
		// Target search adds to the existing list, so the list is cleared first to drop the
		// previous cast's targets.
		this.m_targetList.Clear();
		this.GetTargets();
		// With no targets the cast is abandoned before the cooldown is set, so the skill stays
		// ready. TargetAI 4 (area around a trap) still goes ahead with an empty list.
		if(this.m_targetList.Count <= 0 && this.m_skillData.TargetAI != 4)
		{
			return;
		}

		if(GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
		{
			if(GlobalValue.IsDebug)
				GlobalValue.DebugError("Frame:" + Manager.Handler.FrameCount 
				+ ",军团:" + this.m_castActor.ServerID 
				+ ",使用技能:" + this.m_skillData.ID);

			tutorial.SkillReleaseInfo skillInfo = new tutorial.SkillReleaseInfo();
			// A formation standing on a wall is reported under the wall's ServerID instead of its
			// own.
			skillInfo.PlayerUID = this.m_castActor.IsEqualState(FormationState.OnWall) ?
				this.m_castActor.Wall.ServerID : this.m_castActor.ServerID;
			skillInfo.SkillID = (uint)this.m_skillData.ID;
			// Set to 1 when the first target is a city wall segment and 0 otherwise.
			skillInfo.SkillUniqueID = (uint)(this.TargetList.Count > 0 && this.TargetList[0] is PartCityWall ? 1 : 0);

			Manager.FightDataSerilizer.AddSkillReleaseInfo(Manager.Handler.FrameCount, skillInfo);
		}

		// For example, a scaled CDTime of 10 with a reduce factor of 0.8 gives an 8 second
		// cooldown.
		this.m_leftCD = (this.m_skillData.CDTime / SkillCalculater.calculateBase * this.m_cdXReduce);
		this.m_usingTime = 0.0f;

		this.m_isBlooded = false;
		// Reset for each cast so the Using stage can apply damage again.
		this.m_bloodTime = this.m_skillData.BloodDelayTime / SkillCalculater.calculateBase;

		if(this.m_skillData.FlyType == 1)
		{
			float time = 0;
			for(int i = 0; i < this.m_targetList.Count; i++)
			{
				// Flight time to each target is distance divided by the scaled FlySpeed. With a
				// speed of 5, targets 10 and 20 away take 2 and 4 seconds, which average to 3.
				time += Vector3.Distance(m_castActor.GetDirectorPosition(), m_targetList[i].GetDirectorPosition()) / (this.m_skillData.FlySpeed / SkillCalculater.otherCalculateBase);
			}
			time /= m_targetList.Count;

			//变相延长伤害时间
			this.m_bloodTime += time;
			FlyBlood fb = new FlyBlood();
			fb.curtime = 0;
			fb.AimTime = this.m_bloodTime;
			fb.targetlist = new List<FormationBase>();
			// The targets are copied so that a later search, which may clear or replace
			// m_targetList, cannot change who this projectile hits.
			fb.targetlist.AddRange(this.m_targetList);
			this.m_flyBloodList.Add(fb);
		}

		// Set before the stage change. Container callers such as the wall's hero skill check read
		// this flag to avoid starting another skill.
		this.m_container.IsUsingSkill = true;
		this.m_stage = SkillEnum.UseState.Using;
	}

	private void UpdateUsingTime(float deltaTime)
	{
		if(this.m_stage == SkillEnum.UseState.Using)
		{
			m_usingTime += deltaTime;

			// Projectile skills are skipped here because their damage comes from the in-flight
			// entries in Update.
			if(this.m_usingTime >= this.m_bloodTime && !m_isBlooded && this.m_skillData.FlyType != 1)
			{
				Blood(this.m_targetList);
				m_isBlooded = true;
			}
			// The damage check runs before the end check, so a tick that passes both thresholds
			// still applies damage before the stage closes.
			if(this.m_usingTime > (this.m_skillData.ActionTime / SkillCalculater.calculateBase))
			{
				this.m_stage = SkillEnum.UseState.NotUse;
				this.m_container.IsUsingSkill = false;
			}
		}
	}

	// 造成伤害
	public virtual void Blood(List<FormationBase> targetList, bool isArrow = false)
	{     	
		// Order per hit: buffs timed before blood, before events, one HP result per target, HP
		// changes, the hurt-skill event, after events, then buffs timed after blood. An empty list
		// does nothing.
		if(targetList.Count > 0)
		{
			FormationSkillResult formationSkillResult = new FormationSkillResult();
			this.CheckBuff(formationSkillResult, BuffEnum.AddTime.BeforeBloodTime, targetList);
			this.SendSkillEvent(true, formationSkillResult);
			for(int i = 0; i < targetList.Count; i++)
			{
				CalculateSkillResult(formationSkillResult, targetList[i]);
			}
			this.ChangeHpAll(formationSkillResult, isArrow);
			this.SendUseHurtSkill();
			this.SendSkillEvent(false, formationSkillResult);
			this.CheckBuff(formationSkillResult, BuffEnum.AddTime.AfterBloodTime, targetList);
		}
	}

	protected void ChangeHpAll(FormationSkillResult result, bool isArrow)
	{
		foreach (FormationSkillHpResult formationSkillResult in result.GetHPList())
		{
			// The stored change is negative for damage, so it is passed to ChangeHp unchanged.
			formationSkillResult.GetTargetActor().ChangeHp(formationSkillResult.GetBloodChange(), isArrow);
		}
	}
	
	//释放技能 伤害 任何部队
	public void SendUseHurtSkill()
	{
		// Only Hurt skills announce themselves, with the caster as the only parameter.
		if(this.GetDamageType() == SkillEnum.DamageType.Hurt)
		{
			var e = new GameEvent();
			e.AddParamData(this.m_castActor);
			FightManager.GetInstance(this).EventMgr.SendEvent(BattleEvent.BattleEventDefines.eEvent_UseHurtSkill, e);
		}
	}
	
	public void SendSkillEvent(bool isBefore, FormationSkillResult result)
	{
		// The first pass covers Success and Crit results with the attack events. The second pass
		// covers Parry results with the parry events. Both passes use the same be-attacked events
		// for each target.
		this.SendSkillEvent(isBefore, FormationSkillHpResult.GetSuccessResultType(), BattleEvent.BattleEventDefines.eEvent_AttackBefore_Skill, BattleEvent.BattleEventDefines.eEvent_AttackAfter_Skill, BattleEvent.BattleEventDefines.eEvent_BeAttackBefore_Skill, BattleEvent.BattleEventDefines.eEvent_BeAttackAfter_Skill, result);
		this.SendSkillEvent(isBefore, new int[]{(int)SkillHPResult.ResultType.Parry}, BattleEvent.BattleEventDefines.eEvent_ParryBefore_Skill, BattleEvent.BattleEventDefines.eEvent_ParryAfter_Skill, BattleEvent.BattleEventDefines.eEvent_BeAttackBefore_Skill, BattleEvent.BattleEventDefines.eEvent_BeAttackAfter_Skill, result);
	}
	
	private void SendSkillEvent(bool isBefore, int[] resultType, int attackBeforeEventID, int attackAfterEventID, int hurtBeforeEventID, int hurtAfterEventID, FormationSkillResult result)
	{
		// Non-Hurt skills produce no events, matching CalculateSkillResult, which adds no HP
		// results for them.
		if(this.GetDamageType() != SkillEnum.DamageType.Hurt)
		{
			return;
		}

		var eAtk = new GameEvent();
		eAtk.AddParamData(this.m_castActor);
		var targets = new List<FormationBase>();

		foreach (FormationSkillHpResult formationSkillResult in result.GetHPList())
		{
			if (formationSkillResult.IsInResultType(resultType))
			{ // 有攻击结果
				targets.Add(formationSkillResult.GetTargetActor());
				
				var e = new GameEvent();
				e.AddParamData(formationSkillResult.GetTargetActor());
				e.AddParamData(formationSkillResult.GetCastActor());
				// One event per matching target, carrying the target and then the caster.
				FightManager.GetInstance(this).EventMgr.SendEvent(isBefore ? hurtBeforeEventID : hurtAfterEventID, e);
			}
		}
		
		// The caster's event carries the list of every matching target and is sent only if at
		// least one target matched.
		if (targets.Count > 0)
		{ // 有攻击结果
			eAtk.AddParamData(targets);
			FightManager.GetInstance(this).EventMgr.SendEvent(isBefore ? attackBeforeEventID : attackAfterEventID, eAtk);
		}
	}
	
	
	// 计算技能效果
	protected FormationSkillResult CalculateSkillResult(FormationSkillResult result, FormationBase target)
	{
		SkillEnum.DamageType damageType = this.GetDamageType();
		// Any type other than Hurt only logs an error and adds nothing, so Blood would change no
		// HP for such a skill.
		if(damageType != SkillEnum.DamageType.Hurt)
		{
			GlobalValue.DebugError("没有或暂不支持这种伤害结果类型");
		}
		else
		{
			result.AddSkillHPResult(this.GetHurtSkillActorResult(target));
		}
		return result;
	}

	// 获得伤害效果
	private FormationSkillHpResult GetHurtSkillActorResult(FormationBase target)
	{
		FormationSkillHpResult formationSkillResult = new FormationSkillHpResult(target, this);
		// No crit roll is made here, so every result is marked Success.
		bool isCrit = false;
		// 设置是否暴击
		formationSkillResult.SetResultType(isCrit?SkillHPResult.ResultType.Crit:SkillHPResult.ResultType.Success);
		float changeBlood = LordCalculater.CalculateBlood(this.m_castActor, target, m_skillData);
		// CalculateBlood's amount is negated, so damage is stored as a negative HP change.
		formationSkillResult.SetHPChange(-changeBlood);
		return formationSkillResult;
	}
	
	public void CheckBuff(FormationSkillResult result, BuffEnum.AddTime currentTime, List<FormationBase> targetList)
	{
		// Each of the five carry-buff slots is checked on its own.
		foreach(var buffID in FormationSkillBase.GetCarryBuffs(this.m_skillData))
		{
			this.CheckBuffAdd(buffID, currentTime, targetList);
		}
	}
	
	// 执行BUFF系统效果
	public void CheckBuffAdd(int buffID, BuffEnum.AddTime currentTime, List<FormationBase> targetList)
	{
		// Negative IDs mark empty buff slots and are skipped. Zero is not filtered here and goes
		// to the data lookup.
		if(buffID < 0)
		{
			return;
		}
		
		FormationBuffData buffData = GameDataManager.GetInstance().GetFormationBuffDataById(buffID);
		
		if(buffData == null)
		{
			return;
		}
		BuffEnum.AddTime temTime = FormationBuffBase.GetAddTime(buffData);
		// For a passive skill only the BeforeBloodTime call passes, whatever add time the buff
		// itself names; see IsRightTimeAddBuff.
		if(this.IsRightTimeAddBuff(currentTime, temTime))
		{
			List<FormationBase> checkFormationList = null;
			bool isNoCondition = false;
			// Buffs that depend on a Crit or Miss result are not applied. Any other condition
			// counts as unconditional.
			switch ((BuffEnum.BuffCondition)buffData.Condition) 
			{
			case BuffEnum.BuffCondition.Crit:
				break;
			case BuffEnum.BuffCondition.Miss:
				break;
			default:
				isNoCondition = true;
				break;
			}
			if(isNoCondition)
			{
				switch((BuffEnum.TargetType)buffData.TargetType)
				{
				case BuffEnum.TargetType.SkillTarget:
					foreach(FormationBase target in targetList)
					{
						// Every skill target gets the buff, with this formation as its source and
						// both trailing arguments fixed at 1.
						target.AddBuff(buffData, m_castActor, 1, 1);
					}
					break;
				case BuffEnum.TargetType.Selecter:
					if(checkFormationList != null)
					{
						foreach(FormationBase target in checkFormationList)
						{
							target.AddBuff(buffData, m_castActor, 1, 1);
						}
					}
					break;
				}
			}
		}
	}
	
	private bool IsRightTimeAddBuff(BuffEnum.AddTime currentTime, BuffEnum.AddTime buffAddTime)
	{
		bool isAdd = false;
		if(!this.IsCastType(SkillEnum.CastType.Passive))
		{
			isAdd = currentTime == buffAddTime;
		}
		else
		{
			// Passive skills apply their buffs once at the blood step, whatever the buff's own add
			// time is.
			isAdd = currentTime == BuffEnum.AddTime.BeforeBloodTime; // 被动技能属性加成发生在战斗开始
		}
		return isAdd;
	}
	
	//获取技能携带buffs
	public static List<int> GetCarryBuffs(FormationSkillData skillData)
	{
		// The list always has five entries in slot order, including empty slots, which
		// CheckBuffAdd skips when negative.
		List<int> list = new List<int>();
		list.Add(skillData.CarryBuff1);
		list.Add(skillData.CarryBuff2);
		list.Add(skillData.CarryBuff3);
		list.Add(skillData.CarryBuff4);
		list.Add(skillData.CarryBuff5);
		
		return list;
	}
	
	// 获得指定技能的目标列表
	private void GetTargets()
	{
		// Cases 1 and 2 append to the list and do not clear it, so callers must clear it first, as
		// Use does. Cases 3 and 4 replace the list with a new instance, and any other value adds
		// nothing.
		int targetAI = this.m_skillData.TargetAI;
		switch(targetAI)
		{
		case 1:	// 指定自身的目标
			this.m_targetList.Add(this.m_castActor);
			break;
		case 2:	// 指定全体目标
			switch(this.m_skillData.TargetType)	// 敌人 自己 全体
			{
			case 1:
				// TargetType 1 takes the living formations of the opposing side, 2 those of the
				// caster's side, and 3 every living formation.
				this.m_targetList.AddRange(FightManager.GetInstance(this).LordFightSceneMgr.GetSideInfo(!this.m_castActor.GetIsAttacker()).GetAliveFormationList(null));
				break;
			case 2:
				this.m_targetList.AddRange(FightManager.GetInstance(this).LordFightSceneMgr.GetSideInfo(this.m_castActor.GetIsAttacker()).GetAliveFormationList(null));
				break;
			case 3:
				this.m_targetList.AddRange(FightManager.GetInstance(this).LordFightSceneMgr.GetAllLiveFormation());
				break;
			default: 
				break;
			}
			break;
		case 3:	// 指定距离最近的目标
			// With IsChangeTarget set to 1, a new distance search runs on every cast. Otherwise
			// the caster keeps its current enemy while that enemy is alive.
			if(this.m_skillData.IsChangeTarget == 1)
			{
				this.m_targetList = FightManager.GetInstance(this).LordFightSceneMgr.GetTargetsByDistance(this.m_castActor, 
				                                                                        this.m_skillData.TargetType, 
				                                                                        this.m_skillData.TargetAIParam, 
				                                                                        (FormationBase.FormationServices)this.m_skillData.FirstTarget);
			}
			else
			{
				if(this.m_castActor.TargetEnemy != null && !this.m_castActor.TargetEnemy.IsDead())
				{
					this.m_targetList.Add(this.m_castActor.TargetEnemy);
				}
				else
				{
					this.m_targetList = FightManager.GetInstance(this).LordFightSceneMgr.GetTargetsByDistance(this.m_castActor, 
					                                                                        this.m_skillData.TargetType, 
					                                                                        this.m_skillData.TargetAIParam, 
					                                                                        (FormationBase.FormationServices)this.m_skillData.FirstTarget);
				}
			}
			break;
		case 4:
			// Area targeting assumes the caster is a CityTrap and centres the shape on the trap's
			// transform. TargetAIParam picks square (1), circle (2) or sector (3).
			AOEInfo aoeInfo = null;
		switch(this.m_skillData.TargetAIParam)
		{
		case 2:
			aoeInfo = new AOECircleInfo();
			aoeInfo.center = (this.m_castActor as CityTrap).GetTrap().position;
			aoeInfo.rotation = (this.m_castActor as CityTrap).GetTrap().rotation.eulerAngles;
	    	(aoeInfo as AOECircleInfo).radius = this.m_skillData.AoeParam[0] / SkillCalculater.otherCalculateBase;
			break;
		case 1:
			aoeInfo = new AOESquareInfo();
			aoeInfo.center = (this.m_castActor as CityTrap).GetTrap().position;
			aoeInfo.rotation = (this.m_castActor as CityTrap).GetTrap().rotation.eulerAngles;
			(aoeInfo as AOESquareInfo).CenterOffset = Vector3.zero;
			(aoeInfo as AOESquareInfo).Length_Width = new Vector2(this.m_skillData.AoeParam[0] / SkillCalculater.otherCalculateBase, this.m_skillData.AoeParam[1] / SkillCalculater.otherCalculateBase);
			break;
		case 3:
			aoeInfo = new AOESectorInfo();
			aoeInfo.center = (this.m_castActor as CityTrap).GetTrap().position;
			aoeInfo.rotation = (this.m_castActor as CityTrap).GetTrap().rotation.eulerAngles;
			(aoeInfo as AOESectorInfo).radius = this.m_skillData.AoeParam[0] / SkillCalculater.otherCalculateBase;
			(aoeInfo as AOESectorInfo).angle = this.m_skillData.AoeParam[1];
			break;
		}
		{
			m_targetList = new List<FormationBase>();
			// Only living formations on the side opposing the caster whose director position lies
			// inside the shape become targets.
			foreach(var item in FightManager.GetInstance(this).LordFightSceneMgr.GetSideInfo(!this.m_castActor.GetIsAttacker()).GetFormationList())
			{
				if(item.IsDead())
					continue;
				if (aoeInfo.InsideOfMe(item.GetDirectorPosition()))
				{
					m_targetList.Add(item);
				}
			}
		}
    	break;
		}
	}
	
	public void SearchTargets()
	{
		// Runs the search without clearing the list first; HeroUnitAI calls this and reads
		// TargetList[0] before Use runs its own cleared search.
		this.GetTargets();
	}
	
	public bool IsCastType(SkillEnum.CastType castType)
	{
		return FormationSkillBase.IsCastType(this.m_skillData, castType);
	}
	
	public static bool IsCastType(FormationSkillData skillData, SkillEnum.CastType castType)
	{
		return skillData.CastType == (int)castType;
	}
	
	public bool IsOrder(SkillEnum.Order order)
	{
		return this.GetOrder() == order;
	}
	
	/// <summary>
	/// The factor is applied to the time left right away and to each later cooldown. With 10
	/// seconds left, 0.8 leaves 8. A second call of 0.8 leaves 6.4, but later cooldowns use only
	/// 0.8.
	/// </summary>
	public void SetCDReduce(float value)
	{
		m_cdXReduce = value;
		this.m_leftCD *= this.m_cdXReduce;
	}
	
	public bool isInCD()
	{
		return this.m_leftCD > 0f;
	}

	// 获得技能顺序类型
	public SkillEnum.Order GetOrder()
	{
		return m_order;
	}

	// 获得技能优先级
	public int GetPriority()
	{
		return m_skillData.Priority;
	}
	
	// 获取释放技能的阵型
	public FormationBase GetCastFormation()
	{
		return this.m_castActor;
	}

	// 获得技能攻击距离
	public float GetStrikeDistance()
	{
		// Same scaled Length as the SkillLength property.
		return this.m_skillData.Length / SkillCalculater.otherCalculateBase;
	}
	
	public List<FormationBase> TargetList
	{
		get
		{
			return m_targetList;
		}
	}
	
	public float SkillLength
	{
		get
		{
			return this.m_skillData.Length / SkillCalculater.otherCalculateBase;
		}
	}
}
