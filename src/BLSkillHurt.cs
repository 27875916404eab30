/*
 * Fires the trigger when the buff's target is hit by a skill, before or after damage per
 * m_listenTime, if a health check passes. MonitorParam1 chooses whether the victim's or the
 * attacker's health is checked; Trigger then stores either the victim or the attacker as the
 * single target, which the base GetTargets filters by side.
 */
using UnityEngine;

/// <summary>
/// 受击listener
/// </summary>
public class BLSkillHurt : BLSkillBase
{
    public BLSkillHurt()
    {

    }
    protected override void RegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_AFTER_DAMAGE);
                break;
        }
    }

    protected override void UnRegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_AFTER_DAMAGE);
                break;
        }
    }
    public override void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20029 || eventType == 20030)
        {
            // Parameter 0 is the actor hit and parameter 1 the actor who caused the hit.
            OnActorHurt(e.GetParamDataByIndex(0) as ActorBase, e.GetParamDataByIndex(1) as ActorBase);
        }
    }

    protected void OnActorHurt(ActorBase self, ActorBase castActor)
    {
        if (self != m_buff.GetTargetActor())
        {
            return;
        }
        switch (m_listenActorType)
        {
            case ListenActorType.Self:
                // Strict comparison: a victim whose HP percent equals m_hpCondition does not
                // trigger.
                if (self.GetActorProperty().GetCurrentHPPercent() < m_hpCondition)
                {
                    Trigger(self, castActor);
                }
                break;
            case ListenActorType.Target:
                // Here the attacker's health is tested, though the hit actor must still be the
                // buff's target.
                if (castActor.GetActorProperty().GetCurrentHPPercent() < m_hpCondition)
                {
                    Trigger(self, castActor);
                }
                break;
        }
    }

    private void Trigger(ActorBase self, ActorBase castActor)
    {
        // One actor is stored per trigger; any target type other than Self stores the attacker,
        // and GetTargets then drops it unless it is on the allowed side.
        m_listenerTargets.Clear();
        switch (m_targetType)
        {
            case TargetType.Self:
                m_listenerTargets.Add(self);
                break;
            default:
                m_listenerTargets.Add(castActor);
                break;
        }
        TriggerEvent();
    }

}
