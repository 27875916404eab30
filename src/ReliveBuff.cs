
/// <summary>
/// Until StartRelive is called, the buff runs as usual through base.Update. After that, Update
/// keeps its own timer. It switches the target once to the configured relive action state after
/// m_reliveActionTime. It revives the target once after m_reliveTime with level-scaled flat and
/// max-HP-percent HP, and then reports the buff as ended.
/// </summary>
public class ReliveBuff : BuffBase
{
    int m_addBlood;
    int m_addBloodUpgrade;
    float m_addBloodPercent;
    float m_addBloodPercentUpgrade;
    float m_reliveActionTime;
    float m_reliveTime;
    bool m_isStart;
    float m_time;
    bool m_hasReliveAction;
    bool m_hasRealRelive;

    ActionState m_reilveActionState = ActionState.Unknown;

    public ReliveBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_addBlood = m_buffData.FunctionParam1;
        m_addBloodPercent = m_buffData.FunctionParam7;
        m_addBloodUpgrade = m_buffData.UpgradeParam1;
        m_addBloodPercentUpgrade = m_buffData.UpgradeParam2;
        m_reliveTime = m_buffData.FunctionParam8;
        m_reliveActionTime = m_buffData.FunctionParam9;
        m_reilveActionState = SkillBase.OrderToActionState(m_buffData.FunctionParam2);
    }

    public override bool Update(float time)
    {
        if (m_isStart)
        {
            m_time += time;
            // Both time checks are strict and each is guarded by its own flag, so each step fires
            // only once.
            if (m_time > m_reliveActionTime && !m_hasReliveAction)
            {
                m_hasReliveAction = true;
                m_targetActor.GetController().ChangeStateImmediately(m_reilveActionState, true, string.Empty);
            }
            if (m_time > m_reliveTime && !m_hasRealRelive)
            {
                m_hasRealRelive = true;
                // Example: flat 100 plus 20 per level, level 3, MaxHP 2000, percent 0.1 plus 0.05
                // per level gives 140 + 2000 * 0.2 = 540. The result is truncated to int.
                int reliveBlood = (int)(m_addBlood + (m_skillLevel - 1) * m_addBloodUpgrade + m_targetActor.GetActorProperty().MaxHP * (m_addBloodPercent + (m_skillLevel - 1) * m_addBloodPercentUpgrade));
                m_targetActor.Relive(reliveBlood);
                m_isEnd = true;
            }
        }
        else
        {
            m_isEnd = base.Update(time);
        }
        return m_isEnd;
    }

    public void StartRelive()
    {
        // Calling this again changes nothing, and the timer is not reset.
        if (!m_isStart)
        {
            m_isStart = true;
        }
    }

}
