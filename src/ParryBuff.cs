
/// <summary>
/// When the buff ends, the target's controller is switched at once to the Stand state.
/// </summary>
public class ParryBuff : BuffBase
{
    public ParryBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void EndAction()
    {
        m_targetActor.GetController().ChangeStateImmediately(ActionState.Stand, true, string.Empty);
    }
}
