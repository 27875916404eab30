using UnityEngine;

/// <summary>
/// 神期状态
/// </summary>
public class GodBuff : BuffBase
{
	private Color m_godColor = new Color(1f, 0.8745098f, 0.75686276f);

	public GodBuff(BuffData data, int skilllevel, int skillMaxLevel) : base(data, skilllevel, skillMaxLevel)
	{
	}

	protected override void StartAction()
	{
		base.StartAction();
		// The rim colour changes only in the drawn fight, and EndAction restores it under the
		// same check.
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
		{
			this.m_targetActor.GetController().GetActorRenderer().ChangeRimColor(this.m_godColor);
		}
	}

	protected override void EndAction()
	{
		base.EndAction();
		if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
		{
			this.m_targetActor.GetController().GetActorRenderer().ChangeRimColorToOriginal();
		}
	}
}
