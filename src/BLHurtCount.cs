/*
 * Counts hits taken by the buff's target and fires the trigger on every MonitorParam1-th hit,
 * resetting the counter after each trigger; with a threshold of 2 it fires on hits 2, 4 and 6.
 */
using UnityEngine;

/// <summary>
/// 受击次数
/// </summary>
public class BLHurtCount : BuffListener, IEventReceiver
{
    private int m_count;
    private int m_conditionCount;
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        m_count = 0;
        m_conditionCount = m_buffData.MonitorParam1;
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT);
    }

    public override void End()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_HURT);
    }
    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20006)
        {
            OnActorHurt(e);
        }
    }
    private void OnActorHurt(GameEvent e)
    {
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        // Hurt events for any other actor neither count nor reset the tally.
        if (actor != null && m_buff.GetTargetActor() == actor)
        {
            m_count++;
            if (m_count >= m_conditionCount)
            {
                TriggerEvent();
                m_count = 0;
            }
        }
    }
}
