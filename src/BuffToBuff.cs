/*
 * Holds up to five buff IDs from FunctionParam1–5. Each time it takes effect, and each time its
 * count grows, it adds every listed buff to the target with this buff's caster and levels.
 */
using System.Collections.Generic;

/// <summary>
/// buff 施加buff状态
/// </summary>		
public class BuffToBuff : BuffBase
{
    private List<int> m_list = new List<int>();

    public BuffToBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_list.Add(data.FunctionParam1);
        m_list.Add(data.FunctionParam2);
        m_list.Add(data.FunctionParam3);
        m_list.Add(data.FunctionParam4);
        m_list.Add(data.FunctionParam5);
    }

    protected override void TakeEffect()
    {
        foreach (int item in m_list)
        {
            // A zero marks an empty slot; for example, params 12,0,0,0,0 add only buff 12.
            if (item == 0)
            {
                continue;
            }

            BuffData data = GameDataManager.GetInstance().GetBuffDataByID(item);
            BuffContainer.BuffAddOnLogic(data, m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
        }
    }

    /// <summary>
    /// Each new stack adds all the listed buffs again.
    /// </summary>
    protected override void OnIncreaseCount()
    {
        TakeEffect();
    }
}
