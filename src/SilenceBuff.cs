
/// <summary>
/// When the buff starts, a Magic-type skill the target is using is told to break. Other skills are
/// not touched.
/// </summary>
public class SilenceBuff : BuffBase
{
    public SilenceBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void StartAction()
    {
        base.StartAction();
        SkillBase skill = m_targetActor.GetUsingSkill();
        if (skill != null)
        {
            if (skill.IsSkillType(SkillEnum.Type.Magic))
            {
                skill.TryBreak();
            }
        }
    }
}
