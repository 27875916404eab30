/// <summary>
/// When the buff takes effect, it adds the buffs from FunctionParam3 and FunctionParam4 to the
/// target. It does so if the target has buff group FunctionParam1, or else if it holds a buff whose
/// ID is FunctionParam2. Both checks lead to the same two buffs, so they act as a single either-or
/// test, and a target passing both still gets each buff once.
/// </summary>
public class CheckBuffGroupBuff : BuffBase
{
    private int m_groupID;

    private int m_existID;

    private int m_callBuff1;

    private int m_callBuff2;

    public CheckBuffGroupBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_groupID = m_buffData.FunctionParam1;
        m_existID = m_buffData.FunctionParam2;
        m_callBuff1 = m_buffData.FunctionParam3;
        m_callBuff2 = m_buffData.FunctionParam4;
    }

    protected override void StartAction()
    {
        base.StartAction();
    }

    protected override void TakeEffect()
    {
        if (GetTargetActor().HasBuffGroup(m_groupID))
        {
            // Both buffs use this buff's caster, target and levels, and pass a null actor list.
            BuffContainer.BuffAddOnLogic(GameDataManager.GetInstance().GetBuffDataByID(m_callBuff1), m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
            BuffContainer.BuffAddOnLogic(GameDataManager.GetInstance().GetBuffDataByID(m_callBuff2), m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
        }
        else if (GetTargetActor().GetBuffContainer().GetBuffByID(m_existID) != null)
        {
            BuffContainer.BuffAddOnLogic(GameDataManager.GetInstance().GetBuffDataByID(m_callBuff1), m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
            BuffContainer.BuffAddOnLogic(GameDataManager.GetInstance().GetBuffDataByID(m_callBuff2), m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
        }
    }
}
