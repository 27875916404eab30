/*
 * Plays the visual for one entry of a buff's effect arrays on the buff's target, reacting to the
 * buff's start, periodic trigger, count change and end. The effect type decides which call creates
 * anything. AllTime and CountChange create a persistent effect at start that is kept in m_effect
 * and destroyed at end, while Once and Trigger create effects that are not kept.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 编队Buff效果类
/// </summary>
public class FormationBuffEffect : MonoBehaviour
{
    /// <summary> buff </summary>
    private FormationBuffBase m_buff = null;
    /// <summary> 特效ID </summary>
    private int m_effectID;
    /// <summary> Buff特效类型 </summary>
    private BuffEnum.EffectType m_effectType = BuffEnum.EffectType.Unknown;
    /// <summary> 特效位置 </summary>
    private ActorEffectPos m_effectPos = ActorEffectPos.Unknown;
    /// <summary> buff游戏物体 </summary>
    private List<Effect> m_effect = new List<Effect>();

    public FormationBuffEffect(FormationBuffBase buff, int effectID, int effectType, int effectPos)
    {
        m_buff = buff;
        m_effectID = effectID;
        m_effectType = (BuffEnum.EffectType)effectType;
        m_effectPos = (ActorEffectPos)effectPos;
    }
    public void BuffStart()
    {
        if (GetEffectType() == BuffEnum.EffectType.AllTime || GetEffectType() == BuffEnum.EffectType.CountChange)
        {
            Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(GetEffectResourceID(), true);
            // The returned effects are kept so BuffCountChange can update their count text and
            // BuffEnd can destroy them.
            m_effect.AddRange(m_buff.GetTargetFormation().GetController().AddEffect(GetEffectPosition(), effect));
        }
        else if (GetEffectType() == BuffEnum.EffectType.Once)
        {
            // Once effects go in the lord group and are not stored, so BuffEnd does not destroy
            // them.
            m_buff.GetTargetFormation().GetController().AddEffect(GetEffectPosition(), FightGameObjectCreator.CreateEffectInLordGroup(GetEffectResourceID()));
        }
    }

    public void BuffTrigger()
    {
        if (GetEffectType() == BuffEnum.EffectType.Trigger)
        {
            // Runs on each periodic tick of the buff; the created effect is not stored.
            m_buff.GetTargetFormation().GetController().AddEffect(GetEffectPosition(), FightGameObjectCreator.CreateEffectInFightGroup(GetEffectResourceID(), true));
        }
    }

    public void BuffCountChange()
    {
        if (GetEffectType() == BuffEnum.EffectType.CountChange && m_effect != null)
        {
            foreach (Effect e in m_effect)
            {
                // Shows the buff's current layer count; only CountChange effects stored at start
                // are updated.
                e.InitCountText(m_buff.GetCount());
            }
        }
    }

    public void BuffEnd()
    {
        // Only the stored persistent effects are destroyed here.
        if (m_effect != null)
        {
            foreach (Effect e in m_effect)
            {
                e.DestroyByOther();
            }
        }
    }

    /// <summary> 特效资源ID </summary>
    private int GetEffectResourceID()
    {
        return m_effectID;
    }

    /// <summary> 获取特效类型 </summary>
    /// <returns></returns>
    private BuffEnum.EffectType GetEffectType()
    {
        return m_effectType;
    }

    /// <summary> 获取作用点 </summary>
    private ActorEffectPos GetEffectPosition()
    {
        return m_effectPos;
    }

}
