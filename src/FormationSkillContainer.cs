/*
 * Holds a formation's skills, keyed by skill ID and built from up to four configured slots. The
 * owner ticks the container each frame, and the container ticks each skill in turn. The owner's AI
 * asks GetFirstCanUseSkillForAI for a skill to cast. Skills set the shared IsUsingSkill flag while
 * they are in their Using stage.
 */
using System.Collections.Generic;

public class FormationSkillContainer
{
	/// <summary>
	/// Skill IDs for the four order slots, from normal attack to third skill.
	/// </summary>
	public struct FormationSkillDataContainer
	{
		public int skill0;
		public int skill1;
		public int skill2;
		public int skill3;
	}
	
	protected FormationBase m_actor;
	protected FightManager m_fightManager;
	protected FormationSkillDataContainer m_data;
	
	/// <summary>
	/// Keyed by skill ID, so when the same ID is added twice only the first copy is kept.
	/// </summary>
	protected Dictionary<int, FormationSkillBase> m_skills;
	protected Dictionary<SkillEnum.Order, int> m_skillOrders;	// 这个技能顺序和技能ID的映射表
	
	public FormationSkillContainer(FormationBase actor, FormationSkillDataContainer data)
	{
		this.m_fightManager = actor.Manager;
		this.m_actor = actor;
		this.m_data = data;
		this.m_skills = new Dictionary<int, FormationSkillBase>();
		this.m_skillOrders = new Dictionary<SkillEnum.Order, int>();
		this.InitSkills();
	}

	private bool m_isUsingSkill;
	/// <summary>
	/// Written by the skills themselves, true from Use until their action time passes.
	/// </summary>
	public bool IsUsingSkill
	{
		set
		{
			m_isUsingSkill = value;
		}
		get
		{
			return m_isUsingSkill;
		}
	}
	
	// 根据时间刷新
	public void UpdateByTime(float deltaTime)
	{
		// Same work as Update, but it also returns early when the dictionary is missing.
		if(m_skills == null)
		{
			return;
		}
		foreach(FormationSkillBase skill in m_skills.Values)
		{
			skill.Update(deltaTime);
		}
	}

	// 初始化技能
	private void InitSkills()
	{
		// Each slot is passed on without checking the ID. IDs with no skill data produce no skill.
		this.AddSkill(SkillEnum.Order.ZeroNormal, m_data.skill0);
		
		this.AddSkill(SkillEnum.Order.OneBig, m_data.skill1);
		
		this.AddSkill(SkillEnum.Order.Two, m_data.skill2);
		
		this.AddSkill(SkillEnum.Order.Three, m_data.skill3);
	}
	
	/// <summary>
	/// Unlike InitSkills, this accepts only positive IDs and also records the order-to-ID mapping.
	/// </summary>
	private void InitSkill(SkillEnum.Order order, int skillId)
	{
		if(skillId > 0)
		{
			this.m_skillOrders.Add(order, skillId);
			this.AddSkill(order, skillId);
		}
	}

	// 根据技能顺序和编号添加技能
	public void AddSkill(SkillEnum.Order order, int skillID, bool isDirect = true)
	{
		// The skill object is built before the duplicate check, so a duplicate ID still creates
		// and then drops an instance.
		FormationSkillBase skill = this.CreateSkillBySkillID(order, skillID, isDirect);
		if(skill != null && !this.m_skills.ContainsKey(skillID))
		{
			this.m_skills.Add(skillID, skill);
		}
	}
	
	// 根据技能顺序和技能ID创建技能
	private FormationSkillBase CreateSkillBySkillID(SkillEnum.Order order, int skillID, bool isDirect)
	{
		FormationSkillData skillData = GameDataManager.GetInstance().GetFormationSkillDataById(skillID);
		if(skillData != null)
		{
			FormationSkillBase skill = this.CreateNewSkill(skillData, order, isDirect);
			return skill;
		}
		return null;
	}
	
	/// <summary>
	/// Virtual so that subclasses can return their own skill types; the default makes a plain
	/// FormationSkillBase tied to this container.
	/// </summary>
	protected virtual FormationSkillBase CreateNewSkill(FormationSkillData skillData, SkillEnum.Order order, bool isDirect)
	{
		return new FormationSkillBase(this.m_fightManager, skillData, this.m_actor, order, this, isDirect);
	}

	/// <summary>
	/// Each passive skill is cast once through Use, which also starts its cooldown and Using stage.
	/// </summary>
	public void UsePassiveSkill()
	{
		foreach(FormationSkillBase skill in this.m_skills.Values)
		{
			if(skill.IsCastType(SkillEnum.CastType.Passive))
			{
				skill.Use();
			}
		}
	}

	public void Update(float deltaTime)
	{
		foreach(FormationSkillBase skill in this.m_skills.Values)
		{
			skill.Update(deltaTime);
		}
	}

	// 获得当前第一个可以使用的技能
	public FormationSkillBase GetFirstCanUseSkillForAI(bool isAuto = true)
	{
		// Among skills not in cooldown, the one with the strictly highest Priority wins. On ties,
		// the first in dictionary order is kept. Returns null when every skill is cooling down.
		FormationSkillBase useSkill = null;
		
		foreach(KeyValuePair<int, FormationSkillBase> pair in this.m_skills)
		{
			FormationSkillBase skill = pair.Value;
			if(skill == null)
			{
				continue;
			}
			if(skill.isInCD())
			{ // CD中
				continue;
			}
			if(useSkill == null)
			{
				useSkill = skill;
				continue;
			}
			if(skill.GetPriority() > useSkill.GetPriority())
			{
				useSkill = skill;
			}
		}
		
		return useSkill;
	}

	// 根据技能顺序获得技能
	public FormationSkillBase GetSkillByOrder(SkillEnum.Order order)
	{
		// Returns the first skill whose order matches, or null.
		foreach(FormationSkillBase skill in this.m_skills.Values)
		{
			if(skill.GetOrder() == order)
			{
				return skill;
			}
		}
		return null;
	}
}
