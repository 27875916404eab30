/*
 * Changes one attribute of the target through a nested helper. StartAction builds the helper from
 * the buff data. It records the attribute's value before the buff as a baseline and applies the
 * change for the current stack count. Every stack change recomputes the value from that baseline,
 * never from the last result, and sends a game event carrying the change. When the buff ends, the
 * recorded difference is taken off ordinary attributes. Current HP and MP keep whatever value they
 * have.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropertyBuff : BuffBase
{
    /// <summary>
    /// Computes the value as baseline * (1 + p)^count + count * f. Here p is the level-scaled
    /// percent and f is the level-scaled flat amount.
    /// </summary>
    private class ChangePerporty
    {
        private ActorBase m_actor;
        private Property.AttributeType m_propertyType = Property.AttributeType.NONE;
        private float m_ChangeValue;
        private float m_ChangeVlueAdd;
        private float m_addPercent;
        private float m_addPercentAdd;
        /// <summary>
        /// The count is 1 until ChangeCount sets it.
        /// </summary>
        private int m_count = 1;
        private int m_skillLevel;
        /// <summary>
        /// Holds the difference between the last value written and the baseline. Recovery takes it
        /// off.
        /// </summary>
        private float m_realChange;

        /// <summary>
        /// Zero means no baseline has been recorded yet. This holds for all three baseline fields.
        /// </summary>
        private float m_oldHp;
        private float m_oldMp;
        private float m_oldValue;

        private FightManager _manager;

        public ChangePerporty(ActorBase actor, int buffLevel, float propertyType, float changeValue, float changeValueAdd, float addPercent, float addPercentAdd, int level, FightManager manager)
        {
            m_actor = actor;
            // The float parameter goes through int before the enum cast, so any fraction is
            // dropped.
            m_propertyType = (Property.AttributeType)((int)propertyType);
            m_addPercent = addPercent;

            m_ChangeValue = changeValue;
            m_ChangeVlueAdd = changeValueAdd;
            m_addPercent = addPercent;
            m_addPercentAdd = addPercentAdd;
            m_skillLevel = level;
            _manager = manager;
        }

        /// <summary>
        /// The count is set before Change runs, because Change reads it.
        /// </summary>
        public void ChangeCount(int count)
        {
            m_count = count;
            Change();
        }

        public void SetOldValue()
        {
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    float hp = m_actor.GetActorProperty().GetCurrentHP();
                    // A baseline is recorded only while the field is still zero, so later calls
                    // keep the first value. An attribute whose real value is zero is read again on
                    // each call.
                    if (m_oldHp == 0)
                    {
                        m_oldHp = hp;
                    }
                    break;
                case Property.AttributeType.CurrentMP:
                    float mp = m_actor.GetActorProperty().GetCurrentMP();
                    if (m_oldMp == 0)
                    {
                        m_oldMp = mp;
                    }
                    break;
                default:
                    float val = m_actor.GetActorProperty().GetAttributeVal(m_propertyType);
                    if (m_oldValue == 0)
                    {
                        m_oldValue = val;
                    }
                    break;
            }
        }

        public void Change()
        {
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    float hp = m_actor.GetActorProperty().GetCurrentHP();
                    // Example: baseline HP 1000, p = 0.1, f = 50 and count 2 give 1000 * 1.21 + 2
                    // * 50 = 1310.
                    float changehp = m_oldHp * (Mathf.Pow(1 + SkillCalculater.GetLevelUpgrade(m_addPercent, m_addPercentAdd, m_skillLevel), m_count)) + m_count * SkillCalculater.GetLevelUpgrade(m_ChangeValue, m_ChangeVlueAdd, m_skillLevel);
                    m_actor.GetActorProperty().SetCurrentHP(changehp);
                    // The event carries the difference from the HP read just before this call, not
                    // from the baseline.
                    SentEvent(m_propertyType, changehp - hp);
                    break;
                case Property.AttributeType.CurrentMP:
                    float mp = m_actor.GetActorProperty().GetCurrentMP();
                    float changemp = m_oldMp * (Mathf.Pow(1 + SkillCalculater.GetLevelUpgrade(m_addPercent, m_addPercentAdd, m_skillLevel), m_count)) + m_count * SkillCalculater.GetLevelUpgrade(m_ChangeValue, m_ChangeVlueAdd, m_skillLevel);
                    m_actor.GetActorProperty().SetCurrentMP(changemp);
                    SentEvent(m_propertyType, changemp - mp);
                    break;
                default:
                    float val = m_actor.GetActorProperty().GetAttributeVal(m_propertyType);

                    var tempVal = m_oldValue * Mathf.Pow(1 + SkillCalculater.GetLevelUpgrade(m_addPercent, m_addPercentAdd, m_skillLevel), m_count) + m_count * SkillCalculater.GetLevelUpgrade(m_ChangeValue, m_ChangeVlueAdd, m_skillLevel);
                    // Like the HP and MP cases, the event carries the change this call made.
                    m_actor.GetActorProperty().SetAttributeVal(m_propertyType, tempVal);
                    SentEvent(m_propertyType, tempVal - val);
                    // Measured against the baseline, so a single Recovery removes the buff's whole
                    // effect. For example, a baseline of 200 and a new value of 260 give 60.
                    m_realChange = tempVal - m_oldValue;
                    break;
            }
        }

        public void Recovery()
        {
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    break;
                case Property.AttributeType.CurrentMP:
                    break;
                default:
                    // Applies a relative change of minus the recorded difference instead of
                    // writing m_oldValue back.
                    m_actor.GetActorProperty().ChangeAttribute(m_propertyType, -m_realChange);
                    // Reset so that a second Recovery changes nothing.
                    m_realChange = 0;
                    break;
            }
        }

        private void SentEvent(Property.AttributeType attribute, float changeValue)
        {
            // HP, MP and all other attributes each get their own event ID. The parameters follow
            // in the order actor, attribute, change.
            GameEvent evt = new GameEvent();
            int eventID = 0;
            if (attribute == Property.AttributeType.CurrentHP)
            {
                eventID = 20045;
            }
            else if (attribute == Property.AttributeType.CurrentMP)
            {
                eventID = 20046;
            }
            else
            {
                eventID = 20047;
            }
            evt.SetEventType(eventID);
            evt.AddParamData(m_actor);
            evt.AddParamData(attribute);
            evt.AddParamData(changeValue);
            _manager.EventMgr.SendEvent(evt.GetEventType(), evt);
        }
        
    }

    List<ChangePerporty> m_changeList = new List<ChangePerporty>();

    public PropertyBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void StartAction()
    {
        base.StartAction();
        // Cleared so that a restart does not keep helpers from an earlier start.
        m_changeList.Clear();
        // FunctionParam1 selects the attribute. FunctionParam6 and UpgradeParam6 give the flat
        // amount and its per-level addition. FunctionParam7 and UpgradeParam7 give the percent and
        // its per-level addition.
        m_changeList.Add(new ChangePerporty(m_targetActor, GetLevel(),
            m_buffData.FunctionParam1,
            m_buffData.FunctionParam6,
            m_buffData.UpgradeParam6,
            m_buffData.FunctionParam7,
            m_buffData.UpgradeParam7,
            GetLevel(), Manager));

        foreach (ChangePerporty temp in m_changeList)
        {
            // The baseline must be recorded before ChangeCount. If it were not, the baseline would
            // be zero and the attribute would become count * f alone.
            temp.SetOldValue();
            temp.ChangeCount(m_count);
        }
    }

    /// <summary>
    /// Increases and decreases both recompute from the baseline with the new m_count.
    /// </summary>
    protected override void OnIncreaseCount()
    {
        base.OnIncreaseCount();
        foreach (ChangePerporty temp in m_changeList)
        {
            temp.ChangeCount(m_count);
        }
    }

    protected override void OnDecreaseCount()
    {
        base.OnDecreaseCount();
        foreach (ChangePerporty temp in m_changeList)
        {
            temp.ChangeCount(m_count);
        }
    }

    protected override void EndAction()
    {
        base.EndAction();
        // Recovery is called on each helper, last one first.
        for (int i = m_changeList.Count - 1; i >= 0; i--)
        {
            m_changeList[i].Recovery();
        }
    }
}
