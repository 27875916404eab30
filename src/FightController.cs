/*
 * Base for the fight mode controllers: each subclass creates its actors and level data, and this
 * class supplies the shared setup and per-wave hooks. FightSceneInit sets global report, battle
 * and game modes, initializes game data and registers the scene manager for six fight events;
 * FightStart then either preloads assets and starts from the callback or starts at once. Wave
 * progress lives in fightProgress, advanced by EnterNextFight, and SetSelectActors stores the
 * chosen heroes and optional animal.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public abstract class FightController : InstanceObject
{
    public abstract void GameDataInit();
    public abstract void CreateBeginActors();

    /// <summary>
    /// Values run PVP = 1 through WMV = 6 in order; Unknown = -1 is the default for m_fightType
    /// until a subclass sets it.
    /// </summary>
    public enum FightType
    {
        PVP = 1,
        War,
        CVC,
        PVE,
        WMM,
        WMV,
        Unknown = -1
    }
    protected FightType m_fightType = FightType.Unknown;

    public FightController(FightManager manager)
        : base(manager)
    {

    }

    public virtual void PlayBGMusic()
    {

    }

    public abstract bool IsRealEndWhenSmallFightWin();

    /// <summary>
    /// 获取地图资源ID
    /// </summary>
    /// <returns>地图资源ID</returns>
    public abstract int GetMapResourceID();
  

    public abstract void InitBeginActorsOriginalProperty();

    #region 战斗初始化
    /// <summary>
    /// 战斗场景初始化
    /// </summary>
    public virtual void FightSceneInit()
    {
        // Marks the scene manager as initialized before anything else is set up.
        Manager.FightSceneMgr.inited = true;
        // Base setup picks OnCalculate reporting; subclasses that want real-time reporting
        // overwrite this after calling base, as BasePveFightController does.
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        GlobalValue.BattleType = GameEnum.BattleType.HeroBattle;
        GlobalValue.GameMode = GameEnum.GameType.Normal;
        GameDataManager.GetInstance().Initialize();
        
        // The scene manager receives skill black-screen start and end, animal, monster and actor
        // deaths, and the all-resources-preloaded event.
        Manager.EventMgr.RegisterEventReceiver(Manager.FightSceneMgr, E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_START);
        Manager.EventMgr.RegisterEventReceiver(Manager.FightSceneMgr, E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_END);
        Manager.EventMgr.RegisterEventReceiver(Manager.FightSceneMgr, E_GAME_EVENT.FIGHT_ANIMAL_DEAD);
        Manager.EventMgr.RegisterEventReceiver(Manager.FightSceneMgr, E_GAME_EVENT.FIGHT_MONSTER_DEAD);
        Manager.EventMgr.RegisterEventReceiver(Manager.FightSceneMgr, E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_COMPLETE_ALL);
        Manager.EventMgr.RegisterEventReceiver(Manager.FightSceneMgr, E_GAME_EVENT.FIGHT_ACTOR_DEAD);
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            UpdatorManager.GetInstance().AddUpdator(FightVideoPlayManager.GetInstance());
            UpdatorManager.GetInstance().AddUpdator(Manager.FightSceneMgr);
        }
        
    }

    public virtual void FightStart()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            
            try
            {
                 // The fight starts from the preload callback; if Preload throws, the error is
                 // logged and the fight starts without waiting.
                 FightGameObjectPreloader.Preload(true,Manager.FightSceneMgr.CurLevelData.ID,
                     () => { Manager.FightSceneMgr.StartFight(); });


            }
            catch (Exception e)
            {
                GlobalValue.DebugError(e.ToString());
                Manager.FightSceneMgr.StartFight();
            }          
        }
        else
        {
            Manager.FightSceneMgr.StartFight();
        }
    }

    /// <summary>
    /// Debug-only summary: logs each attacker's and defender's name and damage count.
    /// </summary>
    public virtual void RealEnd()
    {
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugLog("Attacker");
        }
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog(actor.GetConfigData().GetName() + " " + actor.GetDamageCount());
            }
        }
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugLog("Defender");
        }
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog(actor.GetConfigData().GetName() + " " + actor.GetDamageCount());
            }
        }
    }

    public virtual void InitBeginActorsUsePassiveSkill()
    {
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())     //初始化所有角色使用被动技能
        {
            // Passive skills are applied to attackers first, then defenders.
            actor.UsePassiveSkill();
        }
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())     //初始化所有角色使用被动技能
        {
            actor.UsePassiveSkill();
        }
    }

    public virtual void InitBeginActorsHPAndMP()
    {
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())    //设置所有角色的HP和MP
        {
            actor.TarnsformPropertyAndSetHPAndMP(1, 0);
        }
        foreach (ActorBase actor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            actor.TarnsformPropertyAndSetHPAndMP(1, 0);
        }
    }

    public virtual void EnterNextFight()
    {
        // The only wave counter; BasePveFightController builds defenders for stage fightProgress +
        // 1.
        fightProgress++;
    }

    #endregion

    public void SetSelectActors(List<int> selectHeros, int animalID = 0)
    {
        m_selectHeros = selectHeros;
        m_animalID = animalID;
    }

    public int GetAnimalID()
    {
        return m_animalID;
    }

    public bool IsThereAnimal()
    {
        // Any ID of 0 or below, including the default 0, means no animal.
        return m_animalID > 0;
    }



    public FightType GetFightType()
    {
        return m_fightType;
    }






    protected List<int> m_selectHeros;
    protected int m_animalID;
    protected int fightProgress;

    public virtual int GetFightProgress()
    {
        return fightProgress;
    }

    public virtual int GetFightTime()
    {
        // Fixed 300 (60 × 5) unless a mode overrides it.
        return 60 * 5;
    }

    public virtual void FightOpenningFunc()
    {

    }

    public virtual bool IsNewFightTime()
    {
        return true;
    }
}
