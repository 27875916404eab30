/*
 * Runs the PVE variant of a fight. The constructor shows the loading screen; FightSceneInit seeds
 * the shared random generator, switches to real-time reporting and fills the attacker list from
 * server data; GameDataInit then loads the level, creates the opening actors and starts music.
 * Defenders are built per wave from the level's monster group, and IsRealEndWhenSmallFightWin
 * compares fightProgress with the level's step count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BasePveFightController : FightController
{
    protected int[] m_randomAudio = new int[] { 949002009 };
    public BasePveFightController(FightManager manager)
       : base(manager)
    {
        InitFightUI();
    }
    
    #region 关卡初始化
    public virtual void InitFightUI()
    {
        if (Manager.FightSceneMgr.fightUI != null)
        {
            Manager.FightSceneMgr.fightUI.ShowLoading(true);
        }
    }

    public override void FightSceneInit()
    {
        base.FightSceneInit();
        // Seeded from the current UTC file time truncated to 32 bits, so each PVE run draws a
        // different random sequence.
        _manager.MersenneTwister = new MersenneTwister((uint)DateTime.Now.ToFileTimeUtc(), _manager);
        // Must follow base.FightSceneInit, which sets OnCalculate; this switches PVE to real-time
        // reporting, which FightStart uses to preload assets before starting.
        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;
        m_fightType = FightType.PVE;
        UpdatorManager.GetInstance().AddUpdator(Manager.FightSceneMgr);

        if(!Manager.FightSceneMgr.m_isOpenBattle)
        {
            // Outside an open battle the controller's own hero list is filled from the server's
            // attack list; GameDataInit replaces it whenever the scene manager holds a list.
            var HeroInfoList = NetCenter.PVEHeroInfoCD;
            if (HeroInfoList != null)
            {
                m_attackersVo = new List<HeroVo>();
                Manager.FightSceneMgr.PlayerInfoInitiate(ref m_attackersVo, HeroInfoList.AtkList);
            }
        }
        
        Manager.FightSceneMgr.ShowUI(!Manager.FightSceneMgr.m_isOpenBattle);
        Manager.FightSceneMgr.fightUI.ShowSkip(false);
        if (!Manager.FightSceneMgr.m_isOpenBattle)
        {
            Manager.FightSceneMgr.fightUI.ShowProgress(true);
        }

    }

    public override void GameDataInit()
    {
        // Attackers come from the scene manager's hero objects if present, otherwise from its
        // plain character ID array, which CreateBeginActors uses only when the object list is
        // empty.
        if (Manager.FightSceneMgr.m_attackersVo != null)
        {
            ResetPlayerVo(Manager.FightSceneMgr.m_attackersVo);
        }
        else
        {
            ResetPlayerID(Manager.FightSceneMgr.PlayerCharacterID);

        }
        Manager.FightSceneMgr.SetLevelData(GameDataManager.GetInstance().GetLevelDataByID(Manager.FightSceneMgr.LevelID));

        // With no level configuration, setup stops before any actor is created, and the fight
        // does not start.
        if (Manager.FightSceneMgr.CurLevelData == null)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("关卡配置表有误");
            }
            Manager.FightSceneMgr.StopFight();
            return;
        }

        Manager.FightSceneMgr.SetLevelMonsterGroupData(GameDataManager.GetInstance().GetMonsterGroupDataByGroupID(Manager.FightSceneMgr.CurLevelData.MonsterGroupID));
        CreateBeginActors();
        PlayBGMusic();
        fightProgress = 0;
        Manager.FightSceneMgr.DoubleSpeed(UserDefault.getInstance().getBoolForKey("playSpeed"));
    }

    /// <summary>
    /// Fallback attacker IDs, used in order when m_attackersVo is empty; zero entries are skipped,
    /// so an ID array can leave slots blank.
    /// </summary>
    protected int[] attackers = { 100000000, 100001000, 100002000, 100003000, 100004000 };
    protected List<HeroVo> m_attackersVo = new List<HeroVo>();
    public void ResetPlayerID(int[] iD)
    {
        attackers = iD;
    }
    public void ResetPlayerVo(List<HeroVo> attackersVo)
    {
        m_attackersVo = attackersVo;
    }

    public override void CreateBeginActors()
    {
        m_fightType = FightType.PVE;
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();    //清空攻击方列表
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();    //清空防守攻击方列表    

        if (m_attackersVo.Count == 0)
        {
            foreach (int ID in attackers)
            {
                if (ID == 0)
                    continue;
                Hero attacker = ActorCreator.CreateHero(ID, _manager);        //按照顺序添加攻击方角色

                FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(attacker);    //按照顺序添加攻击方角色
            }
        }
        else
        {
            foreach (var heroVo in m_attackersVo)
            {
                Hero attacker = ActorCreator.CreateHero(heroVo, _manager);        //按照顺序添加攻击方角色

                FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(attacker);    //按照顺序添加攻击方角色
            }
        }
        CreateDefenders(fightProgress);
    }
    public virtual void CreateDefenders(int progress)
    {
        // StageType is matched one-based: progress 0 builds the stage 1 monsters, progress 1 the
        // stage 2 monsters, and so on.
        progress += 1;
        // Only the defender side info is cleared here; CreateBeginActors empties the defender list
        // before calling this.
        FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(false).Clear();   //清除防守方之前的ID
        foreach (MonsterGroupData monsterData in FightManager.GetInstance(this).FightSceneMgr.CurLevelMonsterGroupData)     //在当前关卡的怪物计量关系数据中进行叠代
        {
            if (monsterData.StageType == progress)      //获取这关防守方怪物群的ID值匹配属于这关怪物群
            {
                Monster defender = ActorCreator.CreateMonster(monsterData.MonsterID, _manager);    //根据具体的关卡怪物创建角色
                FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Add(defender);
            }
        }
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        // In an open battle any non-negative progress counts as the end, so the first small win
        // ends the fight; otherwise it ends once progress reaches the step count, such as 3.
        if (FightSceneManager.GetInstance().m_isOpenBattle)
        {
            return fightProgress >= 0;
        }
        return fightProgress >= FightManager.GetInstance(this).FightSceneMgr.GetStepAmount();
    }
    public override int GetMapResourceID()
    {
        // Needs CurLevelData, which GameDataInit loads; a missing level stops the fight there.
        return Manager.FightSceneMgr.CurLevelData.SceneID;
    }
    #endregion
    public override void InitBeginActorsOriginalProperty()
    {
        foreach (Hero hero in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            // Heroes start under manual control and monsters under AI; CharacterGrid refuses
            // big-skill presses for any actor whose auto flag is set.
            hero.SetIsAuto(false);
        }
        foreach (Monster monster in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            monster.SetIsAuto(true);
        }
    }

    public override void InitBeginActorsUsePassiveSkill()
    {
        base.InitBeginActorsUsePassiveSkill();
        if (GetFightProgress() == 0)
        {
            CsharpCallLuaMgr.instance.CallPVE(3);
        }
        // While the shared m_sendGuide flag, which CharacterGrid sets, is still false, the first
        // wave of this level fills energy for the first living attacker with this config ID and
        // sets its portrait's MP target to full.
        if (Manager.FightSceneMgr.CurLevelData.ID == 340000 && GetFightProgress() == 0 &&!Manager.FightSceneMgr.m_sendGuide)
        {


            foreach (var actor in Manager.FightSceneMgr.GetSideInfo(true).GetActorList())
            {
                if (!actor.IsDead() && actor.GetConfigData().GetID() == 101002000)
                {
                    actor.FullEnergy();
                    actor.cGrid.ChangeMPValue(1f);
                    break;
                }
            }
        }
    }

    public override void EnterNextFight()
    {
        base.EnterNextFight();
    }

    public override void FightOpenningFunc()
    {
        
        base.FightOpenningFunc();
        int randomIndex = UnityEngine.Random.Range(0, m_randomAudio.Length - 1);
        int soundID = m_randomAudio[randomIndex];
        CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio(soundID, "Fight", 1, 1.0f);
      
        
    }

    public override int GetFightProgress()
    {
        return base.GetFightProgress();
    }

 
    /// <summary>
    /// Left empty, so the base reset of every actor's HP and MP through
    /// TarnsformPropertyAndSetHPAndMP does not run for PVE.
    /// </summary>
    public override void InitBeginActorsHPAndMP()
    { 
        
    }

    public override void RealEnd()
    {
        
    }
}
