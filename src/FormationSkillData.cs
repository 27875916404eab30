/// <summary>
/// Configuration row for one formation skill. Times (InitialCD, CDTime, ActionTime, BloodDelayTime)
/// are divided by SkillCalculater.calculateBase, and distances and speeds (Length, FlySpeed,
/// AoeParam sizes) by otherCalculateBase, before use. TargetAI 1 targets the caster, 2 a whole
/// side, 3 the nearest enemies and 4 a trap-centred area. FlyType 1 marks a projectile, and
/// CarryBuff1 to CarryBuff5 hold buff IDs, negative for none.
/// </summary>
public class FormationSkillData
{
	public int ID;
	public string Icon = string.Empty;
	public int Name;
	public string AppointAction = string.Empty;
	public int BlackTime;
	public int Priority;
	public int SkillType;
	public int CastType;
	// 目标
	public int FirstTarget;
	public int TargetType;
	public int TargetAI;
	public int[] AoeParam;
	public int IsChangeTarget;
	public int TargetAIParam;
	public float Length;
	public int FlyType;
	public int FlyStyle;
	// 弹道速度
	public int FlySpeed;
	// 弹道光效
	public int FlyEffect;
	public int FlyEffectType;
	// 使用后的效果
	public string Tips = string.Empty;
	public string ResultTips = string.Empty;
	public int DamageType;
	// 伤害
	public float InitialDamagePer;
	public float AddDamagePer;
	public int InitialDamage;
	public int AddDamage;
	public float Crit;
	// buff
	public int CarryBuff1;
	public int CarryBuff2;
	public int CarryBuff3;
	public int CarryBuff4;
	public int CarryBuff5;
	// 冷却时间
	public float InitialCD;
	public float CDTime;
	// 施法动作时间
	public float ActionTime;
	public float BigFixTime;
	// 特效循环
	public int[] IsLoopEffect;
	public float[] EffectDestoryTime;
	public float OnsetTime;
	public float BloodDelayTime;
	// 光效
	public int[] SkillEffect;
	public float[] SkillEffectDelay;
	public int[] SkillEffectPos;
	// 命中后销毁 1-不销毁；2-销毁所有；3-销毁第一个
	public int IsDestoryimmediately;
	public int[] HitEffect;
	public float[] HitEffectDelay;
	public int[] OffEffect;
	// 音效
	public int[] MoveSound;
	public float[] MoveSoundDelay;
	public int[] SkillSound;
	public float[] SkillSoundDelay;
	public int HitSound;
	// TIPS参数
	public float[] TipsParam1;
	public float[] TipsParam2;
	public float[] TipsParam3;
	public float[] TipsParam4;
	public float[] TipsParam5;
	
	public int GetID()
	{
		return this.ID;
	}
}
