/*
 * Builds a shield of absorb points from five level-scaled sources and writes the result to both
 * ShieldValue and ShieldValueMax. StartAction, every TakeEffect and every stack increase recompute
 * the total and replace the old one instead of adding to it. ShieldHurt takes incoming damage out
 * of the remaining points, returns whatever is left over, and ends the buff when nothing remains.
 * When the report mode is OnCalculate, both setting and absorbing are recorded for the current
 * frame.
 */
using UnityEngine;

public class ShieldBuff : BuffBase
{
    int m_value;
    int m_valueAdd;
    float m_targetLosePercent;      //按目标最大HP的几%来计算将会减少的HP
    float m_targetLosePercentAdd;
    float m_targetCurrentPercent;   //按目标当前HP的几%来计算当前值
    float m_targetCurrentPercentAdd;
    float m_targetMaxPercent;       //按目标最大HP的百分比
    float m_targetMaxPercentAdd;
    float m_percent;        //按施法者的最大HP的百分比
    float m_percentAdd;
    float m_atkPercent;         //按施法者的攻击力百分比
    float m_atkPercentAdd;
    /// <summary>
    /// The absorb points that remain. Each ShieldOn overwrites this value.
    /// </summary>
    int m_absorbTotal;

    public ShieldBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_value = (int)m_buffData.FunctionParam6;
        m_valueAdd = (int)m_buffData.UpgradeParam6;
        m_targetLosePercent = m_buffData.FunctionParam7;
        m_targetLosePercentAdd = m_buffData.UpgradeParam7;
        m_targetCurrentPercent = m_buffData.FunctionParam8;
        m_targetCurrentPercentAdd = m_buffData.UpgradeParam8;
        m_targetMaxPercent = m_buffData.FunctionParam9;
        m_targetMaxPercentAdd = m_buffData.UpgradeParam9;
        m_percent = m_buffData.FunctionParam10;
        m_percentAdd = m_buffData.UpgradeParam10;
    }

    protected override void StartAction()
    {
        base.StartAction();
        ShieldOn();
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();
        ShieldOn();
    }

    protected override void OnIncreaseCount()
    {
        base.OnIncreaseCount();
        ShieldOn();
    }

    protected void ShieldOn()
    {
        int tempValue = SkillCalculater.GetLevelUpgrade(m_value, m_valueAdd, m_skillLevel);
        // Example: flat 100, missing-HP ratio 0.1 with target max 1000 and current 600 gives 40.
        // Current-HP ratio 0.05 gives 30. Max-HP ratio 0.02 gives 20. Caster MaxHP 800 at 0.1
        // gives 80. Together they make 270.
        float tempLose = (SkillCalculater.GetLevelUpgrade(m_targetLosePercent, m_targetLosePercentAdd, m_skillLevel)) * (m_targetActor.GetActorProperty().MaxHP - m_targetActor.GetActorProperty().GetCurrentHP());
        float tempCurrentPercent = (SkillCalculater.GetLevelUpgrade(m_targetCurrentPercent, m_targetCurrentPercentAdd, m_skillLevel)) * m_targetActor.GetActorProperty().GetCurrentHP();
        float targetMax = (SkillCalculater.GetLevelUpgrade(m_targetMaxPercent, m_targetMaxPercentAdd, m_skillLevel)) * (m_targetActor.GetActorProperty().MaxHP);
        float tempAtt = (SkillCalculater.GetLevelUpgrade(m_percent, m_percentAdd, m_skillLevel)) * m_castActor.GetActorProperty().MaxHP;
        // The floor is taken once, after all five parts are added.
        m_absorbTotal = Mathf.FloorToInt(tempValue + tempLose + tempCurrentPercent + targetMax + tempAtt);
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.ShieldValue, m_absorbTotal);
        // Both are set to the same total, so after a recompute the shield is full again.
        m_targetActor.GetActorProperty().SetAttributeVal(Property.AttributeType.ShieldValueMax, m_absorbTotal);
        m_targetActor.SetCurrentShield();

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            tutorial.OneBufferResultInfo info = new tutorial.OneBufferResultInfo
            {
                BufferUID = ServerID,
                BufferedPlayerUID = this.m_targetActor.ServerID,
                BufferID = m_buffData.GetID(),
                BufferType = 4,
                BufferValue = m_absorbTotal
            };
            Manager.FightDataSerilizer.AddSingleBuffResult(Manager.Handler.FrameCount, info);
        }
    }

    public int ShieldHurt(int hurt)
    {
        // Example: with 270 points, a hit of 300 returns 30 and leaves 0. A hit of 100 returns 0
        // and leaves 170.
        int leftHurt = Mathf.Max(hurt - m_absorbTotal, 0);
        int tOff = m_absorbTotal;
        m_absorbTotal = Mathf.Max(m_absorbTotal - hurt, 0);
        // The change passed here is zero or negative: the points absorbed, with a minus sign.
        m_targetActor.GetActorProperty().ChangeAttribute(Property.AttributeType.ShieldValue, m_absorbTotal - tOff);

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            tutorial.OneBufferResultInfo info = new tutorial.OneBufferResultInfo
            {
                BufferUID = ServerID,
                BufferedPlayerUID = this.m_targetActor.ServerID,
                BufferID = m_buffData.GetID(),
                BufferType = 5,
                BufferValue = m_absorbTotal - tOff
            };
            Manager.FightDataSerilizer.AddSingleBuffResult(Manager.Handler.FrameCount, info);
        }

        // Text is shown only when something was absorbed. The display type is offset from
        // DamageToShield by this buff's DamageNumType minus one.
        if ((m_absorbTotal - tOff) < 0)
            m_targetActor.AddHUDText(m_absorbTotal - tOff, (FightHUDText.Type)((int)FightHUDText.Type.DamageToShield + m_buffData.DamageNumType - 1));
        m_targetActor.SetCurrentShield();
        if (m_absorbTotal <= 0)
        {
            // The buff ends as soon as the shield reaches zero.
            SetEnd();
        }
        return leftHurt;
    }
}
