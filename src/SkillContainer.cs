/*
 * Holds one actor's skills keyed by skill id, plus a map from slot to the id configured in that
 * slot. At construction, each configured id above zero is created along with its whole NextSkill
 * chain. Chain followers get the head's slot but are marked as not direct. Lookups by id or slot,
 * the per-frame Update, passive use, level setting and AI skill choice all read the same id
 * dictionary.
 */
using System.Collections.Generic;

public class SkillContainer : InstanceObject
{

    protected ActorBase m_actor;
    /// <summary>
    /// Holds every created skill, including combo followers that are not mapped to any slot.
    /// </summary>
    protected Dictionary<int, SkillBase> m_skills;
    /// <summary>
    /// Holds only the five configured slot ids, not chain followers.
    /// </summary>
    protected Dictionary<SkillEnum.Order,int> m_skillOrders;

    public SkillContainer(ActorBase actor,FightManager manager) : base(manager)
    {
        m_actor = actor;
        m_skills = new Dictionary<int, SkillBase>();
        m_skillOrders = new Dictionary<SkillEnum.Order, int>();
        // Runs inside the constructor, so m_actor and both dictionaries must be assigned first.
        InitSkills();
    }

    /// <summary>
    /// 是否包含技能
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool IsContainSkill(int skillId)
    {
        return m_skills.ContainsKey(skillId);
    }

    /// <summary>
    /// 初始化技能
    /// </summary>
    private void InitSkills()
    {
        // Slots zero to four are read from the actor's config. InitSkill skips any id of zero or
        // below.
        InitSkill(SkillEnum.Order.ZeroNormal,m_actor.GetConfigData().GetSkillID0());
        InitSkill(SkillEnum.Order.OneBig,m_actor.GetConfigData().GetSkillID1());
        InitSkill(SkillEnum.Order.Two,m_actor.GetConfigData().GetSkillID2());
        InitSkill(SkillEnum.Order.Three,m_actor.GetConfigData().GetSkillID3());
        InitSkill(SkillEnum.Order.Four,m_actor.GetConfigData().GetSkillID4());
    }

    /// <summary>
    /// 初始化每个技能
    /// </summary>
    /// <param name="order">技能槽框类型</param>
    /// <param name="skillId"></param>
    private void InitSkill(SkillEnum.Order order,int skillId)
    {
        if (skillId > 0)
        {
            // Dictionary.Add throws on a repeated key. Each slot is added at most once here.
            m_skillOrders.Add(order,skillId);
            AddSkill(order,skillId,true);
        }
    }

    /// <summary>
    /// 根据ID获取技能
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public SkillBase GetSkillById(int skillId)
    {
        if (m_skills.ContainsKey(skillId))
        {
            return m_skills[skillId];
        }
        return null;
    }
    /// <summary>
    /// 添加技能
    /// </summary>
    /// <param name="order">技能槽框类型</param>
    /// <param name="skillID"></param>
    /// <param name="isDirect">是否被直接学习</param>
    public void AddSkill(SkillEnum.Order order,int skillID,bool isDirect = true)
    {
        // The skill and its chain are built before the duplicate check, so an id already held is
        // built and then dropped.
        SkillBase tempskill = CreateSkillBySkillID(order,skillID,isDirect);
        if (tempskill != null && !m_skills.ContainsKey(skillID))
        {
            m_skills.Add(skillID,tempskill);
        }
    }

    /// <summary>
    /// 通过技能id添加技能，可以递归添加下一个技能
    /// </summary>
    /// <param name="order">技能类型</param>
    /// <param name="skillID"></param>
    /// <param name="isDirect">是否被直接学习</param>
    /// <returns></returns>
    private SkillBase CreateSkillBySkillID(SkillEnum.Order order,int skillID, bool isDirect)
    {
        SkillData skillData = GameDataManager.GetInstance().GetSkillDataByID(skillID);
        if (skillData != null)
        {
            // The next segment is added before this one is created. For a chain A→B→C, C is
            // inserted first, then B, then A.
            if (skillData.NextSkill > 0)
            {
                AddSkill(order,skillData.NextSkill, false);
            }
            SkillBase skill = CreateNewSkill(skillData,order, isDirect);
            return skill;
        }
        return null;
    }

    /// <summary>
    /// Subclasses can override this to create a different SkillBase for the same data.
    /// </summary>
    protected virtual SkillBase CreateNewSkill(SkillData skillData,SkillEnum.Order order,bool isDirect)
    {
        return new SkillBase(_manager, skillData, m_actor,order, isDirect);
    }

