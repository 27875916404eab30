/*
 * Sets up and closes a lord fight in two ways, both working on the attacker and defender side
 * infos held by Manager.LordFightSceneMgr. The simulate controller builds formations from the
 * scene manager's attacker and defender data, adds a city wall made of four wall segments to the
 * defender, applies legion buffs to each side, and at the end writes every formation into
 * FightDataSerilizer as PlayerInfo records. The video play controller goes the other way: it
 * rebuilds the same kinds of formations and the wall from a BattleReportNew's attacker and
 * defender PlayerInfo lists, then stops audio and clears the fight when it ends. In both, every
 * formation must be added before InitPosition and before the pass that puts Archer formations on
 * wall segments, because both walk the finished formation lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the fight from live army data; its FightEnd output is the record that
/// LordFightVideoPlayController later reads back.
/// </summary>
public class LordFightSimulateController : LordFightController
{

    /// <summary>
    /// Set by the first FightEnd call so later calls return at once and do not add the report
    /// entries a second time.
    /// </summary>
    private bool m_isEnd = false;

    //军团攻防血增加
    private List<LegionMessageBuffData> m_buffList = null;
    /// <summary>
    /// Formation list of the side most recently buffed, filled from sideInfo.GetFormationList() in
    /// LegionBuffInit.
    /// </summary>
    private List<FormationBase> m_buffFormationList = null;

    public LordFightSimulateController(FightManager manager) : base(manager) { }

    #region 实现父类公共抽象方法

    /// <summary>
    /// Left empty, so starting the simulated fight turns on no background music.
    /// </summary>
    public override void EnableBGM()
    {
    }

    /// <summary>
    /// Builds the attacker first and buffs it, then builds the defender's wall and garrison and
    /// buffs that side. It then positions both sides and attaches Archer formations to wall
    /// segments; buffs must come after each side's formations exist, since LegionBuffInit only
    /// touches formations already in the list.
    /// </summary>
    public override void CreateBeginFormations()
    {


        // Every attacker hero goes into one list, and that list is passed by ref to each
        // CreateFormation call in turn; whatever the list holds after the last call is stored as
        // the attacker's unbattled heroes.
        List<HeroData> heroDatas = new List<HeroData>();
        foreach (HeroVo item in Manager.LordFightSceneMgr.attackerData.m_heroData)
        {
            heroDatas.Add(item.HeroData);
        }



        {//攻方

            // The second argument is true for the attacker here and false for the defender below,
            // matching GetSideInfo(true) and GetSideInfo(false).
            ArmyController armyController = new ArmyController(Manager, true);
            List<ArmyController.ArmyData> list1 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> list2 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> list3 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> list4 = new List<ArmyController.ArmyData>();

            // Sorts army data into four lists by arms type. Entries with null m_data are skipped,
            // and arms types not named in the switch are dropped, so they never reach a formation.
            foreach (ArmyController.ArmyData item in Manager.LordFightSceneMgr.attackerData.m_formationData)
            {
                if (item.m_data != null)
                {
                    switch (item.m_data.ArmsType)
                    {
                        case GameEnum.ArmsType.InfantryMelee:
                            list1.Add(item);
                            break;
                        case GameEnum.ArmsType.Cavalry:
                            list2.Add(item);
                            break;
                        case GameEnum.ArmsType.InfantryShoot:
                            list3.Add(item);
                            break;
                        case GameEnum.ArmsType.Building:
                            list4.Add(item);
                            break;
                    }
                }
            }

            // Formations are created in the order melee, shoot, cavalry, building, which is not
            // the list numbering; this order fixes their position in the side's formation list and
            // which CreateFormation call sees the shared hero list first.
            Manager.LordFightSceneMgr.m_attackerSideInfo.AddFormation(armyController.CreateFormation(list1, ref heroDatas));
            Manager.LordFightSceneMgr.m_attackerSideInfo.AddFormation(armyController.CreateFormation(list3, ref heroDatas));
            Manager.LordFightSceneMgr.m_attackerSideInfo.AddFormation(armyController.CreateFormation(list2, ref heroDatas));
            Manager.LordFightSceneMgr.m_attackerSideInfo.AddFormation(armyController.CreateFormation(list4, ref heroDatas));

            // Keeps the heroes left after all four CreateFormation calls; the list passed by ref
            // may have been changed by those calls.
            Manager.LordFightSceneMgr.m_attackerUnBattledHero = heroDatas;

        }
        // Runs after the attacker's formations are added and before any defender formation exists,
        // so only attacker formations can receive the attacker's buffs.
        LegionBuffInit(true, Manager.LordFightSceneMgr.GetSideInfo(true));
        {//守方

            {//城墙和箭塔
                // Numbers the wall segments: each segment gets the current value and then the
                // counter goes up, giving indices 0, 1, 2, 3 for the four segments.
                int towerCount = 0;
                int wallCount = 0;
                CityWall c = null;

                //墙Id
                Manager.LordFightSceneMgr.m_defenderSoldiers = new List<int>() { 131029000 };
                // The defender soldier list was just replaced with a single formation ID, so this
                // loop runs once.
                for (int i1 = 0; i1 < Manager.LordFightSceneMgr.m_defenderSoldiers.Count; i1++)
                {
                    FormationData fd = GameDataManager.GetInstance().GetFormationDataById(Manager.LordFightSceneMgr.m_defenderSoldiers[i1]);
                    FormationBase fb = null;
                    // A City formation becomes one CityWall object plus four PartCityWall
                    // segments, and each segment is also added as an ordinary defender formation.
                    if (fd.ArmsType == GameEnum.ArmsType.City)
                    {
                        // In OnCalculate report mode the wall is built with new instead of being
                        // spawned through FightGameObjectCreator; every other mode gets the
                        // CityWall component from a created scene object.
                        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
                        {
                            c = new CityWall();
                        }
                        else
                        {
                            c = FightGameObjectCreator.CreateWallInLord().GetComponent<CityWall>();
                        }
                        // Init must come before SetData, and the wall is registered with the
                        // defender before its segments, so GetWall and GetCityWall can find it
                        // later.
                        c.Init(Manager);
                        c.SetData(fd);
                        Manager.LordFightSceneMgr.m_defenderSideInfo.AddWall(c);

                        // Each segment is added both to the defender's formation list and to the
                        // wall's Walls list, so the Walls index of a segment matches the
                        // towerCount value it was given.
                        for (int i = 0; i < 4; i++)
                        {
                            fb = new PartCityWall(Manager, fd, 0, false);
                            (fb as PartCityWall).InitFormationTotalPropertyAndPreformance(new List<ArmyController.ArmyData>(), towerCount++);
                            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(fb);
                            c.Walls.Add(fb as PartCityWall);
                        }
                    }
                    else
                    {
                        if (fb == null)
                        {
                            continue;
                        }
                        Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(fb);
                    }
                }
            }

            //驻守
            List<HeroData> garrisonHeroDatas = new List<HeroData>();

            // Same hero handling as the attacker: one shared list passed by ref to every garrison
            // CreateFormation call, with the remainder stored afterwards.
            foreach (HeroVo item in Manager.LordFightSceneMgr.defenderData.m_heroData)
            {
                garrisonHeroDatas.Add(item.HeroData);
            }

            // A separate ArmyController built with false creates the defender's garrison
            // formations.
            ArmyController gruarrisonarmyController = new ArmyController(Manager, false);
            List<ArmyController.ArmyData> gruarrisonlList1 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> gruarrisonlList2 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> gruarrisonlList3 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> gruarrisonlList4 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> gruarrisonlList5 = new List<ArmyController.ArmyData>();
            List<ArmyController.ArmyData> gruarrisonlList6 = new List<ArmyController.ArmyData>();
            // Lists 5, 6 and 7 hold Recon_Monster entries, split by ArmyID below.
            List<ArmyController.ArmyData> gruarrisonlList7 = new List<ArmyController.ArmyData>();//增加联盟战争士兵队列

            // The same sorting as the attacker, plus a Recon_Monster case. Entries with null
            // m_data, and arms types not in the switch, are dropped.
            foreach (ArmyController.ArmyData item in Manager.LordFightSceneMgr.defenderData.m_formationData)
            {
                if (item.m_data != null)
                {
                    switch (item.m_data.ArmsType)
                    {
                        case GameEnum.ArmsType.InfantryMelee:
                            gruarrisonlList1.Add(item);
                            break;
                        case GameEnum.ArmsType.Cavalry:
                            gruarrisonlList2.Add(item);
                            break;
                        case GameEnum.ArmsType.InfantryShoot:
                            gruarrisonlList3.Add(item);
                            break;
                        case GameEnum.ArmsType.Building:
                            gruarrisonlList4.Add(item);
                            break;
                        case GameEnum.ArmsType.Recon_Monster:
                            // Each of the three ArmyID sets goes to its own list. The second set
                            // goes to list 7 and the third to list 6, and a Recon_Monster whose
                            // ArmyID is in none of the sets is dropped.
                            if (item.ArmyID == 86000 || item.ArmyID == 86003 || item.ArmyID == 86006 || item.ArmyID == 86009)//增加联盟战争士兵队列
                                gruarrisonlList5.Add(item);
                            else if (item.ArmyID == 86001 || item.ArmyID == 86004 || item.ArmyID == 86007 || item.ArmyID == 86010)//增加联盟战争士兵队列
                                gruarrisonlList7.Add(item);
                            else if (item.ArmyID == 86002 || item.ArmyID == 86005 || item.ArmyID == 86008 || item.ArmyID == 86011)//增加联盟战争士兵队列
                                gruarrisonlList6.Add(item);
                            break;
                    }
                }
            }
            // Creation order is melee, shoot, cavalry, building, then lists 5, 6, 7. The
            // defender's formation list therefore has the wall segments first, then these
            // formations in this order.
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList1, ref garrisonHeroDatas));
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList3, ref garrisonHeroDatas));
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList2, ref garrisonHeroDatas));
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList4, ref garrisonHeroDatas));
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList5, ref garrisonHeroDatas));
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList6, ref garrisonHeroDatas));
            Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(gruarrisonarmyController.CreateFormation(gruarrisonlList7, ref garrisonHeroDatas));
            // Heroes left in the garrison list after all seven CreateFormation calls are stored as
            // the defender's unbattled heroes.
            Manager.LordFightSceneMgr.m_defenderUnBattledHero = garrisonHeroDatas;
        }
        // Runs after the wall segments and all garrison formations are added, so the defender buff
        // filters see the segments as well as the troops.
        LegionBuffInit(false, Manager.LordFightSceneMgr.GetSideInfo(false));
        // Positions both sides at once, which is why it waits until both formation lists are
        // complete.
        Manager.LordFightSceneMgr.InitPosition();

        // Walks the defender formations in list order and gives each Archer formation the next
        // wall segment. The first Archer gets Walls[0], the second Walls[1], and so on, so the
        // count of Archer formations must not exceed the four segments created above.
        if (Manager.LordFightSceneMgr.isTowerAllDead == false)
        {
            int cnt = 0;
            foreach (var item in Manager.LordFightSceneMgr.m_defenderSideInfo.GetFormationList())
            {
                if (item.GetFormationServices == FormationBase.FormationServices.Archer)
                {
                    (Manager.LordFightSceneMgr.GetCityWall().Walls[cnt] as PartCityWall).SetOnWallFormation(item);
                    cnt++;
                }
            }
        }
    }

    #region Legion增加攻防血设置
    /// <summary>
    /// Picks the attacker's or defender's legion buff list and, for each entry, calls
    /// PropertyBuffUp with the entry's BuffValue on every formation of sideInfo that passes that
    /// buff type's filter. A null buff list changes nothing. Unknown types fall to default and are
    /// ignored. A duplicate entry calls PropertyBuffUp again on the same formations.
    /// </summary>
    public void LegionBuffInit(bool isAttacker, LordSideInfo sideInfo)
    {
        m_buffList = null;
        if (isAttacker == false)
            m_buffList = Manager.LordFightSceneMgr.defenderData.m_buffsList;
        else
            m_buffList = Manager.LordFightSceneMgr.attackerData.m_buffsList;
        m_buffFormationList = null;
        // The filters in the switch test each formation's FormationServices, so this list must
        // already hold the side's formations.
        m_buffFormationList = sideInfo.GetFormationList();
        LegionMessageBuffData bufData = null;
        if (m_buffList != null)
        {
            for (int i = 0; i < m_buffList.Count; i++)
            {
                bufData = m_buffList[i];
                switch (bufData.BuffType)
                {
                    ///<summary>
                    ///军团部队整体-进攻玩家防御建筑时提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsAttackUpWhileAttacker:
                        // The WhileAttacker buffs act only when isAttacker is true, and skip Trap
                        // and Building formations. For example, an attacker list holding
                        // TroopsAttackUpWhileAttacker 10 calls PropertyBuffUp(ATK, 10) on each
                        // non-Trap, non-Building attacker formation.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                if (isAttacker == true)
                                {
                                    item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                                }
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-防守玩家建筑受到攻击时增加%{1}
                    ///</summary>

                    case LegionMessageBuffData.LegionBuffType.TroopsAttackUpWhileDefender:
                        // The WhileDefender buffs act only on the defender call. If the same entry
                        // sits in the attacker's list, the !isAttacker test fails for every
                        // formation and nothing changes.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building && !isAttacker)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///军团部队整体-击杀野怪和军团npc时提升%{1}
                    ///</summary>

                    case LegionMessageBuffData.LegionBuffType.TroopsAttackUpWhileBeatingMonster:
                        // The BeatingMonster buffs need both the attacker call and BattleTypeFlag
                        // equal to 1. On the defender call, or for any other flag value, no
                        // formation is touched.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                if (isAttacker && Manager.LordFightSceneMgr.BattleTypeFlag == 1)
                                {
                                    item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                                }
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-进攻玩家防御建筑防守增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsDefenseUpWhileAttacker:
                        // Same filter as the attack WhileAttacker case, applied to DEF.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                if (isAttacker == true)
                                {
                                    item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                                }
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-防守玩家建筑受到攻击时增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsDefenseUpWhileDefender:
                        // Same rule as the attack WhileDefender case, applied to DEF.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building && !isAttacker)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-击杀野怪和军团npc时提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsDefenseUpWhileBeatingMonster:
                        // Same attacker-and-BattleTypeFlag rule as the attack BeatingMonster case,
                        // applied to DEF.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                if (isAttacker && Manager.LordFightSceneMgr.BattleTypeFlag == 1)
                                {
                                    item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                                }
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-进攻玩家防御建筑生命增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsHealthUpWhileAttacker:
                        // Attacker-only MaxHP raise with the usual Trap and Building exclusion.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                if (isAttacker == true)
                                {
                                    item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                                }
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-防守玩家建筑受到攻击时增加%{1}
                    ///</summary>

                    case LegionMessageBuffData.LegionBuffType.TroopsHealthUpWhileDefender:
                        // Defender-only MaxHP raise; it has no effect on the attacker call.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building && !isAttacker)
                            {
                                item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队整体-击杀野怪和军团npc时提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsHealthUpWhileBeatingMonster:
                        // MaxHP raise for the attacker when BattleTypeFlag is 1.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                if (isAttacker && Manager.LordFightSceneMgr.BattleTypeFlag == 1)
                                {
                                    item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                                }
                            }
                        }
                        break;

                    ///<summary>
                    ///重骑兵-攻击提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.SaberAttackUp:
                        // From here on, each unit-type buff matches one FormationServices value
                        // exactly and has no attacker or defender condition, so it applies on
                        // whichever side's list holds it.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Saber)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;

                    ///<summary>
                    ///[[副]]骑兵重骑兵-防御力提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.SaberDefenseUp:
                        // DEF raise for Saber formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Saber)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[副]]骑兵重骑兵-生命值提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.SaberHealthUp:
                        // MaxHP raise for Saber formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Saber)
                            {
                                item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[剑]]骑兵轻骑兵-攻击提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.RiderAttackUp:
                        // ATK raise for Rider formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Rider)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[剑]]骑兵轻骑兵-防御力提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.RiderDefenseUp:
                        // DEF raise for Rider formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Rider)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[剑]]骑兵轻骑兵-生命值提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.RiderHealthUp:
                        // MaxHP raise for Rider formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Rider)
                            {
                                item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[盾]]步兵盾兵-攻击提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.ArcherAttackUp:
                        // The enum name and the filter agree on Archer; the buff reaches only
                        // formations whose FormationServices is Archer.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Archer)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[盾]]步兵盾兵-防御力提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.ArcherDefenseUp:
                        // DEF raise for Archer formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Archer)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[盾]]步兵盾兵-生命值提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.ArcherHealthUp:
                        // MaxHP raise for Archer formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Archer)
                            {
                                item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[弓]]步兵弓兵-攻击提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.SiegeAttackUp:
                        // ATK raise for Sieger formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Sieger)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[弓]]步兵弓兵-防御力提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.SiegeDefenseUp:
                        // DEF raise for Sieger formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Sieger)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///[[弓]]步兵弓兵-生命值提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.SiegeHealthUp:
                        // MaxHP raise for Sieger formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Sieger)
                            {
                                item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///箭塔-攻击力增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TrapAttackUp:
                        // The Trap buffs are the only cases that reach Trap formations alone.
                        // There is ATK and DEF but no MaxHP variant.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Trap)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///箭塔-防御增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TrapDefenseUp:
                        // DEF raise for Trap formations only.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices == FormationBase.FormationServices.Trap)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///军团部队-攻击力增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsAndTrapAttackUp:
                        // TroopsAndTrap buffs exclude only Building, so Trap formations are raised
                        // together with the troops.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///军团防御-防御力增加%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsAndTrapDefenseUp:
                        // DEF raise for every formation that is not a Building.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///军团兵种（箭塔除外）-攻击{1}%
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsAttackUp:
                        // The plain Troops buffs exclude Trap and Building, with no side or
                        // battle-type condition.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///军团兵种（箭塔除外）-防御{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsDefenseUp:
                        // DEF raise for every formation that is neither Trap nor Building.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                item.PropertyBuffUp(Property.AttributeType.DEF, bufData.BuffValue);
                            }
                        }
                        break;
                    ///<summary>
                    ///军团兵种（箭塔除外）-生命值{1}%
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.TroopsHealthUp:
                        // MaxHP raise for every formation that is neither Trap nor Building.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building)
                            {
                                item.PropertyBuffUp(Property.AttributeType.MaxHP, bufData.BuffValue);
                            }
                        }
                        break;

                    ///<summary>
                    ///军团部队提升重生概率-重生概率提升%{1}
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.RebirthUp:
                        // RebirthUp matches but calls nothing, so no formation property changes
                        // for it here.
                        break;
                    ///<summary>
                    ///军团战斗期间有增加攻击
                    ///</summary>
                    case LegionMessageBuffData.LegionBuffType.AllianceBattleAttackUp:
                        // Applies only when IsMorePlayer is 1, and skips Trap and Building
                        // formations. The test is inside the loop, so with any other value the
                        // loop runs without changing anything.
                        foreach (var item in m_buffFormationList)
                        {
                            if (item.GetFormationServices != FormationBase.FormationServices.Trap && item.GetFormationServices != FormationBase.FormationServices.Building && Manager.LordFightSceneMgr.IsMorePlayer == 1)
                            {
                                item.PropertyBuffUp(Property.AttributeType.ATK, bufData.BuffValue);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// Left empty, so this step changes no formation property in the simulated fight.
    /// </summary>
    public override void InitBeginFormationsOriginalProperty()
    {
    }

    /// <summary>
    /// Runs once, guarded by m_isEnd. For each attacker formation, then each defender formation
    /// including the wall segments, it calls StateWin, optionally logs state and HP, and adds a
    /// PlayerInfo to FightDataSerilizer. A final defender entry for the wall itself is added last.
    /// </summary>
    public override void FightEnd()
    {
        if (m_isEnd)
        {
            return;
        }

        m_isEnd = true;

        // Attacker formations are written in their list order. The replay controller rebuilds them
        // in that same order.
        foreach (var item in Manager.LordFightSceneMgr.GetSideInfo(true).GetFormationList())
        {
            item.StateWin();
            // The debug line reports each formation's ServerID, whether it is dead, and its
            // current HP at the end of the fight.
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog("军团:" + item.ServerID + ",状态:" + (item.IsDead() ? "死亡" : "存活") + ",剩余血量:" + item.GetFormationProperty().GetCurrentHP());
            }


            tutorial.PlayerInfo p1 = new tutorial.PlayerInfo();
            p1.PlayerID = item.ServerID;
            // The template ID is what the replay controller passes to GetFormationDataById to
            // rebuild the same formation.
            p1.PlayerTempleID = (uint)item.GetData().ID;
            // 0 stands for no summoned hero; the replay side only looks up a hero when this value
            // is not 0.
            p1.PlayerSummoned = (uint)(item.GetHeroData() == null ? 0 : item.GetHeroData().ID);

            // Records each arms entry's ID, count and level. The replay side rebuilds ArmyData
            // from these and sets ArmyRemain equal to the recorded ArmyCount.
            for (int i = 0; i < item.m_armsData.Count; i++)
            {
                tutorial.ArmsData battleShowArmsData = new tutorial.ArmsData();
                battleShowArmsData.ArmsID = item.m_armsData[i].ArmyID;
                battleShowArmsData.ArmsCount = item.m_armsData[i].ArmyCount;
                battleShowArmsData.ArmLevel = item.m_armsData[i].Level;
                p1.armsData.Add(battleShowArmsData);
            }
            Manager.FightDataSerilizer.AddAttackerInfo(p1);
        }

        // Defender formations include the four wall segments, which come first because they were
        // added before the garrison. Each is written with its City template ID.
        foreach (var item in Manager.LordFightSceneMgr.GetSideInfo(false).GetFormationList())
        {
            item.StateWin();
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog("军团:" + item.ServerID + ",状态:" + (item.IsDead() ? "死亡" : "存活") + ",剩余血量:" + item.GetFormationProperty().GetCurrentHP());
            }

            tutorial.PlayerInfo p1 = new tutorial.PlayerInfo();
            p1.PlayerID = item.ServerID;
            p1.PlayerTempleID = (uint)item.GetData().ID;
            p1.PlayerSummoned = (uint)(item.GetHeroData() == null ? 0 : item.GetHeroData().ID);
            for (int i = 0; i < item.m_armsData.Count; i++)
            {
                tutorial.ArmsData battleShowArmsData = new tutorial.ArmsData();
                battleShowArmsData.ArmsID = item.m_armsData[i].ArmyID;
                battleShowArmsData.ArmsCount = item.m_armsData[i].ArmyCount;
                battleShowArmsData.ArmLevel = item.m_armsData[i].Level;
                p1.armsData.Add(battleShowArmsData);
            }
            Manager.FightDataSerilizer.AddDefenderInfo(p1);
        }

        //城墙
        CityWall wall = Manager.LordFightSceneMgr.GetSideInfo(false).GetWall();
        {//城墙
            tutorial.PlayerInfo p1 = new tutorial.PlayerInfo();
            p1.PlayerID = wall.ServerID;
            // The replay controller uses this template value, together with a null formation
            // lookup, to recognise the wall entry and copy its PlayerID onto the wall's ServerID.
            p1.PlayerTempleID = 99;
            Manager.FightDataSerilizer.AddDefenderInfo(p1);
        }

    }

    /// <summary>
    /// Both controllers return 0 here.
    /// </summary>
    public override int GetMapResourceID()
    {
        return 0;
    }

    #endregion
}


/// <summary>
/// Replays a recorded lord fight by rebuilding formations and the city wall from a BattleReportNew
/// instead of live army data.
/// </summary>
public class LordFightVideoPlayController : LordFightController
{
    
    /// <summary>
    /// Supplied by the constructor and read only in CreateBeginFormations.
    /// </summary>
    private tutorial.BattleReportNew m_battleReport = null;

    public LordFightVideoPlayController(FightManager manager, tutorial.BattleReportNew battleReport) : base(manager) {
        m_battleReport = battleReport;
    }

    #region 父类

    /// <summary>
    /// Left empty, so the replay starts no background music here.
    /// </summary>
    public override void EnableBGM()
    {
    }

    /// <summary>
    /// Each attacker PlayerInfo becomes one VideoFormationBase. Each defender PlayerInfo becomes a
    /// wall segment, an ordinary formation, or, for the wall entry, just the wall's ServerID. After
    /// that, positioning and the Archer-to-segment pass follow the same pattern as the simulate
    /// controller.
    /// </summary>
    public override void CreateBeginFormations()
    {
        List<tutorial.PlayerInfo> attackList = m_battleReport.PlayerInfoDatas.AttackerList;
        List<tutorial.PlayerInfo> defenderList = m_battleReport.PlayerInfoDatas.DefenderList;

        tutorial.PlayerInfo player = null;
        for (int i = 0; i < attackList.Count; i++)
        {
            player = attackList[i];

            List<ArmyController.ArmyData> soldierDatas = new List<ArmyController.ArmyData>();
            for (int j = 0; j < player.armsData.Count; j++)
            {
                // Every rebuilt army starts full: ArmyRemain is set to the recorded count.
                ArmyController.ArmyData data = new ArmyController.ArmyData(player.armsData[j].ArmsID, player.armsData[j].ArmsCount);
                data.Level = player.armsData[j].ArmLevel;
                data.ArmyRemain = data.ArmyCount;
                soldierDatas.Add(data);
            }

            FormationData INFormationDataById = GameDataManager.GetInstance().GetFormationDataById((int)player.PlayerTempleID);

            HeroData hd = null;
            // A recorded 0 means no hero, so hd stays null and no lookup is made.
            if (player.PlayerSummoned != 0)
            {
                 hd = GameDataManager.GetInstance().GetHeroDataByID((int)player.PlayerSummoned);
            }
           
            // The constructor already takes the PlayerID; ServerID is assigned again after the
            // formation is added to the side.
            VideoFormationBase vf = new  VideoFormationBase(Manager, player.PlayerID, INFormationDataById, true);
            vf.InitFormationTotalPropertyAndPreformance(soldierDatas, hd);
            Manager.LordFightSceneMgr.m_attackerSideInfo.AddFormation(vf);
            vf.ServerID = player.PlayerID;
        }
        // Gives each City segment its index in the order City entries appear in the defender list,
        // so the first recorded segment is 0, the next 1, and so on.
        int towerCount = 0;
        int wallCount = 0;
        CityWall c = null;
        for (int i = 0; i < defenderList.Count; i++)
        {
            player = defenderList[i];


            List<ArmyController.ArmyData> soldierDatas = new List<ArmyController.ArmyData>();

            for (int j = 0; j < player.armsData.Count; j++)
            {
                ArmyController.ArmyData data = new ArmyController.ArmyData(player.armsData[j].ArmsID, player.armsData[j].ArmsCount);
                data.Level = player.armsData[j].ArmLevel;
                data.ArmyRemain = data.ArmyCount;
                soldierDatas.Add(data);
            }

            FormationData INFormationDataById = GameDataManager.GetInstance().GetFormationDataById((int)player.PlayerTempleID);
            
            HeroData hd = null;
           
            if (player.PlayerSummoned != 0)
            {
                 hd = GameDataManager.GetInstance().GetHeroDataByID((int)player.PlayerSummoned);
            }
            
            //来自防守方
            if (INFormationDataById == null)
            {
                
                // Relies on an earlier City entry having created the wall. The simulate FightEnd
                // writes this entry after all defender formations, so the segments come first.
                if (player.PlayerTempleID == 99)
                {
                    Manager.LordFightSceneMgr.m_defenderSideInfo.GetWall().ServerID = player.PlayerID;
                }
            }
            else
            {
                FormationBase fb = null;
                if (INFormationDataById.ArmsType == GameEnum.ArmsType.City)
                {
                    // Only the first City entry creates the wall, always through
                    // FightGameObjectCreator. Later City entries just add segments to it.
                    if (Manager.LordFightSceneMgr.m_defenderSideInfo.GetWall() == null)
                    {
                        c = FightGameObjectCreator.CreateWallInLord().GetComponent<CityWall>();
                        c.Init(Manager);
                        c.SetData(INFormationDataById);
                        Manager.LordFightSceneMgr.m_defenderSideInfo.AddWall(c);
                    }
                    fb = new VideoPartCityWall(Manager, INFormationDataById, 0, false);
                    Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(fb);
                    // Here a segment is added to Walls before it is initialised, with towerCount
                    // giving its index, so Walls order follows report order.
                    Manager.LordFightSceneMgr.m_defenderSideInfo.GetWall().Walls.Add(fb as PartCityWall);
                    (fb as VideoPartCityWall).InitFormationTotalPropertyAndPreformance(soldierDatas, towerCount++);
                    fb.ServerID = player.PlayerID;
                   
                }
                else
                {
                    // A non-City defender entry becomes an ordinary VideoFormationBase for the
                    // defender side, with ServerID set before it is initialised.
                    fb = new VideoFormationBase(Manager, player.PlayerID, INFormationDataById, false);
                    fb.ServerID = player.PlayerID;
                    fb.InitFormationTotalPropertyAndPreformance(soldierDatas, hd);
                    Manager.LordFightSceneMgr.m_defenderSideInfo.AddFormation(fb);
                }
            }
        }

        // InitPosition runs before InitOutsider, and both run only after every recorded formation
        // and the wall exist.
        Manager.LordFightSceneMgr.InitPosition();
        Manager.LordFightSceneMgr.InitOutsider();

        // Same pairing as the simulate controller: Archer formations, in defender list order, get
        // wall segments 0, 1, 2 and so on. The number of Archer formations must not exceed the
        // number of segments rebuilt above.
        if (Manager.LordFightSceneMgr.isTowerAllDead == false)
        {
            int cnt = 0;
            foreach (var item in Manager.LordFightSceneMgr.m_defenderSideInfo.GetFormationList())
            {
                if (item.GetFormationServices == FormationBase.FormationServices.Archer)
                {
                    (Manager.LordFightSceneMgr.GetCityWall().Walls[cnt] as PartCityWall).SetOnWallFormation(item);
                    cnt++;
                }
            }
        }
    }

    public override void InitBeginFormationsOriginalProperty()
    {
    }

    /// <summary>
    /// Stops audio on every formation controller of both sides, then clears the fight through
    /// VideoLordManager. Unlike the simulate version it has no once-only flag, so each call repeats
    /// both steps.
    /// </summary>
    public override void FightEnd() {
        //防止音乐没关
        for (int i = 0; i < Manager.LordFightSceneMgr.GetSideInfo(true).GetFormationList().Count; i++)
        {
            Manager.LordFightSceneMgr.GetSideInfo(true).GetFormationList()[i].GetController().StopAudio();
        }
        for (int i = 0; i < Manager.LordFightSceneMgr.GetSideInfo(false).GetFormationList().Count; i++)
        {
            Manager.LordFightSceneMgr.GetSideInfo(false).GetFormationList()[i].GetController().StopAudio();
        }

        VideoLordManager.GetInstance().ClearFight();
    }

    /// <summary>
    /// Same fixed value as the simulate controller.
    /// </summary>
    public override int GetMapResourceID()
    {
        return 0;
    }

    #endregion
}

