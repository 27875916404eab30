/*
 * Same logic as BLSpecificSkillAttack, but subscribed to the critical-hit attack events instead of
 * the plain attack events. Start, the skill ID filter, the health check and target building are
 * all inherited; only the subscription and the accepted event types change.
 */
using UnityEngine;
using System.Collections.Generic;

public class BLSkillAttackCrit : BLSpecificSkillAttack
{
    /// <summary>
    /// Must select the same event as UnRegisterEvent for the same m_listenTime, or End would leave
    /// the subscription active.
    /// </summary>
    protected override void RegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_CRIT_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_CRIT_AFTER_DAMAGE);
                break;
        }
    }

    protected override void UnRegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_CRIT_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_CRIT_AFTER_DAMAGE);
                break;
        }
    }


    public override void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20031 || eventType == 20032)
        {
            // Parameter 2 carries the skill used, which the inherited ID filter compares.
            OnActorAttack(e.GetParamDataByIndex(0) as ActorBase, e.GetParamDataByIndex(1) as List<ActorBase>, e.GetParamDataByIndex(2) as SkillBase);
        }
    }

}
