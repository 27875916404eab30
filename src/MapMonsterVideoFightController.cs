/*
 * Sets up a replay of a recorded map-monster fight from a battle report instead of calculating
 * one. FightSceneInit switches to real-time report mode, registers the replay manager and the
 * scene manager with the global updater, hides the progress display and shows the skip button.
 * CreateBeginActors rebuilds both sides as replay actors ordered by PlayerID, and
 * InitBeginActorsHPAndMP then takes monster HP from the same report. FightStart unpauses the scene
 * and starts video playback.
 */
using tutorial;

public class MapMonsterVideoFightController : FightController
{
    BattleReportNew m_battleReport;
    public MapMonsterVideoFightController(BattleReportNew battleReport, FightManager manager)
        : base(manager)
    {
        // Recorded as PVP here, but CreateBeginActors switches it to PVE.
        m_fightType = FightType.PVP;
        m_battleReport = battleReport;
    }

    public BattleReportNew BattleReport
    {
        get { return m_battleReport; }
    }
    public override void FightSceneInit()
    {
        base.FightSceneInit();

        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;
        UpdatorManager.GetInstance().AddUpdator(FightVideoPlayManager.GetInstance());
        UpdatorManager.GetInstance().AddUpdator(Manager.FightSceneMgr);

        Manager.FightSceneMgr.fightUI.ShowProgress(false);
        Manager.FightSceneMgr.fightUI.ShowSkip(true);
    }

    public override void GameDataInit()
    {
        CreateBeginActors();
    }

    public override void CreateBeginActors()
    {
        m_fightType = FightType.PVE;
        //先清空角色
        FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Clear();
        FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Clear();

        // Sorts a copy, so the report's own list keeps its order while actors are created in
        // ascending PlayerID order.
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
            // Entries with template ID 0 create no actor.
            if (v.PlayerTempleID == 0)
            {
                continue;
            }

            VideoPlayActor newAction = ActorCreator.CreateVideoPlayActor((int)v.PlayerTempleID, _manager);

            newAction.ServerID = v.PlayerID;
            // Both the video type and the actor type are set, so either check tells summons from
            // heroes.
            if (v.PlayerSummoned == 1)
            {
                newAction.SetVideoType(ActorType.Summon);
                newAction.SetActorType(ActorType.Summon);
            }
            else
            {
                newAction.SetVideoType(ActorType.Hero);
                newAction.SetActorType(ActorType.Hero);
            }

            FightManager.GetInstance(this).FightSceneMgr.GetAttackerList().Add(newAction);
        }

        {
            var l1 = new System.Collections.Generic.List<PlayerInfo>();
            foreach (var v in m_battleReport.PlayerInfoDatas.DefenderList)
            {
                l1.Add(v);
            }
            l1.Sort((x, y) =>
            { return x.PlayerID.CompareTo(y.PlayerID); }
            );

            foreach (var v in l1)
            {
                if (v.PlayerTempleID == 0)
                {
                    continue;
                }

                // Defenders use the monster variant of the factory. Non-summoned defenders become
                // Monster type, which is the only kind InitBeginActorsHPAndMP gives HP to.
                VideoPlayActor newAction = ActorCreator.CreateVideoPlayActorMonster((int)v.PlayerTempleID, _manager);
                newAction.ServerID = v.PlayerID;
                if (v.PlayerSummoned == 1)
                {
                    newAction.SetVideoType(ActorType.Summon);
                    newAction.SetActorType(ActorType.Summon);
                }
                else
                {
                    newAction.SetVideoType(ActorType.Monster);
                    newAction.SetActorType(ActorType.Monster);
                }
                FightManager.GetInstance(this).FightSceneMgr.GetDefenderList().Add(newAction);
            }
        }
    }

    public override void FightStart()
    {
        Manager.FightSceneMgr.SetAllPause(false);
        Manager.FightSceneMgr.StartVideoFight();
    }

    public override int GetMapResourceID()
    {
        // Reads SceneID from the current level data, which this class never sets, so it must
        // already be set.
        return Manager.FightSceneMgr.CurLevelData.SceneID;
    }

    public override int GetFightTime()
    {
        return 60;
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        return true;
    }


    public override void InitBeginActorsOriginalProperty()
    {
        //不需要
    }

    /// <summary>
    /// Only attackers get property conversion. Monster-type defenders have MaxHP and CurrentHP
    /// written directly, and defender summons receive neither.
    /// </summary>
    public override void InitBeginActorsHPAndMP()
    {
        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            tempActor.TarnsformPropertyAndSetHPAndMP(1, 0);
        }

        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            if (tempActor.IsActorType(ActorType.Monster))
            {
                var maxhp = 0;
                // Scans every defender entry without stopping. With duplicate PlayerIDs the last
                // match wins; with no match, HP is set to 0.
                foreach (var i in m_battleReport.PlayerInfoDatas.DefenderList)
                {
                    if (tempActor.ServerID == i.PlayerID)
                    {
                        maxhp = (int)i.PlayerHP;
                    }
                }
                tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.MaxHP, maxhp);
                tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.CurrentHP, maxhp);
            }
        }
    }

}
