using System;
using System.Collections.Generic;
using System.Linq;
using tutorial;
using UnityEngine;
using Xunit;

/// <summary>
/// Skills, buffs and their listeners in a hero fight the client computes from a server report, as ClientHandler runs
/// it: FightSceneManager.ServerSimulationAccess, ServerPvPFightController (the report mode OnCalculate, the
/// MersenneTwister seeded with the report id, the heroes made by ActorCreator from the report's roles), frames of
/// 0.033 s recorded by the FightDataSerlizer.
/// </summary>
public class RulesTests : IDisposable
{
    const float Frame = 0.033f;

    /// <summary>
    /// Thrown at the fight's end (event 20009): the run stops there, before ClientHandler starts the replay, which is
    /// another job.
    /// </summary>
    class FightEnd : Exception
    {
    }

    class Receiver : IEventReceiver
    {
        readonly Action<GameEvent> m_onEvent;

        public Receiver(Action<GameEvent> onEvent)
        {
            m_onEvent = onEvent;
        }

        public void OnEvent(GameEvent e)
        {
            m_onEvent(e);
        }
    }

    FightManager m_manager;
    readonly List<(uint frame, uint id, float change, float mp)> m_anger = new List<(uint, uint, float, float)>();
    readonly List<(uint frame, ActorBase holder, float atk)> m_buffAdded = new List<(uint, ActorBase, float)>();
    readonly List<(uint frame, ActorBase target)> m_hurt = new List<(uint, ActorBase)>();
    readonly List<(List<ActorBase> targets, List<ActorBase> enemies, List<ActorBase> inCircle)> m_areaHits = new List<(List<ActorBase>, List<ActorBase>, List<ActorBase>)>();

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    uint FrameCount { get { return m_manager.Handler.FrameCount; } }

    /// <summary>
    /// Two a side, the swordsman and the archer at level 10 with all their skills (the server's skill ids), computed
    /// with the seed to its end, while the receivers note what the rules do.
    /// </summary>
    BattleReportNew Fight(int seed)
    {
        DataTests.Load();
        GlobalValue.RunMode = GameEnum.RunMode.Client;
        FightManager._clientInstance = null;
        new GameObject("FightScene").AddComponent<FightSceneManager>();
        BattleReportNew report = new BattleReportNew { PlayerInfoDatas = new PlayerInfoList { RolesInfo = new CSFightPVP() } };
        foreach (List<HeroPropertyCD> side in new[] { report.PlayerInfoDatas.RolesInfo.AtkList, report.PlayerInfoDatas.RolesInfo.DefList })
        {
            foreach (var (hero, skills) in new[] { (101001000, 11000u), (101003000, 13000u) })
            {
                HeroPropertyCD role = new HeroPropertyCD { Object = hero, lv = 10, star = 1 };
                for (uint skill = 1; skill <= 3; skill++)
                {
                    role.SkillList.Add(new SkillInfo { SkillId = skills + skill, SkillLv = 1 });
                }
                side.Add(role);
            }
        }
        NetCenter.m_battleReport = new SCBattleReport { BattleReportID = seed, Report = report };

        m_manager = FightManager.GetInstance(null);
        EventManager events = m_manager.EventMgr;
        events.RegisterEventReceiver(new Receiver(e => throw new FightEnd()), 20009);
        events.RegisterEventReceiver(new Receiver(e =>
        {
            if ((Property.AttributeType)e.GetParamDataByIndex(1) == Property.AttributeType.CurrentMP)
            {
                ActorBase actor = (ActorBase)e.GetParamDataByIndex(0);
                m_anger.Add((FrameCount, actor.ServerID, (float)e.GetParamDataByIndex(2), actor.GetMP()));
            }
        }), 20047);
        events.RegisterEventReceiver(new Receiver(e =>
        {
            if ((int)e.GetParamDataByIndex(0) == 400001)
            {
                ActorBase holder = (ActorBase)e.GetParamDataByIndex(2);
                m_buffAdded.Add((FrameCount, holder, holder.GetActorProperty().ATK));
            }
        }), 20048);
        events.RegisterEventReceiver(new Receiver(e => m_hurt.Add((FrameCount, (ActorBase)e.GetParamDataByIndex(0)))), 20030);
        events.RegisterEventReceiver(new Receiver(e =>
        {
            ActorBase caster = (ActorBase)e.GetParamDataByIndex(0);
            if (((SkillBase)e.GetParamDataByIndex(2)).GetID() == 101001102)
            {
                Vector3 c = caster.GetPosition();
                List<ActorBase> enemies = new List<ActorBase>(m_manager.FightSceneMgr.GetSideInfo(!caster.IsAttacker()).GetAliveActorList());
                List<ActorBase> inCircle = enemies.Where(a => new Vector2(a.GetPosition().x - c.x, a.GetPosition().z - c.z).magnitude <= 3).ToList();
                m_areaHits.Add((new List<ActorBase>((List<ActorBase>)e.GetParamDataByIndex(1)), enemies, inCircle));
            }
        }), 20027);

        ClientHandler handler = new ClientHandler();
        handler.InitHeroBattle();
        Assert.Throws<FightEnd>(() => handler.Start());
        return m_manager.FightDataSerilizer.GetBattleReport();
    }

