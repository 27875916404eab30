/*
 * A skill target tied to an actor. The base class keeps the actor's position at creation, while
 * the overrides read the actor's position again on each call, so the target follows the actor as
 * it moves. It also records whether the actor is the main or the secondary target.
 */
using UnityEngine;

public class ActorSkillTarget : SkillTarget 
{
    public enum TargetActorType
    {
        Main,
        Secondary,
        Unknown,//尚未确定目标类型
    }

	private ActorBase m_targetActor;
    private TargetActorType m_targetActorType = TargetActorType.Unknown;

    /// <summary>
    /// The target must not be null, because its position is read in the base constructor call
    /// before any field is set.
    /// </summary>
    public ActorSkillTarget(TargetActorType actorTargetType, ActorBase target)
        : base(target.GetPosition())
    {
		m_targetActor = target;
        m_targetActorType = actorTargetType;
	}

	public ActorBase GetTargetActor()
	{
		return m_targetActor;
	}

	public override float GetTargetNowPosX()
	{
		return m_targetActor.GetPosition().x;
	}

    public TargetActorType GetTargetActorType()
    {
        return m_targetActorType;
    }

    public override bool IsActorTarget()
    {
        return true;
    }

    public override Vector3 GetTargetNowPos()
    {
        return m_targetActor.GetPosition();
    }
}
