
/// <summary>
/// When this buff ends while the target's current HP is zero or below, the target is told its
/// never-die state is over.
/// </summary>
public class HeroNeverDieBuff : BuffBase
{
    public HeroNeverDieBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void EndAction()
    {
        if (m_targetActor.GetActorProperty().GetCurrentHP() <= 0)
        {
            m_targetActor.NeverDieIsOver(m_targetActor);
        }
    }
}
