using System;
using System.Collections.Generic;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Legion battles: calculated headless from a battle report, then replayed frame by frame in the LordFight scene,
/// as the game's Lua scripts start them; and the rules the formations, the city wall and its traps fight by.
/// </summary>
public class LegionTests : IDisposable
{
    readonly LuaState m_lua;
    readonly string m_dataPath = Application.dataPath;
    readonly RuntimePlatform m_platform = Application.platform;
    readonly GameEnum.ReportCalulate m_reportType = GlobalValue.ReportType;
    // The opening battle's troops as the table gives them (the tables are read once, and some tests change the rows).
    readonly (int, int)[] m_openBattle;

    public LegionTests()
    {
        m_lua = HeroBattleTests.OpenScene("LordFight");
        // The replay manager is a static singleton: it joined the updators of the player it was first made in.
        UpdatorManager.GetInstance().AddUpdator(VideoLordManager.GetInstance());
        m_lua.doString("GameDataManager.GetInstance():Initialize()");
        m_openBattle = GameDataManager.GetInstance().GetOpenBattleFightData().Select(r => (r.Data2, r.Data3)).ToArray();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.dataPath = m_dataPath;
        Application.platform = m_platform;
        GlobalValue.ReportType = m_reportType;
        List<OpenBattleFightData> rows = GameDataManager.GetInstance().GetOpenBattleFightData();
        for (int i = 0; i < rows.Count; i++) (rows[i].Data2, rows[i].Data3) = m_openBattle[i];
    }

    /// <summary>A legion fight being calculated in the LordFight scene, as StartSimulation sets it up, before its formations.</summary>
    static FightManager Calculating()
    {
        SceneManager.LoadScene("LordFight");
        EngineLoop.Frame();
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        new ClientHandler().InitLegionBattle();
        FightLordSceneManager.GetInstance().m_battleReport = new tutorial.BattleReportNew { PlayerInfoDatas = new tutorial.PlayerInfoList() };
        return FightManager.GetInstance();
    }

    static T Formation<T>(T formation, int count) where T : FormationBase
    {
        formation.InitFormationTotalPropertyAndPreformance(new List<ArmyController.ArmyData> { new ArmyController.ArmyData(formation.GetData().ID, count) }, null);
        formation.Manager.LordFightSceneMgr.GetSideInfo(formation.GetIsAttacker()).AddFormation(formation);
        return formation;
    }

    static FormationData Arms(int id)
    {
        return GameDataManager.GetInstance().GetFormationDataById(id);
    }

    [Fact]
    public void TheOpeningLegionBattleIsCalculatedThenReplayedFrameByFrameToTheSameEnd()
    {
        m_lua.doString(@"SceneLoader.LuaInstance():SyncLoadScene('LordFight', function()
            local mgr = FightLordSceneManager.GetInstance()
            mgr.m_isOpenBattle = true
            function CallLordFightEnd() ended = mgr.LuaGetCurrentResult end
            mgr:StartSimulationOpenBattle(function() replayReady = true end)
            lost = { mgr.AttackerLost, mgr.DefenderLost } -- as the calculation ended
            mgr:FightStart()
        end)");
        EngineLoop.RunFrames(2);
        Assert.Equal(true, m_lua["replayReady"]);
        FightLordSceneManager mgr = FightLordSceneManager.GetInstance();
        LordSideInfo attacker = mgr.GetSideInfo(true), defender = mgr.GetSideInfo(false);
        CityWall wall = defender.GetWall();
        float wallHP = wall.GetFormationProperty().MaxHP;
        Assert.Equal(4, defender.GetFormationList().Count(f => f.GetFormationServices == FormationBase.FormationServices.Trap));
        Assert.Equal(200, attacker.Moral);

        bool sawFighting = false;
        for (int i = 0; i < 1000 && !mgr.m_isEndFight; i++)
        {
            EngineLoop.Frame();
            float hp = wall.GetFormationProperty().GetCurrentHP();
            Assert.True(hp <= wallHP);
            sawFighting |= hp > 0 && hp < wallHP && attacker.Moral < attacker.MaxMoral && defender.TotalPawnsNum < defender.TotalPawnsNumMax;
            wallHP = hp;
        }
        EngineLoop.RunFrames(2);

        // The attackers broke the wall and its traps, then lost their morale (and half their soldiers) to the troops
        // behind it. The replay ends with the losses the calculation gave.
        Assert.True(sawFighting);
        Assert.Equal((double)FightSceneManager.FightResult.Lost, m_lua["ended"]);
        Assert.Equal(FightSceneManager.FightState.End, mgr.CurrentState);
        Assert.Equal(FightSceneManager.FightResult.Lost, mgr.FightResult);
        Assert.True(wall.isDead());
        Assert.True(defender.GetFormationList().Where(f => f.GetFormationServices == FormationBase.FormationServices.Trap).All(f => f.IsDead()));
        Assert.Equal(0, attacker.Moral);
        LuaTable lost = (LuaTable)m_lua["lost"];
        Assert.Equal(new object[] { 100.0, 33.0 }, new[] { lost[1], lost[2] });
        Assert.Equal(new[] { 100, 33 }, new[] { mgr.LuaGetTroopsLost(true), mgr.LuaGetTroopsLost(false) });
    }

