/*
 * Picks the targets of a lock-on skill. Targets are fixed when the skill starts, either by reusing
 * the actor it moved toward or by querying FightTargetSelector. At onset, the living start targets
 * are copied into the shared target list. The caster's own selected target can replace them, and
 * the caster may turn to face the first one.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockSkillTargetSelector : SkillTargetSelector 
{
	/// <summary>
	/// These are the targets chosen at skill start. Onset filters this list instead of querying
	/// again, unless every target in it has died.
	/// </summary>
	private List<ActorSkillTarget> m_startTargetActors = new List<ActorSkillTarget>();

	public LockSkillTargetSelector(SkillBase skillBase) : base(skillBase)
	{

	}

	public override bool IsLockTarget()
	{
		return true;
	}

	public override void SelectTargetWhenSkillStart()
	{
		base.SelectTargetWhenSkillStart();

        // When the skill carries its move target over and that target was an actor rather than a
        // position, the start target is that same actor. The cast depends on the move target being
        // an ActorSkillTarget.
        if (this.IsTransferTarget() && GetMoveTarget() != null && !IsMoveTargetPos())
		{
			m_startTargetActors.Clear();
            m_startTargetActors.Add((ActorSkillTarget)this.GetMoveTarget());
		}
		else
		{
            UpdateStartTargets();
		}
	}
	private bool IsTransferTarget()
	{
        return GetSkillData().IsTransferTarget > 0;
	}
	private void UpdateStartTargets()
	{
        m_startTargetActors = FightTargetSelector.GetSkillTargets(m_skill.GetCastActor(), GetSkillData().TargetType, GetSkillData().TargetAI, GetSkillData().TargetAIParam,  this.m_skill.GetSkillData());
	}

	public override void SelectTargetWhenSkillOnset()
	{
		// An empty start list counts as all dead, so in that case targets are queried again unless
		// the skill's guide target is locked.
		if(IsStartTargetActorsAllDead() && m_skill.IsGuideTargetLock() == false)
		{
			this.UpdateStartTargets();
		}

		m_targetActors.Clear();
        foreach(ActorSkillTarget target in m_startTargetActors)
		{
            if (target.GetTargetActor().IsDead() == false)
                m_targetActors.Add(target);
		}

        if (m_skill.IsRangeSkill())
        {
        }

        // A single-target skill whose caster has a living selected target hits only that target,
        // as the main target.
        if (m_skill.isSingleSelecteSkill() && m_skill.GetCastActor().SelecteTarget != null &&    m_skill.GetCastActor().SelecteTarget.IsDead() == false)
        {
            
            m_targetActors.Clear();
            m_targetActors.Add(new ActorSkillTarget(ActorSkillTarget.TargetActorType.Main,m_skill.GetCastActor().SelecteTarget));
        }
        //野外怪物非锁定技能使用逻辑
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal && m_targetActors!=null && m_targetActors.Count>0 && m_targetActors[0].GetTargetActor() != m_skill.GetCastActor().GetNeareastEnemy())
        {
            m_skill.GetCastActor().GetController().FaceToPosition(m_targetActors[0].GetTargetActor().GetPosition());
        }

    }



	private bool IsStartTarget(ActorBase target)
	{
		foreach(ActorSkillTarget actorSkill in m_startTargetActors)
		{
			if(actorSkill.GetTargetActor() == target)
			{
				return true;
			}
		}
		return false;
	}

	private bool IsStartTargetActorsAllDead()
	{
		foreach(ActorSkillTarget actorSkill in m_startTargetActors)
		{
			if(actorSkill.GetTargetActor().IsDead() == false)
			{
				return false;
			}
		}
		return true;
	}
}
