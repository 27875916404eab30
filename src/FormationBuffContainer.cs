/*
 * Holds the buffs active on one formation and owns their life cycle. AddBuff either stacks onto a
 * matching buff or creates, registers and starts a new one. UpdateByTime advances every buff and
 * ends the expired ones through BuffEnd, which both ends and removes a buff. CreateBuff maps a
 * data row's function type to a concrete buff class.
 */
using System.Collections.Generic;

//编队Buff列表控制类
public class FormationBuffContainer
{
    //容纳buff的编对物体
    protected FormationBase m_formation = null;

    //buff队列
    protected List<FormationBuffBase> m_buffList = null;

    public FormationBuffContainer(FormationBase formation)
    {
        m_formation = formation;
        m_buffList = new List<FormationBuffBase>();
    }

    public void UpdateByTime(float time)
    {
        FormationBuffBase buff = null;
        // Iterates backwards because BuffEnd removes the current element; a forward loop would
        // skip the buff that follows each removed one.
        for (int a = m_buffList.Count - 1; a >= 0; a--)
        {
            buff = m_buffList[a];
            if (buff.UpdateByTime(time))
            {
                BuffEnd(buff);
            }
        }
    }

    public void BuffEnd(FormationBuffBase buff)
    {
        buff.End();
        // End runs before removal, so the buff is still in the list while its end callbacks run.
        m_buffList.Remove(buff);
    }


    //添加一个buff
    public virtual FormationBuffBase AddBuff(FormationBuffData addBuffData, FormationBase castActor, int level, int skillMaxLevel)
    {
        // An Immune buff on this formation blocks an incoming buff only when that buff is both bad
        // and a control type. For example, a bad buff with FunctionType 10101 is dropped and null
        // is returned.
        if (HasBuff(BuffEnum.FuncType.Immune) && IsDeBuff(addBuffData.BuffType) && IsControlBuff(addBuffData.FunctionType))
        {
            return null;
        }
        foreach (FormationBuffBase buffInfo in m_buffList)
        {
            if (buffInfo != null)
            {
                // Group 0 means ungrouped. The first buff in list order that shares a nonzero
                // group or has the same ID is stacked and returned, so a different buff from the
                // same group stacks the existing one instead of being added.
                if (buffInfo.GetBuffGroup() != 0 && buffInfo.GetBuffGroup() == addBuffData.BuffGroup)
                {
                    buffInfo.Stack();
                    return buffInfo;
                }
                else if (buffInfo.GetID() == addBuffData.ID)
                {
                    buffInfo.Stack();
                    return buffInfo;
                }
            }
        }
        FormationBuffBase buff = CreateBuff(addBuffData, level, skillMaxLevel);
        if (buff != null)
        {
            // The buff joins the list before Start, so anything Start triggers already finds it in
            // the container.
            buff.SetManager(m_formation.Manager);
            m_buffList.Add(buff);
            buff.Start(castActor, m_formation);
        }
        else
        {
            // Data whose function type has no buff class ends up here, and null goes back to the
            // caller.
            GlobalValue.DebugLog("buff id is wrong!");
        }
        return buff;
    }

    static public FormationBuffBase CreateBuff(FormationBuffData data, int level, int skillMaxLevel, bool needListener = true)
    {
        FormationBuffBase buff = null;
        if (data != null)
        {
            // Only the Property function type produces a buff; every other value leaves it null.
            switch ((BuffEnum.FormationFuncType)data.FunctionType)
            {
                case BuffEnum.FormationFuncType.Property:
                    buff = new FormationPropertyChangeBuff(data);
                    break;

                default:
                    break;
            }
            if (needListener && buff != null)
            {
                buff.SetBuffListener(CreateBuffListener((BuffEnum.BuffListenerType)data.MonitorType));
            }
        }
        return buff;
    }

    static public FormationBuffListener CreateBuffListener(BuffEnum.BuffListenerType buffListenerType)
    {
        FormationBuffListener listener = null;
        return listener;
    }

    static public bool IsDeBuff(int Bufftype)
    {
        return Bufftype == (int)BuffEnum.Type.Bad;
    }

    static public bool IsControlBuff(int functionType)
    {
        switch (functionType)
        {
            // Function types counted as control effects for the immunity check in AddBuff.
            case 11:
            case 10101:
            case 10102:
            case 10103:
            case 10104:
            case 10204:
                return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是否存在这种类型的Buff
    /// </summary>
    /// <param name="buffFucType"></param>
    /// <returns></returns>
    public bool HasBuff(BuffEnum.FuncType buffFucType)
    {
        // Builds the full list of matching buffs just to test whether it is empty.
        List<FormationBuffBase> buffList = GetBuffListByType(buffFucType);
        return buffList.Count > 0;
    }

    /// <summary>
    /// 通过类型，获取列表
    /// </summary>
    /// <param name="buffFucType"></param>
    /// <returns></returns>
    public List<FormationBuffBase> GetBuffListByType(BuffEnum.FuncType buffFucType)
    {
        List<FormationBuffBase> findList = new List<FormationBuffBase>();
        foreach (FormationBuffBase buffInfo in m_buffList)
        {
            if (buffInfo.IsFunctionType(buffFucType))
            {
                findList.Add(buffInfo);
            }
        }
        return findList;
    }
}
