using System;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// The test-fight mode as the Player starts it (--test-fight): the TestFight scene with its launcher, the fight its
/// Start button runs, and the skill editor ActorEditorMgr driven from Lua.
/// </summary>
public class TestFightTests : IDisposable
{
    /// <summary>The Player started in test-fight mode as the editor runs it, for some frames.</summary>
    static LuaState StartTestFight(int frames)
    {
        EngineLoop.Reset();
        FightManager._clientInstance = null;
        // A fresh player's battle type (the legion tests leave theirs; Start1, unlike FightAccess, sets none).
        GlobalValue.BattleType = GameEnum.BattleType.HeroBattle;
        Assert.Equal(0, Program.Main(new[] { "--editor", "--test-fight", "--frames", frames.ToString() }));
        return AppEngine.Instance.GetLuaState();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    [Fact]
    public void TheSkillEditorCastsAChosenSkillOnTheDummyAndQuits()
    {
        LuaState lua = StartTestFight(5);
        lua.doString(@"
            function CallPVEend(win, stars) ended = win end
            local fsm = FightSceneManager.GetInstance()
            fsm.m_callBack = function() fsm:LuaReadToStart() end
            fsm:Start1()");
        for (int frame = 0; frame < 3000 && lua["ended"] == null; frame++)
        {
            EngineLoop.Frame();
        }
        lua.doString(@"
            editor = UnityEngine.GameObject.Find('ActorEditorMgr'):GetComponent('ActorEditorMgr')
            editor:ReInitResources()
            editor:ReInitActors()");
        ActorEditorMgr editor = (ActorEditorMgr)lua["editor"];
        for (int frame = 0; frame < 40; frame++)
        {
            EngineLoop.Frame();
        }
        float hp = editor.TargetActor.GetActorProperty().GetCurrentHP();

        // The swordsman's first skill, cast on the dummy (the monster 20001000) with nobody else on his side.
        lua.doString("editor:CreateHero(101001000) editor:CheckSkill(1) editor:UseSkill()");
        Assert.Equal(101001100, editor.SkillData.ID);
        Assert.Equal(new[] { editor.EditActor }, FightSceneManager.GetInstance().GetSideInfo(true).GetActorList());
        for (int frame = 0; frame < 60; frame++)
        {
            EngineLoop.Frame();
        }
        Assert.InRange(editor.TargetActor.GetActorProperty().GetCurrentHP(), 0, hp - 1);

        lua.doString("quit = pcall(editor.QuitEditActor, editor)");
        Assert.Equal(true, lua["quit"]);
        Assert.Null(editor.EditActor);
        Assert.Empty(FightSceneManager.GetInstance().GetSideInfo(true).GetActorList());
    }
}
