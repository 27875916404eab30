/*
 * Collects the resource ids a lord battle needs and hands them to the resource pool for loading.
 * Preload resets one static id list, adds two fixed effect ids, then walks the attacker's and
 * defender's troops and heroes. PreloadFormation and PreloadHero add model ids and pass the linked
 * skills to PreloadSkill, which adds effect ids. Only the final PreloadResource call loads
 * anything, so the helpers just fill the shared list, and calling them outside Preload appends to
 * whatever the last run left there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[SLua.CustomLuaClassAttribute]
public class LordGameObjectPreloader
{
    /// <summary>
    /// Shared by every method here; most adds check Contains first so an id is listed once.
    /// </summary>
    static List<int> m_preloadIds = new List<int>();

    public static void Preload(Action compelete)
    {
        m_preloadIds.Clear();
        
        //粒子
        m_preloadIds.Add(919503020); //冲击波
        m_preloadIds.Add(919503030); //冲击波

        //军队的兵种，技能，和效果
        for (int i = 0; i < FightLordSceneManager.GetInstance().attackerData.m_formationData.Count; i++)
        {
            ArmyController.ArmyData item = FightLordSceneManager.GetInstance().attackerData.m_formationData[i];
            // A troop the arms table does not have is left out of the battle, as the formations leave it out.
            if (item.m_data != null)
            {
                PreloadFormation(item.ArmyID);
            }
            
        }
        for (int i = 0; i < FightLordSceneManager.GetInstance().attackerData.m_heroData.Count; i++)
        {
            HeroVo item = FightLordSceneManager.GetInstance().attackerData.m_heroData[i];
            PreloadHero(item.HeroData.ID);

        }
        for (int i = 0; i < FightLordSceneManager.GetInstance().defenderData.m_formationData.Count; i++)
        {
            ArmyController.ArmyData item = FightLordSceneManager.GetInstance().defenderData.m_formationData[i];
            // A troop the arms table does not have is left out of the battle, as the formations leave it out.
            if (item.m_data != null)
            {
                PreloadFormation(item.ArmyID);
            }

        }
        for (int i = 0; i < FightLordSceneManager.GetInstance().defenderData.m_heroData.Count; i++)
        {
            HeroVo item = FightLordSceneManager.GetInstance().defenderData.m_heroData[i];
            PreloadHero(item.HeroData.ID);

        }
        // compelete is handed on to the pool together with the id list rather than called here.
        ResourcePoolManager.GetInstance().PreloadResource(m_preloadIds, compelete);
    }
    /// <summary>
    /// 预加载兵种
    /// </summary>
    public static void PreloadFormation(int formationID)
    {
        // Expects the id to exist in the formation table; Preload only passes troops whose m_data
        // is set.
        var fdata = GameDataManager.GetInstance().GetFormationDataById(formationID);
        if (!m_preloadIds.Contains(fdata.ArmsModelId))
        {
            m_preloadIds.Add(fdata.ArmsModelId);
        }
        var skilllv = GameDataManager.GetInstance().GetFormationSkillDataById(fdata.ArmsSkill);
        // A missing troop skill is skipped.
        if (skilllv != null)
            PreloadSkill(skilllv);
    }
    /// <summary>
    /// 预加载将领
    /// </summary>
    public static void PreloadHero(int heroID)
    {
        var heroData = GameDataManager.GetInstance().GetHeroDataByID(heroID);
        if (!m_preloadIds.Contains(heroData.Resource))
        {
            m_preloadIds.Add(heroData.Resource);
        }
        // Both leader skills are looked up separately, so a missing one does not stop the other
        // from being preloaded.
        FormationSkillData skill0 = GameDataManager.GetInstance().GetFormationSkillDataById(heroData.LSkill0);
        FormationSkillData skill1 = GameDataManager.GetInstance().GetFormationSkillDataById(heroData.LSkill1);
        if (skill0 != null)
            PreloadSkill(skill0);
        if (skill1 != null)
            PreloadSkill(skill1);
    }
    /// <summary>
    /// 预加载技能
    /// </summary>
    public static void PreloadSkill(FormationSkillData skilldata)
    {
        // SkillEffect and HitEffect are id arrays in which 0 marks an empty slot; each non-zero id
        // is added once.
        if (skilldata.SkillEffect != null)
        {
            foreach (var item in skilldata.SkillEffect)
            {
                if (item != 0)
                {
                    if (!m_preloadIds.Contains(item))
                    {
                        m_preloadIds.Add(item);
                    }
                }
            }
        }
        if (skilldata.HitEffect != null)
        {
            foreach (var item in skilldata.HitEffect)
            {
                if (item != 0)
                {
                    if (!m_preloadIds.Contains(item))
                    {
                        m_preloadIds.Add(item);
                    }
                }
            }
        }
        // FlyEffect is a single id, 0 when absent, and is added without the Contains check used
        // above, so it can appear in the list more than once.
        if (skilldata.FlyEffect != 0)
        {
            m_preloadIds.Add(skilldata.FlyEffect);
        }
    }

    public static void PreloadWall()
    {

    }
}
