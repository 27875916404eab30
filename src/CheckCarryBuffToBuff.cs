/*
 * Selects actors around the target by side and by whether the target itself is left out. It checks
 * that every selected actor carries the required buff group, or else the required buff ID. If all
 * of them pass, it adds the trigger buff and hands the selection to BuffAddOnLogic.
 */
using System.Collections.Generic;

public class CheckCarryBuffToBuff : BuffBase
{
    protected enum CheckType
    {
        UnKnown,

        Enemy,

        Friend,

        Both
    }

    protected enum BesidesMe
    {
        No,

        Yes
    }

    protected CheckType m_checkType;

    protected BesidesMe m_besidesMe;

    protected int m_existBuffGroup;

    protected int m_existBuffID;

    protected int m_trigerBuffID;

    public CheckCarryBuffToBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_checkType = (CheckType)data.FunctionParam1;
        m_besidesMe = (BesidesMe)data.FunctionParam2;
        m_existBuffGroup = data.FunctionParam3;
        m_existBuffID = data.FunctionParam4;
        m_trigerBuffID = data.FunctionParam5;
    }

    protected override void TakeEffect()
    {
        List<ActorBase> selectActors = FightTargetSelector.GetSelectActors(m_targetActor, (int)m_checkType, 2, (int)m_besidesMe, null);
        // The flag starts true, so an empty selection still adds the trigger buff.
        bool flag = true;
        foreach (ActorBase item in selectActors)
        {
            // The group takes priority, and the buff ID is checked only when the group is 0. If
            // both are 0, no actor can fail.
            if (m_existBuffGroup != 0)
            {
                if (!item.GetBuffContainer().HasBuffGroup(m_existBuffGroup))
                {
                    flag = false;
                    // One failing actor is enough; for example, with 3 allies where one lacks the
                    // group, nothing is added.
                    break;
                }
            }
            else if (m_existBuffID != 0 && item.GetBuffContainer().GetBuffByID(m_existBuffID) == null)
            {
                flag = false;
                break;
            }
        }
        if (flag)
        {
            BuffData data = GameDataManager.GetInstance().GetBuffDataByID(m_trigerBuffID);
            BuffContainer.BuffAddOnLogic(data, m_castActor, m_targetActor, selectActors, m_skillLevel, m_skillMaxLevel);
        }
    }
}
