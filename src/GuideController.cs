/*
 * Runs channelled (guide) skills that hit several times during the Action stage. The first hit
 * comes after GuideFront, and each later tick comes one GuideInterval apart. The onset and blood
 * times are shifted by the number of ticks already passed. InStateUsingNotPause is called on every
 * Using update. When the next tick time is reached, it increments m_hasGuideCount and clears the
 * hit flags, so the base update fires Onset and CalculateBlood again. A break at tick zero sets
 * the break cooldown; a later break sends SKILL_BREAK_GUIDESKILL with the caster instead.
 */
using UnityEngine;

/// <summary>
/// 引导技能
/// </summary>
public class GuideController : SkillController
{
    // 只有第一次命中需要重置GetSkillOnsetTarget
    private bool m_isReset = true;

    // 有几次引导
    private int m_hasGuideCount;

    public GuideController(SkillBase skill) : base(skill)
    {
       
    }

    public override void Use(float useTime = 0)
    {
        m_hasGuideCount = 0;
        base.Use(useTime);
    }
    /// <summary>
    /// 第一次命中
    /// </summary>
    public override void Onset()
    {
        m_isOnset = true;
        m_skill.SelectTargetWhenSkillOnset();
        // m_hasGuideCount starts at 0 and only ever increases, so OnSet runs on every tick.
        if (m_hasGuideCount >= 0)
        {
            m_skill.OnSet();
        }
    }
    /// <summary>
    /// 技能动作结束
    /// </summary>
    protected override void ActionEnd()
    {
        // Returns the caster to Stand before the base ActionEnd checks whether a move back is
        // needed.
        m_skill.GetCastActor().GetController().ChangeState(ActionState.Stand);
        base.ActionEnd();

    }

    
    public override void InStateUsingNotPause()
    {
        if (GetStage() == SkillEnum.Stage.Action)
        {
            // 引导技中途的不是第一个
            if((m_hasGuideCount+1) < GetGuideTotalCount() && GetStateTime() > (GetGuideInterval() * (m_hasGuideCount + 1) + GetGuideFront()))
            {
                m_hasGuideCount++;

                // 中间的引导技
                m_isReset = false;

                // 清空技能目标
                m_skill.ClearSkillResult();
            }

            // 重置技能命中
            if (!m_isReset)
            {
                // Clearing m_isOnset and m_isBlood lets the base update fire them again at the
                // shifted times. This runs before TryToEnd, so the skill cannot end on the update
                // where a new tick starts.
                m_isReset = true;
                m_isOnset = false;
                m_isBlood = false;
            }
        }
    }

    /// <summary>
    /// 大招选择结束后播放黑屏结束
    /// </summary>
    /// <returns></returns>
    public override bool isBigOneFinished()
    {
        // Unlike the base version, this does not exclude the Guide cast type.
        if (m_selectedEnd && m_skill.IsNeedBlack())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 被Buff打算设置初始值
    /// </summary>
    public override void ComponentBreakSkill()
    {
        base.ComponentBreakSkill();
        // TryBreak calls IsBreakSetCD before BreakSkill, so the cooldown decision sees the tick
        // count before this reset to 0.
        m_hasGuideCount = 0;
    }

    /// <summary>
    /// Tick 0 means the break came before any repeat hit.
    /// </summary>
    public override bool IsBreakSetCD()
    {
        // 引导技从头打断
        if (m_hasGuideCount == 0)
        {

            m_skill.SetBreakCD();
        }
        else // 引导技中途打断，触发攻击人（被打断人）的【引导技中途失败会造成硬直】的事件（普通引导技在这个事件中会触发定身效果）
        {
            // 事件参数
            GameEvent ge = new GameEvent();
            ge.AddParamData(m_skill.GetCastActor());

            FightManager.GetInstance(m_skill).EventMgr.SendEvent((int)EventCode.SKILL_BREAK_GUIDESKILL, ge);
        }
        return true;
    }

    //======================================internal=========================

    private int GetGuideTotalCount()
    {
        // 第几次引导
        return m_skill.GetSkillData().GuideCount;
    }

    protected override float GetOnsetTime()
    {
        // Example: front 0.2, base onset 0.1, interval 0.5, tick 2 gives an onset at stage time
        // 1.3. Only the base part is scaled by GetActionReduceTime.
        return GetGuideFront() + base.GetOnsetTime() + GetGuideInterval() * m_hasGuideCount;
    }

    protected override float GetBloodTime()
    {
        return GetGuideFront() + base.GetBloodTime() + GetGuideInterval() * m_hasGuideCount;
    }

    private float GetGuideFront()
    {
        // Both guide values are divided by calculateBase but not scaled by the action reduce time.
        return m_skill.GetSkillData().GuideFront / SkillCalculater.calculateBase;
    }
    private float GetGuideInterval()
    {
        return m_skill.GetSkillData().GuideInterval / SkillCalculater.calculateBase;
    }
}
