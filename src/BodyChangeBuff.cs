/*
 * Changes the target's rendered scale. When the buff starts it passes FunctionParam7 with
 * FunctionParam8 to SetTargetScale, and when it ends it passes the same amount negated with
 * FunctionParam9.
 */
using UnityEngine;

/// <summary>
/// 身体改变buff
/// </summary>
public class BodyChangeBuff : BuffBase
{
	private float m_changeScale;

	private float m_changeTime;

	private float m_restoreTime;

	public BodyChangeBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
	{
		this.m_changeScale = data.FunctionParam7;
		this.m_changeTime = data.FunctionParam8;
		this.m_restoreTime = data.FunctionParam9;
	}

	protected override void StartAction()
	{
		base.StartAction();
		this.m_targetActor.GetController().GetActorRenderer().SetTargetScale(this.m_changeScale, this.m_changeTime);
	}

	protected override void EndAction()
	{
		base.EndAction();
		this.m_targetActor.GetController().GetActorRenderer().SetTargetScale(-this.m_changeScale, this.m_restoreTime);
	}
}
