using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SLua;
using tutorial;
using UnityEngine;
using Xunit;

/// <summary>
/// Hero battles as the game's Lua scripts run them in the battle scene: FightSceneManager.FightAccess (a PvE level of
/// the shipped tables, drawn, frame by frame, with its recount) and ServerSimulationAccess (a server's report computed
/// headless by ClientHandler, then handed to the replay); the PvE heroes and the report come from the server stand-in.
/// </summary>
public class HeroBattleTests : IDisposable
{
    readonly LuaState m_lua = OpenBattleScene();

    /// <summary>
    /// The game started in editor mode, a fresh fight manager, and the battle scene loaded by name from Lua.
    /// </summary>
    internal static LuaState OpenBattleScene()
    {
        return OpenScene("BattleScene", true);
    }

    /// <summary>
    /// The game started in editor mode (with a fresh fight manager when asked), and a scene loaded by name from Lua.
    /// </summary>
    internal static LuaState OpenScene(string scene, bool newFightManager = false)
    {
        EngineLoop.Reset();
        string playerDir = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PlayerDir").Value;
        Application.dataPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(playerDir, "..", "Assets"));
        Application.platform = RuntimePlatform.LinuxEditor;
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();
        AppEngine.Instance.StartGameLogic();
        if (newFightManager)
        {
            FightManager._clientInstance = null;
        }
        Scenes.Add();
        LuaState lua = AppEngine.Instance.GetLuaState();
        lua.doString("SceneLoader.LuaInstance():SyncLoadScene('" + scene + "', nil)");
        EngineLoop.Frame();
        return lua;
    }

    /// <summary>The swordsman and the archer at level 10 with their three skills (the server's ids).</summary>
    internal static IEnumerable<HeroPropertyCD> Heroes()
    {
        foreach (var (hero, skills) in new[] { (101001000, 11000u), (101003000, 13000u) })
        {
            HeroPropertyCD role = new HeroPropertyCD { Object = hero, lv = 10, star = 1 };
            for (uint skill = 1; skill <= 3; skill++)
            {
                role.SkillList.Add(new SkillInfo { SkillId = skills + skill, SkillLv = 1 });
            }
            yield return role;
        }
    }

    /// <summary>The server's report of a PvP battle of the two heroes a side, seeded by its id.</summary>
    internal static void ServerReport(int seed)
    {
        BattleReportNew report = new BattleReportNew { PlayerInfoDatas = new PlayerInfoList { RolesInfo = new CSFightPVP() } };
        report.PlayerInfoDatas.RolesInfo.AtkList.AddRange(Heroes());
        report.PlayerInfoDatas.RolesInfo.DefList.AddRange(Heroes());
        NetCenter.m_battleReport = new SCBattleReport { BattleReportID = seed, Report = report };
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    [Fact]
    public void APveLevelIsFoughtFrameByFrameToItsEndAndTheRecountSumsEachHit()
    {
        // The heroes (the swordsman and the archer at level 10) come from the server.
        NetworkTests.HandOn(m_lua, "pve_heroes.pb", "SetPVEHeroInfo");
        m_lua.doString(@"
            function CallPVEend(win, stars) ended = { win, stars } end
            local fsm = FightSceneManager.GetInstance()
            fsm.LevelID = 1
            fsm.m_isEnableRecount = true
            fsm.m_callBack = function() fsm:LuaReadToStart() end
            fsm:FightAccess()");
        FightSceneManager fsm = FightSceneManager.GetInstance();
        for (int frame = 0; frame < 3000 && m_lua["ended"] == null; frame++)
        {
            EngineLoop.Frame();
        }

        // Both waves of level 1 won, no hero lost.
        Assert.Equal(new object[] { true, 3.0 }, new[] { ((LuaTable)m_lua["ended"])[1], ((LuaTable)m_lua["ended"])[2] });
        Assert.Equal(FightSceneManager.FightResult.Win, fsm.GetFightResult());
        Assert.Equal(1, fsm.GetFightProgress());

        // What the heroes dealt, skill by skill, is what the three monsters took, and each monster took at least its HP.
        List<FightSceneManager.RecountData> heroes = fsm.GetRecountDic().Values.Where(r => r.IsAttacker).ToList();
        List<FightSceneManager.RecountData> monsters = fsm.GetRecountDic().Values.Where(r => !r.IsAttacker).ToList();
        Assert.Equal(new[] { "Archer", "Swordsman" }, heroes.Select(r => r.Name).OrderBy(n => n));
        Assert.Equal(3, monsters.Count(r => r.GetTypeSumData(SkillEnum.DamageType.GetHurt) >= GameDataManager.GetInstance().GetMonsterDataByID(r.ID).hP));
        Assert.Equal(heroes.Sum(r => r.GetTypeSumData(SkillEnum.DamageType.Hurt)), monsters.Sum(r => r.GetTypeSumData(SkillEnum.DamageType.GetHurt)));
        foreach (FightSceneManager.RecountData hero in heroes)
        {
            HeroData data = GameDataManager.GetInstance().GetHeroDataByID(hero.ID);
            int[] skills = { data.Skill0, data.Skill1, data.Skill2, GameDataManager.GetInstance().GetSkillDataByID(data.Skill2).NextSkill };
            var dealt = hero.dataDic.Values.Where(d => d.DamageType == (int)SkillEnum.DamageType.Hurt).ToList();
            Assert.NotEmpty(dealt);
            Assert.All(dealt, d => Assert.Contains(d.SkillId, skills));
            // A skill's record counts its hits and keeps the largest: no more than the sum, no less than the mean.
            Assert.All(dealt, d => Assert.InRange(d.HighestData, d.data / d.CastTime, d.data));
        }
    }

    [Fact]
    public void ALevelIdWithoutARowStartsNoFightAndTheSceneThenFightsAKnownLevel()
    {
        NetCenter.PVEHeroInfoCD = new CSFightPVE();
        NetCenter.PVEHeroInfoCD.AtkList.AddRange(Heroes());
        m_lua.doString(@"
            function CallPVEend(win, stars) ended = win end
            local fsm = FightSceneManager.GetInstance()
            fsm.LevelID = 999
            fsm.m_callBack = function() fsm:LuaReadToStart() end
            local ok, err = pcall(fsm.FightAccess, fsm)
            failed = err");
        FightSceneManager fsm = FightSceneManager.GetInstance();
        Assert.Null(m_lua["failed"]);
        Assert.False(fsm.IsFight());
        Assert.Empty(fsm.GetAttackerList());

        m_lua.doString("local fsm = FightSceneManager.GetInstance() fsm.LevelID = 1 fsm:FightAccess()");
        for (int frame = 0; frame < 3000 && m_lua["ended"] == null; frame++)
        {
            EngineLoop.Frame();
        }
        Assert.Equal(true, m_lua["ended"]);
    }

    [Fact]
    public void TheBattleSceneLoadedAgainAsAReplayEndsFightsItsLevelToTheEnd()
    {
        List<string> faults = new List<string>();
        Application.LogCallback log = (text, trace, type) => { if (type == LogType.Exception) faults.Add(text); };
        Application.logMessageReceived += log;
        NetworkTests.HandOn(m_lua, "pvp_report.pb", "SetBattleReport");
        m_lua["handedOn"] = null;
        NetworkTests.HandOn(m_lua, "pve_heroes.pb", "SetPVEHeroInfo");
        // The replay's end loads the scene again at once, while a fallen hero of the replay still waits to be removed.
        m_lua.doString(@"
            fights = 0
            function CallPVEend(win) fights = fights + 1 won = win
                if fights == 1 then SceneLoader.LuaInstance():SyncLoadScene('BattleScene', pve) end
            end
            CallPVPend = CallPVEend
            function pve()
                local fsm = FightSceneManager.GetInstance()
                fsm.LevelID = 1
                fsm.m_callBack = function() fsm:LuaReadToStart() end
                fsm:FightAccess()
            end
            local fsm = FightSceneManager.GetInstance()
            fsm.m_callBack = function() fsm:LuaReadToStart() end
            fsm:ServerSimulationAccess()");
        for (int frame = 0; frame < 6000 && (double)m_lua["fights"] < 2; frame++)
        {
            EngineLoop.Frame();
        }
        Application.logMessageReceived -= log;

        // Both waves of level 1 got their health bars and were won.
        Assert.Equal(2.0, m_lua["fights"]);
        Assert.Equal(true, m_lua["won"]);
        Assert.Empty(faults);
    }

    [Fact]
    public void TheServerSimulationComputesTheReportHeadlessAndTheSameSeedGivesItAgain()
    {
        // The server's report 7 of the two heroes a side comes from the server.
        NetworkTests.HandOn(m_lua, "pvp_report.pb", "SetBattleReport");
        m_lua.doString("FightSceneManager.GetInstance():ServerSimulationAccess()");
        FightSceneManager fsm = FightSceneManager.GetInstance();
        BattleReportNew report = fsm.m_simulatedReport;

        // The frames of fixed 0.033 s steps that have events, in order, with the casts, their results and the deaths.
        Assert.Equal(report.FrameReportDatas.Select(f => f.FrameCount).OrderBy(f => f), report.FrameReportDatas.Select(f => f.FrameCount));
        Assert.Equal(report.FrameReportDatas.Count, report.FrameReportDatas.Select(f => f.FrameCount).Distinct().Count());
        Assert.Contains(report.FrameReportDatas, f => f.SkillReleaseInfoList.Count > 0);
        Assert.Contains(report.FrameReportDatas, f => f.SkillResultInfoList.Any(r => r.SkillResults.Any(h => h.HpChange < 0)));
        Assert.Equal(3, report.FrameReportDatas.Sum(f => f.DieInfoList.Count));
        // Handed to the replay (ClientHandler starts it), which keys its actors by the report's players.
        Assert.IsType<PKFightController>(fsm.FightController);
        Assert.NotNull(FightVideoPlayManager.GetInstance().GetVideoPlayActorByServerID(4));

        m_lua.doString("FightSceneManager.GetInstance():ServerSimulationAccess()");
        Assert.NotSame(report, fsm.m_simulatedReport);
        Assert.Equal(Serilizer.Serialize(report), Serilizer.Serialize(fsm.m_simulatedReport));
    }

    [Fact]
    public void AComboStageStartedAfterTheLastEnemyFellLetsTheServerBattleEndAndReplay()
    {
        // Two strong heroes against one weak swordsman, who falls while the strong swordsman's combo runs its first stage.
        BattleReportNew report = new BattleReportNew { PlayerInfoDatas = new PlayerInfoList { RolesInfo = new CSFightPVP() } };
        foreach (HeroPropertyCD hero in Heroes())
        {
            hero.lv = 40;
            hero.layer = hero.star = 3;
            report.PlayerInfoDatas.RolesInfo.AtkList.Add(hero);
        }
        HeroPropertyCD weak = Heroes().First();
        weak.lv = weak.layer = 1;
        report.PlayerInfoDatas.RolesInfo.DefList.Add(weak);
        NetCenter.m_battleReport = new SCBattleReport { BattleReportID = 1, Report = report };
        m_lua.doString(@"
            function CallPVPend(win) won = win end
            local fsm = FightSceneManager.GetInstance()
            fsm.isPve = false
            fsm.m_callBack = function() fsm:LuaReadToStart() end
            fsm:ServerSimulationAccess()");
        for (int frame = 0; frame < 3000 && m_lua["won"] == null; frame++)
        {
            EngineLoop.Frame();
        }

        Assert.Equal(1, FightSceneManager.GetInstance().m_simulatedReport.FrameReportDatas.Sum(f => f.DieInfoList.Count));
        Assert.Equal(true, m_lua["won"]);
    }
}
