/*
 * Runs a locally calculated PVE fight of heroes against map monsters, built from a server battle
 * report. The constructor keeps the report, its buff list and an attack multiplier. FightSceneInit
 * switches to calculation mode, seeds the shared random generator, and builds hero VOs into the
 * scene manager and monster VOs into m_defenders. GameDataInit then resets scene state, adopts the
 * scene manager's hero VOs and creates actors from both lists, so it depends on FightSceneInit
 * having run first. InitBeginActorsHPAndMP applies the multiplier and report buffs to heroes, and
 * RealEnd writes defender results to the serializer.
 */
using System.Collections.Generic;
using tutorial;

public class MapMonsterFightController : FightController
{
    private BattleReportNew m_battleReport;
    protected List<HeroVo> m_attackersVo = new List<HeroVo>();
    protected List<MapMonsterVo> m_defenders = new List<MapMonsterVo>();

    private List<BufferInfoCDBattle> m_bufferList = new List<BufferInfoCDBattle>();

    /// <summary>
    /// The constructor replaces the default of 1 with the request's attackDMTimes; it becomes every
    /// hero's starting AttackAdd.
    /// </summary>
    private float atkTimes = 1;

    public MapMonsterFightController(SCBattleReport report, FightManager manager)
        : base(manager)
    {
        m_battleReport = report.Report;
        m_bufferList = report.BufferInfoCDBattleList;
        atkTimes = report.RequestPB.attackDMTimes;
    }

    public override void FightSceneInit()
    {
        base.FightSceneInit();
        m_fightType = FightType.PVE;
        GlobalValue.ReportType = GameEnum.ReportCalulate.OnCalculate;
        Manager.FightSceneMgr.InitSimulation();
        Manager.Handler = new ClientHandler();
        Manager.Handler.InitMonsterBattle();
        GlobalValue.GameMode = GameEnum.GameType.Normal;
        GameDataManager.GetInstance().Initialize();

        Manager.FightSceneMgr.m_battleReport = m_battleReport;

        // The seed comes from NetCenter's current report ID, not from the report passed to the
        // constructor.
        Manager.MersenneTwister = new MersenneTwister((uint)NetCenter.m_battleReport.BattleReportID, _manager); // ++随机数 

        // With no report, neither VO list is rebuilt, so m_defenders and the scene's hero list
        // keep whatever they held before.
        if (m_battleReport != null)
        {
            Manager.FightSceneMgr.m_attackersVo = new List<HeroVo>();
            Manager.FightSceneMgr.PlayerInfoInitiate(ref Manager.FightSceneMgr.m_attackersVo, m_battleReport.PlayerInfoDatas.RolesInfo.AtkList);

            m_defenders = new List<MapMonsterVo>();
            MapMonsterInfoInitiate(ref m_defenders, m_battleReport.PlayerInfoDatas.DefenderList);
        }
    }

