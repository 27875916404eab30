/*
 * Runs the battle scene's hero fight from Lua and checks each frame how actors, health bars, HUD
 * texts, effects and the fight HUD buttons follow it. Some tests spawn single views from the
 * resource pool and drive them directly. StartBattle sets the heroes and flags and starts the
 * fight, and RunToEnd advances frames with a per-frame check until the result is known, then
 * requires a win. The constructor clears PlayerPrefs before opening the scene. Dispose clears the
 * hero info and restores the time scale and platform, since the double-speed test changes the time
 * scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The actors' renderers, health bars, HUD texts, effects and the fight HUD in a hero battle of the battle scene, run
/// as the game runs it: the server's hero list, and Lua starting the fight and answering the scene's ready call.
/// </summary>
public class RendererTests : IDisposable
{
    readonly LuaState m_lua;

    public RendererTests()
    {
        PlayerPrefs.DeleteAll();
        m_lua = HeroBattleTests.OpenBattleScene();
    }

    public void Dispose()
    {
        NetCenter.PVEHeroInfoCD = null;
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        EngineLoop.Reset();
    }

    /// <summary>The battle scene's fight on level 1 with the server's two heroes, started from Lua with auto fight and
    /// double speed allowed.</summary>
    FightSceneManager StartBattle()
    {
        // The hero list is filled before the Lua call that starts the fight.
        NetCenter.PVEHeroInfoCD = new tutorial.CSFightPVE();
        NetCenter.PVEHeroInfoCD.AtkList.AddRange(HeroBattleTests.Heroes());
        // m_callBack answers the scene's ready call by calling LuaReadToStart, and FightAccess
        // starts the sequence.
        m_lua.doString(@"local fsm = FightSceneManager.GetInstance() fsm.LevelID = 1
            fsm.isCanAutoFight = true fsm.isCanDoubleSpeed = true
            fsm.m_callBack = function() fsm:LuaReadToStart() end fsm:FightAccess()");
        return FightSceneManager.GetInstance();
    }

    static IEnumerable<ActorBase> Actors(FightSceneManager fsm)
    {
        // Only actors that have a renderer are kept, and the list is built once so each check
        // works on a fixed set for that frame.
        return fsm.GetAttackerList().Concat(fsm.GetDefenderList()).Where(a => a.GetController().GetActorRenderer() != null).ToList();
    }

    /// <summary>Runs frames until the battle has its result, calling check after each.</summary>
    static void RunToEnd(FightSceneManager fsm, Action check)
    {
        // Stops when result info exists or after 3000 frames; a fight that has not ended by then
        // fails the win assertion below.
        for (int i = 0; i < 3000 && fsm.GetFightResultInfo() == null; i++)
        {
            EngineLoop.Frame();
            check();
        }
        Assert.Equal(FightSceneManager.FightResult.Win, fsm.GetFightResult());
    }

    static void Click(string name)
    {
        // Calls the click handler directly with no event data.
        GameObject.Find(name).GetComponent<EventTriggerListener>().OnPointerClick(null);
    }

    [Fact]
    public void EachActorGetsAPooledRendererThatPlaysTheStatesOfTheFight()
    {
        FightSceneManager fsm = StartBattle();
        Dictionary<ActorBase, ActionState> last = new Dictionary<ActorBase, ActionState>();
        HashSet<string> played = new HashSet<string>();
        int settled = 0, shown = 0;
        // A frame counts as settled when an actor's state equals its state on the previous frame,
        // and as shown when the renderer is also playing that state's action. Renderers must sit
        // under the fight actor group and be named hero_<config id> for attackers and monster_ for
        // defenders.
        RunToEnd(fsm, () =>
        {
            foreach (ActorBase a in Actors(fsm))
            {
                ActorRendererBase r = a.GetController().GetActorRenderer();
                Assert.IsType<ActorRendererUnity>(r);
                Assert.Same(fsm.m_fightActorGroup.transform, r.transform.parent);
                Assert.StartsWith(a.IsAttacker() ? "hero_" + a.GetConfigData().GetID() : "monster_", r.name);
                ActionState state = a.GetController().GetCurrentState();
                string action = ActorRendererBase.GetActionName(state);
                if (last.TryGetValue(a, out ActionState before) && before == state)
                {
                    settled++;
                    shown += r.IsAction(action) ? 1 : 0;
                }
                last[a] = state;
                if (r.IsAction(action))
                {
                    played.Add((a.IsAttacker() ? "hero " : "monster ") + action);
                }
            }
        });

        // More than 97% of settled frames must show the action, which leaves room for frames where
        // the animation has not caught up yet.
        Assert.True(shown > settled * 0.97, shown + " of " + settled);
        Assert.Subset(played, new HashSet<string> { "hero Stand", "hero Move", "hero Skill0", "monster Stand", "monster Hurt", "monster Dead" });
        Assert.Contains(played, p => p == "hero Skill1" || p == "hero Skill2");
        // The first wave's monsters went back to the pool and came out again for the second.
        Assert.Equal(new[] { "monster_200001000001" }, fsm.GetDefenderList().Select(a => a.GetController().GetActorRenderer().name));
    }

    [Fact]
    public void DamageAndHealsShowOverTheActorAsHudTextOfTheirKindOnePerPace()
    {
        FightSceneManager fsm = StartBattle();
        Dictionary<HUDText.Entry, float> shownAt = new Dictionary<HUDText.Entry, float>();
        Dictionary<ActorBase, Dictionary<string, List<HUDText.Entry>>> texts = new Dictionary<ActorBase, Dictionary<string, List<HUDText.Entry>>>();
        Dictionary<ActorBase, float> maxHP = new Dictionary<ActorBase, float>();
        // Each HUD entry is stamped with Time.time on the first frame it appears and filed under
        // its actor and the name of its HUDText child. The HUD is matched by its follow target
        // being the actor's m_hud, and Single requires exactly one per actor.
        RunToEnd(fsm, () =>
        {
            foreach (ActorBase a in Actors(fsm))
            {
                maxHP[a] = a.GetActorProperty().MaxHP;
                FightHUDText hud = GameObject.Find("HudText").GetComponentsInChildren<FightHUDText>()
                    .Single(h => h.GetComponent<UIFollowTarget>().target == a.GetController().GetActorRenderer().m_hud);
                if (!texts.ContainsKey(a)) texts[a] = new Dictionary<string, List<HUDText.Entry>>();
                foreach (HUDText kind in hud.GetComponentsInChildren<HUDText>())
                {
                    foreach (HUDText.Entry e in kind.entries.Where(e => !shownAt.ContainsKey(e)))
                    {
                        shownAt[e] = Time.time;
                        if (!texts[a].ContainsKey(kind.name)) texts[a][kind.name] = new List<HUDText.Entry>();
                        texts[a][kind.name].Add(e);
                    }
                }
            }
        });

        // Parses each entry's text as an int and sums over the named kinds the actor has.
        int Sum(ActorBase a, params string[] kinds) => kinds.Where(texts[a].ContainsKey).SelectMany(k => texts[a][k]).Sum(e => int.Parse(e.text));
        foreach (ActorBase a in texts.Keys)
        {
            // What the texts say agrees with what the actor lost: every hurt is shown, heals at most restore it.
            float lost = maxHP[a] - Mathf.Max(a.GetActorProperty().GetCurrentHP(), 0);
            int hurt = Sum(a, "NormalHurt", "CritHurt"), heal = Sum(a, "NormalHeal", "CritHeal");
            Assert.True(hurt >= lost && (a.IsDead() || hurt - heal <= lost), a.GetConfigData().GetID() + ": " + hurt + " - " + heal + " vs " + lost);
            Assert.All(texts[a].GetValueOrDefault("CritHurt", new List<HUDText.Entry>()), e => Assert.True(e.crit));
            Assert.All(texts[a].GetValueOrDefault("NormalHurt", new List<HUDText.Entry>()), e => Assert.False(e.crit));
            foreach (List<HUDText.Entry> kind in texts[a].Values)
            {
                for (int i = 1; i < kind.Count; i++)
                {
                    // One kind waits 0.15 s between texts (counted from the frame the first came in).
                    Assert.True(shownAt[kind[i]] - shownAt[kind[i - 1]] > 0.15f - Time.deltaTime - 1e-4f);
                }
            }
        }
        Assert.All(fsm.GetDefenderList(), m => Assert.True(m.IsDead()));
        // The monsters were hurt (the PvE fight's seed is the clock, so at times every hit on them is a crit).
        Assert.Contains(texts.Keys, a => !a.IsAttacker() && (texts[a].ContainsKey("NormalHurt") || texts[a].ContainsKey("CritHurt")));
    }

    [Fact]
    public void HealthAndShieldBarsFollowEachActorsHitPointsAndShield()
    {
        FightSceneManager fsm = StartBattle();
        bool shielded = false;
        RunToEnd(fsm, () =>
        {
            foreach (ActorBase a in Actors(fsm).Where(a => !a.IsDead()))
            {
                // Bars must be parented under FightUI/Slider, and both sliders must match the
                // actor's percentages to four decimals.
                ActorBloodBar bar = a.GetController().GetActorRenderer().GetBloodBar();
                Assert.Same(GameObject.Find("FightUI").transform.Find("Slider"), bar.transform.parent);
                Assert.Equal(a.GetActorProperty().GetCurrentHPPercent(), bar.slider.value, 4);
                Assert.Equal(a.GetActorProperty().GetCurrentShieldPercent(), bar.m_shieldSlider.value, 4);
                // The shield slider's object is active exactly when its value is above 0, and
                // shielded requires this at least once in the fight.
                Assert.Equal(bar.m_shieldSlider.value > 0, bar.shieldSlider.activeSelf);
                shielded |= bar.shieldSlider.activeSelf;
            }
        });
        Assert.True(shielded);
    }

    [Fact]
    public void TheFightHudsButtonsPauseAutomateSpeedUpAndQuitTheBattle()
    {
        FightSceneManager fsm = StartBattle();
        // The buttons are pressed 120 frames into the fight.
        EngineLoop.RunFrames(120);
        Toggle pause = GameObject.Find("btnPause").GetComponent<Toggle>();
        GameObject menu = GameObject.Find("FightUI").transform.Find("mainBody/Menu").gameObject;

        // Turning the toggle off pauses the fight: for thirty frames positions and HP stay the
        // same and the menu is shown. btnGoOn turns the toggle back on and hides the menu.
        pause.isOn = false;
        string Positions() => string.Join(";", Actors(fsm).Select(a => a.GetController().GetActorRenderer().transform.position + "/" + a.GetActorProperty().GetCurrentHP()));
        string before = Positions();
        EngineLoop.RunFrames(30);
        Assert.Equal(before, Positions());
        Assert.True(menu.activeSelf);
        Click("btnGoOn");
        Assert.True(pause.isOn);
        Assert.False(menu.activeSelf);
        EngineLoop.RunFrames(30);
        Assert.NotEqual(before, Positions());

        Click("btnAuto");
        Assert.True(fsm.GetIsAuto());
        Click("btnAuto");
        Assert.False(fsm.GetIsAuto());

        // Double speed sets the time scale to 1.4 and stores playSpeed as true, and pausing and
        // resuming keep 1.4.
        Click("btnDoubleSpeed");
        Assert.Equal(1.4f, Time.timeScale);
        Assert.True(UserDefault.getInstance().getBoolForKey("playSpeed"));
        pause.isOn = false;
        Click("btnGoOn");
        Assert.Equal(1.4f, Time.timeScale);

        pause.isOn = false;
        // Leaving puts the time scale back to 1, stops the fight, empties the attacker list and
        // removes mainBody.
        Click("btnLeave");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(fsm.IsFighting());
        Assert.Empty(fsm.GetAttackerList());
        Assert.Null(GameObject.Find("mainBody"));
    }

    [Fact]
    public void HitEffectsShowAtTheTargetsHurtPointAndGoBackToThePool()
    {
        FightSceneManager fsm = StartBattle();
        HashSet<Effect> hits = new HashSet<Effect>(), arrows = new HashSet<Effect>(), before = new HashSet<Effect>();
        int hitsShown = 0;
        RunToEnd(fsm, () =>
        {
            // Hit effects must sit at local zero under a defender's m_hurt, and all others under
            // the fight background. hitsShown counts each hit effect that was absent on the
            // previous frame, which is why before is replaced every frame.
            Effect[] now = UnityEngine.Object.FindObjectsOfType<Effect>();
            foreach (Effect e in now)
            {
                if (e.name.StartsWith("effect_hit"))
                {
                    Assert.Contains(e.transform.parent, fsm.GetDefenderList().Select(m => m.GetController().GetActorRenderer()?.m_hurt));
                    Assert.Equal(Vector3.zero, e.transform.localPosition);
                    hits.Add(e);
                    hitsShown += before.Contains(e) ? 0 : 1;
                }
                else
                {
                    Assert.Same(fsm.m_fightBack.transform, e.transform.parent);
                    arrows.Add(e);
                }
            }
            before = new HashSet<Effect>(now);
        });
        // Thirty frames after the end every effect seen is expected back under the pool's
        // ParentActiveFalse object.
        EngineLoop.RunFrames(30);

        Transform pool = GameObject.Find("ResourcePoolManager").transform.Find("ParentActiveFalse");
        Assert.NotEmpty(arrows);
        Assert.All(hits.Concat(arrows), e => Assert.Same(pool, e.transform.parent));
        // Each hit takes an effect from the pool, most of them one an earlier hit gave back.
        Assert.True(hitsShown > hits.Count, hitsShown + " hits, " + hits.Count + " effects");
    }

    /// <summary>A view the pool spawns, put in the scene.</summary>
    static T Spawn<T>(int resourceId) where T : Component
    {
        // Spawns the resource synchronously and parents it under a new Scene object.
        GameObject go = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(resourceId);
        go.transform.SetParent(new GameObject("Scene").transform);
        return go.GetComponent<T>();
    }

    [Fact]
    public void AnActorTakesOnlyTheStateChangesTheRulesAllowAndPlaysThem()
    {
        GlobalValue.ReportType = GameEnum.ReportCalulate.RealTime;
        ActorRendererBase renderer = FightGameObjectCreator.CreateActorRendererInTransform(101001000, new GameObject("Group").transform);
        // Each step asks for a state, runs a frame, and checks that the state changed only when
        // ChangeState returned true and that the renderer plays the current state. By the table,
        // repeating a state, Move during Skill0, Stand, Skill1 or Move during Hurt, and anything
        // after Dead are refused, while Hurt is taken from Stand or Move.
        ActorRendererController controller = new ActorRendererController(renderer, true);
        controller.ChangeStateImmediately(ActionState.Stand);
        (ActionState to, bool taken)[] steps =
        {
            (ActionState.Stand, false), (ActionState.Move, true), (ActionState.Skill0, true), (ActionState.Move, false),
            (ActionState.Stand, true), (ActionState.Hurt, true), (ActionState.Stand, false), (ActionState.Skill1, false),
            (ActionState.Move, false), (ActionState.Hurt, true), (ActionState.Dead, true), (ActionState.Hurt, false),
            (ActionState.Stand, false),
        };
        foreach (var step in steps)
        {
            ActionState before = controller.GetCurrentState();
            Assert.Equal(step.taken, controller.ChangeState(step.to));
            EngineLoop.Frame();
            ActionState now = step.taken ? step.to : before;
            Assert.Equal(now, controller.GetCurrentState());
            Assert.True(renderer.IsAction(ActorRendererBase.GetActionName(now)), before + " -> " + step.to);
        }
    }

    [Fact]
    public void HudTextsOfOneKindWaitTheirTurnWhileOtherKindsShowAtOnce()
    {
        FightHUDText hud = Spawn<FightHUDText>(65003);
        // Following is turned off so the spawned HUD needs no target.
        hud.GetComponent<UIFollowTarget>().enabled = false;
        string Shown(string kind) => string.Join(",", hud.transform.Find(kind).GetComponent<HUDText>().entries.Select(e => e.text + (e.crit ? "!" : "")));
        hud.AddText("10", FightHUDText.Type.Harm);
        hud.AddText("20", FightHUDText.Type.Crit);
        hud.AddText("30", FightHUDText.Type.Harm);
        hud.AddText("5", FightHUDText.Type.Add);
        hud.AddText("7", FightHUDText.Type.Dot + 1);
        hud.AddText("8", FightHUDText.Type.Dot + 6);

        // Harm, Add and Dot + 1 show at once under NormalHurt, NormalHeal and Bleed. The Crit text
        // appears under CritHurt only on the fifth frame, marked "!" because its entry is a crit.
        Assert.Equal("10", Shown("NormalHurt"));
        Assert.Equal("5", Shown("NormalHeal"));
        Assert.Equal("7", Shown("Bleed"));
        EngineLoop.RunFrames(4);
        Assert.Equal("", Shown("CritHurt"));
        EngineLoop.Frame();
        Assert.Equal("20!", Shown("CritHurt"));
        EngineLoop.RunFrames(5);
        // The second Harm text waits its turn behind the first and is shown ten frames after it.
        Assert.Equal("10,30", Shown("NormalHurt"));
        // Dot + 6 leaves no entry under any HUDText.
        Assert.DoesNotContain(hud.GetComponentsInChildren<HUDText>(), h => h.entries.Any(e => e.text == "8"));
    }

    [Fact]
    public void AHealthBarsTrailWaitsASecondAndAHalfAfterADropButFollowsARiseAtOnce()
    {
        ActorBloodBar bar = Spawn<ActorBloodBar>(65002);
        bar.Init(true);
        // The slider jumps to 0.5 at once while the trail stays at 1 for 44 frames, and after 74
        // frames the trail has reached 0.5.
        bar.SetValue(0.5f);
        EngineLoop.RunFrames(44);
        Assert.Equal(0.5f, bar.slider.value);
        Assert.Equal(1f, bar.sliderBehind.fillAmount);
        EngineLoop.RunFrames(30);
        Assert.Equal(0.5f, bar.sliderBehind.fillAmount, 4);

        // A rise moves the trail to 0.8 within one frame.
        bar.SetValue(0.8f);
        EngineLoop.Frame();
        Assert.Equal(0.8f, bar.sliderBehind.fillAmount, 4);
    }
}
