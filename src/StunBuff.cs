
/// <summary>
/// When the buff starts, it broadcasts that the target is controlled and logs the function type in
/// debug mode. If a break is forced, it stands the target and switches it at once to Stun. When the
/// buff ends, it asks the controller for Stand through ChangeState instead of switching
/// immediately.
/// </summary>
public class StunBuff : BuffBase
{
    public StunBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void StartAction()
    {
        base.StartAction();
        this.SendEvent();
        if (GlobalValue.IsDebug)
            GlobalValue.DebugError("StunBuff FUNC TYPE" + m_buffData.FunctionType);
        // Only a successful break leads to the Stun state. Otherwise the target keeps its current
        // action.
        bool isBreak = m_targetActor.MustBreak(false);
        if (isBreak)
        {
            m_targetActor.Stand();
            m_targetActor.GetController().ChangeStateImmediately(ActionState.Stun, true, string.Empty);
        }
    }

    protected override void EndAction()
    {
        m_targetActor.GetController().ChangeState(ActionState.Stand, true, string.Empty);
    }

    private void SendEvent()
    {
        GameEvent ge = new GameEvent();
        ge.AddParamData(base.GetTargetActor());
        FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_BE_CONTROLED, ge);
    }
}