    static List<(uint frame, T info)> All<T>(BattleReportNew report, Func<FrameReportData, List<T>> list)
    {
        return report.FrameReportDatas.SelectMany(f => list(f).Select(i => (f.FrameCount, i))).ToList();
    }

    static uint Frames(float milliseconds)
    {
        return (uint)Mathf.CeilToInt(milliseconds / 1000f / Frame);
    }

    [Fact]
    public void AComputedFightRecordsItsCastsResultsAndBuffs()
    {
        BattleReportNew report = Fight(7);

        var casts = All(report, f => f.SkillReleaseInfoList);
        var results = All(report, f => f.SkillResultInfoList);
        // The heroes' HP at level 10 (3100 and 2480), halved in a computed PvP fight.
        Assert.Equal(new uint[] { 1550, 1240 }, report.PlayerInfoDatas.AttackerList.Select(p => p.PlayerHP));
        Assert.Equal(2, report.PlayerInfoDatas.DefenderList.Count);
        Assert.Equal(new[] { 101001100, 101001101, 101001102, 101001103, 101003100, 101003101, 101003102 },
            casts.Select(c => (int)c.info.SkillID).Distinct().OrderBy(i => i));
        Assert.All(results, r => Assert.Contains(casts, c => c.info.SkillUniqueID == r.info.SkillUniqueID && c.info.SkillID == r.info.SkillID
            && c.info.PlayerUID == r.info.PlayerUID && c.frame < r.frame));
        Assert.Contains(results, r => r.info.SkillResults.Any(h => h.IsCrit));
        Assert.Equal(new uint[] { 400001, 400002, 400003, 400004, 400005 }, All(report, f => f.BufferReleaseInfoList).Select(b => b.info.BufferID).Distinct().OrderBy(i => i));
        Assert.Contains(All(report, f => f.BufferResultInfoList), b => b.info.BufferID == 400004);
        Assert.Contains(All(report, f => f.SingleBuffResult), b => b.info.BufferID == 400004 && b.info.BufferValue == 200);
        Assert.Equal(report.FrameReportDatas.Select(f => f.FrameCount).OrderBy(f => f), report.FrameReportDatas.Select(f => f.FrameCount));
    }

    [Fact]
    public void TheSameSeedComputesTheSameFightAndAnotherSeedAnother()
    {
        byte[] first = Serilizer.Serialize(Fight(7));
        byte[] again = Serilizer.Serialize(Fight(7));
        BattleReportNew other = Fight(8);

        Assert.Equal(first, again);
        Assert.NotEqual(first, Serilizer.Serialize(other));
        // Each hit is ±5% and may crit, so the swordsman's strikes on the same target differ.
        Assert.True(All(other, f => f.SkillResultInfoList).Where(r => r.info.SkillID == 101001100)
            .Select(r => r.info.SkillResults[0].HpChange).Distinct().Count() > 1);
    }

