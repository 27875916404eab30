/*
 * Shows a buff's visual effect on the target formation's controller. The type of the effect
 * decides when it is spawned and whether it is kept. AllTime and CountChange effects are stored in
 * m_effect, so BuffCountChange can update their count text and BuffEnd can destroy them. Once and
 * Trigger effects are spawned and never stored, so BuffEnd leaves them alone.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormationBuffEffect : MonoBehaviour
{
    public void BuffStart()
    {
        if (GetEffectType() == BuffEnum.EffectType.AllTime || GetEffectType() == BuffEnum.EffectType.CountChange)
        {
            Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(GetEffectResourceID(), true);
            // The controller may return several effect instances; all are kept for later count
            // updates and teardown.
            m_effect.AddRange(m_buff.GetTargetFormation().GetController().AddEffect(GetEffectPosition(), effect));
        }
        else if (GetEffectType() == BuffEnum.EffectType.Once)
        {
            // Once effects are created in the lord group rather than the fight group, and are not
            // tracked.
            m_buff.GetTargetFormation().GetController().AddEffect(GetEffectPosition(), FightGameObjectCreator.CreateEffectInLordGroup(GetEffectResourceID()));
        }
    }

    public void BuffTrigger()
    {
        if (GetEffectType() == BuffEnum.EffectType.Trigger)
        {
            m_buff.GetTargetFormation().GetController().AddEffect(GetEffectPosition(), FightGameObjectCreator.CreateEffectInFightGroup(GetEffectResourceID(), true));
        }
    }

    public void BuffCountChange()
    {
        if (GetEffectType() == BuffEnum.EffectType.CountChange)
        {
            if (m_effect != null)
            {
                foreach (Effect e in m_effect)
                {
                    // Every stored effect shows the buff's current count.
                    e.InitCountText(m_buff.GetCount());
                }
            }
        }
    }

    public void BuffEnd()
    {
        if (m_effect != null)
        {
            foreach (Effect e in m_effect)
            {
                e.DestroyByOther();
            }
        }
    }

    private int GetEffectResourceID()
    {
        return m_effectID;
    }

    private BuffEnum.EffectType GetEffectType()
    {
        return m_effectType;
    }

    private ActorEffectPos GetEffectPosition()
    {
        return m_effectPos;
    }
}
