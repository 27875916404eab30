/*
 * Reuses BLSkillHurt's handling of hits on the buff's target but subscribes to critical-hit
 * events, so only critical hits can fire the trigger. Only the subscription and the accepted event
 * types differ from the parent.
 */
using UnityEngine;

/// <summary>
/// 技能暴击listener
/// </summary>
public class BLSkillHurtCrit : BLSkillHurt
{
    /// <summary>
    /// Register and unregister must pick the same event for the same m_listenTime so that End
    /// removes what Start added.
    /// </summary>
    protected override void RegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_CRIT_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_CRIT_AFTER_DAMAGE);
                break;
        }
    }

    protected override void UnRegisterEvent()
    {
        switch (m_listenTime)
        {
            case ListenTime.BeforeDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_CRIT_BEFORE_DAMAGE);
                break;
            case ListenTime.AfterDamage:
                FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT_CRIT_AFTER_DAMAGE);
                break;
        }
    }
    public override void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20033 || eventType == 20034)
        {
            // Read with the same layout as BLSkillHurt: parameter 0 is the hit actor and parameter
            // 1 the attacker.
            OnActorHurt(e.GetParamDataByIndex(0) as ActorBase, e.GetParamDataByIndex(1) as ActorBase);
        }
    }
}