    [Fact]
    public void ACastGoesThroughItsStagesWithItsCooldownAndItsAngerCost()
    {
        BattleReportNew report = Fight(7);

        // The swordsman's strike: its anger at onset (300 ms), its hit at 400 ms, then no other strike for its 1 s CD.
        var strikes = All(report, f => f.SkillReleaseInfoList).Where(c => c.info.PlayerUID == 1 && c.info.SkillID == 101001100).ToList();
        Assert.True(strikes.Count > 1);
        foreach (var strike in strikes)
        {
            Assert.Contains(All(report, f => f.AngryInfoList), a => a.frame == strike.frame + Frames(300) && a.info.TarPlayerUID == 1 && a.info.AngryChangeValue == 200);
            Assert.Contains(All(report, f => f.SkillResultInfoList), r => r.frame == strike.frame + Frames(400) && r.info.SkillUniqueID == strike.info.SkillUniqueID);
        }
        Assert.All(strikes.Zip(strikes.Skip(1)), s => Assert.True(s.Second.frame - s.First.frame >= Frames(1000)));

        // The big skill is cast on a full 1000 anger and spends it all: the next change starts from 0.
        var big = All(report, f => f.SkillReleaseInfoList).First(c => c.info.PlayerUID == 1 && c.info.SkillID == 101001101);
        Assert.True(m_anger.Last(a => a.id == 1 && a.frame < big.frame).mp >= 1000);
        var next = m_anger.First(a => a.id == 1 && a.frame > big.frame);
        Assert.Equal(next.change, next.mp);

        // A slot whose skill goes on to another (101001102, then 101001103) gives its own skill, which its cooldown and
        // use are asked of.
        ActorBase swordsman = m_manager.FightSceneMgr.GetSideInfo(true).GetActorList().First(a => a.ServerID == 1);
        Assert.Equal(101001102, swordsman.GetSkillContainer().GetSkillByOrder(SkillEnum.Order.Two).GetID());
    }

    [Fact]
    public void AnAreaSkillHitsTheEnemiesInsideItsCircleOnly()
    {
        Fight(7);

        Assert.NotEmpty(m_areaHits);
        Assert.All(m_areaHits, hit => Assert.Equal(hit.inCircle, hit.targets));
        Assert.Contains(m_areaHits, hit => hit.inCircle.Count < hit.enemies.Count);
    }

    [Fact]
    public void ABuffIsAddedStackedAndEndedAndWhatItChangedComesBackOnce()
    {
        BattleReportNew report = Fight(7);

        // 400001 adds 10% and 20 ATK a stack to what the archer had (99 at level 10), up to 3 stacks, for 5 s from
        // its first add.
        ActorBase archer = m_buffAdded.First(b => b.holder.GetConfigData().GetID() == 101003000).holder;
        var adds = m_buffAdded.Where(b => b.holder == archer).ToList();
        var ends = All(report, f => f.BufferResultInfoList).Where(b => b.info.BufferID == 400001 && b.info.PlayerUID == archer.ServerID).ToList();
        Assert.Equal(99 * 1.1f + 20, adds[0].atk, 2);
        Assert.Equal(99 * 1.21f + 40, adds[1].atk, 2);
        // The holder's buffs may tick in the frame the buff came or from the next one, as the actors take turns.
        Assert.InRange(ends[0].frame - adds[0].frame, Frames(5000) - 1, Frames(5000));
        Assert.Equal(99, archer.GetActorProperty().ATK);
    }

    [Fact]
    public void ABuffOnAnEnemyOfTheSameLevelLandsAtItsFullProbability()
    {
        BattleReportNew report = Fight(1);

        // The swordsman's big skill stuns (400002, probability 1) the enemy it hits: at equal levels the hit rate is 1.
        var hits = All(report, f => f.SkillResultInfoList).Where(r => r.info.SkillID == 101001101)
            .SelectMany(r => r.info.SkillResults.Select(h => (r.frame, h.AttackedPlayerUID))).ToList();
        var stuns = All(report, f => f.BufferReleaseInfoList).Where(b => b.info.BufferID == 400002).ToList();
        Assert.NotEmpty(hits);
        Assert.All(hits, h => Assert.Contains(stuns, s => s.frame == h.frame && s.info.TarPlayerUID == h.AttackedPlayerUID));
    }

    [Fact]
    public void ABuffWhoseStacksAreUsedUpEndsOnceWhenItsContainerTicks()
    {
        BattleReportNew report = Fight(7);
        // After the fight the survivor's buffs still tick with the fight (its actors no longer act).
        ActorBase survivor = m_manager.FightSceneMgr.GetSideInfo(true).GetAliveActorList()[0];
        float atk = survivor.GetActorProperty().ATK;

        // As a cast that needs a buff's stacks spends them (SkillBase.Use): the buff ends at once, and the next tick
        // removes it.
        BuffBase buff = survivor.AddBuff(GameDataManager.GetInstance().GetBuffDataByID(400001), survivor, 1, 10);
        buff.DecreaseCount(1);
        m_manager.UpdateManager(Frame);

        Assert.Equal(atk, survivor.GetActorProperty().ATK);
        Assert.False(survivor.GetBuffContainer().HasBuff(BuffEnum.FuncType.Property));
        Assert.Single(All(report, f => f.BufferResultInfoList), b => b.info.BufferUniqueID == buff.ServerID);
    }

