/*
 * Replays a recorded player-versus-player fight from a battle report. FightSceneInit sets
 * hero-battle and real-time report modes and registers the replay manager and the scene manager as
 * updaters, without calling base.FightSceneInit. GameDataInit loads the level and its monster
 * group from the scene's LevelID, creates replay actors for both sides, then applies the saved
 * playback speed. The HP/MP and property steps are empty, so actors stay as the factory made them.
 * The map ID is fixed and the fight time is 180.
 */
using tutorial;

public class PKFightController : FightController
{
    BattleReportNew m_battleReport;
    public PKFightController(BattleReportNew battleReport, FightManager manager)
        : base(manager)
    {
        BattleReport = battleReport;
        // Starts as CVC, but CreateBeginActors switches it to PVP.
        m_fightType = FightType.CVC;
    }

    public BattleReportNew BattleReport
    {
        get { return m_battleReport; }
        set { m_battleReport = value; }
    }

    public override void FightSceneInit()
    {
        // The effect list is cleared both before and after the rest of the setup.
        Manager.FightSceneMgr.m_effectList.Clear();

        GlobalValue.BattleType = GameEnum.BattleType.HeroBattle;

        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;
        UpdatorManager.GetInstance().AddUpdator(FightVideoPlayManager.GetInstance());
        UpdatorManager.GetInstance().AddUpdator(Manager.FightSceneMgr);

        Manager.FightSceneMgr.SetAllPause(false);

        Manager.FightSceneMgr.fightUI.ShowProgress(false);
        Manager.FightSceneMgr.fightUI.ShowSkip(true);
        Manager.FightSceneMgr.m_effectList.Clear();
    }

    public override void GameDataInit()
    {
        // Level data must be set first because the monster group lookup reads
        // CurLevelData.MonsterGroupID.
        Manager.FightSceneMgr.SetLevelData(GameDataManager.GetInstance().GetLevelDataByID(Manager.FightSceneMgr.LevelID));
        Manager.FightSceneMgr.SetLevelMonsterGroupData(GameDataManager.GetInstance().GetMonsterGroupDataByGroupID(Manager.FightSceneMgr.CurLevelData.MonsterGroupID));

        CreateBeginActors();
        // Playback speed follows the stored playSpeed flag.
        Manager.FightSceneMgr.DoubleSpeed(UserDefault.getInstance().getBoolForKey("playSpeed"));
    }

    public override void FightStart()
    {
        Manager.FightSceneMgr.StartVideoFight();
    }

    public override void CreateBeginActors()
    {
        m_fightType = FightType.PVP;
        //先清空角色
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();

        var l = new System.Collections.Generic.List<PlayerInfo>();
        foreach (var v in m_battleReport.PlayerInfoDatas.AttackerList)
        {
            l.Add(v);
        }
        l.Sort((x, y) =>
        { return x.PlayerID.CompareTo(y.PlayerID); }
        );

        foreach (var v in l)
        {
            if (v.PlayerTempleID == 0)
            {
                continue;
            }
            VideoPlayActor newAction = ActorCreator.CreateVideoPlayActor((int)v.PlayerTempleID, _manager);

            newAction.ServerID = v.PlayerID;
            // Only the video type is set, and non-summoned attackers also get the Monster video
            // type.
            if (v.PlayerSummoned == 1)
            {
                newAction.SetVideoType(ActorType.Summon);
            }
            else
            {
                newAction.SetVideoType(ActorType.Monster);
            }
            FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(newAction);
        }

        //defenders
        CreateDefenders(fightProgress);
    }

    /// <summary>
    /// Defenders are built like attackers: a copy is sorted by PlayerID and entries with template
    /// ID 0 are skipped.
    /// </summary>
    public void CreateDefenders(int progress)
    {
        var l = new System.Collections.Generic.List<PlayerInfo>();
        foreach (var v in m_battleReport.PlayerInfoDatas.DefenderList)
        {
            l.Add(v);
        }
        l.Sort((x, y) =>
        { return x.PlayerID.CompareTo(y.PlayerID); }
        );

        foreach (var v in l)
        {
            if (v.PlayerTempleID == 0)
            {
                continue;
            }

            VideoPlayActor newAction = ActorCreator.CreateVideoPlayActor((int)v.PlayerTempleID, _manager);
            newAction.ServerID = v.PlayerID;
            if (v.PlayerSummoned == 1)
            {
                newAction.SetVideoType(ActorType.Summon);
            }
            else
            {
                newAction.SetVideoType(ActorType.Monster);
            }
            FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Add(newAction);
        }
    }


    public override void InitBeginActorsHPAndMP()
    {
    }
    public override void InitBeginActorsOriginalProperty()
    {
        
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        return true;
    }

    public override int GetMapResourceID()
    {
    
        return 933007000;
    }

    public override int GetFightTime()
    {
        return 180;
    }

    public override void RealEnd()
    {
        // Base end handling runs before the effect list is cleared.
        base.RealEnd();
        Manager.FightSceneMgr.m_effectList.Clear();
        //无角色无法取到战斗结果信息
        if (FightManager.GetInstance(this).FightSceneMgr == null)
        {
            return;
        }

        FightResultInfo resultInfo = FightManager.GetInstance(this).FightSceneMgr.GetFightResultInfo();
        if (resultInfo.IsWin())
        {
        }
    }
}
