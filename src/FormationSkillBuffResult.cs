/// <summary>
/// Holds one buff target and buff ID; the level is never assigned, so GetBuffLevel returns 0.
/// </summary>
public class FormationSkillBuffResult
{
	// buff目标
	private FormationBase m_target;
	private int m_buffID;
	private int m_buffLevel;
	
	public FormationSkillBuffResult(FormationBase target, int buffID)
	{
		m_target = target;
		m_buffID = buffID;
	}
	
	public FormationBase GetBuffTarget()
	{
		return m_target;
	}
	
	public int GetBuffID()
	{
		return m_buffID;
	}
	
	public int GetBuffLevel()
	{
		return m_buffLevel;
	}
}
