/// <summary>
/// After each count increase, once the count reaches FunctionParam1, adds buff FunctionParam2 to
/// the target and sets m_isEnd. For example, with a threshold of 3, counts 1 and 2 do nothing and
/// count 3 triggers.
/// </summary>
public class CheckSelfBuff : BuffBase
{
    public CheckSelfBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
    }

    public override void IncreaseCount(int value)
    {
        base.IncreaseCount(value);
        if (m_count < m_buffData.FunctionParam1) return;

        BuffData data = GameDataManager.GetInstance().GetBuffDataByID(m_buffData.FunctionParam2);
        BuffContainer.BuffAddOnLogic(data, m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
        m_isEnd = true;
    }
}
