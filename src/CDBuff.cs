/*
 * Changes the CD of one of the target's skill slots for as long as the buff is active.
 * FunctionParam1 picks the slot (0 means none). Params 6–8 and their upgrade values give fixed,
 * percent and action amounts, which are scaled by skill level, set on start and reset on end.
 */
using System.Collections.Generic;

public class CDBuff : BuffBase
{
    private struct TimeControll
    {
        public float cdPercent;

        public float cdPercentAdd;

        public float cdFix;

        public float cdFixAdd;

        public float action;

        public float actionAdd;
    }

    private Dictionary<int, TimeControll> cdChangeDic = new Dictionary<int, TimeControll>();

    public CDBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        cdChangeDic.Clear();
        if (data.FunctionParam1 != 0)
        {
            TimeControll value = default(TimeControll);
            value.cdFix = data.FunctionParam6;
            value.cdFixAdd = data.UpgradeParam6;
            value.cdPercent = data.FunctionParam7;
            value.cdPercentAdd = data.UpgradeParam7;
            value.action = data.FunctionParam8;
            value.actionAdd = data.UpgradeParam8;
            // The dictionary holds at most one entry, keyed by the slot number from
            // FunctionParam1.
            cdChangeDic.Add(data.FunctionParam1, value);
        }
    }

    protected override void StartAction()
    {
        foreach (KeyValuePair<int, TimeControll> item in cdChangeDic)
        {
            // Key − 1 turns the 1-based slot into a SkillEnum.Order, so slot 3 gives Order 2. The
            // arguments go in percent, fixed, action order, unlike the order the fields are stored
            // in.
            m_targetActor.GetSkillContainer().GetSkillByOrder((SkillEnum.Order)(item.Key - 1)).SetCDReduce(SkillCalculater.GetLevelUpgrade(item.Value.cdPercent, item.Value.cdPercentAdd, m_skillLevel), SkillCalculater.GetLevelUpgrade(item.Value.cdFix, item.Value.cdFixAdd, m_skillLevel), SkillCalculater.GetLevelUpgrade(item.Value.action, item.Value.actionAdd, m_skillLevel));
        }
    }

    protected override void EndAction()
    {
        base.EndAction();
        foreach (KeyValuePair<int, TimeControll> item in cdChangeDic)
        {
            // Passes 1, 0 and 1 in the percent, fixed and action positions for the same slot.
            m_targetActor.GetSkillContainer().GetSkillByOrder((SkillEnum.Order)(item.Key - 1)).SetCDReduce(1f, 0f, 1f);
        }
    }
}
