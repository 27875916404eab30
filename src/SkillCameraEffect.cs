/*
 * Starts a camera effect, either a screen shake or heat distortion, at a set stage time and ends
 * it after the shake duration. Begin and shake times are divided by SkillCalculater.calculateBase
 * at construction. Use re-arms the effect, and UpdateByUseTime is polled with the stage time.
 */
using UnityEngine;

public class SkillCameraEffect
{
    private SkillEnum.CameraEffect m_effectType;
    private bool m_hasShake;
    private float m_beginTime;
    private float m_shakeTime;
    private Vector2 m_shakeStrength;
    private int m_shakeVirto;
    public SkillCameraEffect(SkillEnum.CameraEffect effectType, float beginTime, float shakeTime, Vector2 shakeStrength, int shakeVirto)
    {
        m_effectType = effectType;
        // Converts the configured value into the same units as the stage time passed to
        // UpdateByUseTime.
        m_beginTime = beginTime/SkillCalculater.calculateBase;
        m_shakeTime = shakeTime / SkillCalculater.calculateBase;
        m_shakeStrength = shakeStrength;
        m_shakeVirto = shakeVirto;
    }

    public void UpdateByUseTime(float stageTime)
    {
        // The check is strict, so an effect with begin time 0 starts on the first update where the
        // stage time is above zero.
        if (!m_hasShake && stageTime > m_beginTime)
        {
            DoCameraEffect();
            m_hasShake = true;
        }
        // Example: begin 0.5 and shake 1.0 start the effect above 0.5 and reach this branch above
        // 1.5. Nothing here clears m_hasShake, so this branch runs on every later update until Use
        // is called.
        if (m_hasShake && stageTime > m_shakeTime + m_beginTime)
        {
            FinishCameraEffect();
        }
    }

    public void Use()
    {
        m_hasShake = false;
    }

    private void DoCameraEffect()
    {
        switch (m_effectType)
        {
            case SkillEnum.CameraEffect.ShakeCamera:
                // The shake gets its duration directly, which is why finishing a shake needs no
                // work.
                FightManager.GetInstance(null).FightSceneMgr.DoShakeScreen(m_shakeTime, m_shakeStrength, m_shakeVirto);
                break;
            case SkillEnum.CameraEffect.HeatDistortion:
                // 创建热扭曲特效
                FightManager.GetInstance(null).FightSceneMgr.DoHeatDistoration();
                break;
        }
    }
    private void FinishCameraEffect()
    {
        switch (m_effectType)
        {
            case SkillEnum.CameraEffect.ShakeCamera:
                break;
            case SkillEnum.CameraEffect.HeatDistortion:
                // 移除热扭曲特效
                FightManager.GetInstance(null).FightSceneMgr.RemoveHeatDistoration();
                break;
            default:
                break;
        }
    }
}
