/// <summary>
/// A hero copy that takes a given property set, has only its ZeroNormal skill at level 1, may use
/// no other skill, and dies once the time set by SetLiveTime runs out; unset, that time is 0, so it
/// dies on the first logic update.
/// </summary>
public class CloneHero : Hero
{
	private float m_liveTime;

    public CloneHero(Property property, HeroData data, FightManager manager) : base(data, manager)
	{
        m_actorProperty = property;
        m_type = ActorType.CloneHero;
	}

    public override void InitProperty()
    {
        SetSkillLevel(SkillEnum.Order.ZeroNormal, 1);
    }

    protected override void UpdateLogic(float time)
    {
        base.UpdateLogic(time);
        m_liveTime -= time;
        if (m_liveTime <= 0)
        {
            Dead();
        }
    }

    protected override bool IsSkillUsable(SkillBase skill)
    {
        return skill.IsOrder(SkillEnum.Order.ZeroNormal);
    }

    public void SetLiveTime(float time)
    {
        m_liveTime = time;
    }
}
