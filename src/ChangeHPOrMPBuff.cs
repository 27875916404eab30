/*
 * Changes the target's HP or MP, as chosen by the constructor flag. The change is the sum of five
 * parts, each multiplied by the stack count m_count: a flat amount, a share of what is lost, a
 * share of the current value, a share of the maximum, and a share of the caster's ATK. For HP,
 * positive totals pass through heal correction and negative ones through capped hurt correction.
 * Non-zero results are applied and, in OnCalculate mode, recorded. MP changes are applied with no
 * correction.
 */
using UnityEngine;

/// <summary>
/// 改变生命或魔法
/// </summary>
public class ChangeHPOrMPBuff : BuffBase
{
    private float m_changeBlood;

    private float m_changeBloodAdd;

    private float m_targetLoseBloodPercent;

    private float m_targetLoseBloodPercentAdd;

    private float m_targetCurrentBloodPercent;

    private float m_targetCurrentBloodPercentAdd;

    private float m_changeBloodPercent;

    private float m_changeBloodPercentAdd;

    private float m_atkChange;

    private float m_atkChangeAdd;

    private bool m_isRandom;

    private bool m_isHP = true;

    public ChangeHPOrMPBuff(BuffData data, int skillLevel, int skillMaxLevel, bool isHP) : base(data, skillLevel, skillMaxLevel)
    {
        m_isHP = isHP;
        // Only the value 1 turns the ±5% scaling on.
        m_isRandom = (m_buffData.FunctionParam1 == 1);
        m_changeBlood = m_buffData.FunctionParam6;
        m_changeBloodAdd = m_buffData.UpgradeParam6;
        m_targetLoseBloodPercent = m_buffData.FunctionParam7;
        m_targetLoseBloodPercentAdd = m_buffData.UpgradeParam7;
        m_targetCurrentBloodPercent = m_buffData.FunctionParam8;
        m_targetCurrentBloodPercentAdd = m_buffData.UpgradeParam8;
        m_changeBloodPercent = m_buffData.FunctionParam9;
        m_changeBloodPercentAdd = m_buffData.UpgradeParam9;
        m_atkChange = m_buffData.FunctionParam10;
        m_atkChangeAdd = m_buffData.UpgradeParam10;
    }

    protected override void TakeEffect()
    {
        // Flat part; for example, a count of 2 and an upgraded value of 50 give 100.
        float value = m_count * SkillCalculater.GetLevelUpgrade(m_changeBlood, m_changeBloodAdd, m_skillLevel);
        float lostPart = 0f;
        float currentPart = 0f;
        int maxPart = 0;
        if (m_isHP)
        {
            // The percent parameters are divided by otherCalculateBase first. For example, a rate
            // of 0.2 with MaxHP 1000 and HP 400 gives 0.2 × 600 = 120 per stack.
            lostPart = m_count * (SkillCalculater.GetLevelUpgrade(m_targetLoseBloodPercent / SkillCalculater.otherCalculateBase, m_targetLoseBloodPercentAdd / SkillCalculater.otherCalculateBase, m_skillLevel) * (float)(m_targetActor.GetActorProperty().MaxHP - m_targetActor.GetActorProperty().GetCurrentHP()));
            currentPart = m_count * (SkillCalculater.GetLevelUpgrade(m_targetCurrentBloodPercent / SkillCalculater.otherCalculateBase, m_targetCurrentBloodPercentAdd / SkillCalculater.otherCalculateBase, m_skillLevel) * (float)m_targetActor.GetActorProperty().GetCurrentHP());
            // The product is truncated to an int before the count multiplies it, so 0.05 × 999 =
            // 49.95 becomes 49, and 98 for 2 stacks.
            maxPart = m_count * (int)(SkillCalculater.GetLevelUpgrade(m_changeBloodPercent / SkillCalculater.otherCalculateBase, m_changeBloodPercentAdd / SkillCalculater.otherCalculateBase, m_skillLevel) * (float)m_targetActor.GetActorProperty().MaxHP);
        }
        else
        {
            lostPart = m_count * (SkillCalculater.GetLevelUpgrade(m_targetLoseBloodPercent / SkillCalculater.otherCalculateBase, m_targetLoseBloodPercentAdd / SkillCalculater.otherCalculateBase, m_skillLevel) * (float)(m_targetActor.GetActorProperty().GetMaxMP() - m_targetActor.GetActorProperty().GetCurrentMP()));
            currentPart = m_count * (SkillCalculater.GetLevelUpgrade(m_targetCurrentBloodPercent / SkillCalculater.otherCalculateBase, m_targetCurrentBloodPercentAdd / SkillCalculater.otherCalculateBase, m_skillLevel) * (float)m_targetActor.GetActorProperty().GetCurrentMP());
            maxPart = m_count * (int)(SkillCalculater.GetLevelUpgrade(m_changeBloodPercent / SkillCalculater.otherCalculateBase, m_changeBloodPercentAdd / SkillCalculater.otherCalculateBase, m_skillLevel) * (float)m_targetActor.GetActorProperty().GetMaxMP());
        }

        // Uses the caster's ATK, not the target's, and this rate is not divided by
        // otherCalculateBase.
        float atkPart = m_count * (SkillCalculater.GetLevelUpgrade(m_atkChange, m_atkChangeAdd, m_skillLevel) * m_castActor.GetActorProperty().GetAttributeVal(Property.AttributeType.ATK));
        float total = value + (lostPart + currentPart + maxPart) + atkPart;
        if (m_isRandom)
        {
            // Scales the whole sum, flat part included, by the GetTargetFloat result for bounds
            // 0.95 and 1.05.
            total *= SkillCalculater.GetTargetFloat(0.95f, 1.05f, m_castActor.GetActorProperty());
        }
        if (m_isHP)
        {
            // The sign decides the branch: a positive total is a heal, while zero and negative
            // totals go through hurt correction.
            if (total > 0.0)
            {
                total = SkillCalculater.HealValueRecorrect(total, m_targetActor.GetActorProperty());
            }
            else
            {
                // Damage is negative, so Max against the negated cap limits the corrected
                // damage; for example ATK 100 at level 10 gives a cap of 100 × 1.1 × 20 = 2200.
                total = Mathf.Max(SkillCalculater.HurtValueRecorrect(total, m_targetActor.GetActorProperty()), -(m_castActor.GetActorProperty().ATK * (1f + 0.01f * m_castActor.GetActorProperty().Level) * 20));
            }

            // A corrected result of zero skips ChangeHP and the report entry.
            if (total == 0)
            {
                return;
            }

            // The cast truncates toward zero, so −123.7 becomes −123.
            m_targetActor.ChangeHP((int)total, m_castActor, ActorBase.GetBreakHurtPercent(),
                                    false, false, false, (SkillEnum.FloatTextType)m_buffData.DamageNumType);

            // Records the applied HP change as buffer type 0, keyed by the current frame count.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                tutorial.OneBufferResultInfo info = new tutorial.OneBufferResultInfo();
                info.BufferedPlayerUID = m_targetActor.ServerID;
                info.BufferID = m_buffData.ID;
                info.BufferUID = ServerID;
                info.BufferType = 0;
                info.BufferValue = (int)total;

                Manager.FightDataSerilizer.AddSingleBuffResult(Manager.Handler.FrameCount, info);
            }
        }
        else
        {
            // MP changes skip correction, the zero check and the report.
            m_targetActor.ChangeMP((int)total, true);
        }
    }

    /// <summary>
    /// A new stack applies the change at once, using the updated m_count.
    /// </summary>
    protected override void OnIncreaseCount()
    {
        TakeEffect();
    }
}
