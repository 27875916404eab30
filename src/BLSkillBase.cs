/*
 * Shared base for skill-event listeners: Start reads the buff's monitor parameters into listen
 * actor type, target type, listen time and health threshold, creates the target list and then
 * calls the subclass's RegisterEvent. Subclasses fill m_listenerTargets in their handlers, and
 * GetTargets narrows that list by side relative to the buff's target; End calls UnRegisterEvent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能相关listener
/// </summary>
public abstract class BLSkillBase : BuffListener, IEventReceiver
{
    protected enum ListenActorType
    {
        Self = 1,
        Target = 2,
        Unknown = -1,
    }

    protected enum ListenTime
    {
        BeforeDamage = 1,
        AfterDamage = 2,
        Unknown = -1,
    }

    protected enum TargetType
    {
        Unknown = 0,
        Enemy = 1,
        Friend = 2,
        Both = 3,
        Self = 4,
    }
    protected float m_hpCondition;
    protected TargetType m_targetType;
    protected List<ActorBase> m_listenerTargets;
    protected ListenActorType m_listenActorType = ListenActorType.Unknown;
    protected ListenTime m_listenTime = ListenTime.Unknown;

    protected BLSkillBase()
    {

    }
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        m_listenActorType = (ListenActorType)m_buffData.MonitorParam1;
        // Must be set before RegisterEvent below, since subclasses choose their event from it.
        m_listenTime = (ListenTime)m_buffData.MonitorParam3;
        m_targetType = (TargetType)m_buffData.MonitorParam2;
        // MonitorParam6 is converted to float; subclasses compare an actor's HP percent against
        // it.
        m_hpCondition = m_buffData.MonitorParam6;
        m_listenerTargets = new List<ActorBase>();
        RegisterEvent();
    }
    public virtual void OnEvent(GameEvent e)
    {

    }

    public override void End()
    {
        UnRegisterEvent();
    }

    protected override List<ActorBase> GetTargets()
    {
        // A new list each call; e.g. with Enemy and listened actors A on the buff target's side
        // and B on the other side, only B is returned, and an Unknown target type returns an empty
        // list.
        List<ActorBase> targetActors = new List<ActorBase>();
        if (m_targetType != TargetType.Self)
        {
            foreach (ActorBase actor in m_listenerTargets)
            {
                if (m_targetType == TargetType.Both)
                {
                    targetActors.Add(actor);
                }
                else if (m_targetType == TargetType.Enemy && actor.IsAttacker() != m_buff.GetTargetActor().IsAttacker())
                {
                    targetActors.Add(actor);
                }
                else if (m_targetType == TargetType.Friend && actor.IsAttacker() == m_buff.GetTargetActor().IsAttacker())
                {
                    targetActors.Add(actor);
                }
            }
        }
        else
        {
            // Self ignores the listened actors and returns only the buff's target.
            targetActors.Add(m_buff.GetTargetActor());
        }
        return targetActors;
    }

    protected abstract void RegisterEvent();
    protected abstract void UnRegisterEvent();

}
