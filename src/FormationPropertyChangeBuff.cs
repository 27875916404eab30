/*
 * Changes up to two attributes of the buff's target for the buff's lifetime. StartAction builds
 * one ChangePerporty per configured slot and applies it. Each added layer applies every change
 * again on top of the current value, and EndAction removes the total recorded change. Each
 * ChangePerporty tracks how much it has really changed its attribute, so Recovery can subtract
 * exactly that amount.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 编队Buff功能类
/// </summary>
public class FormationPropertyChangeBuff :FormationBuffBase
{
    class ChangePerporty
    {
        private FormationBase m_actor = null;
        private Property.AttributeType m_propertyType = Property.AttributeType.NONE;
        private int m_addFixedInt = 0;
        private float m_addFixedFloat = 0.0f;
        private float m_addPercent = 0.0f;

        /// <summary>
        /// Total applied since the last Recovery. For HP and MP it sums the amounts read back after
        /// each set; for other attributes it is measured from the first value seen.
        /// </summary>
        private float m_realChange = 0;
        private float m_oldHp = 0;
        private float m_oldMp = 0;
        private float m_oldValue = 0;

        public ChangePerporty(FormationBase actor, int buffLevel, int propertyType, int addFixedInt, float addFixedFloat, float addPercent, float affFixedFloatLevel, float addPercentLevel)
        {
            m_actor = actor;
            m_propertyType = (Property.AttributeType)propertyType;
            m_addFixedInt = addFixedInt;
            m_addFixedFloat = addFixedFloat;
            m_addPercent = addPercent;
        }

        //属性改变
        public void Change()
        {
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    {
                        float hp = m_actor.GetFormationProperty().GetCurrentHP();
                        // Applied to the current HP, so repeated calls compound. Example: hp 100,
                        // fixed 20 and percent 0.1 give ceil(120*1.1) = 132, and a second call
                        // from 132 gives ceil(152*1.1) = 168. The percent is used as is here.
                        float newHp = Mathf.CeilToInt((hp + m_addFixedInt + m_addFixedFloat) * (1 + m_addPercent));
                        // A zero reading counts as unset, so it is captured again on a later call.
                        if (m_oldHp == 0)
                        {
                            m_oldHp = hp;
                        }
                        m_actor.GetFormationProperty().SetCurrentHP(newHp);
                        // HP is read back after setting it, so any limit the setter enforces shows
                        // in the recorded change.
                        m_realChange += m_actor.GetFormationProperty().GetCurrentHP() - hp;
                    }
                    break;
                case Property.AttributeType.CurrentMP:
                    {
                        float mp = m_actor.GetFormationProperty().GetCurrentMP();
                        // Same as HP but without rounding up to an integer.
                        float newMp = (mp + m_addFixedInt + m_addFixedFloat) * (1 + m_addPercent);
                        if (m_oldMp == 0)
                        {
                            m_oldMp = mp;
                        }

                        m_actor.GetFormationProperty().SetCurrentMP(newMp);
                        m_realChange += m_actor.GetFormationProperty().GetCurrentMP() - mp;
                    }
                    break;
                default:
                    {
                        float oldVal = m_actor.GetFormationProperty().GetAttributeVal(m_propertyType);
                        // Here the percent is divided by SkillCalculater.otherCalculateBase before
                        // use.
                        float newVal = (oldVal + m_addFixedInt + m_addFixedFloat) * (1 + m_addPercent / SkillCalculater.otherCalculateBase);
                        if (m_oldValue == 0)
                        {
                            m_oldValue = oldVal;
                        }
                        // ChangeAttribute takes a delta, so only the step from the current value
                        // is applied; m_realChange then holds the total since the first value.
                        // Example: first value 50, fixed 10, no percent: the first call applies
                        // +10 (total 10), the second call from 60 applies +10 (total 20), and
                        // Recovery removes 20.
                        m_realChange = newVal - oldVal;

                        m_actor.GetFormationProperty().ChangeAttribute(m_propertyType, m_realChange);
                        m_realChange = newVal - m_oldValue;
                    }
                    break;
            }
  
        }

        //恢复属性
        public void Recovery()
        {
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    {
                        float newHp = m_actor.GetFormationProperty().GetCurrentHP();
                        // Removes the total change applied by Change across all stacks.
                        float hp = newHp - m_realChange;
                        m_realChange = 0;
                        m_actor.GetFormationProperty().SetCurrentHP(hp);
                    }
                    break;
                case Property.AttributeType.CurrentMP:
                    {
                        float newMp = m_actor.GetFormationProperty().GetCurrentMP();
                        float mp = newMp - m_realChange;
                        m_realChange = 0;
                        m_actor.GetFormationProperty().SetCurrentMP(mp);
                    }
                    break;
                default:
                    {
                        // Applies the negated total as a delta.
                        m_actor.GetFormationProperty().ChangeAttribute(m_propertyType, -m_realChange);
                        m_realChange = 0;
                    }
                    break;
            }
        }
    }

    //属性改变队列
    List<ChangePerporty> m_changeList = new List<ChangePerporty>();

    public FormationPropertyChangeBuff(FormationBuffData data)
        : base(data)
    {
    }

    //开始是调用改变属性
    protected override void StartAction()
    {
        base.StartAction();
        m_changeList.Clear();
        FormationPropertyChangeBuff.ChangePerporty changeProperty =null;
        // FunctionParam1 and FunctionParam3 hold property types, and 0 leaves that slot unused.
        // Slot one takes params 2, 7 and 8 as the fixed int, fixed float and percent; slot two
        // takes 4, 9 and 10.
        if (m_buffData.FunctionParam1 != 0)
        {
            changeProperty = new FormationPropertyChangeBuff.ChangePerporty(m_target, GetLevel(), m_buffData.FunctionParam1, m_buffData.FunctionParam2, m_buffData.FunctionParam7, m_buffData.FunctionParam8, m_buffData.UpgradeParam1, m_buffData.UpgradeParam2);
            m_changeList.Add(changeProperty);
        }
        if (m_buffData.FunctionParam3 != 0)
        {
            changeProperty = new FormationPropertyChangeBuff.ChangePerporty(m_target, GetLevel(), m_buffData.FunctionParam3, m_buffData.FunctionParam4, m_buffData.FunctionParam9, m_buffData.FunctionParam10, m_buffData.UpgradeParam3, m_buffData.UpgradeParam4);
            m_changeList.Add(changeProperty);
        }
        foreach (FormationPropertyChangeBuff.ChangePerporty change in m_changeList)
        {
            change.Change();
        }
    }

    protected override void OnIncreaseCount()
    {
        base.OnIncreaseCount();
        // Every new layer, even one clamped at MaxStack, applies each change again to the current
        // value.
        foreach (FormationPropertyChangeBuff.ChangePerporty change in m_changeList)
        {
            change.Change();
        }
    }

    //结束时恢复属性
    protected override void EndAction()
    {
        base.EndAction();
        // Recovery runs in the reverse order of application.
        for (int a = m_changeList.Count - 1; a >= 0; a--)
        {
            m_changeList[a].Recovery();
        }
    }
}
