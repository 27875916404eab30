/*
 * Fires the buff's trigger whenever the actor carrying the buff is reported as controlled; Start
 * subscribes to the fight's event manager and End unsubscribes, so End must run when the buff ends
 * to stop further callbacks.
 */
using UnityEngine;

/// <summary>
/// 角色被控制listener
/// </summary>
public class BLActorBeControlled : BuffListener, IEventReceiver
{
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_BE_CONTROLED);
    }

    public override void End()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_BE_CONTROLED);
    }
    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20007)
        {
            OnActorBeControled(e);
        }
    }
    private void OnActorBeControled(GameEvent e)
    {
        // The first event parameter is the controlled actor, and events about any other actor are
        // ignored.
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        if (actor != null && m_buff.GetTargetActor() == actor)
        {
            TriggerEvent();
        }
    }
}
