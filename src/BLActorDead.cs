/*
 * Fires the buff's trigger when an actor dies, with MonitorParam1 choosing which deaths count: the
 * buff's target, its caster, any enemy of the caster or any ally of the caster. Start reads that
 * choice and subscribes to death events, OnEvent filters by event type and OnActorDead matches the
 * dead actor against the chosen rule; End unsubscribes.
 */
using UnityEngine;

/// <summary>
/// 角色死了listener
/// </summary>
public class BLActorDead : BuffListener, IEventReceiver
{
    /// <summary>
    /// Copied from MonitorParam1 in Start; a value outside 1 to 4 matches no case, so the listener
    /// never triggers.
    /// </summary>
    private int m_actorType;
    private const int E_BUFF_TARGET = 1;    //buff作用者
    private const int E_BUFF_CAST = 2;  //buff释放者
    private const int E_ALL_ENEMY = 3;  //所有释放者的敌人
    private const int E_ALL_FRIEND = 4; //所有释放者的同盟

    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        m_actorType = m_buffData.MonitorParam1;
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_DEAD);
    }

    public override void End()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_DEAD);
    }
    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20026)
        {
            OnActorDead(e);
        }
    }
    private void OnActorDead(GameEvent e)
    {
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        if (actor != null)
        {
            switch (m_actorType)
            {
                case E_BUFF_TARGET:
                    if (m_buff.GetTargetActor() == actor)
                    {
                        TriggerEvent();
                    }
                    break;
                case E_BUFF_CAST:
                    if (m_buff.GetCastActor() == actor)
                    {
                        TriggerEvent();
                    }
                    break;
                // Sides are compared by IsAttacker: a dead actor whose flag differs from the
                // caster's counts as an enemy.
                case E_ALL_ENEMY:
                    if (actor.IsAttacker() != m_buff.GetCastActor().IsAttacker())
                    {
                        TriggerEvent();
                    }
                    break;
                // Any same-side death counts, including the caster's own death.
                case E_ALL_FRIEND:
                    if (actor.IsAttacker() == m_buff.GetCastActor().IsAttacker())
                    {
                        TriggerEvent();
                    }
                    break;
            }
        }
    }
}
