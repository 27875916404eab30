using UnityEngine;

/// <summary>
/// Fixed-point target; the position is taken once at creation and never updated.
/// </summary>
public class SkillTarget 
{
	private float m_targetStartPosX;
	private Vector3 m_targetStartPos;

	public SkillTarget(Vector3 targetPos)
	{

		m_targetStartPosX = targetPos.x;
		m_targetStartPos = targetPos;
	}

	/// <summary>
	/// This X field is set from the position given at creation.
	/// </summary>
	public float GetTargetStartPosX()
	{
		return m_targetStartPosX;
	}

	public virtual float GetTargetNowPosX()
	{
		return m_targetStartPosX;
	}

    public virtual Vector3 GetTargetNowPos()
    {
        return m_targetStartPos;
    }

    public virtual bool IsActorTarget()
    {
        return false;
    }
}
