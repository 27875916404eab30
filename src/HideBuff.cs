
/// <summary>
/// Takes the target out of the scene when the buff starts and puts it back when the buff ends.
/// </summary>
public class HideBuff : BuffBase
{
    public HideBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void StartAction()
    {
        base.StartAction();
        m_targetActor.LeftScene();
    }

    protected override void EndAction()
    {
        base.EndAction();
        m_targetActor.EnterScene();
    }
}
