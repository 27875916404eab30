using UnityEngine;
using System;

/// <summary>
/// 兵种的属性
/// </summary>
public class FormationData
{
	// 兵种ID
	public int ID;
	// 兵种名字 id
	public int Name;
	// 部队模型
	public int ArmsModelId;
	// 兵种类型（Enum.CorpsType）
	public int ArmsType;
	// 兵种等级
	public int ArmsLevel;
	// 克制兵种
	public int[] AdvantageArms;
	// 被克兵种
	public int[] InferiorityArms;
	// 血量
	public int HP;
	// 攻击
	public int Attack;
	// 防御
	public int Defense;
	// 速度
	public float Speed;
	// 装载量
	public int Loading;
	// 薪水
	public int Pay;
	// 训练时间
	public int TrainingTime;
	// 训练花费
	public int[] TrainingCosts;
	// 购买花费
	public int DiamondCosts;
	// 配兵技能
	public int ArmsSkill;
	// 满编数
	public int FullNumber;
	/// <summary>
	/// Formation layout values; their meaning is defined by the controller that reads them.
	/// </summary>
	public int[] Formation;
	public float[] FormationSpacing;
	// 会否有拉伸形状
	public int IsSpreadOutType;
	// 拉伸类型
	public int AttackSpreadType;
	/// <summary>
	/// Spacing used when the formation spreads out for attack, read together with AttackSpreadType.
	/// </summary>
	public float[] SpreadSpacing;

	/// <summary>
	/// Initializes a new instance of the <see cref="FormationData"/> class.
	/// </summary>
	public FormationData(){
	}
}
