/*
 * Applies passive skills in one step. Use selects targets for start and onset and then applies
 * Blood at once. It never calls the base Use, so no stage is entered and the state is not set to
 * Using. A break never sets a cooldown.
 */
using UnityEngine;

public class PassiveController : SkillController
{
    public PassiveController(SkillBase skill) : base(skill)
    {
    }

    public override void Use(float useTime = 0)
    {
        m_skill.SelectTargetWhenSkillStart();
        m_skill.SelectTargetWhenSkillOnset();
        //Passive 没有硬直
        m_skill.Blood();
    }
    /// <summary>
    /// 被动技术不加间隔定时
    /// </summary>
    /// <returns></returns>
    public override bool IsBreakSetCD()
    {
        return false;
    }
}
