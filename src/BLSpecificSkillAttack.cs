/*
 * Fires the trigger when the buff's target attacks, optionally only with the skill whose ID is
 * MonitorParam4, and when a health check on the attacker or the hit actors passes. Start runs the
 * base setup, which subscribes to the before- or after-damage attack event, then turns on ID
 * filtering when the ID is non-zero; OnActorAttack applies the filters and fills m_listenerTargets
 * for the base GetTargets. BLSkillAttackCrit reuses all of this with critical-hit events.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特定技能攻击listener
/// </summary>
public class BLSpecificSkillAttack : BLSkillBase
{
    /// <summary>
    /// m_nowListener is only ever Unknown or ID; Unknown lets any skill pass.
    /// </summary>
    private enum SpecificListener
    {
        Unknown = -1,
        Order = 0,//按照order 如多目主技能和追加技能
        ID = 1, //特定ID
    }

    private int id;
    private SkillEnum.Order orderType = SkillEnum.Order.Unknown;
    private SpecificListener m_nowListener = SpecificListener.Unknown;
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        id = buff.GetBuffData().MonitorParam4;
        // A zero ID keeps m_nowListener at Unknown, so every skill passes the filter.
        if (id != 0)
        {
            m_nowListener = SpecificListener.ID;
            return;
        }

    }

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
            // Parameter 2 is the skill used; it is only read when filtering by ID.
            OnActorAttack(e.GetParamDataByIndex(0) as ActorBase, e.GetParamDataByIndex(1) as List<ActorBase>, e.GetParamDataByIndex(2) as SkillBase);
        }
    }

    protected void OnActorAttack(ActorBase self, List<ActorBase> targetActors, SkillBase skill)
    {
        if (self != m_buff.GetTargetActor())
        {
            return;
        }
        if (m_nowListener == SpecificListener.ID)
        {
            // E.g. with MonitorParam4 set to 1001, an attack with skill 1002 returns before the
            // targets are cleared, so the previous list survives.
            if (skill.GetID() != id)
            {
                return;
            }
        }
        m_listenerTargets.Clear();
        switch (m_listenActorType)
        {
            case ListenActorType.Self:
                // Unlike BLSkillAttack this check is inclusive: an HP percent equal to
                // m_hpCondition triggers.
                if (self.GetActorProperty().GetCurrentHPPercent() <= m_hpCondition)
                {
                    switch (m_targetType)
                    {
                        case TargetType.Self:
                            m_listenerTargets.Add(self);
                            break;
                        default:
                            // Non-Self target types pass all hit actors; the base GetTargets then
                            // keeps those on the allowed side.
                            m_listenerTargets.AddRange(targetActors);
                            break;
                    }
                    TriggerEvent();
                }
                break;
            case ListenActorType.Target:
                // Each hit actor is tested separately; e.g. with a threshold of 30 and hit actors
                // at HP percents 20 and 60, only the first is kept and the trigger fires once.
                List<ActorBase> attackedActors = new List<ActorBase>();
                foreach (ActorBase target in targetActors)
                {
                    if (target.GetActorProperty().GetCurrentHPPercent() <= m_hpCondition)
                    {
                        attackedActors.Add(target);
                    }
                }
                if (attackedActors.Count > 0)
                {
                    switch (m_targetType)
                    {
                        case TargetType.Self:
                            // Self mode stores the attacker once, however many hit actors passed.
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
