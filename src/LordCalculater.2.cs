/*
 * Draws battle random numbers from a seed list queued on a Property, and falls back to a fresh
 * System.Random only in OnCalculate report mode. It also computes per-hit damage from attacker
 * ATK, defender DEF and a doubling when the target's arms type is in the attacker's advantage
 * list.
 */
using UnityEngine;
using GameEnum;
using System;

public class LordCalculater : MonoBehaviour
{
	public static int RandomSeed;

	public static int GetRandom(Property property, int from, int to)
	{
		// Seeds are consumed from the front, one per call. A stored seed of 0 counts as no seed,
		// the same as an empty or null list.
		int result = property.Seeds != null && property.Seeds.Count > 0 ? property.Seeds[0] : 0;
		if(property.Seeds != null && property.Seeds.Count > 0)
			property.Seeds.RemoveAt(0);

		if(result == 0)
		{
			if(GlobalValue.ReportType == ReportCalulate.OnCalculate)
			{
				System.Random random = new System.Random();
				result = random.Next(from, to);
			}
			else
			{
				GlobalValue.DebugError("未使用种子");
			}
		}

		return result;
	}

	//v4版本 血量单位计算
	public static float CalculateBlood(FormationBase caster, FormationBase target, FormationSkillData skill)
	{
		float tempPorperty = caster.GetFormationProperty ().ATK;
		float tempDefens = target is PartCityWall ? target.Manager.LordFightSceneMgr.GetSideInfo (false).GetWall ().GetFormationProperty ().DEF : target.GetFormationProperty ().DEF;
		float blood = caster.GetFormationProperty ().ATK * IsMeKickingAlreRiasASS (caster.GetData (), target.GetData ());

		// Damage is blood² / (blood + DEF), floored. For example, ATK 100 without advantage
		// against DEF 50 gives 10000/150 = 66.67, which becomes 66. With advantage, blood is 200,
		// giving 40000/250 = 160.
		float dpsBase = Mathf.Pow (Mathf.CeilToInt (blood/*原始乘以伤害*/), 2) / (Mathf.CeilToInt(blood) + tempDefens);
		dpsBase = Mathf.FloorToInt (dpsBase);
	
		return  dpsBase;
	}
	public static float IsMeKickingAlreRiasASS (FormationData me, FormationData alreria)
	{
		bool isWeak = false;
		// Any matching entry sets the flag, so listing the same arms type twice still doubles only
		// once.
		for (int i = 0; i < me.AdvantageArms.Length; ++i) 
		{
			if (alreria.ArmsType == me.AdvantageArms[i])
			{
				isWeak = true;
			}
		}
		return (!isWeak? 1 : weak);
	}
	static float weak=2; 
}
