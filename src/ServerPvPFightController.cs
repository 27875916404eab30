/*
 * Calculates a hero-versus-hero PVP fight locally from the battle report held by NetCenter.
 * FightSceneInit switches to calculation mode, seeds the shared random generator with that
 * report's ID, and builds attacker and defender hero VOs into the scene manager. GameDataInit
 * resets scene state and, when attacker VOs exist, adopts both lists through ResetPlayerVo, which
 * sets m_realData. CreateBeginActors and CreateDefenders then build heroes either from those VOs
 * or, without real data, from the fixed ID list for both sides. InitBeginActorsOriginalProperty
 * turns on auto control and copies per-hero random seeds from the report.
 */
using System.Collections.Generic;

public class ServerPvPFightController : FightController
{
    /// <summary>
    /// Set only by ResetPlayerVo. It decides whether heroes come from report VOs or from the fixed
    /// ID list.
    /// </summary>
    private bool m_realData = false;

    /// <summary>
    /// Fallback hero IDs used for both sides when no report VOs were adopted; an ID of 0 would be
    /// skipped.
    /// </summary>
    protected int[] attackers = new int[]
    {
        100000000,
        100001000,
        100002000,
        100003000,
        100004000,
    };

    protected List<HeroVo> m_attackersVo = new List<HeroVo>();
    private List<HeroVo> m_defendersVo = new List<HeroVo>();
    public ServerPvPFightController(FightManager manager)
        : base(manager)
    {
    }

    public override void FightSceneInit()
    {
        base.FightSceneInit();
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        m_fightType = FightType.PVP;
        Manager.FightSceneMgr.InitSimulation();
        Manager.Handler = new ClientHandler();
        Manager.Handler.InitHeroBattle();
        GlobalValue.GameMode = GameEnum.GameType.Normal;
        GameDataManager.GetInstance().Initialize();


        // Both the report and the random seed below come from NetCenter's current report.
        Manager.FightSceneMgr.m_battleReport = NetCenter.m_battleReport.Report;

        Manager.MersenneTwister = new MersenneTwister((uint)NetCenter.m_battleReport.BattleReportID, Manager); // ++随机数 

        // The VO lists are rebuilt only when the report is present.
        if (Manager.FightSceneMgr.m_battleReport != null)
        {
            Manager.FightSceneMgr.m_attackersVo = new List<HeroVo>();
            Manager.FightSceneMgr.PlayerInfoInitiate(ref Manager.FightSceneMgr.m_attackersVo, Manager.FightSceneMgr.m_battleReport.PlayerInfoDatas.RolesInfo.AtkList);

            Manager.FightSceneMgr.m_defendersVo = new List<HeroVo>();
            Manager.FightSceneMgr.PlayerInfoInitiate(ref Manager.FightSceneMgr.m_defendersVo, Manager.FightSceneMgr.m_battleReport.PlayerInfoDatas.RolesInfo.DefList);

        }
    }

    public override void GameDataInit()
    {
        Manager.FightSceneMgr.inited = true;
        Manager.FightSceneMgr.GetAttackerList().Clear();
        Manager.FightSceneMgr.GetDefenderList().Clear();
        Manager.FightSceneMgr.GetSideInfo(true).Clear();
        Manager.FightSceneMgr.GetSideInfo(false).Clear();
        Manager.FightSceneMgr.ServerBUFFCount = 0;
        Manager.FightSceneMgr.ServerCharacterCount = 0;
        Manager.FightSceneMgr.ServerSkillCount = 0;

        // Without an attacker list, m_realData keeps its earlier value, which is false on a new
        // controller, and both sides use the fixed IDs.
        if (Manager.FightSceneMgr.m_attackersVo != null)
        {
            ResetPlayerVo(Manager.FightSceneMgr.m_attackersVo, Manager.FightSceneMgr.m_defendersVo);
        }
        CreateBeginActors();
    }

    public override void FightStart()
    {
        Manager.FightSceneMgr.StartFight();
    }

    public override int GetFightTime()
    {
        return 180;
    }

    public override int GetMapResourceID()
    {
        return 0;
    }

    public void ResetPlayerVo(List<HeroVo> attackers, List<HeroVo> defenders)
    {
        // Stores both lists by reference and switches hero creation to report data.
        m_attackersVo = attackers;
        m_defendersVo = defenders;
        m_realData = true;
    }

    public override void CreateBeginActors()
    {
        m_fightType = FightType.PVP;

        //先清空角色
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();

        if (!m_realData)
        {
            // Builds the attacker side from the same fixed IDs that CreateDefenders uses, so both
            // teams are identical.
            foreach (var i in attackers)
            {
                if (i == 0)
                {
                    continue;
                }
                //创建主角
                Hero tempHero = ActorCreator.CreateHero(i, _manager);
                FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(tempHero);

            }
        }
        else
        {
            foreach (var i in m_attackersVo)
            {
                //创建主角
                Hero tempHero = ActorCreator.CreateHero(i, _manager);
                FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(tempHero);
            }

        }


        CreateDefenders(fightProgress);
    }

    public void CreateDefenders(int progress)
    {
        if (!m_realData)
        {
            foreach (var i in attackers)
            {
                if (i == 0)
                {
                    continue;
                }
                //创建主角
                Hero tempHero = ActorCreator.CreateHero(i, _manager);
                FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Add(tempHero);

            }
        }
        else
        {
            foreach (var i in m_defendersVo)
            {
                //创建主角
                Hero tempHero = ActorCreator.CreateHero(i, _manager);
                FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Add(tempHero);
            }

        }
    }

    /// <summary>
    /// Each foreach casts every actor to Hero, which holds because this class adds only heroes.
    /// </summary>
    public override void InitBeginActorsOriginalProperty()
    {
        foreach (Hero tempActor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            tempActor.SetIsAuto(true);
            // In calculation mode with a report, a hero's seed list is replaced by the RandomSeeds
            // of the first entry whose PlayerID equals its ServerID. A hero with no matching entry
            // keeps its seeds.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate && Manager.FightSceneMgr.m_battleReport != null)
            {
                foreach (var i in Manager.FightSceneMgr.m_battleReport.PlayerInfoDatas.AttackerList)
                {
                    if (i.PlayerID == tempActor.ServerID)
                    {
                        tempActor.GetActorProperty().Seeds.Clear();
                        tempActor.GetActorProperty().Seeds.AddRange(i.RandomSeeds);
                        break;
                    }
                }
            }
        }

        foreach (Hero tempActor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            tempActor.SetIsAuto(true);
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate && Manager.FightSceneMgr.m_battleReport != null)
            {
                // Defender seeds are matched against the report's DefenderList, while their VOs
                // came from RolesInfo.DefList.
                foreach (var i in Manager.FightSceneMgr.m_battleReport.PlayerInfoDatas.DefenderList)
                {
                    if (i.PlayerID == tempActor.ServerID)
                    {
                        tempActor.GetActorProperty().Seeds.Clear();
                        tempActor.GetActorProperty().Seeds.AddRange(i.RandomSeeds);
                        break;
                    }
                }
            }
        }
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        return true;
    }

    public override void RealEnd()
    {
        // Only logs in debug mode; nothing is written back at the end of the fight.
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("战斗结算");
        }

        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(true).GetActorList())
        {
        }

        {
            foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(false).GetActorList())
            {
            }
        }
    }
}