    /// <summary>
    /// 清理所有技能CD
    /// </summary>
    public void ClearFightSkill()
    {
        // Calls reInit on every held skill, chain followers included.
        foreach (var skill in m_skills.Values)
        {
            skill.reInit();
        }
    }

    public void UsePassiveSkill()
    {
        foreach (var skill in m_skills.Values)
        {
            // Only skills that are both Passive and learned are used.
            if (skill.IsCastType(SkillEnum.CastType.Passive) && skill.HasLearn())
            {
                skill.Use();
            }
        }
    }

    /// <summary>
    /// Every held skill is updated each frame with the same pause flag, whether or not it is in
    /// use.
    /// </summary>
    public void Update(float deltaTime,bool isSkillPause = false)
    {
        foreach (var item in m_skills)
        {
            item.Value.Update(deltaTime, isSkillPause);
        }
    }

    /// <summary>
    /// 获取第一个可以使用的技能给AI使用技能
    /// </summary>
    /// <returns></returns>
    public SkillBase GetFirstCanUseSkillForAI(bool isAuto)
    {
        // Despite the name, this returns the usable direct skill with the highest priority. Ties
        // keep the one enumerated first. Example: priorities 3, 5, 5 return the first skill with
        // 5.
        SkillBase tempskill = null;
        foreach (var item in m_skills)
        {
            SkillBase skill = item.Value;
            if (skill == null)
            {
                continue;
            }
            //不是自动施放时要过滤奥义
            if (!isAuto && skill.IsOrder(SkillEnum.Order.OneBig))
            {
                continue;
            }
            // IsDirect leaves out chain followers, so the AI only starts chain heads. Combo
            // segments then follow through ComboController.
            if (m_actor.IsSkillCanUse(skill) && skill.IsDirect())
            {
                if (tempskill == null)
                {
                    tempskill = skill;
                    continue;
                }
                if (skill.GetPriority() > tempskill.GetPriority())
                {
                    tempskill = skill;
                }
            }
        }
        return tempskill;
    }

    /// <summary>
    /// 设置技能等级
    /// </summary>
    /// <param name="order">技能槽位</param>
    /// <param name="level">等级</param>
    public void SetLevel(SkillEnum.Order order , int level)
    {
        // Unknown is logged and ignored. A slot with no configured id does nothing.
        if (order == SkillEnum.Order.Unknown)
        {
            GlobalValue.DebugLog("Skill order unknow!");
            return;
        }
        if (m_skillOrders.ContainsKey(order))
        {
            SetSkillLevel(m_skillOrders[order],level);
        }
    }

    /// <summary>
    /// 设置具体技能等级
    /// </summary>
    /// <param name="skillID">技能ID</param>
    /// <param name="level">等级</param>
    public void SetSkillLevel(int skillID,int level)
    {
        SkillBase skill = GetSkillById(skillID);
        if (skill != null)
        {
            skill.SetLevel(level);
            //技能连招的设置等级
            if (skill.GetSkillData().NextSkill>0)
            {
                // The recursion gives every segment of a combo chain the head's level.
                SetSkillLevel(skill.GetSkillData().NextSkill,level);
            }
        }
    }

    /// <summary>
    /// 获取技能通过技能类型
    /// </summary>
    /// <param name="order"></param>
    /// <returns></returns>
    public SkillBase GetSkillByOrder(SkillEnum.Order order)
    {
        if (order == SkillEnum.Order.Unknown)
        {
            GlobalValue.DebugLog("Skill order unknow!");
            return null;
        }
        int configuredId;
        // The slot's configured id is preferred, but only if that skill reports the same slot.
        if (m_skillOrders.TryGetValue(order, out configuredId))
        {
            SkillBase configured = GetSkillById(configuredId);
            if (configured != null && configured.IsOrder(order))
            {
                return configured;
            }
        }
        // Otherwise returns the first match in enumeration order; a chain head and its follow-ups
        // share the same order.
        foreach (var kv in m_skills)
        {
            SkillBase skill = kv.Value;
            if (skill.IsOrder(order))
            {
                return skill;
            }
        }
        // Reached when no held skill has this slot; the caller then gets null.
        GlobalValue.DebugWarning(m_actor.GetConfigData().GetName()+" " + order +"Skill does not exist!");
        return null;
    }
}
