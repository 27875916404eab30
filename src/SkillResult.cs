/*
 * Gathers every HP result and buff result a skill cast produces. It can filter the HP results by
 * result type, by success or by target actor. Clear empties both lists so the object can be reused
 * for the next cast.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillResult
{
	private List<SkillHPResult> m_HPList = new List<SkillHPResult>();
	private List<SkillAddBuffResult> m_addBuffList = new List<SkillAddBuffResult>();

	public SkillResult()
	{
	}

	public void Clear()
	{
		m_HPList.Clear();
		m_addBuffList.Clear();
	}

	/// <summary>
	/// The type is compared exactly, so asking for Success also returns Normal hits.
	/// </summary>
	public List<ActorBase> GetActorsByResultType(SkillHPResult.ResultType val)
	{
		List<ActorBase> list = new List<ActorBase>();

		foreach(SkillHPResult skillHP in m_HPList)
		{
			if(val == skillHP.GetResultType())
			{
				list.Add(skillHP.GetTargetActor());
			}
		}

		return list;
	}

	public List<SkillHPResult> GetSkillActorResultsIsSuccess()
	{
		List<SkillHPResult> list = new List<SkillHPResult>();

        foreach (SkillHPResult skillHP in m_HPList)
		{
            if (skillHP.IsSuccess())
			{
				list.Add(skillHP);
			}
		}

		return list;
	}

	public void AddSkillHPResult(SkillHPResult val)
	{
		m_HPList.Add(val);
	}

    public void AddSkillAddBuffResult(SkillAddBuffResult val )
	{
		m_addBuffList.Add(val);
	}

	/// <summary>
	/// Returns the live list, not a copy, so changes to it are made to this result.
	/// </summary>
	public List<SkillHPResult> GetHPList()
	{
		return m_HPList;
	}

    public List<SkillAddBuffResult> GetAddBuffList()
	{
		return m_addBuffList;
	}

	/// <summary>
	/// Returns only the first result for the actor, or null if the actor was not hit.
	/// </summary>
	public SkillHPResult GetSkillActorResultByActor(ActorBase actor)
	{
		SkillHPResult target = null; 
		foreach(SkillHPResult skillHP in m_HPList)
		{
			if(skillHP.GetTargetActor() == actor)
			{
				target = skillHP;
				break;
			}
		}
		return target;
	}
}
