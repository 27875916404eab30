/*
 * Gathers the resource IDs a battle needs and passes them, with the finish callback, to
 * ResourcePoolManager.PreloadResource in one batch. Preload clears the shared static list and adds
 * actors from network data. For PVE these are the attack heroes (unless an open battle is
 * flagged), the zone scene and its monster group; for PVP they are the report's attack and defence
 * heroes. Each actor adds its model, a cut-screen for hero IDs above 100000000, and its five skill
 * slots. Skills recurse into NextSkill and carried buffs, and buffs recurse into call buffs and
 * summoned actors; duplicate IDs are kept.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class FightGameObjectPreloader
{
    /// <summary>
    /// Shared by every method here and cleared only at the start of Preload, so calling
    /// PreloadActor directly appends to the previous batch.
    /// </summary>
    private static List<int> m_preloadIds = new List<int>();

    private static Coroutine coroutine = null;

    /// <summary>
    ///     战前预加载对象
    /// </summary>
    public static void Preload(bool isPve, int pveZoneID = 0, Action finish = null)
    {
        m_preloadIds.Clear();

        if (isPve)
        {
            // Only the hero list is skipped for an open battle; the zone scene and its monsters
            // are still gathered.
            if(!FightSceneManager.GetInstance().m_isOpenBattle)
            {
                // This early return skips PreloadResource, so finish is not invoked; the PVP
                // branch returns the same way.
                if (NetCenter.PVEHeroInfoCD == null)
                {
                    if (GlobalValue.IsDebug)
                        GlobalValue.DebugError("NetCenter PVEHeroInfo is Null");
                    return;
                }

                foreach (tutorial.HeroPropertyCD hpd in NetCenter.PVEHeroInfoCD.AtkList)
                {
                    HeroConfigData hero = new HeroConfigData(GameDataManager.GetInstance().GetHeroDataByID(hpd.Object));
                    PreloadActor(hero);
                }
            }

            LevelData zone = GameDataManager.GetInstance().GetLevelDataByID(pveZoneID);
            if (zone != null)
            {
                m_preloadIds.Add(zone.SceneID);

                List<object> monsters = new List<object>();

                List<MonsterGroupData> monstersData = GameDataManager.GetInstance().GetMonsterGroupDataByGroupID(zone.MonsterGroupID);
                for (int i = 0; i < monstersData.Count; i ++)
                {
                    // IDs below 100000000 come from the monster table and the rest from the hero
                    // table; for example, 100000005 is read as a hero.
                    if (monstersData[i].MonsterID < 100000000)
                        monsters.Add(GameDataManager.GetInstance().GetMonsterDataByID(monstersData[i].MonsterID));
                    else
                        monsters.Add(GameDataManager.GetInstance().GetHeroDataByID(monstersData[i].MonsterID));
                }

                for (int i = 0; i < monsters.Count; i++)
                {
                    if (monsters[i] is MonsterData)
                    {
                        MonsterConfigData monster = new MonsterConfigData(monsters[i] as MonsterData);
                        PreloadActor(monster);
                    }
                    else
                    {
                        HeroConfigData hero = new HeroConfigData(monsters[i] as HeroData);
                        PreloadActor(hero);
                    }

                }
            }
            else
            {
                if (GlobalValue.IsDebug)
                    GlobalValue.DebugError("Wrong ZoneID :" + pveZoneID);
            }
        }
        else
        {
            if (NetCenter.m_battleReport == null)
            {
                if (GlobalValue.IsDebug) GlobalValue.DebugError("NetCenter PVPHeroInfo is Null");
                return;
            }

            foreach (tutorial.HeroPropertyCD hpd in NetCenter.m_battleReport.Report.PlayerInfoDatas.RolesInfo.AtkList)
            {
                HeroConfigData hero = new HeroConfigData(GameDataManager.GetInstance().GetHeroDataByID(hpd.Object));
                PreloadActor(hero);
            }
            foreach (tutorial.HeroPropertyCD hpd in NetCenter.m_battleReport.Report.PlayerInfoDatas.RolesInfo.DefList)
            {
                HeroConfigData hero = new HeroConfigData(GameDataManager.GetInstance().GetHeroDataByID(hpd.Object));
                PreloadActor(hero);
            }
        }

        // Every branch that reaches this line hands all accumulated IDs and finish over in this
        // single call.
        ResourcePoolManager.GetInstance().PreloadResource(m_preloadIds, finish);
    }

    public static void PreloadActor(ActorConfigData actorData)
    {
        // actor
        if (actorData.GetID() > 100000000)
        {
            // A hero ID such as 100000001 also adds its CutScreen resource, looked up again
            // through the hero table rather than taken from actorData.
            m_preloadIds.AddRange(new List<int>() { GameDataManager.GetInstance().GetHeroDataByID(actorData.GetID()).CutScreen });
        }
        m_preloadIds.AddRange(new List<int>() { actorData.GetResourceID() });

        // skill

        PreloadSkill(actorData.GetSkillID0());
        PreloadSkill(actorData.GetSkillID1());
        PreloadSkill(actorData.GetSkillID2());
        PreloadSkill(actorData.GetSkillID3());
        PreloadSkill(actorData.GetSkillID4());
    }

    private static void PreloadSkill(int skillID)
    {
        // Recursion through NextSkill stops only when a lookup returns null, and a chain shared by
        // several actors is walked again for each one, adding its IDs again.
        SkillData skill = GameDataManager.GetInstance().GetSkillDataByID(skillID);
        if (skill != null)
        {
            // fly effect
            if (skill.FlyEffect != 0)
                m_preloadIds.AddRange(new List<int>() { skill.FlyEffect });

            // hit effect
            if (skill.HitEffect != null)
            {
                // HitEffect and SkillEffect are copied into lists before AddRange; an empty array
                // simply adds nothing.
                List<int> hitEffect = new List<int>(skill.HitEffect);
                m_preloadIds.AddRange(hitEffect);
            }

            // skill effecte 
            if (skill.SkillEffect != null)
            {
                List<int> skillEffect = new List<int>(skill.SkillEffect);
                m_preloadIds.AddRange(skillEffect);
            }

            // big effect
            if (skill.BigEffect != null && skill.BigEffect.Length > 0)
            {
                m_preloadIds.AddRange(skill.BigEffect.ToList());
            }

            // carry buff
            foreach (int bu in SkillBase.GetCarryBuffs(skill))
            {
                PreloadBuff(bu);
            }

            // next skill
            PreloadSkill(skill.NextSkill);
        }
    }

    private static void PreloadBuff(int buffID)
    {
        BuffData buff = GameDataManager.GetInstance().GetBuffDataByID(buffID);
        if (buff != null)
        {
            // buff effect
            if (buff.Effect != null && buff.Effect.Length > 0)
            {
                m_preloadIds.AddRange(new List<int>(buff.Effect));
            }

            // begin call buff
            PreloadBuff(buff.BeginCallBuff);
            // end call buff
            PreloadBuff(buff.EndCallBuff);

            // preload monster for actor
            if (buff.FunctionType == (int)BuffEnum.FuncType.Summon)
            {
                // FunctionParam1 is tried as a monster ID first and as a hero ID only if that
                // lookup returns null; the summoned actor goes through PreloadActor, so its skills
                // and buffs are gathered too.
                MonsterData monster = GameDataManager.GetInstance().GetMonsterDataByMonsterID(buff.FunctionParam1);
                if (monster != null) PreloadActor(new MonsterConfigData(monster));
                if (monster == null)
                {
                    HeroData hData = GameDataManager.GetInstance().GetHeroDataByID(buff.FunctionParam1);
                    if (hData != null)
                    {
                        PreloadActor(new HeroConfigData(hData));
                    }
                }
            }
        }
    }

    /// <summary>
    /// This overload ignores a null collection and feeds each ID to the single-ID version.
    /// </summary>
    private static void PreloadBuff(IEnumerable<int> buffIDs)
    {
        if (buffIDs != null)
        {
            foreach (int bu in buffIDs)
            {
                PreloadBuff(bu);
            }
        }
    }
}
