/*
 * Holds one BuffEffect per positive effect ID in the buff's data and passes every lifecycle call
 * to each of them. In OnCalculate report mode it stays empty, so all of its calls do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffEffectContainer
{
	private BuffBase 		                        m_buff;

    private List<BuffEffect> m_buffEffects = new List<BuffEffect>();

    public BuffEffectContainer(BuffBase buff)
	{
		m_buff = buff;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }

        try
        {
            // Effect, EffectType, EffectPos and EffectDelay are read as parallel arrays by index.
            // Any exception while reading stops the loop silently, and the effects added before it
            // are kept.
            if (m_buff.GetBuffData().Effect != null)
            {
                for (int i = 0; i < m_buff.GetBuffData().Effect.Length; i++)
                {
                    // An ID of 0 or below marks an empty slot. Its index is skipped without
                    // shifting the other arrays.
                    if (m_buff.GetBuffData().Effect[i] > 0)
                        m_buffEffects.Add(
                            new BuffEffect(m_buff, m_buff.GetBuffData().Effect[i],
                                m_buff.GetBuffData().EffectType[i], m_buff.GetBuffData().EffectPos[i], m_buff.GetBuffData().EffectDelay[i]));
                }
            }
        }
        catch (System.Exception)
        {
        }
		
	}

    public void UpdateByTime(float deltaTime)
    {
        foreach (BuffEffect be in m_buffEffects)
        {
            be.UpdateByTime(deltaTime);
        }
    }

    public void BuffStart()
    {
        foreach (BuffEffect be in m_buffEffects)
        {
            be.BuffStart();
        }
    }

    //触发
    public void BuffTrigger()
    {
        foreach (BuffEffect be in m_buffEffects)
        {
            be.BuffTrigger();
        }
    }

    //计数变化
    public void BuffCountChange()
    {
        foreach (BuffEffect be in m_buffEffects)
        {
            be.BuffCountChange();
        }
    }

    //BUFF消失
    public void BuffEnd()
    {
        foreach (BuffEffect be in m_buffEffects)
        {
            be.BuffEnd();
        }
    }
}
