/*
 * Reacts to area-effect count events: when the configured enabled ID matches, it records the
 * caster and repeats the linked buff once per affected actor, capped at MonitorParam3. Start reads
 * the monitor type, ID and cap and subscribes; AoeCount filters and stores the count and caster;
 * GetTargets and AddOtherBuff override the base hooks to supply that caster and repeat the base
 * add m_nowCount times.
 */
using System.Collections.Generic;
using UnityEngine;

public class BLEffectCount : BuffListener, IEventReceiver
{
    protected enum MoniType
    {
        UnKnown = 0,
        Self = 1,
        Other = 2,
    }

    protected MoniType m_moniType;

    protected int m_enabledID;
    protected int m_enabledCount;
    protected int m_nowCount;
    protected List<ActorBase> m_listenList = new List<ActorBase>();

    public override void Start(BuffBase buff)
    {
        base.Start(buff);

        m_moniType = (MoniType)(m_buff.GetBuffData().MonitorParam1);
        m_enabledID = m_buff.GetBuffData().MonitorParam2;
        m_enabledCount = m_buff.GetBuffData().MonitorParam3;

        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_AOE_EFFECT_ON_COUNT);
    }

    public override void End()
    {
        base.End();
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_AOE_EFFECT_ON_COUNT);
    }

    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        switch (eventType)
        {
            case E_GAME_EVENT.FIGHT_AOE_EFFECT_ON_COUNT:
                AoeCount(e.GetParamData()[0] as ActorBase, (int)e.GetParamData()[1], (int)e.GetParamData()[2]);
                break;
        }
    }

    public void AoeCount(ActorBase caster, int enabledID, int effectedCount)
    {
        // In Self mode only casts by the buff's target count; any other mode accepts every caster.
        if (m_moniType == MoniType.Self && caster != m_buff.GetTargetActor())
        {
            return;
        }

        if (m_enabledID != enabledID)
        {
            return;
        }

        // Clamped to the range 0 to m_enabledCount; e.g. 5 actors hit with a cap of 3 gives 3, and
        // a negative count gives 0.
        m_nowCount = Mathf.Clamp(effectedCount, 0, m_enabledCount);

        // Replaced rather than cleared, so a list handed out earlier by GetTargets keeps its old
        // contents.
        this.m_listenList = new List<ActorBase>();
        this.m_listenList.Add(caster);

        TriggerEvent();
    }

    protected override List<ActorBase> GetTargets()
    {
        return this.m_listenList;
    }

    protected override void AddOtherBuff()
    {
        // Runs the base add m_nowCount times, so a count of 0 adds nothing.
        for (int i = 0; i < m_nowCount; i++)
        {
            base.AddOtherBuff();
        }
    }

}
