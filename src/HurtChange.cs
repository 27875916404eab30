/*
 * StartAction and each OnIncreaseCount apply one stack to the target's damage-taken attributes.
 * EndAction takes off m_count stacks in a single step. The additive part is undone by subtraction
 * and the multiplicative part by one division. For example, FunctionParam1 = 10 with two stacks
 * adds 20 to GetHurtAdd. FunctionParam2 = 0.2 multiplies GetHurtFixed by 1.44.
 */
using UnityEngine;

/// <summary>
/// Damage-taken modifier that stacks: each stack adds FunctionParam1 to GetHurtAdd and multiplies
/// GetHurtFixed by (1 + FunctionParam2).
/// </summary>
public class HurtChange : BuffBase
{
    public HurtChange(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
    }
    
    protected override void StartAction()
    {
        base.StartAction();
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHurtAdd, m_targetActor.GetActorProperty().GetHurtAdd + m_buffData.FunctionParam1);
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHurtFixed, m_targetActor.GetActorProperty().GetHurtFixed * (1 + m_buffData.FunctionParam2));
    }

    protected override void OnIncreaseCount()
    {
        base.OnIncreaseCount();
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHurtAdd, m_targetActor.GetActorProperty().GetHurtAdd + m_buffData.FunctionParam1);
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHurtFixed, m_targetActor.GetActorProperty().GetHurtFixed * (1 + m_buffData.FunctionParam2));
    }

    protected override void EndAction()
    {
        base.EndAction();
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHurtAdd, m_targetActor.GetActorProperty().GetHurtAdd - m_buffData.FunctionParam1 * (m_count));
        // Dividing by (1 + FunctionParam2)^m_count reverses m_count multiplications in one step,
        // for example 1.2^2 = 1.44.
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHurtFixed, m_targetActor.GetActorProperty().GetHurtFixed / Mathf.Pow(1 + m_buffData.FunctionParam2, m_count));
    }
}
