/// <summary>
/// A part a skill carries along (FlyComponent): the skill steps it each frame and tells it of its onset
/// and blood times.
/// </summary>
public abstract class SkillComponentBase
{
    protected SkillBase m_skill;

    protected SkillComponentBase(SkillBase skill)
    {
        m_skill = skill;
    }

    public virtual void Update(float deltaTime)
    {
    }

    public virtual void Onset()
    {
    }

    public virtual void Blood()
    {
    }
}
