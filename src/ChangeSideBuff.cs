/// <summary>
/// 换边buff
/// </summary>
public class ChangeSideBuff : BuffBase
{
    public ChangeSideBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
    }
    /// <summary>
    /// Flips the target's attacker flag on start and flips it again on end. The side is restored
    /// only if nothing else flips it in between.
    /// </summary>
    protected override void StartAction()
    {
        base.StartAction();
        m_targetActor.SetIsAttacker(!m_targetActor.IsAttacker());
    }
    protected override void EndAction()
    {
        base.EndAction();
        m_targetActor.SetIsAttacker(!m_targetActor.IsAttacker());
    }
}
