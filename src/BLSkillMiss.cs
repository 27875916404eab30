/*
 * Fires the trigger when a skill misses, optionally only when the buff's target caused the miss or
 * was the one missed, and targets one side of the miss. Start reads three monitor parameters and
 * subscribes; OnMiss filters and records one actor in m_listenList, which GetTargets returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class BLSkillMiss : BuffListener, IEventReceiver
{
    protected enum ListenActorType
    {
        Self = 1,
        /// <summary>
        /// Implicitly 2; only Self narrows the filters in OnMiss.
        /// </summary>
        Target,
        Unknown = -1
    }

    protected enum TargetType
    {
        Unknown = 0,
        Misser,
        CauseMiss
    }

    protected TargetType m_targetType;
    protected TargetType m_actionType;
    protected ListenActorType m_listenActorType = ListenActorType.Unknown;
    protected List<ActorBase> m_listenList = new List<ActorBase>();
    protected ListenActorType m_causeType = ListenActorType.Unknown;
    protected ListenActorType m_missType = ListenActorType.Unknown;

    public override void Start(BuffBase buff)
    {
        base.Start(buff);

        // With MonitorParam1 and MonitorParam2 both 1, only a miss where the buff's target is both
        // the cause and the missed actor passes.
        m_causeType = (ListenActorType)m_buff.GetBuffData().MonitorParam1;
        m_missType = (ListenActorType)m_buff.GetBuffData().MonitorParam2;
        m_actionType = (TargetType)m_buff.GetBuffData().MonitorParam3;

        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_SKILL_MISS);
    }

    public override void End()
    {
        base.End();
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_SKILL_MISS);
    }

    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        switch (eventType)
        {
            case E_GAME_EVENT.FIGHT_ACTOR_SKILL_MISS:
                OnMiss(e.GetParamData()[0] as ActorBase, e.GetParamData()[1] as ActorBase);
                break;
        }
    }

    public void OnMiss(ActorBase causeActor, ActorBase missedActor)
    {
        if (m_causeType == ListenActorType.Self && causeActor != m_buff.GetTargetActor())
        {
            return;
        }

        if (m_missType == ListenActorType.Self && missedActor != m_buff.GetTargetActor())
        {
            return;
        }

        // With an action type other than Misser or CauseMiss the list keeps its previous contents,
        // yet the trigger still fires.
        if (m_actionType == TargetType.CauseMiss)
        {
            // A new list rather than a cleared one, so a list already returned by GetTargets is
            // not altered.
            this.m_listenList = new List<ActorBase>();
            this.m_listenList.Add(causeActor);
        }
        else if (m_actionType == TargetType.Misser)
        {
            this.m_listenList = new List<ActorBase>();
            this.m_listenList.Add(missedActor);
        }

        TriggerEvent();
    }

    protected override List<ActorBase> GetTargets()
    {
        return this.m_listenList;
    }
}
