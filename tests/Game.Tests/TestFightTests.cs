using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The test-fight mode as the Player starts it (--test-fight): the TestFight scene with its launcher, the fight its
/// Start button runs, its music buttons, and the skill editor ActorEditorMgr driven from Lua.
/// </summary>
public class TestFightTests : IDisposable
{
    /// <summary>What the audio toolkit plays, frame by frame.</summary>
    class Listener : MonoBehaviour
    {
        public readonly List<string> heard = new List<string>();

        void Update()
        {
            heard.Add(string.Join(",", Array.ConvertAll(AudioController.GetPlayingAudioObjects(), a => a.audioID)));
        }
    }

    Listener m_listener;

    /// <summary>
    /// The Player started in test-fight mode as the editor runs it, for some frames: its Tap= taps Start, then both
    /// EnableMusic buttons, and Lua answers the fight's ready call and hears its end (ended), as the game's Lua does.
    /// </summary>
    LuaState StartTestFight(int frames)
    {
        EngineLoop.Reset();
        FightManager._clientInstance = null;
        // A fresh player's statics: the hero battle type (the legion tests leave theirs; Start1, unlike FightAccess,
        // sets none), and no scene test until the launcher has started the game logic.
        GlobalValue.BattleType = GameEnum.BattleType.HeroBattle;
        GlobalValue.IsSceneTest = false;
        Action<Scene, LoadSceneMode> loaded = (scene, mode) =>
        {
            AppEngine.Instance.GetLuaState().doString(@"
                function CallPVEend(win, stars) ended = win end
                local fsm = FightSceneManager.GetInstance()
                fsm.m_callBack = function() fsm:LuaReadToStart() end");
            m_listener = new GameObject("listener").AddComponent<Listener>();
        };
        SceneManager.sceneLoaded += loaded;
        try
        {
            Assert.Equal(0, Program.Main(new[] { "--editor", "--test-fight", "--frames", frames.ToString() }));
        }
        finally
        {
            SceneManager.sceneLoaded -= loaded;
        }
        return AppEngine.Instance.GetLuaState();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    [Fact]
    public void ThePlayerTapsStartToRunTheFightToItsEndAndTheMusicButtonsPlayAndStopTheMusic()
    {
        LuaState lua = StartTestFight(1000);

        Assert.Equal(true, lua["ended"]);
        Assert.Equal(FightSceneManager.FightResult.Win, FightSceneManager.GetInstance().GetFightResult());
        // The music plays from the first button's tap, and the second stops it.
        int played = m_listener.heard.FindIndex(h => h.Contains("FightBGM=-1"));
        int stopped = m_listener.heard.FindLastIndex(h => h.Contains("FightBGM=-1")) + 1;
        Assert.InRange(played, 1, stopped - 1);
        Assert.InRange(stopped, played + 1, m_listener.heard.Count - 1);
    }

    [Fact]
    public void TheSkillEditorCastsAChosenSkillOnTheDummyAndQuits()
    {
        LuaState lua = StartTestFight(1000);
        Assert.NotNull(lua["ended"]);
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
