/*
 * Implements a buff that sets one attribute of the target from how far another attribute has moved
 * since the buff began. StartAction clones the target's property set as a baseline and builds a
 * ChangePerporty from the buff parameters; each TakeEffect recomputes the driven attribute from
 * that baseline, and EndAction restores it except for current HP or MP. Because every computation
 * starts from the same baseline rather than the current value, repeated effects replace the bonus
 * instead of stacking it.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 阴阳Buff
/// </summary>
public class YinYangBuff : BuffBase
{

    /// <summary>
    /// 记录阴阳之前角色属性
    /// </summary>
    private Property m_propertyFromBegin;

    /// <summary>
    /// 改阴阳值
    /// </summary>
    ChangePerporty m_changeproperty;

    #region 构造函数

    /// <summary>
    /// 阴阳Buff构造函数
    /// </summary>
    /// <param name="data">Buff基本信息</param>
    /// <param name="skilllevel">技能等级</param>
    public YinYangBuff(BuffData data, int skilllevel, int skillMaxLecvel)
        : base(data, skilllevel, skillMaxLecvel)
    {
    }

    #endregion

    #region 重写父类方法

    protected override void StartAction()
    {
        // Taken before any effect, this clone is the baseline every later Change and Recovery
        // reads.
        m_propertyFromBegin = m_targetActor.GetActorProperty().Clone();
        // Parameter 1 is the watched attribute and parameter 2 the driven one; parameters 6 and 8
        // give the value and percent step sizes, 7 and 9 the amounts added per step, each with its
        // upgrade value for the skill level.
        m_changeproperty = new ChangePerporty(m_targetActor, m_buffData.FunctionParam1, m_buffData.FunctionParam2, m_buffData.FunctionParam6, m_buffData.UpgradeParam6, m_buffData.FunctionParam7, m_buffData.UpgradeParam7, m_buffData.FunctionParam8, m_buffData.UpgradeParam8, m_buffData.FunctionParam9, m_buffData.UpgradeParam9, m_skillLevel);
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();
        // Passes the start snapshot, so each call measures change from the buff's start.
        m_changeproperty.Change(m_propertyFromBegin);
    }

    protected override void EndAction()
    {
        base.EndAction();
        // Restores the driven attribute to its snapshot value; current HP and MP are left as they
        // are.
        m_changeproperty.Recovery(m_propertyFromBegin);
    }

    #endregion

    /// <summary>
    /// 内部类型
    /// </summary>
    private class ChangePerporty
    {
        /// <summary>
        /// The actor whose current property is both read and written.
        /// </summary>
        private ActorBase m_actor;

        /// <summary>
        /// 改变值
        /// </summary>
        private float m_ChangedValue;

        /// <summary>
        /// 改变值的升级加值
        /// </summary>
        private float m_ChangedValueAdd;

        /// <summary>
        /// 加固定数值
        /// </summary>
        private float m_addFixedInt;

        /// <summary>
        /// 加固定数值升级加值
        /// </summary>
        private float m_addFixedIntAdd;

        /// <summary>
        /// 百分比改变
        /// </summary>
        private float m_changePercent;

        /// <summary>
        /// 百分比改变的升级加值
        /// </summary>
        private float m_changePercentAdd;

        /// <summary>
        /// 加的百分比改变的数值
        /// </summary>
        private float m_addchangePercent;

        /// <summary>
        /// 加的百分比改变的数值的升级加值
        /// </summary>
        private float m_addchangePercentAdd;

        /// <summary>
        /// 输入的属性类型
        /// </summary>
        private Property.AttributeType m_propertyType = Property.AttributeType.NONE;

        /// <summary>
        /// 需要改变的属性类型
        /// </summary>
        private Property.AttributeType m_changePropertyType = Property.AttributeType.NONE;

        /// <summary>
        /// 技能等级
        /// </summary>
        private int m_skillLevel;

        /// <summary>
        /// 改变值
        /// </summary>
        private float m_changedValue;



        /// <summary>
        /// Stores raw parameters; level scaling with SkillCalculater.GetLevelUpgrade happens on
        /// every Change call.
        /// </summary>
        public ChangePerporty(ActorBase actor, int changeProertyType, int propertyType, float changeInt, float changeIntAdd, float addFixedInt, float addFixedIntAdd, float changedPrecent, float changedPercentAdd, float addchangePrecent, float addchangePercentAdd, int skillLevel)
        {
            m_actor = actor;
            m_changePropertyType = (Property.AttributeType)changeProertyType;
            m_propertyType = (Property.AttributeType)propertyType;
            m_ChangedValue = changeInt;
            m_ChangedValueAdd = changeIntAdd;
            m_addFixedInt = addFixedInt;
            m_addFixedIntAdd = addFixedIntAdd;
            m_changePercent = changedPrecent;
            m_changePercentAdd = changedPercentAdd;
            m_addchangePercent = addchangePrecent;
            m_addchangePercentAdd = addchangePercentAdd;
            m_skillLevel = skillLevel;


        }

        public void Change(Property oldProperty)
        {
            float changeValue = 0;
            float changePrecent = 0;

            // The three cases compute the same formula and differ only in the setter:
            // SetCurrentHP, SetCurrentMP or SetAttributeVal.
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    float newBeforeValue = oldProperty.GetAttributeVal(m_changePropertyType);
                    // changeValue is the watched attribute now minus its snapshot value, so a drop
                    // is negative.
                    changeValue = m_actor.GetActorProperty().GetAttributeVal(m_changePropertyType) - newBeforeValue;

                    float oldBeforeValue = oldProperty.GetAttributeVal(m_changePropertyType);

                    // For current HP or MP the percent is taken against the snapshot's maximum, so
                    // full HP reads 0 and half HP reads -0.5; any other attribute is compared with
                    // its own snapshot value.
                    if (m_changePropertyType == Property.AttributeType.CurrentHP)
                    {
                        oldBeforeValue = oldProperty.MaxHP;
                    }
                    else if (m_changePropertyType == Property.AttributeType.CurrentMP)
                    {
                        oldBeforeValue = oldProperty.GetMaxMP();
                    }
                    changePrecent = (m_actor.GetActorProperty().GetAttributeVal(m_changePropertyType) / oldBeforeValue) - 1;

                    float finalValue = 0;
                    // Result = ceil(base + fixedAdd × trunc(changeValue / valueStep) + base ×
                    // percentAdd × trunc(changePercent / percentStep)), with base the snapshot's
                    // driven value and each factor level-scaled. Only whole steps count: base 200,
                    // a drop of 250 with step -100 gives 2 steps and fixed add 10 gives +20;
                    // percent -0.25 with step -0.1 gives 2 steps and add 0.05 gives 200 × 0.1 =
                    // 20; result 240.
                    finalValue = Mathf.CeilToInt(oldProperty.GetAttributeVal(m_propertyType) +
                        SkillCalculater.GetLevelUpgrade(m_addFixedInt, m_addFixedIntAdd, m_skillLevel) *
                        (int)(changeValue / SkillCalculater.GetLevelUpgrade(m_ChangedValue, m_ChangedValueAdd, m_skillLevel)) +
                        oldProperty.GetAttributeVal(m_propertyType) *
                        (SkillCalculater.GetLevelUpgrade(m_addchangePercent, m_addchangePercentAdd, m_skillLevel) *
                        (int)(changePrecent / SkillCalculater.GetLevelUpgrade(m_changePercent, m_changePercentAdd, m_skillLevel))));
                    // Written through SetCurrentHP when current HP is the driven attribute.
                    m_actor.GetActorProperty().SetCurrentHP(finalValue);
                    break;
                case Property.AttributeType.CurrentMP:
                    newBeforeValue = oldProperty.GetAttributeVal(m_changePropertyType);
                    changeValue = m_actor.GetActorProperty().GetAttributeVal(m_changePropertyType) - newBeforeValue;

                    oldBeforeValue = oldProperty.GetAttributeVal(m_changePropertyType);

                    if (m_changePropertyType == Property.AttributeType.CurrentHP)
                    {
                        oldBeforeValue = oldProperty.MaxHP;
                    }
                    else if (m_changePropertyType == Property.AttributeType.CurrentMP)
                    {
                        oldBeforeValue = oldProperty.GetMaxMP();
                    }
                    changePrecent = (m_actor.GetActorProperty().GetAttributeVal(m_changePropertyType) / oldBeforeValue) - 1;

                    finalValue = 0;
                    // Same formula for current MP; a move against the step's sign yields negative
                    // steps, so a rise of 250 with step -100 subtracts twice the fixed add.
                    finalValue = Mathf.CeilToInt(oldProperty.GetAttributeVal(m_propertyType) +
                        SkillCalculater.GetLevelUpgrade(m_addFixedInt, m_addFixedIntAdd, m_skillLevel) *
                        (int)(changeValue / SkillCalculater.GetLevelUpgrade(m_ChangedValue, m_ChangedValueAdd, m_skillLevel)) +
                        oldProperty.GetAttributeVal(m_propertyType) *
                        (SkillCalculater.GetLevelUpgrade(m_addchangePercent, m_addchangePercentAdd, m_skillLevel) *
                        (int)(changePrecent / SkillCalculater.GetLevelUpgrade(m_changePercent, m_changePercentAdd, m_skillLevel))));
                    m_actor.GetActorProperty().SetCurrentMP(finalValue);
                    break;
                default:
                    newBeforeValue = oldProperty.GetAttributeVal(m_changePropertyType);
                    changeValue = m_actor.GetActorProperty().GetAttributeVal(m_changePropertyType) - newBeforeValue;

                    oldBeforeValue = oldProperty.GetAttributeVal(m_changePropertyType);

                    if (m_changePropertyType == Property.AttributeType.CurrentHP)
                    {
                        oldBeforeValue = oldProperty.MaxHP;
                    }
                    else if (m_changePropertyType == Property.AttributeType.CurrentMP)
                    {
                        oldBeforeValue = oldProperty.GetMaxMP();
                    }
                    // For other attributes, a watched value of 120 against a snapshot of 100 gives
                    // changePercent 0.2 and changeValue 20.
                    changePrecent = (m_actor.GetActorProperty().GetAttributeVal(m_changePropertyType) / oldBeforeValue) - 1;

                    finalValue = 0;
                    finalValue = Mathf.CeilToInt(oldProperty.GetAttributeVal(m_propertyType) +
                        SkillCalculater.GetLevelUpgrade(m_addFixedInt, m_addFixedIntAdd, m_skillLevel) *
                        (int)(changeValue / SkillCalculater.GetLevelUpgrade(m_ChangedValue, m_ChangedValueAdd, m_skillLevel)) +
                        oldProperty.GetAttributeVal(m_propertyType) *
                        (SkillCalculater.GetLevelUpgrade(m_addchangePercent, m_addchangePercentAdd, m_skillLevel) *
                        (int)(changePrecent / SkillCalculater.GetLevelUpgrade(m_changePercent, m_changePercentAdd, m_skillLevel))));
                    // Any other attribute is written through SetAttributeVal, which Recovery
                    // reverses from the snapshot.
                    m_actor.GetActorProperty().SetAttributeVal(m_propertyType, finalValue);
                    break;
            }
        }

        public void Recovery(Property oldProperty)
        {
            // Current HP and MP are not restored, so values the buff set for them stay after it
            // ends.
            switch (m_propertyType)
            {
                case Property.AttributeType.CurrentHP:
                    break;
                case Property.AttributeType.CurrentMP:
                    break;
                default:
                    m_actor.GetActorProperty().SetAttributeVal(m_propertyType, oldProperty.GetAttributeVal(m_propertyType));
                    break;
            }

        }
    }
}
