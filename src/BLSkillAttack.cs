/*
 * Fires the trigger when the buff's target attacks with a skill, before or after damage as set by
 * MonitorParam3, if a health check passes. MonitorParam1 picks whose health is checked, the
 * attacker's or each hit actor's; RegisterEvent subscribes to the matching event, OnActorAttack
 * filters and fills m_listenerTargets, and the base GetTargets then filters that list by side.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能攻击listener
/// </summary>
public class BLSkillAttack : BLSkillBase
{
    public BLSkillAttack()
    {

    }

    /// <summary>
    /// Only one of the two events is subscribed and an Unknown listen time subscribes to nothing;
    /// UnRegisterEvent must mirror the same choice to remove it.
    /// </summary>
    protected override void RegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_AFTER_DAMAGE);
                break;
        }
    }

    protected override void UnRegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_AFTER_DAMAGE);
                break;
        }
    }


    public override void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20027 || eventType == 20028)
        {
            // Parameter 0 is the attacker and parameter 1 the list of actors it hit.
            OnActorAttack(e.GetParamDataByIndex(0) as ActorBase, e.GetParamDataByIndex(1) as List<ActorBase>);
        }
    }

    protected void OnActorAttack(ActorBase self, List<ActorBase> targetActors)
    {
        if (self != m_buff.GetTargetActor())
        {
            return;
        }
        // Cleared on every attack by the buff's target, so targets from an earlier trigger never
        // carry over even when this attack does not trigger.
        m_listenerTargets.Clear();
        switch (m_listenActorType)
        {
            case ListenActorType.Self:
                // Strict comparison: an attacker whose HP percent equals m_hpCondition does not
                // trigger.
                if (self.GetActorProperty().GetCurrentHPPercent() < m_hpCondition)
                {
                    switch (m_targetType)
                    {
                        case TargetType.Self:
                            m_listenerTargets.Add(self);
                            break;
                        default:
                            // Any target type but Self passes every hit actor on; GetTargets later
                            // keeps only enemies, friends or both.
                            m_listenerTargets.AddRange(targetActors);
                            break;
                    }
                    TriggerEvent();
                }
                break;
            case ListenActorType.Target:
                // Only hit actors under the threshold are kept; e.g. three hit actors with one
                // below it gives one target and a trigger.
                List<ActorBase> attackedActors = new List<ActorBase>();
                foreach (ActorBase target in targetActors)
                {
                    if (target.GetActorProperty().GetCurrentHPPercent() < m_hpCondition)
                    {
                        attackedActors.Add(target);
                    }
                }
                if (attackedActors.Count > 0)
                {
                    switch (m_targetType)
                    {
                        case TargetType.Self:
                            m_listenerTargets.Add(self);
                            break;
                        default:
                            m_listenerTargets.AddRange(attackedActors);
                            break;
                    }
                    TriggerEvent();
                }
                break;
        }
    }
}
