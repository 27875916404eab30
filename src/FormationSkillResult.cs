/*
 * Collects the per-target HP results and buff results of one skill hit. Blood fills it through
 * CalculateSkillResult and reads it when applying HP and sending events. Filter methods return new
 * lists, while GetHPList and GetAddBuffList return the live ones.
 */
using System.Collections.Generic;

public class FormationSkillResult
{
	// 血量改变集合
	private List<FormationSkillHpResult> m_HPList = new List<FormationSkillHpResult>();
	private List<FormationSkillBuffResult> m_addBuffList = new List<FormationSkillBuffResult>();
	
	public FormationSkillResult()
	{
	}

	public void Clear()
	{
		this.m_HPList.Clear();
		this.m_addBuffList.Clear();
	}

	// 根据结果类型获得目标
	public List<FormationBase> GetActorsByResultType(SkillHPResult.ResultType val)
	{
		// Matches the exact result type, so asking for Success does not include Crit results.
		List<FormationBase> list = new List<FormationBase>();
		foreach(FormationSkillHpResult formationSkillResult in this.m_HPList)
		{
			if(val == formationSkillResult.GetResultType())
			{
				list.Add(formationSkillResult.GetTargetActor());
			}
		}
		return list;
	}
	
	public List<FormationSkillHpResult> GetSkillActorResultsIsSuccess()
	{
		List<FormationSkillHpResult> results = new List<FormationSkillHpResult>();
		foreach(FormationSkillHpResult formationSkillResult in this.m_HPList)
		{
			if(formationSkillResult.IsSuccess())
			{
				results.Add(formationSkillResult);
			}
		}
		return results;
	}

	public void AddSkillHPResult(FormationSkillHpResult val)
	{
		this.m_HPList.Add(val);
	}
	
	public void AddSkillAddBuffResult(FormationSkillBuffResult val)
	{
		this.m_addBuffList.Add(val);
	}

	// 获得血量改变集合
	public List<FormationSkillHpResult> GetHPList()
	{
		return this.m_HPList;
	}
	
	public List<FormationSkillBuffResult> GetAddBuffList()
	{
		return this.m_addBuffList;
	}
	
	public FormationSkillHpResult GetSkillActorResultByActor(FormationBase actor)
	{
		// Returns the first result for the actor, or null when the actor has no result.
		FormationSkillHpResult result = null;
		foreach(FormationSkillHpResult formationSkillResult in this.m_HPList)
		{
			if(formationSkillResult.GetTargetActor() == actor)
			{
				result = formationSkillResult;
				break;
			}
		}
		return result;
	}
}