    [Fact]
    public void ASecondOpeningBattleRunsAfterOneWhoseHeroLedNoFormation()
    {
        List<string> faults = new List<string>();
        Application.LogCallback log = (text, trace, type) => { if (type == LogType.Error || type == LogType.Exception) faults.Add(text); };
        Application.logMessageReceived += log;
        // In the first battle the attackers are all archers: their swordsman hero leads no formation and looks on.
        List<OpenBattleFightData> rows = GameDataManager.GetInstance().GetOpenBattleFightData();
        rows[0].Data2 = 600002;
        m_lua.doString(@"battles = 0
            function CallLordFightEnd() battles = battles + 1 end
            function battle()
                local mgr = FightLordSceneManager.GetInstance()
                mgr.m_isOpenBattle = true
                mgr:StartSimulationOpenBattle()
                lost = { mgr.AttackerLost, mgr.DefenderLost }
                mgr:FightStart()
            end
            SceneLoader.LuaInstance():SyncLoadScene('LordFight', battle)");
        EngineLoop.RunFrames(2);
        FightLordSceneManager mgr = FightLordSceneManager.GetInstance();
        Assert.Single(mgr.m_attackerUnBattledHero);
        for (int i = 0; i < 2000 && (double)m_lua["battles"] < 1; i++) EngineLoop.Frame();

        // The second, begun when the first has ended: the sword troops again, other counts.
        rows[0].Data2 = 600001;
        rows[0].Data3 = 300;
        rows[1].Data3 = 50;
        m_lua.doString("battle()");
        for (int i = 0; i < 2000 && (double)m_lua["battles"] < 2; i++) EngineLoop.Frame();
        EngineLoop.RunFrames(300);
        Application.logMessageReceived -= log;

        // The defenders were routed; the replay ended with the calculated losses, and the winners' step forward ran no
        // move of the replay after it.
        Assert.Equal(2.0, m_lua["battles"]);
        Assert.Equal(FightSceneManager.FightResult.Win, mgr.FightResult);
        LuaTable lost = (LuaTable)m_lua["lost"];
        Assert.Equal(new object[] { 68.0, 88.0 }, new[] { lost[1], lost[2] });
        Assert.Equal(new[] { 68, 88 }, new[] { mgr.LuaGetTroopsLost(true), mgr.LuaGetTroopsLost(false) });
        Assert.Empty(faults);
    }

    [Fact]
    public void ARowOfATroopTheArmsTableLacksIsLeftOutAndTheBattleRuns()
    {
        GameDataManager.GetInstance().GetOpenBattleFightData()[0].Data2 = 600099;
        m_lua.doString(@"SceneLoader.LuaInstance():SyncLoadScene('LordFight', function()
            local mgr = FightLordSceneManager.GetInstance()
            mgr.m_isOpenBattle = true
            function CallLordFightEnd() ended = mgr.LuaGetCurrentResult end
            mgr:StartSimulationOpenBattle()
            lost = mgr.AttackerLost
            mgr:FightStart()
        end)");
        EngineLoop.RunFrames(2);
        FightLordSceneManager mgr = FightLordSceneManager.GetInstance();
        // The attackers are their hundred archers alone.
        Assert.All(mgr.GetAttackerList(), f => Assert.Equal(600002, f.GetData().ID));
        Assert.Equal(100, mgr.GetAttackerList().SelectMany(f => f.m_armsData).Sum(a => a.ArmyCount));
        for (int i = 0; i < 2000 && m_lua["ended"] == null; i++) EngineLoop.Frame();
        Assert.NotNull(m_lua["ended"]);
        Assert.Equal((double)mgr.LuaGetTroopsLost(true), m_lua["lost"]);
    }

    [Fact]
    public void AServersBattleReportIsCalculatedHeadlessIntoAReplayableReport()
    {
        SceneManager.LoadScene("LordFight");
        EngineLoop.Frame();

        // The report comes to the scripts from the server: 60 infantry and 40 cavalry led by hero 101001000 against 8
        // archers and 4 traps.
        NetworkTests.HandOn(m_lua, "legion_report.pb", "SetBattleReport");
        m_lua.doString("FightLordSceneManager.GetInstance():StartSimulation(NetCenter.m_battleReport)");

        FightLordSceneManager mgr = FightLordSceneManager.GetInstance();
        tutorial.BattleReportNew recorded = mgr.m_simulatedReport;
        Assert.Equal(FightSceneManager.FightResult.Win, mgr.FightResult);
        Assert.Equal(16, mgr.AttackerLost);
        Assert.Equal(12, mgr.DefenderLost);
        // The defenders' archers and traps lost their troops and the defender was routed with its wall standing. The
        // report holds four formations each of infantry (the first led by the hero) and cavalry; the wall's four sections,
        // the archers on it, the traps, then the wall itself, whose hits are recorded under its own id.
        Assert.Equal(8, recorded.PlayerInfoDatas.AttackerList.Count);
        Assert.Equal(101001000u, recorded.PlayerInfoDatas.AttackerList[0].PlayerSummoned);
        Assert.Equal(new uint[] { 131029000, 131029000, 131029000, 131029000, 600002, 600002, 600002, 600002, 86004, 86004, 86004, 86004, 99 },
            recorded.PlayerInfoDatas.DefenderList.Select(p => p.PlayerTempleID));
        uint wallID = recorded.PlayerInfoDatas.DefenderList.Last().PlayerID;
        Assert.Contains(recorded.FrameReportDatas, f => f.SkillResultInfoList.Any(r => r.SkillResults.Any(hit => hit.AttackedPlayerUID == wallID && hit.HpChange < 0)));
    }

    [Fact]
    public void LordCalculaterGivesTheBlowOfOneFormationOnAnother()
    {
        FightManager manager = Calculating();
        FormationBase infantry = Formation(new FormationBase(manager, Arms(600001), true), 25);
        FormationBase cavalry = Formation(new FormationBase(manager, Arms(600003), false), 30);
        FormationSkillData skill = GameDataManager.GetInstance().GetFormationSkillDataById(510001);

        // Infantry (ATK 250, DEF 50) are strong against cavalry (ATK 330, DEF 60): their attack counts twice.
        Assert.Equal(2f, LordCalculater.IsMeKickingLiZhengZhisASS(infantry.GetData(), cavalry.GetData()));
        Assert.Equal(1f, LordCalculater.IsMeKickingLiZhengZhisASS(cavalry.GetData(), infantry.GetData()));
        Assert.Equal(446f, LordCalculater.CalculateBlood(infantry, cavalry, skill));
        Assert.Equal(286f, LordCalculater.CalculateBlood(cavalry, infantry, skill));
    }

    [Fact]
    public void EachSoldierLostCostsTwoMoraleUntilTheSideIsRouted()
    {
        FightManager manager = Calculating();
        LordSideInfo side = manager.LordFightSceneMgr.GetSideInfo(true);
        FormationBase infantry = Formation(new FormationBase(manager, Arms(600001), true), 25);
        FormationBase archers = Formation(new FormationBase(manager, Arms(600002), true), 10);

        infantry.ChangeHp(-250, false);
        Assert.Equal(new[] { 29f, 32f }, new[] { side.Moral, side.TotalPawnsNum });
        archers.ChangeHp(-100000, false);
        Assert.True(archers.IsDead());
        Assert.Equal(new[] { 9f, 22f }, new[] { side.Moral, side.TotalPawnsNum });
        Assert.False(side.IsNoMoral());
        infantry.ChangeHp(-500, false);
        Assert.Equal(new[] { 0f, 17f }, new[] { side.Moral, side.TotalPawnsNum });
        Assert.True(side.IsNoMoral());
        Assert.False(side.AllDead());

        // A formation of infantry and cavalry loses infantry; its attack and defence are those of all the soldiers left.
        FormationBase mixed = new FormationBase(manager, Arms(600001), false);
        mixed.InitFormationTotalPropertyAndPreformance(new List<ArmyController.ArmyData> { new ArmyController.ArmyData(600001, 10), new ArmyController.ArmyData(600003, 10) }, null);
        mixed.ChangeHp(-250, false);
        Assert.Equal(new[] { 10f * 7 + 11 * 10, 2f * 7 + 2 * 10 }, new[] { mixed.GetFormationProperty().ATK, mixed.GetFormationProperty().DEF });
    }

    [Fact]
    public void AHeroStrikesTheEnemyHeroOnceItsSoldiersAreGoneAndPlaysItsSkillWithNoEnemyInSight()
    {
        SceneManager.LoadScene("LordFight");
        EngineLoop.Frame();
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnFight;
        GlobalValue.BattleType = GameEnum.BattleType.LordBattle;
        new ClientHandler().InitLegionBattle();
        HeroData hero = GameDataManager.GetInstance().GetHeroDataByID(101001000);
        // Its strike shows a hit effect 300 thousandths of a second after the blow.
        FormationSkillData strike = GameDataManager.GetInstance().GetFormationSkillDataById(hero.LSkill0);
        (strike.HitEffect, strike.HitEffectDelay) = (new[] { 910000002 }, new[] { 300f });
        FormationBase ours = new FormationBase(FightManager.GetInstance(), Arms(600001), true);
        ours.InitFormationTotalPropertyAndPreformance(new List<ArmyController.ArmyData> { new ArmyController.ArmyData(600001, 2) }, hero);
        FormationBase theirs = new FormationBase(FightManager.GetInstance(), Arms(600001), false);
        theirs.InitFormationTotalPropertyAndPreformance(new List<ArmyController.ArmyData> { new ArmyController.ArmyData(600001, 2) }, hero);
        theirs.GetController().Pawns.ForEach(p => p.SetState(PawnBase.PawnState.Dead));

        ours.GetController().BattleWith(theirs);

        // Its soldiers are gone; our hero (in reach) strikes its hero.
        Assert.True(ours.GetController().GetHero().isPlayingSkill());

        for (int i = 0; i < 10; i++) ours.GetController().UpdateByTime(0.1f);
        (strike.HitEffect, strike.HitEffectDelay) = (null, null);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Effect>(), e => e.name.StartsWith("effect_hit"));

        // Their hero, with no enemy in its formation's sight, plays its skill with no target, keeping its aim.
        PawnBase theirHero = theirs.GetController().GetHero();
        theirHero.UseSkill();
        Assert.True(theirHero.isPlayingSkill());
    }

    [Fact]
    public void AHitOnTheWallIsHalvedWithItsLivingTrapsWhichFallWithIt()
    {
        FightManager manager = Calculating();
        LordSideInfo defender = manager.LordFightSceneMgr.GetSideInfo(false);
        CityWall wall = new CityWall();
        wall.Init(manager);
        wall.SetData(Arms(131029000));
        defender.AddWall(wall);
        CityTrap[] traps = { Formation(new CityTrap(manager, Arms(86004), 0), 2), Formation(new CityTrap(manager, Arms(86004), 1), 2) };

        wall.ChangeHP(-300);
        Assert.Equal(4850, wall.GetFormationProperty().GetCurrentHP());
        Assert.All(traps, trap => Assert.Equal(45, trap.GetFormationProperty().GetCurrentHP()));
        Assert.Equal(2, defender.TotalPawnsNum);
        wall.ChangeHP(-10000);
        Assert.True(wall.isDead());
        Assert.All(traps, trap => Assert.True(trap.IsDead()));
        Assert.Equal(0, defender.TotalPawnsNum);
        // Traps bring no morale: a side of a wall and traps falls when all is dead, it is never routed.
        Assert.True(defender.AllDead());
        Assert.False(defender.IsNoMoral());
    }
}
