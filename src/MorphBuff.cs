/*
 * Hides the target's body through its controller when the buff starts and shows it again when the
 * buff ends.
 */
using UnityEngine;

public class MorphBuff : BuffBase
{
    GameObject m_morphGo;

    public MorphBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }

    protected override void StartAction()
    {
        base.StartAction();
        m_targetActor.GetController().HideBody();
    }

    protected override void EndAction()
    {
        base.EndAction();
        m_targetActor.GetController().ShowBody();
    }
}
