/*
 * The outcome of one skill hit on one target. It holds the result type, HP change, caster life
 * steal and heal-back, anger change, round, and whether the target died. SkillResult collects
 * these, and IsSuccess tells a landed hit from a miss, block or other result.
 */
using UnityEngine;

public class SkillHPResult
{
	public enum ResultType 
	{
		Normal,
		Crit,
		Miss,
		God,
		Unavailable,
		Shield,
		Parry,
		/// <summary>
		/// The name the formation skills give a normal (landed, not critical) hit.
		/// </summary>
		Success = Normal,
		/// <summary>
		/// This is the value before any result is set. A result made with the short constructor
		/// stays Unknown until SetResultType is called, and IsSuccess returns false for it.
		/// </summary>
		Unknown= -1,
	};

	private ActorBase m_targetActor;
	private int m_bloodChange;
	private int m_casterBloodSteal;
	private int m_casterBloodBack;
	private SkillBase m_skill;
	private bool m_isTargetDead;
	private ResultType m_resultType = ResultType.Unknown;
	private int m_targetAngerChange;
    private ActorSkillTarget.TargetActorType m_targetActorType = ActorSkillTarget.TargetActorType.Unknown;
	private int m_round = 0;

    public SkillHPResult(ActorBase targetActor, SkillBase skill, ActorSkillTarget.TargetActorType targetActorType)
	{
		m_targetActor = targetActor;
		m_skill = skill;
        m_targetActorType = targetActorType;
	}


    /// <summary>
    /// The anger change and the round default to 0 when not given.
    /// </summary>
    public SkillHPResult(ActorBase targetActor, SkillBase skill, int result,
        int bloodChange, bool isTargetDead, 
        ActorSkillTarget.TargetActorType targetActorType, int targetAngerChange = 0,int round=0)
    {
		m_targetActor = targetActor;
		m_skill = skill;

		// The raw number is cast without a check, so a number outside the listed members gives an
		// unnamed ResultType.
		m_resultType = (ResultType)result;
        m_bloodChange = bloodChange;
        m_isTargetDead = isTargetDead;
        m_targetActorType = targetActorType;
		m_targetAngerChange = targetAngerChange;
		m_round = round;
    }

    public ActorSkillTarget.TargetActorType GetTargetType()
    {
        return m_targetActorType;
    }

	public ActorBase GetTargetActor ()
	{
		return m_targetActor;
	}

	public ActorBase GetCastActor()
	{
		return m_skill.GetCastActor ();
	}

	public ResultType GetResultType()
	{
		return m_resultType;
	}

    public void SetResultType(ResultType result)
    {
        m_resultType = result;
    }

	/// <summary>
	/// Scans for the current type's number and stops at the first match. An empty array returns
	/// false.
	/// </summary>
	public bool IsInResultType(int[] value)
	{
		bool result= false;

		foreach(int i in value)
		{
			if(i == (int)m_resultType)
			{
				result= true;
				break;
			}
		}
		return result;
	}

	public void SetHPChange(int val)
	{
		m_bloodChange = val;
	}

	public int GetBloodChange ()
	{
		return m_bloodChange;
	}

	public void SetBloodSteal(int val)
	{
		m_casterBloodSteal = val;
	}

	public int GetBloddSteel()
	{
		return m_casterBloodSteal;
	}

	public void SetBloodBack(int val)
	{
		m_casterBloodBack = val;
	}

	public int GetBloodBack()
	{
		return m_casterBloodBack;
	}

	public SkillBase GetSkill ()
	{
		return m_skill;
	}

    public bool IsSuccess()
    {
        return IsInResultType(GetSuccessResultType());
    }

	/// <summary>
	/// A landed hit is Crit or Normal, which includes Success. A new array is built on each call.
	/// </summary>
	public static int[] GetSuccessResultType()
	{
        return new int[] { (int)ResultType.Crit, (int)ResultType.Normal };
	}

    public bool IsTargetDaed() { return m_isTargetDead; }

	public int GetTargetAngerChange(){
		return m_targetAngerChange;
	}

	public int GetRound ()
	{
		return m_round;
	}

	public void SetRound (int val)
	{
		m_round = val;
	}
}
