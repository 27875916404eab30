/// <summary>
/// Stores the outcome of one skill against one target: the target, the skill, the result type, and
/// the HP change, which is negative for damage. The caster is reached through the skill, so
/// GetCastActor needs a skill to be set. IsInResultType scans the given array for the stored type.
/// IsSuccess counts both Crit and Success, and a new array is built for each call. The short
/// constructor leaves the type Unknown until SetResultType is called. The full constructor turns an
/// integer result code and an integer HP change into the stored enum and float.
/// </summary>
public class FormationSkillHpResult
{
	// 哪个角色
	private FormationBase m_targetActor;
	// 技能产生变化血量
	private float m_bloodChange;
	// 什么技能
	private FormationSkillBase m_skill;
	
	private bool m_isTargetDead;
	
	private int m_targetAngerChange;
	
	private int m_round;
	
	private SkillHPResult.ResultType m_resultType = SkillHPResult.ResultType.Unknown;
	
	public FormationSkillHpResult(FormationBase targetActor, FormationSkillBase skill)
	{
		this.m_targetActor = targetActor;
		this.m_skill = skill;
	}

	public FormationSkillHpResult(FormationBase targetActor, FormationSkillBase skill, int result, int bloodChange, bool isTargetDead, int targetAngerChange, int round = 0)
	{
		this.m_targetActor = targetActor;
		this.m_skill = skill;
		this.m_resultType = (SkillHPResult.ResultType)result;
		this.m_bloodChange = bloodChange;
		this.m_isTargetDead = isTargetDead;
		this.m_targetAngerChange = targetAngerChange;
		this.m_round = round;
	}

	public FormationBase GetTargetActor()
	{
		return this.m_targetActor;
	}

	public FormationBase GetCastActor()
	{
		return m_skill.GetCastFormation();
	}
	
	public SkillHPResult.ResultType GetResultType()
	{
		return this.m_resultType;
	}
	public void SetResultType(SkillHPResult.ResultType result)
	{
		this.m_resultType = result;
	}
	
	public bool IsInResultType(int[] value)
	{
		bool isInResultType = false;
		foreach(int resultType in value)
		{
			if(resultType == (int)this.m_resultType)
			{
				isInResultType = true;
				break;
			}
		}
		return isInResultType;
	}

	// 设置血量改变量
	public void SetHPChange(float val)
	{
		this.m_bloodChange = val;
	}

	// 获得技能影响对象血量改变量
	public float GetBloodChange()
	{
		return this.m_bloodChange;
	}
	public FormationSkillBase GetSkill()
	{
		return this.m_skill;
	}

	public bool IsSuccess()
	{
		return this.IsInResultType(GetSuccessResultType());
	}
	public static int[] GetSuccessResultType()
	{
		int[] types = {(int)SkillHPResult.ResultType.Crit, (int)SkillHPResult.ResultType.Success};
		return types;
	}
	
	public bool IsTargetDaed()
	{
		return m_isTargetDead;
	}
	
	public int GetTargetAngerChange()
	{
		return m_targetAngerChange;
	}
	
	public int GetRound()
	{
		return this.m_round;
	}
	
	public void SetRound(int val)
	{
		this.m_round = val;
	}
}
