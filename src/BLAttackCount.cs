/*
 * Counts damaging-skill uses by the buff's target and fires the trigger once every MonitorParam1
 * uses. The counter starts at zero in Start and resets after each trigger, so with a threshold of
 * 3 the trigger fires on the third, sixth and ninth attack.
 */
using UnityEngine;

/// <summary>
/// 攻击次数listener
/// </summary>
public class BLAttackCount : BuffListener, IEventReceiver
{
    private int m_count;
    private int m_conditionCount;
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        m_count = 0;
        m_conditionCount = m_buffData.MonitorParam1;
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_USE_HURT_SKILL);
    }

    public override void End()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_USE_HURT_SKILL);
    }
    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20005)
        {
            OnActorAttack(e);
        }
    }
    private void OnActorAttack(GameEvent e)
    {
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        if (actor != null && m_buff.GetTargetActor() == actor)
        {
            m_count++;
            // A threshold of zero or less makes every attack trigger, since the count is at least
            // 1 here.
            if (m_count >= m_conditionCount)
            {
                TriggerEvent();
                m_count = 0;
            }
        }
    }
}
