/*
 * Computes seeded random numbers and troop damage for lord battles. GetRandom draws from seeds
 * queued on a Property, and CalculateBlood combines the caster's attack, a type-advantage
 * multiplier and the target's defence into a whole damage value.
 */
using System;
using UnityEngine;

public class LordCalculater : MonoBehaviour
{
    static readonly float weak = 2f;
    public static int RandomSeed; //用于设置random的种子的计数
    public static int GetRandom(Property property, int from, int to)
    {
        // Seeds are used front first, one per call, and a stored 0 counts as no seed, which sends
        // the call to the fallback below.
        int num = property.Seeds != null && property.Seeds.Count > 0 ? property.Seeds[0] : 0;
        if (property.Seeds != null && property.Seeds.Count > 0)
        {
            property.Seeds.RemoveAt(0);
        }

        if (num == 0)
        {
            // Without a seed, a value in [from, to) is drawn only in OnCalculate mode; other modes
            // return 0 after logging a debug error.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
                num = new System.Random().Next(from, to);
            else
                GlobalValue.DebugError("未使用种子");
        }

        return num;
    }

    public static float CalculateBlood(FormationBase caster, FormationBase target, FormationSkillData skill)
    {
        float atk = caster.GetFormationProperty().ATK;
        float def = target is PartCityWall ?
            target.Manager.LordFightSceneMgr.GetSideInfo(false).GetWall().GetFormationProperty().DEF:
            target.GetFormationProperty().DEF;
     
        // With a = ceil(ATK × multiplier), damage is floor(a² / (a + DEF)); the multiplier is 2
        // against an advantage arms type and 1 otherwise. ATK 100 with advantage gives a = 200,
        // and DEF 100 gives 40000 / 300 = 133.3, floored to 133.
        float blood = Mathf.Pow(Mathf.CeilToInt(caster.GetFormationProperty().ATK * IsMeKickingLiZhengZhisASS(caster.GetData(), target.GetData())), 2)
            / (Mathf.CeilToInt(caster.GetFormationProperty().ATK * IsMeKickingLiZhengZhisASS(caster.GetData(), target.GetData())) + def);
        blood = Mathf.FloorToInt(blood);
        return blood;
    }

    public static float IsMeKickingLiZhengZhisASS(FormationData me, FormationData lizhengzhi)
    {
        bool LiZhengZhiInMyStrongArray = false;
        for (int i = 0; i < me.AdvantageArms.Length; i++)
        {
            if (lizhengzhi.ArmsType == me.AdvantageArms[i])
            { LiZhengZhiInMyStrongArray = true; }
        }

        if (LiZhengZhiInMyStrongArray == false)
        {
            return 1;
        }
        else
        {
            return weak;
        }
    }
}
