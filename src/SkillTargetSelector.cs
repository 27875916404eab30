/*
 * The base for choosing a skill's targets, which Create picks by TargetAI. The skill calls these
 * methods in phases: the move target when the skill moves, the start state when it starts, then
 * the subclass fills m_targetActors at onset. GetActionSkillTargets returns follow targets when
 * they were set, and the onset targets otherwise. The AOE info is stored here by the area selector
 * and read back at onset.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SkillTargetSelector
{
	protected List<ActorSkillTarget> m_targetActors = new List<ActorSkillTarget>();
	protected SkillBase m_skill;

	protected float m_startCastPosX;
	protected Vector3 m_startCastPos = new Vector3();

	private SkillTarget m_moveTarget;
	/// <summary>
	/// When this is set, it replaces the onset targets as the targets the skill acts on.
	/// </summary>
	private List<ActorSkillTarget> m_followTargets;
    private bool m_isAOEChose;

    private AOEInfo m_AOEInfo;//逻辑上已选择技能

    protected SkillTargetSelector(SkillBase skillBase)
	{
		m_skill = skillBase;
	}

	public void SetFollowTargets(List<ActorSkillTarget> followTargets)
	{
		m_followTargets = followTargets;
	}

	/// <summary>
	/// When IsMoveTargetPos holds, the move target is the caster's current position. Otherwise the
	/// first actor found for the move settings is used. If no actor is found, the previous move
	/// target is kept.
	/// </summary>
	public void SelectTargetWhenSkillMove()
	{
		if(this.IsMoveTargetPos())
		{
			m_moveTarget = new SkillTarget(GetTargetPos());
		}
		else
		{
            List<ActorSkillTarget> moveTargets = FightTargetSelector.GetSkillTargets(this.m_skill.GetCastActor(), GetSkillData().MoveTargetType, GetSkillData().MoveTargetAI, GetSkillData().MoveTargetAIParam,null);

			if(moveTargets != null && moveTargets.Count > 0)
			{
				if(moveTargets.Count > 1)
				{
					GlobalValue.DebugWarning("Move target count > 1");
				}

				m_moveTarget = moveTargets[0];
			}
		}
	}

    public void SetMoveTargetForVideo(SkillTarget skillTarget)
    {
        m_moveTarget = skillTarget;
    }

    public bool IsMoveTargetPos()
	{
        return GetSkillData().MoveTargetAI == 4;
	}

	public virtual void SelectTargetWhenSkillStart()
	{
        m_startCastPosX = m_skill.GetCastActor().GetPosition().x;
	}

	/// <summary>
	/// TargetAI 4 gives an area selector, and any other value gives a lock-on selector.
	/// </summary>
	public static SkillTargetSelector Create(SkillBase skill)
	{
		int targetAI = skill.GetSkillData().TargetAI;

        if (targetAI == 4)
        {
			return new PosSkillTargetSelector(skill);
		}
		else
		{
			return new LockSkillTargetSelector(skill);
		}
	}

	/// <summary>
	/// The move target and the AOE info are left as they are.
	/// </summary>
	public void Clear()
	{
		m_startCastPosX = 0.0f;
		m_targetActors.Clear();
		m_followTargets = null;
	}

	/// <summary>
	/// Returns a new list, so callers can change it without affecting this selector's lists.
	/// </summary>
	public List<ActorSkillTarget> GetActionSkillTargets()
	{
		List<ActorSkillTarget> skillTargets = new List<ActorSkillTarget>();

        List<ActorSkillTarget> lists = (m_followTargets == null) ? m_targetActors : m_followTargets;

        foreach (ActorSkillTarget actorSkillTarget in lists)
		{
			skillTargets.Add(actorSkillTarget);
		}

		return skillTargets;
	}

	public List<ActorBase> GetActionTargetActors()
	{
		List<ActorBase> targets = new List<ActorBase>();
		List<ActorSkillTarget> skillTargets = GetActionSkillTargets();
		foreach(ActorSkillTarget skillTarget in skillTargets)
		{
			targets.Add(skillTarget.GetTargetActor());
		}
		return targets;
	}

	public abstract bool IsLockTarget();

	public abstract void SelectTargetWhenSkillOnset();

    public void SetAOEInfo(AOEInfo info)
    {
        m_AOEInfo = info;
    }

	/// <summary>
	/// A move target must already be set, either by SelectTargetWhenSkillMove or by
	/// SetMoveTargetForVideo.
	/// </summary>
	public float GetMoveTargetX()
	{
		return m_moveTarget.GetTargetNowPosX();
	}

	public SkillTarget GetMoveTarget()
	{
		return m_moveTarget;
	}

    protected SkillData GetSkillData()
    {
        return m_skill.GetSkillData();
    }

    protected Vector3 GetPointPos()
    {
        return FightUI.squareOffSet;
    }

    protected AOEInfo GetAoeInfo()
    {
        return m_AOEInfo;
    }

	protected Vector3 GetTargetPos()
	{
		return m_skill.GetCastActor().GetPosition();
	}

	public void AddorRemoveSelectedTarget(ActorBase actor)
	{
	}
}