    /// <summary>
    /// Summoned entries are skipped. Each entry's template ID leads through map monster data to
    /// level data and then a monster group. Only a group of exactly one monster yields a VO, which
    /// carries that monster's ID and the reported HP. An exception in one entry is caught and
    /// logged only when GlobalValue.IsDebug is set, so the remaining entries are still processed.
    /// </summary>
    public void MapMonsterInfoInitiate(ref List<MapMonsterVo> list, List<tutorial.PlayerInfo> infos)
    {
        foreach (var v in infos)
        {
            try
            {
                if (v.PlayerSummoned == 0)
                {
                    var monsterData = GameDataManager.GetInstance().GetMapMonsterDataList((int)v.PlayerTempleID);
                    var newData = GameDataManager.GetInstance().GetLevelDataByID(monsterData.levelData);
                    // Each processed entry overwrites the scene's level data, so with several
                    // unsummoned entries the last one wins.
                    Manager.FightSceneMgr.SetLevelData(newData);
                    var monsters = GameDataManager.GetInstance().GetMonsterGroupDataByGroupID(newData.MonsterGroupID);
                    // A group with zero monsters or several monsters adds nothing; it is reported
                    // only in debug mode.
                    if (monsters.Count > 1 || monsters.Count == 0)
                    {
                        if (GlobalValue.IsDebug)
                        {
                            GlobalValue.DebugError("有且只有一个怪,怎么变了呢");
                        }
                    }
                    else if (monsters.Count == 1)
                    {
                        var v1 = new MapMonsterVo(monsters[0].MonsterID, (int)v.PlayerHP);
                        v1.SetDarkMonsterID((int)v.PlayerTempleID);
                        list.Add(v1);
                    }
                }
            }
            catch (System.Exception e)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugError(e.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Marks the scene inited, empties both actor lists and side infos, and zeroes the server BUFF,
    /// character and skill counters before any actors are built.
    /// </summary>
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

        // Without a scene hero list, m_attackersVo keeps its previous value, which starts as an
        // empty list.
        if (Manager.FightSceneMgr.m_attackersVo != null)
        {
            ResetPlayerVo(Manager.FightSceneMgr.m_attackersVo);
        }
        CreateBeginActors();

    }

    public override void FightStart()
    {
        Manager.FightSceneMgr.StartFight();
    }

    public override int GetMapResourceID()
    {
        return 0;
    }

    public override int GetFightTime()
    {
        return 60;
    }

    public override void CreateBeginActors()
    {
        //创建主角
        for (int i = 0; i < m_attackersVo.Count; i++)
        {
            Hero tempHero = ActorCreator.CreateHero(m_attackersVo[i], Manager);
            Manager.FightSceneMgr.GetAttackerList().Add(tempHero);
        }

        // Defenders flagged IsDarkMonster are built from their whole VO; the rest get only
        // MonsterID, so the reported HP held in the VO is not passed to them here.
        for (int index = 0; index < m_defenders.Count; index++)
        {
            if (m_defenders[index].IsDarkMonster)
            {
                MapMonster newAction = ActorCreator.CreateMapMonster(m_defenders[index], Manager);
                Manager.FightSceneMgr.GetDefenderList().Add(newAction);

            }
            else
            {
                Monster newAction = ActorCreator.CreateMonster(m_defenders[index].MonsterID, Manager);
                Manager.FightSceneMgr.GetDefenderList().Add(newAction);
            }

        }
    }

    public override void InitBeginActorsHPAndMP()
    {
        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetAttackerList())
        {
            tempActor.TarnsformPropertyAndSetHPAndMP(1, 0);
            tempActor.SetIsAuto(true);

            var atk = atkTimes;
            tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.AttackAdd, atk);

            // Buffs apply in list order. Repeated 613 entries compound on MaxHP. Each 614 or 615
            // entry starts from a fixed base, so only the last one of each counts. Other IDs are
            // ignored.
            foreach (var j in m_bufferList)
            {
                int bufferId = j.BufferID;

                switch (bufferId)
                {
                    case 613:
                        {
                            // MaxHP 1000 with BufferValue 0.2 becomes 1200, and current HP is
                            // refilled to 1200.
                            tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.MaxHP, tempActor.GetActorProperty().MaxHP * (1 + (float)System.Convert.ToDouble(j.BufferValue)));
                            tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.CurrentHP, tempActor.GetActorProperty().MaxHP);
                            break;
                        }
                    case 614:
                        {
                            // Starts from atkTimes rather than the current AttackAdd: atkTimes 1.5
                            // with BufferValue 0.3 gives 1.8.
                            var a4 = atkTimes;
                            a4 += (float)System.Convert.ToDouble(j.BufferValue);
                            tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.AttackAdd, a4);
                            break;
                        }
                    case 615:
                        // HealAdd is set outright to 1 plus the value, so 0.25 gives 1.25.
                        tempActor.GetActorProperty().SetAttributeVal(Property.AttributeType.HealAdd, 1 + (float)System.Convert.ToDouble(j.BufferValue));
                        break;
                }
            }
        }

        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetDefenderList())
        {
            // Map monsters set their HP before the property conversion shared by all defenders.
            if (tempActor is MapMonster)
            {
                (tempActor as MapMonster).SetMonsterHp();
            }
            tempActor.TarnsformPropertyAndSetHPAndMP(1, 0);
            tempActor.SetIsAuto(true);
        }
    }

    public void ResetPlayerVo(List<HeroVo> attackers)
    {
        // Keeps the caller's list by reference, so CreateBeginActors sees any later changes made
        // to it.
        m_attackersVo = attackers;
    }

    public override void InitBeginActorsOriginalProperty()
    {
        base.InitBeginActorsUsePassiveSkill();
    }

    public override bool IsRealEndWhenSmallFightWin()
    {
        return true;
    }

    public override void RealEnd()
    {
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("战斗结算");
        }

        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(true).GetActorList())
        {
        }

        //怪物类型
        foreach (ActorBase tempActor in FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(false).GetActorList())
        {
            // A map monster reports its final MaxHP, truncated to uint. Every other defender gets
            // summon tag 1.
            if (tempActor is MapMonster)
            {
                Manager.FightDataSerilizer.EditDefenderMaxHp(tempActor.ServerID, (uint)tempActor.GetActorProperty().MaxHP);
            }
            else
            {
                Manager.FightDataSerilizer.EditDefenderSummonTag(tempActor.ServerID, 1);
            }
        }


    }
}
