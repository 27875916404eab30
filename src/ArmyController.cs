/*
 * Splits a side's troop list into formations and builds a formation object for each one.
 * CreateFormation first counts every troop across all types to choose how many formations to make.
 * It then gives each formation a share of every troop type and builds a CityTrap or a
 * FormationBase from the highest-level type in that share. Last, it hands each formation the first
 * unused hero whose arms type matches. The input counts are drained during the split, and the hero
 * list is consumed as heroes are assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArmyController
{
    /// <summary>
    /// One troop entry: a table id, a count and per-unit stats copied from the formation table.
    /// ArmyRemain starts equal to the count.
    /// </summary>
    public class ArmyData
    {
        public int ArmyID;
        public int ArmyCount;
        public int InjuredCount;
        public int Level;
        public float ArmyRemain;
        public int perArmHp;
        public int perAtk;
        public int perDef;
        public FormationData m_data;

        public ArmyData()
        {
        }

        public ArmyData(int ID, int Count)
        {
            m_data = GameDataManager.GetInstance().GetFormationDataById(ID);
            ArmyID = ID;
            ArmyCount = Count;
            // A troop the arms table does not have keeps no data, and the battle leaves it out.
            if (m_data != null)
            {
                Level = m_data.ArmsLevel;
                perArmHp = m_data.HP;
                perAtk = m_data.Attack;
                perDef = m_data.Defense;
            }
            ArmyRemain = ArmyCount;
        }
    }


    public const int MAX_FORMATION_AMRS = 20;
    public const int MAX_FORMATION_COUNT = 4;
    private FightManager m_manager;
    private bool m_isAttacker;
    /// <summary>
    /// No code shown here assigns this field.
    /// </summary>
    public FormationBase.FormationServices ArmyType;
    public List<ArmyData> dataList;
    public List<FormationBase> formationList;

    public ArmyController(FightManager manager, bool isAttacker)
    {
        this.m_manager = manager;
        this.m_isAttacker = isAttacker;
    }



    /// <summary>
    /// Returns one formation for each share. If there are no troops, the total is 0, no formations
    /// are made and the list is empty.
    /// </summary>
    public List<FormationBase> CreateFormation(List<ArmyData> armyData, ref List<HeroData> heroData)
    {
        var list = new List<FormationBase>();
        dataList = new List<ArmyData>();

        // The list holds the same ArmyData objects as the input, so the counts subtracted in the
        // split loop below also show up through dataList.
        dataList.AddRange(armyData);
        int totalArms = 0;
        int totalFormations = 0;

        for (int i = 0; i < armyData.Count; i++)
        {
            totalArms += armyData[i].ArmyCount;
        }
        // Fewer than 4 troops in total gives one formation per troop, for example 3 troops make 3
        // formations. Any total of 4 or more gives exactly MAX_FORMATION_COUNT formations.
        totalFormations = totalArms / MAX_FORMATION_COUNT;
        if (totalFormations <= 0) totalFormations = totalArms;
		else totalFormations = MAX_FORMATION_COUNT;
		
		// When the first entry is a trap type, the formation count cannot exceed the number of
		// trap positions for that id.
		if (armyData.Count > 0 && GameDataManager.GetInstance().GetFormationDataById(armyData[0].ArmyID).ArmsType == (int)ArmorUnitType.Trap)
		{
			totalFormations = Mathf.Min(totalFormations, TrapPositionBinder.GetTrapCount(armyData[0].ArmyID));
		}

        var armyLists = new List<ArmyData>[totalFormations];

        for (int i = 0; i < armyLists.Length; i++)
        {
            var newList = new List<ArmyData>();
            for (int j = 0; j < armyData.Count; j++)
            {
                int ID = armyData[j].ArmyID;
                // Each troop type's remaining count is divided by the number of formations still
                // to fill, so the last formation takes whatever is left. For example, 10 troops
                // over 4 formations give 10/4=2, then 8/3=2, then 6/2=3, then 3/1=3, which sums
                // back to 10.
                int count = armyData[j].ArmyCount / (totalFormations - i);
                ArmyData newData = new ArmyData(ID, count);
                armyData[j].Level = GameDataManager.GetInstance().GetFormationDataById(armyData[j].ArmyID).ArmsLevel;
                newData.Level = armyData[j].Level;
                if (armyData[j].ArmyCount % totalFormations > 0)
                {
                    newData.ArmyCount += (armyData[j].ArmyCount % (totalFormations - i) / (totalFormations - i));
                }
                newData.ArmyRemain = newData.ArmyCount;
                // Subtracting here drains the caller's entry, so that it reaches 0 after the last
                // formation.
                armyData[j].ArmyCount -= newData.ArmyCount;

                newList.Add(newData);
            }
            armyLists[i] = newList;
        }



        for (int i = 0; i < totalFormations; i++)
        {
            List<ArmyData> armyList = armyLists[i];
            // Sorting ascending puts the highest-level troop type last, and that type decides the
            // formation's table data and kind.
            armyList.Sort((a, b) => { return a.Level.CompareTo(b.Level); });


            ArmyData armyData1 = armyList[armyList.Count - 1];
            FormationData formationData = GameDataManager.GetInstance().GetFormationDataById(armyData1.ArmyID);
            FormationBase formation = null;

			if (formationData.ArmsType == (int)ArmorUnitType.Trap)
			{
				// Trap formations receive their index i, which is presumably used to place them at
				// trap positions.
				formation = new CityTrap(this.m_manager, formationData, i);
			}
			else
			{
				formation = new FormationBase(this.m_manager, formationData, m_isAttacker);
			}

            //当第一波兵种信息传输过来的时候，修改武将信息表
            HeroData hData = null;
            if (heroData.Count > 0)
            {
                foreach (HeroData data in heroData)
                {
                    if (data.ArmsType == formationData.ArmsType) //查找对应类型的武将显示出来
                    {
                        hData = data;
                        // The matched hero is removed from the caller's list, so each hero goes to
                        // at most one formation. Breaking straight after the removal ends the
                        // loop.
                        heroData.Remove(data);
                        break;
                    }
                }
            }
			formation.InitFormationTotalPropertyAndPreformance (armyList, hData);
            list.Add(formation);
        }
        return list;
    }
}
