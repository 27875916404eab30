using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SLua;
using tutorial;
using UnityEngine;
using Xunit;

/// <summary>
/// A hero battle's report replayed frame by frame as FightSceneManager starts it (VideoFightAccess, PlayVideo): the
/// FightVideoPlayManager plays each recorded frame on the replay's VideoPlayActors.
/// </summary>
public class ReplayTests : IDisposable
{
    class Receiver : IEventReceiver
    {
        public Action<GameEvent> OnEventDo;

        public void OnEvent(GameEvent e)
        {
            OnEventDo(e);
        }
    }

    readonly LuaState m_lua = HeroBattleTests.OpenBattleScene();
    readonly FightSceneManager m_fsm = FightSceneManager.GetInstance();
    List<ActorBase> m_simulated;

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    /// <summary>
    /// Computes the server's battle of seed 9 (the defenders win, two keep a buff) from Lua, keeping its actors.
    /// </summary>
    void Simulate(string lua)
    {
        HeroBattleTests.ServerReport(9);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(new Receiver
        {
            OnEventDo = e => m_simulated = m_simulated ?? m_fsm.GetAttackerList().Concat(m_fsm.GetDefenderList()).ToList()
        }, 20009);
        m_lua.doString("local fsm = FightSceneManager.GetInstance() " + lua + " fsm:ServerSimulationAccess()");
    }

    /// <summary>Each actor's id, HP, death and buffs.</summary>
    static List<string> States(IEnumerable<ActorBase> actors)
    {
        return actors.OrderBy(a => a.ServerID).Select(a => a.ServerID + ":" + a.GetActorProperty().GetCurrentHP() + ":" + a.IsDead() + ":"
            + string.Join(",", a.GetBuffContainer().GetBuffList().Select(b => b.GetBuffData().ID).OrderBy(id => id))).ToList();
    }

    bool IsPlaying()
    {
        return (bool)typeof(FightVideoPlayManager).GetField("m_isPlaying", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(FightVideoPlayManager.GetInstance());
    }

    /// <summary>Runs frames until the replay has played its last frame and the fight has ended.</summary>
    void PlayToTheEnd()
    {
        for (int frame = 0; frame < 3000 && (frame < 100 || IsPlaying() || m_fsm.CurFightState() != FightSceneManager.FightState.End); frame++)
        {
            EngineLoop.Frame();
        }
    }

    [Fact]
    public void ARecordedBattleReplaysToWhatTheSimulationEndedWith()
    {
        Simulate("fsm.m_callBack = function() fsm:LuaReadToStart() end");
        List<string> simulated = States(m_simulated);
        Assert.Contains(simulated, s => !s.EndsWith(":"));
        Assert.Empty(m_fsm.GetAttackerList().Intersect(m_simulated));

        PlayToTheEnd();

        Assert.False(IsPlaying());
        Assert.All(m_fsm.GetAttackerList().Concat(m_fsm.GetDefenderList()), a => Assert.IsType<VideoPlayActor>(a));
        Assert.Equal(simulated, States(m_fsm.GetAttackerList().Concat(m_fsm.GetDefenderList())));
        Assert.Equal(FightSceneManager.FightResult.Lost, m_fsm.GetFightResult());
    }

    [Fact]
    public void EntriesOfAnIdNoActorHasArePassedOver()
    {
        // The replay waits for Lua's start; the report gets entries of player 99 before it is played again.
        Simulate("");
        foreach (FrameReportData frame in m_fsm.m_simulatedReport.FrameReportDatas)
        {
            frame.SkillReleaseInfoList.Add(new SkillReleaseInfo { PlayerUID = 99, SkillID = 101001100, SkillUniqueID = 999 });
            frame.SkillResultInfoList.ForEach(r => r.SkillResults.Add(new OneSkillResultInfo { AttackedPlayerUID = 99, HpChange = -50 }));
            frame.AngryInfoList.Add(new AngryInfo { TarPlayerUID = 99, AngryChangeValue = 100 });
            frame.BufferReleaseInfoList.Add(new BufferReleaseInfo { PlayerUID = 1, TarPlayerUID = 99, BufferID = 400001 });
            frame.DieInfoList.Add(new DieInfo { DiePlayerUID = 99 });
        }
        m_lua.doString("local fsm = FightSceneManager.GetInstance() fsm.m_callBack = function() fsm:LuaReadToStart() end fsm:InitStuff() fsm:VideoFightAccess()");

        PlayToTheEnd();

        Assert.False(IsPlaying());
        Assert.Null(FightVideoPlayManager.GetInstance().GetVideoPlayActorByServerID(99));
        Assert.Equal(States(m_simulated), States(m_fsm.GetAttackerList().Concat(m_fsm.GetDefenderList())));
    }
}
