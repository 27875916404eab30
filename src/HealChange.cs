/*
 * StartAction and each OnIncreaseCount apply one stack. EndAction removes m_count stacks at once.
 * The undo matches what was applied only if m_count equals the number of applied stacks. For
 * example, with FunctionParam1 = 5, FunctionParam2 = 0.1 and three stacks, GetHealAdd rises by 15.
 * HealFixed is multiplied by 1.1 three times, which is 1.331.
 */
using UnityEngine;

/// <summary>
/// Heal modifier that stacks: each stack adds FunctionParam1 to GetHealAdd and multiplies HealFixed by
/// (1 + FunctionParam2).
/// </summary>
public class HealChange : BuffBase
{
    public HealChange(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
    }
    protected override void StartAction()
    {
        base.StartAction();
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHealAdd, m_targetActor.GetActorProperty().GetHealAdd + m_buffData.FunctionParam1);
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.HealFixed, m_targetActor.GetActorProperty().HealFixed * (1 + m_buffData.FunctionParam2));
    }

    protected override void OnIncreaseCount()
    {
        base.OnIncreaseCount();
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHealAdd,m_targetActor.GetActorProperty().GetHealAdd + m_buffData.FunctionParam1);
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.HealFixed,m_targetActor.GetActorProperty().HealFixed * (1 + m_buffData.FunctionParam2));
    }

    protected override void EndAction()
    {
        base.EndAction();
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.GetHealAdd, m_targetActor.GetActorProperty().GetHealAdd - m_buffData.FunctionParam1 * (m_count));
        // This divides by the same power that the repeated multiplications built up, for example
        // 1.1^3 for three stacks.
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.HealFixed, m_targetActor.GetActorProperty().HealFixed / Mathf.Pow(1 + m_buffData.FunctionParam2, m_count));
    }
}