    [Fact]
    public void ABuffSetPastItsMaxStackHoldsMaxStackAndItsEffectsFollow()
    {
        Fight(7);
        ActorBase survivor = m_manager.FightSceneMgr.GetSideInfo(true).GetAliveActorList()[0];
        float atk = survivor.GetActorProperty().ATK;

        // As CountToCountBuff sets a buff to the count of the one it watches: 400001 (10% and 20 ATK a stack) holds 3.
        BuffBase buff = survivor.AddBuff(GameDataManager.GetInstance().GetBuffDataByID(400001), survivor, 1, 10);
        buff.ChangeCount(5);

        Assert.Equal(3, buff.GetCount());
        Assert.Equal(atk * 1.331f + 60, survivor.GetActorProperty().ATK, 2);
    }

    [Fact]
    public void AFighterThatCannotMoveStaysWhereItIsUnlessTheMoveIsCompelled()
    {
        Fight(7);
        ActorBase survivor = m_manager.FightSceneMgr.GetSideInfo(true).GetAliveActorList()[0];
        Vector3 start = survivor.GetPosition();
        Vector3 enemy = start + new Vector3(0, 0, -6);

        // A CantMove buff (10103): its AI's move toward an enemy out of reach does not take it there.
        survivor.AddBuff(new BuffData { ID = 499001, Probability = 1, FunctionType = 10103, Time = 5000, StackType = 2, MaxStack = 1 }, survivor, 1, 10);
        survivor.MoveBySpeedInCombat(enemy, 6, 2, 4);
        for (int i = 0; i < 60; i++)
        {
            m_manager.UpdateManager(Frame);
        }
        Assert.Equal(start, survivor.GetPosition());

        survivor.MoveBySpeed(enemy, 4, true);
        for (int i = 0; i < 60; i++)
        {
            m_manager.UpdateManager(Frame);
        }
        Assert.NotEqual(start, survivor.GetPosition());
    }

    [Fact]
    public void ABuffTicksAtItsFrequencyUntilItEnds()
    {
        BattleReportNew report = Fight(7);

        // 400003 heals 30 each second for 3 s; the frame its time runs out ends it without a tick.
        var heal = All(report, f => f.BufferReleaseInfoList).First(b => b.info.BufferID == 400003);
        var ticks = All(report, f => f.SingleBuffResult).Where(t => t.info.BufferID == 400003 && t.info.BufferedPlayerUID == heal.info.TarPlayerUID).Take(2).ToList();
        var end = All(report, f => f.BufferResultInfoList).First(b => b.info.BufferID == 400003 && b.info.PlayerUID == heal.info.TarPlayerUID);
        Assert.Equal(new[] { heal.frame + Frames(1000), heal.frame + Frames(2000) }, ticks.Select(t => t.frame));
        Assert.All(ticks, t => Assert.Equal(30, t.info.BufferValue));
        Assert.Equal(heal.frame + Frames(3000), end.frame);
    }

    [Fact]
    public void AListenerFiresOnItsEventWithinItsInnerCooldownAndTriggerCount()
    {
        BattleReportNew report = Fight(7);

        // 400005 adds 400001 to its holder when a skill has hurt it, at most once a second and three times; the third
        // trigger ends it.
        var releases = All(report, f => f.BufferReleaseInfoList);
        int blocked = 0;
        foreach (uint holder in releases.Where(b => b.info.BufferID == 400005).Select(b => b.info.TarPlayerUID).Distinct())
        {
            uint start = releases.First(b => b.info.BufferID == 400005 && b.info.TarPlayerUID == holder).frame;
            uint end = All(report, f => f.BufferResultInfoList).First(b => b.info.BufferID == 400005 && b.info.PlayerUID == holder).frame;
            List<uint> hurts = m_hurt.Where(h => h.target.ServerID == holder && h.frame > start && h.frame <= end).Select(h => h.frame).ToList();
            List<uint> expected = new List<uint>();
            foreach (uint hurt in hurts)
            {
                if (expected.Count < 3 && (expected.Count == 0 || hurt - expected.Last() >= Frames(1000)))
                {
                    expected.Add(hurt);
                }
            }

            Assert.Equal(expected, releases.Where(b => b.info.BufferID == 400001 && b.info.TarPlayerUID == holder && b.frame > start && b.frame <= end).Select(b => b.frame));
            Assert.Equal(end, expected[2]);
            blocked += hurts.Count - 3;
        }
        Assert.True(blocked > 0);
    }
}
