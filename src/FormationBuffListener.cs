/*
 * Fires a buff's event with an internal cooldown and an optional trigger limit. Start binds the
 * listener to a buff and resets its counters, Update counts the cooldown down, and TriggerEvent,
 * called by subclasses, runs the event, restarts the cooldown and ends the buff once the limit is
 * hit. The event handled here adds the TriggerBuff IDs to targets chosen from the data.
 */
using System.Collections.Generic;

//编队Buff监听类
public class FormationBuffListener
{
    /// <summary> Buff </summary>
    protected FormationBuffBase m_buff = null;
    /// <summary> Buff信息 </summary>
    protected FormationBuffData m_buffData = null;

    /// <summary>
    /// Cooldown left before TriggerEvent may fire again; 0 or less means ready.
    /// </summary>
    private float m_cdTime = 0;
    /// <summary> 触发次数 </summary>
    private int m_triggerCount = 0;

    public FormationBuffListener() { }

    /// <summary> 监听时间 </summary>
    public void Update(float time)
    {
        if (m_cdTime > 0)
        {
            m_cdTime -= time;
        }
    }

    /// <summary> 触发事件 </summary>
    protected void TriggerEvent()
    {
        // Start must run first, because m_buffData is set there.
        if (m_cdTime <= 0)
        {
            // Counted before the event runs, so the limit check below includes this trigger.
            // Example: MaxTriggerTime 3 ends the buff on the third fire, and 0 means no limit.
            m_triggerCount++;
            switch ((BuffEnum.TriggerEventType)m_buffData.Event)
            {
                case BuffEnum.TriggerEventType.AddOtherBuff:
                    AddOtherBuff();
                    break;
            }
            // Reset to the full InternalCD; any negative remainder is dropped.
            m_cdTime = m_buffData.InternalCD;
            if (m_buffData.MaxTriggerTime > 0 && m_triggerCount >= m_buffData.MaxTriggerTime)
            {
                // Ending goes through the target formation's container, which calls End on the
                // buff and removes it from its list.
                m_buff.GetTargetFormation().GetBuffContainer().BuffEnd(m_buff);
            }
        }
    }

    private void AddOtherBuff()
    {
        List<FormationBase> targets = new List<FormationBase>();
        // Common picks targets from TriBuffTargetAI and TargetType; Listener defers to the
        // GetTargets override.
        switch ((BuffEnum.ListenerTargetType)m_buffData.TargetSelectType)
        {
            case BuffEnum.ListenerTargetType.Common:
                switch ((SkillEnum.TargetAI)m_buffData.TriBuffTargetAI)
                {
                    case SkillEnum.TargetAI.Self:
                        targets = new List<FormationBase>();
                        targets.Add(m_buff.GetTargetFormation());
                        break;
                    case SkillEnum.TargetAI.All:
                        switch (m_buffData.TargetType)
                        {
                            // TargetType 1 picks the side opposing the caster, 2 the caster's own
                            // side and 3 every formation. For 1, a caster that is an attacker gets
                            // the defender list.
                            case 1:
                                targets.AddRange(m_buff.GetCastFormation().GetIsAttacker() ? FightManager.GetInstance(null).LordFightSceneMgr.GetDefenderList() : FightManager.GetInstance(null).LordFightSceneMgr.GetAttackerList());
                                break;
                            case 2:
                                targets.AddRange(m_buff.GetCastFormation().GetIsAttacker() ? FightManager.GetInstance(null).LordFightSceneMgr.GetAttackerList() : FightManager.GetInstance(null).LordFightSceneMgr.GetDefenderList());
                                break;
                            case 3:
                                targets.AddRange(FightManager.GetInstance(null).LordFightSceneMgr.GetAllFormationList());
                                break;
                        }
                        break;
                }
                break;
            case BuffEnum.ListenerTargetType.Listener:
                targets = GetTargets();
                break;
        }
        // A GetTargets override may return null, which adds nothing.
        if (targets != null)
        {
            foreach (FormationBase target in targets)
            {
                foreach (int targetBuffID in m_buffData.TriggerBuff)
                {
                    // Each target gets every TriggerBuff ID, with the caster, level and max level
                    // of the buff that fired.
                    target.AddBuff(targetBuffID, m_buff.GetCastFormation(), m_buff.GetLevel(), m_buff.GetMaxLevel());
                }
            }
        }
    }

    /// <summary> 监听开始 </summary>
    public virtual void Start(FormationBuffBase buff)
    {
        m_buff = buff;
        m_buffData = m_buff.GetBuffData();
        m_cdTime = 0;
        m_triggerCount = 0;
    }

    public virtual void End()
    {

    }

    protected virtual List<FormationBase> GetTargets()
    {
        return new List<FormationBase>();
    }
}
