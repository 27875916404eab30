/*
 * Builds one FormationBuffEffect for each positive entry of the buff's Effect array and forwards
 * each life-cycle call from the buff to all of them in list order.
 */
using System.Collections.Generic;

//编队Buff效果容器类
public class FormationBuffEffectCotainer
{
    //buff信息
    private FormationBuffBase m_buff;
    private List<FormationBuffEffect> m_buffEffects = new List<FormationBuffEffect>();

    public FormationBuffEffectCotainer(FormationBuffBase buff)
    {
        m_buff = buff;
        // Any exception, such as EffectType or EffectPos being null or shorter than Effect, is
        // swallowed. Effects added before it stay, and the rest are skipped.
        try
        {
            if (m_buff.GetBuffData().Effect != null)
            {
                for (int a = 0; a < m_buff.GetBuffData().Effect.Length; a++)
                {
                    // Entries of 0 or less are skipped; EffectType and EffectPos are read at the
                    // same index.
                    if (m_buff.GetBuffData().Effect[a] > 0)
                    {
                        FormationBuffEffect effect = new FormationBuffEffect(m_buff, m_buff.GetBuffData().Effect[a], m_buff.GetBuffData().EffectType[a], m_buff.GetBuffData().EffectPos[a]);
                        m_buffEffects.Add(effect);
                    }
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    public void BuffStart()
    {
        foreach (FormationBuffEffect buffEffect in m_buffEffects)
        {
            buffEffect.BuffStart();
        }
    }

    public void BuffTrigger()
    {
        foreach (FormationBuffEffect buffEffect in m_buffEffects)
        {
            buffEffect.BuffTrigger();
        }
    }

    public void BuffCountChange()
    {
        foreach (FormationBuffEffect buffEffect in m_buffEffects)
        {
            buffEffect.BuffCountChange();
        }
    }

    public void BuffEnd()
    {
        foreach (FormationBuffEffect buffEffect in m_buffEffects)
        {
            buffEffect.BuffEnd();
        }
    }
}
