/*
 * Handles single-hit skills. A break before onset returns true and sets the break cooldown. After
 * the hit it returns false, so TryBreak leaves the skill running.
 */
using UnityEngine;

public class SingleController : SkillController
{
    public SingleController(SkillBase skill) : base(skill)
    {

    }

    public override bool IsBreakSetCD()
    {
        bool result = false;
        //没出招打断技能
        if (!m_isOnset)
        {
            result = true;
            m_skill.SetBreakCD();
        }
        return result;
    }
}
