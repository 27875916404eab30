
/// <summary>
/// When the buff starts, it broadcasts that the target is controlled, then forces a break. If the
/// break succeeds, the target is frozen. When the buff ends, base handling runs first and then the
/// freeze is lifted.
/// </summary>
public class SandBuff : BuffBase
{
    public SandBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void StartAction()
    {
        base.StartAction();
        this.SendEvent();
        bool isBreak = m_targetActor.MustBreak(true);
        if (isBreak)
        {
            m_targetActor.FreezePause();
        }
    }

    protected override void EndAction()
    {
        base.EndAction();
        m_targetActor.FreezeOver();
    }

    private void SendEvent()
    {
        GameEvent ge = new GameEvent();
        ge.AddParamData(base.GetTargetActor());
        FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_BE_CONTROLED, ge);
    }
}
