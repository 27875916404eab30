/*
 * Chains combo skill segments. When a segment's action ends, this finishes the current skill and
 * at once casts the next segment from the caster's skill container. If the current skill follows
 * its target, the next segment gets the same action targets. A break before the hit sets the break
 * cooldown.
 */
using UnityEngine;

/// <summary>
/// 连环技能
/// </summary>
public class ComboController : SkillController
{
    public ComboController(SkillBase skill):base(skill)
    {
    }
    /// <summary>
    /// Always returns true, so TryBreak always goes on to BreakSkill. The break cooldown is set
    /// only when this segment had not hit yet (m_isOnset false).
    /// </summary>
    public override bool IsBreakSetCD()
    {
        //段数不同打断不进CD
        if (!m_isOnset)
        {
            m_skill.SetBreakCD();
        }

        return true;
    }
    protected override void ActionEnd()
    {
        base.ActionEnd();
        // SkillEnd puts this controller back to NotUse and reports the end to the caster before
        // the next segment is cast.
        SkillEnd();
        UseNextSkill();
    }

    /// <summary>
    /// 结束后 释放下一段
    /// </summary>
    private void UseNextSkill()
    {
        //检查有没有下一段
        if (IsHasNextSkill() && m_skill.GetCastActor().GetSkillContainer().IsContainSkill(GetNextSkillID()))
        {
            SkillBase skill = m_skill.GetCastActor().GetSkillContainer().GetSkillById(GetNextSkillID());
            // Passing the current action targets keeps every chained segment on the target the
            // first segment picked.
            if (m_skill.IsFollowTarget())
            {
                skill.GetTargetSelector().SetFollowTargets(m_skill.GetTargetSelector().GetActionSkillTargets());
            }
            m_skill.GetCastActor().UseSkillImmediately(skill, true);
        }
    }
    
    private bool IsHasNextSkill()
    {
        // Both conditions must hold: NextSkill above zero and cast type Combo. For example,
        // NextSkill 0 or a non-Combo cast type ends the chain.
        return GetNextSkillID() > 0 && m_skill.GetSkillData().CastType == (int)SkillEnum.CastType.Combo;
    }

    private int GetNextSkillID()
    {
        return m_skill.GetSkillData().NextSkill;
    }
}
