/*
 * Fires the trigger when the event reports that a guided skill was broken and the reported actor
 * is this buff's caster; Start subscribes and End unsubscribes.
 */
using UnityEngine;

/// <summary>
/// 打断引导后调用
/// </summary>
public class BLGuideSkillBreakAfterEffect : BuffListener, IEventReceiver
{
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_GUIDE_SKILL_BREAK_AFTER_EFFECT);
    }

    public override void End()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_GUIDE_SKILL_BREAK_AFTER_EFFECT);
    }
    public void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20023)
        {
            OnGuideSkillBreakAfterEffect(e);
        }
    }
    private void OnGuideSkillBreakAfterEffect(GameEvent e)
    {
        // Matched against GetCastActor, unlike the listeners here that watch the buff's target.
        ActorBase actor = e.GetParamDataByIndex(0) as ActorBase;
        if (actor != null && m_buff.GetCastActor() == actor)
        {
            TriggerEvent();
        }
    }
}
