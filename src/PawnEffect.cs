/// <summary>
/// One onset effect of a pawn's skill: put on the pawn's body point once the skill's stage time
/// passes its delay, taken away after its destroy time and at the latest when the skill ends. An
/// effect without a destroy time keeps its own, unless it loops or is made to break with the skill.
/// </summary>
public class PawnEffect
{
    private PawnBase m_pawn;
    private int m_effectID;
    private bool m_isBreak;
    private float m_delayTime;
    private int m_pos;
    private float m_destroyTime;
    private bool m_isLoop;
    private Effect m_effect;
    private bool m_isCreate;

    public PawnEffect(PawnBase pawn, int effectResID, bool isBreak, float delayTime, int pos, float destroyTime, int isLoop)
    {
        m_pawn = pawn;
        m_effectID = effectResID;
        m_isBreak = isBreak;
        m_delayTime = delayTime;
        m_pos = pos;
        m_destroyTime = destroyTime;
        m_isLoop = isLoop != 0;
    }

    /// <summary>
    /// stageTime is the time since the skill started.
    /// </summary>
    public void UpdateByUseTime(float stageTime)
    {
        if (!m_isCreate && stageTime >= m_delayTime)
        {
            m_isCreate = true;
            m_effect = FightGameObjectCreator.CreateEffectInLordGroup(m_effectID);
            if (m_effect != null)
            {
                m_pawn.GetActorRenderer().AddEffect(m_pos, m_effect);
            }
        }
        if (m_effect != null && !m_isLoop && m_destroyTime > 0 && stageTime >= m_delayTime + m_destroyTime)
        {
            m_effect.DestroyByOther();
            m_effect = null;
        }
    }

    public void SkillEnd()
    {
        if (m_effect != null && (m_isLoop || m_isBreak || m_destroyTime > 0))
        {
            m_effect.DestroyByOther();
        }
        m_effect = null;
        m_isCreate = false;
    }
}
