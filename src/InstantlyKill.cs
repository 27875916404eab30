
/// <summary>
/// As soon as the buff starts, the target is killed, unless the target reports it cannot die.
/// </summary>
public class InstantlyKill : BuffBase
{
    public InstantlyKill(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
    }

    protected override void StartAction()
    {
        base.StartAction();
        if (m_targetActor.IsNeverDie())
        {
            return;
        }
        m_targetActor.Dead();
    }
}
