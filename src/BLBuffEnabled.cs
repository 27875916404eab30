/*
 * Fires the trigger when a buff whose ID is one of five configured MonitorParam values takes
 * effect, and aims the follow-up at the actor that buff landed on. Start captures the IDs and
 * subscribes; OnEvent matches the first event parameter against the list, OnBuffEnabled records
 * the affected actor from the third parameter, and GetTargets hands that actor back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BUFF被命中的时候
/// </summary>
public class BLBuffEnabled : BuffListener, IEventReceiver
{
    protected ActorBase m_buffTarget;
    protected ActorBase m_buffedTarget;
    /// <summary>
    /// Cleared before filling in Start so a restarted listener does not keep IDs from an earlier
    /// buff.
    /// </summary>
    protected List<int> ListenBuffIdList = new List<int>();

    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        m_buffTarget = buff.GetTargetActor();
        ListenBuffIdList.Clear();
        ListenBuffIdList.Add(buff.GetBuffData().MonitorParam1);
        ListenBuffIdList.Add(buff.GetBuffData().MonitorParam2);
        ListenBuffIdList.Add(buff.GetBuffData().MonitorParam3);
        ListenBuffIdList.Add(buff.GetBuffData().MonitorParam4);
        ListenBuffIdList.Add(buff.GetBuffData().MonitorParam5);
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_BUFFENABLED);
    }

    public override void End()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_BUFFENABLED);
    }

    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20048)
        {
            foreach (var buffID in ListenBuffIdList)
            {
                if ((int)e.GetParamData()[0] == buffID)
                {
                    OnBuffEnabled(e);
                    // One match is enough; the break stops a duplicated ID from triggering twice
                    // for the same event.
                    break;
                }
            }
        }
    }
    private void OnBuffEnabled(GameEvent e)
    {
        m_buffedTarget = e.GetParamData()[2] as ActorBase;
        TriggerEvent();
    }
    protected override List<ActorBase> GetTargets()
    {
        List<ActorBase> actors = new List<ActorBase>();
        actors.Add(m_buffedTarget);
        return actors;
    }
}
