/// <summary>
/// 起手视频播放时时才存在的技能容器 主要存放旁白技能
/// </summary>
public class VideoPlaySkillContainer : SkillContainer
{
    public VideoPlaySkillContainer(ActorBase actor,FightManager manager) : base(actor, manager)
    {
    }
    protected override SkillBase CreateNewSkill(SkillData skillData, SkillEnum.Order order, bool isDirect)
    {
        // Every skill this container creates is a VideoPlaySkill built with the container's
        // manager and actor.
        return new VideoPlaySkill(_manager, skillData, m_actor, order, isDirect);
    }
}
