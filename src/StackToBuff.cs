/*
 * Counts stacks. When a stack increase brings m_count to FunctionParam1 or more, each buff listed
 * in FunctionParam2 to FunctionParam5 is added from caster to target, and this buff then ends.
 */
using System.Collections.Generic;

public class StackToBuff : BuffBase
{
    protected List<int> m_addOnBuffID = new List<int>();
    protected int m_takeEffectCount;
    public StackToBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_takeEffectCount = data.FunctionParam1;
        m_addOnBuffID.Add(data.FunctionParam2);
        m_addOnBuffID.Add(data.FunctionParam3);
        m_addOnBuffID.Add(data.FunctionParam4);
        m_addOnBuffID.Add(data.FunctionParam5);
    }

    protected override void OnIncreaseCount()
    {
        base.OnIncreaseCount();
        // The threshold is checked only when a stack is added, never at start.
        if (this.m_count >= this.m_takeEffectCount)
        {
            for (int i = 0; i < m_addOnBuffID.Count; i++)
            {
                BuffData data = GameDataManager.GetInstance().GetBuffDataByID(m_addOnBuffID[i]);
                // IDs with no buff data are skipped.
                if (data == null)
                    continue;
                BuffContainer.BuffAddOnLogic(data, this.m_castActor, this.m_targetActor, null, m_skillLevel, m_skillMaxLevel);
            }
            // The buff ends only after every add-on has been applied.
            End();
        }
    }
}
