/*
 * Fires the trigger when a chosen attribute of the buff's target changes, and aims the follow-up
 * at that same actor. Start subscribes and reads the attribute from MonitorParam1; PropertyChange
 * takes the actor and attribute from the first two event parameters and stores the actor for
 * GetTargets; End unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色属性变化listener
/// </summary>
public class BLPropertyChange : BuffListener, IEventReceiver
{
    protected enum TargetType
    {
        UnKnown = 0,
        Me = 1,
        Other = 2,
    }

    /// <summary>
    /// Null until the first matching change, so GetTargets returns null before any trigger.
    /// </summary>
    protected List<ActorBase> m_listenerTargets;
    protected TargetType m_listenActorType;
    /// <summary>
    /// Stays NONE until Start casts MonitorParam1 into it.
    /// </summary>
    protected Property.AttributeType m_attributeType = Property.AttributeType.NONE;

    public virtual void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20047)
        {
            PropertyChange(e);
        }
    }

    protected void RegisterEvent()
    {
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_PROPERTYVALUE_CHAGNE);
    }

    protected void UnRegisterEvent()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_PROPERTYVALUE_CHAGNE);
    }

    public override void Start(BuffBase buff)
    {
        base.Start(buff);

        RegisterEvent();

        m_attributeType = (Property.AttributeType)m_buff.GetBuffData().MonitorParam1;

    }

    public override void End()
    {
        UnRegisterEvent();
    }

    protected void PropertyChange(GameEvent e)
    {
        ActorBase self = e.GetParamData()[0] as ActorBase;
        Property.AttributeType type = (Property.AttributeType)e.GetParamData()[1];

        // Changes to other actors or other attributes leave the stored targets untouched.
        if (self != m_buff.GetTargetActor())
        {
            return;
        }

        if (type == m_attributeType)
        {
            m_listenerTargets = new List<ActorBase> { self };
            TriggerEvent();
        }
    }
    /// <summary>
    /// The actor whose property change fired the trigger.
    /// </summary>
    protected override List<ActorBase> GetTargets()
    {
        return this.m_listenerTargets;
    }

}
