/*
 * Copies the stack count of a monitored buff on the target (FunctionParam1) onto copies of a bound
 * buff (FunctionParam2) that this buff adds itself. Each effect finds the monitored buff, adds the
 * bound buff if no live copies remain, sets their counts and drops the copies that have ended.
 */
using System.Collections.Generic;

/// <summary>
/// 层数转层数
/// </summary>
public class CountToCountBuff : BuffBase
{
    protected int m_bindBuffID;

    protected int m_monitorBuffID;

    protected BuffBase m_monitorBuff;

    protected BuffData m_bindBuff;

    protected List<BuffBase> m_effectActor = new List<BuffBase>();

    public CountToCountBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_effectActor = new List<BuffBase>();
        m_monitorBuffID = data.FunctionParam1;
        m_bindBuffID = data.FunctionParam2;
        m_bindBuff = GameDataManager.GetInstance().GetBuffDataByID(m_bindBuffID); ;
    }

    protected override void StartAction()
    {
        base.StartAction();
    }

    protected override void TakeEffect()
    {
        // Takes the first buff whose ID matches. If none matches, m_monitorBuff keeps the buff
        // found on an earlier call.
        foreach (var item in m_targetActor.GetBuffContainer().GetBuffList())
        {
            if (item.GetID() == m_monitorBuffID)
            {
                m_monitorBuff = item;
                break;
            }
        }
        if (m_monitorBuff == null || m_monitorBuff.IsEnd)
            return;

        // The bound buff is added only when no live copies are tracked, at level 1. Targets that
        // resisted it (null) are not tracked.
        if (m_effectActor == null || m_effectActor.Count == 0)
        {
            m_effectActor = BuffContainer.BuffAddOnLogic(m_bindBuff, m_castActor, m_targetActor, null, 1, 1) ?? new List<BuffBase>();
            m_effectActor.RemoveAll(item => item == null);
        }
        foreach (var item in m_effectActor)
        {
            if (!item.IsEnd)
            {
                // Sets each live copy's count to the monitored count; for example, 4 stacks give
                // each copy a count of 4.
                item.ChangeCount(m_monitorBuff.GetCount());
            }
        }
        // Ended copies are dropped, so once all of them are gone the next effect adds the bound
        // buff again.
        m_effectActor.RemoveAll(item => item.IsEnd);
    }
}
