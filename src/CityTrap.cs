/*
 * CityTrap is a defender-side trap formation that fires its single arms skill and shares damage
 * with the city wall. TrapPositionBinder places a batch of traps on the wall. Damage sent to a
 * trap through ChangeHp goes to the city wall. The wall's ChangeHP splits it and returns a share
 * to each living trap through ChangeHpReal, which drains troops army by army and marks the trap
 * dead when its HP runs out. Each update, unless black-arrow paused, advances the skill container,
 * the controller and the AI.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityTrap : FormationBase 
{

    private int m_index;
   
    private FormationSkillContainer m_towerCotainer;

    public CityTrap(FightManager manager, FormationData data, int index)
        : base(manager, data, false)
    {
       

    }
    /// <summary>
    /// Handles two events. A dying formation clears the cached nearest enemy if it was that one.
    /// The black-arrow pause flag is stored on the formation and also pushed to the controller's
    /// pawns.
    /// </summary>
    public override void OnEvent(GameEvent e)
    {
        switch (e.GetEventType())
        {
            case (int)GameEvent.GameEventType.FormationDie:
                // Compares by reference with the first event parameter, which FormationDie senders
                // set to the dying formation itself.
                if (e.GetParamData()[0] == m_nearestEnemy)
                {
                    m_nearestEnemy = null;
                }
                break;
            case (int)GameEvent.GameEventType.BlackArrowPause:
                // While this flag is set, UpdateByTime skips skills, controller updates and AI
                // together.
                SetIsBlackPause((bool)e.GetParamData()[0]);
                GetController().Pause((bool)e.GetParamData()[0]);
                break;
        }
    }

    public override void InitFormationTotalPropertyAndPreformance(List<ArmyController.ArmyData> armydatas, HeroData heroData)
    {
        base.InitFormationTotalPropertyAndPreformance(armydatas, heroData);
        // The trap's ATK, DEF and Speed are added on top of the defending wall's own values.
        // AddOnProperty accumulates, so each trap initialized raises the wall further.
        Manager.LordFightSceneMgr.GetSideInfo(false).GetWall().AddOnProperty(this.GetFormationProperty());
    }

    protected override void InitFormation(int PawnNum)
    {
        // Takes the next value of the shared formation counter, the same counter CityWall.Init
        // draws from, so walls and traps get distinct IDs in report records.
        ServerID = ++Manager.LordFightSceneMgr.m_ServerFormationCount;
        GetController().BindFormationBase(this);

     
        // Only skill0 is filled, so the container holds just the configured arms skill.
        FormationSkillContainer.FormationSkillDataContainer containerData = new FormationSkillContainer.FormationSkillDataContainer();
        containerData.skill0 = m_formationConfig.ArmsSkill;
        m_skillContainer = new FormationSkillContainer(this, containerData);
        m_buffContainer = new FormationBuffContainer(this);
        // Asks for 4 pawns on the non-attacking side; the controller returns early during report
        // calculation and builds nothing then.
        GetController().InitFormationDatas(m_formationConfig, 4, false);

    }

    protected override   void InitProperty()
    {
        base.InitProperty();
    }

    public override  void UpdateByTime(float deltaTime)
    {
        if (!m_isBlackPause)
        {
            m_skillContainer.UpdateByTime(deltaTime);
        
        GetController().UpdateByTime(deltaTime);
		FormationAI();


       
        }
    }


    /// <summary>
    /// AI runs in every state except Win; FormationAI also excludes Dead.
    /// </summary>
    protected override bool AICondition()
    {
        return !(m_currentState == FormationState.Win);
    }

    protected override void FormationAI()
    {
        if (AICondition() && m_skillContainer != null && m_currentState != FormationState.Dead)
        {
            NormalUnitAI();
            
        }
    }
	/// <summary>
	/// Does not touch this trap's HP; the full value goes to the city wall, which splits it.
	/// Example: with 2 living traps, 100 damage gives the wall 50 and each trap 25 through
	/// ChangeHpReal.
	/// </summary>
	public override void ChangeHp(float ChangeValue, bool isArrowWound)
    {
        if (IsDead())
        {
            return;
        }
        FightManager.GetInstance(this).LordFightSceneMgr.GetCityWall().ChangeHP(ChangeValue);
    }
    public void ChangeHpReal(float ChangeValue)
    {
        if (GlobalValue.IsDebug)
        {
        GlobalValue.DebugError("该我陷阱挨打了");
        }
        if (GetFormationProperty().GetCurrentHP() > 0)
        {
            float changeValue;
            // Damage is handled as a whole positive amount; for example, -37.6 floors to -38 and
            // becomes 38.
            changeValue = Mathf.Abs(Mathf.FloorToInt(ChangeValue));
            

            // In report calculation the hit is recorded as a skill result with zero player, skill
            // and unique IDs, this ServerID as target, and the raw value truncated to int.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugError("Frame:" + Manager.Handler.FrameCount + ",军团:" + ServerID + ",受到伤害:" + ChangeValue);
                }
                tutorial.SkillResultInfo skillResult = new tutorial.SkillResultInfo();
                skillResult.PlayerUID = 0;
                skillResult.SkillID = 0;
                skillResult.SkillUniqueID = 0;
                tutorial.OneSkillResultInfo oneSkillResult = new tutorial.OneSkillResultInfo();
                oneSkillResult.AttackedPlayerUID = ServerID;
                oneSkillResult.HpChange = (int)ChangeValue;
                oneSkillResult.IsCrit = false;
                skillResult.SkillResults.Add(oneSkillResult);
                Manager.FightDataSerilizer.AddSkillResultInfo(Manager.Handler.FrameCount, skillResult);
            }

            // Spends the damage across armies in order, each army's pool being its remaining count
            // times its per-unit HP. Example: 38 damage against 3 remaining at unit HP 20 gives a
            // pool of 60, so the remainder becomes 3 - 38/20 = 1.1. The leftover 38 - 60 is
            // negative, so the loop stops. A fully covered pool drops to 0 and the excess carries
            // on.
            for (int i = 0; i < m_armsData.Count; i++)
            {
                if (changeValue <= 0)
                {
                    break;
                }
                float armyhpadd = GameDataManager.GetInstance().GetFormationDataById(m_armsData[i].ArmyID).HP;
                float formationRemainHP = m_armsData[i].ArmyRemain * armyhpadd;
                float remain = m_armsData[i].ArmyRemain;
                if (changeValue >= formationRemainHP)
                {
                    m_armsData[i].ArmyRemain = 0;
                }
                else
                {
                    m_armsData[i].ArmyRemain = Mathf.Max(m_armsData[i].ArmyRemain - (changeValue / armyhpadd), 0);
                }
                // The troops lost leave the side's soldier count, which counted them in.
                Manager.LordFightSceneMgr.GetSideInfo(false).ChangePawnsNum(Mathf.CeilToInt(m_armsData[i].ArmyRemain) - Mathf.CeilToInt(remain));
                changeValue -= formationRemainHP;
            }

            // Formation HP changes by the original unrounded value, independently of the troop
            // counts above.
            this.GetFormationProperty().ChangeHP(ChangeValue);
        }

        // On death, the state becomes Dead, every pawn is set dead, and FormationDie is broadcast
        // with this trap as parameter.
        if (GetFormationProperty().GetCurrentHP() <= 0)
        {
            GameEvent e = new GameEvent();
            e.SetEventType((int)GameEvent.GameEventType.FormationDie);
            e.AddParamData(this);
            m_currentState = FormationState.Dead;
            foreach (PawnBase p in GetController().Pawns)
            {
                p.SetState(PawnBase.PawnState.Dead);
            }

            FightManager.GetInstance(this).EventMgr.SendEvent((int)GameEvent.GameEventType.FormationDie, e);
        }
    }
	/// <summary>
	/// An as-cast, so it yields null if the bound controller is not a CityTrapController.
	/// </summary>
	public CityTrapController GetController()
    {
        return m_formationController as CityTrapController;

    }



	/// <summary>
	/// Fires the first usable skill only after a target search leaves a non-null first target.
	/// </summary>
	protected override void NormalUnitAI()
    {
        FormationSkillBase skill = m_skillContainer.GetFirstCanUseSkillForAI(true);
        if (skill != null)
        {
            skill.SearchTargets();
            if (skill.TargetList.Count > 0 && skill.TargetList[0] != null)
            {
                skill.Use();
            }

        }
    }

    protected override void HeroUnitAI()
    {
        
    }

    public override void Dead()
    {
        base.Dead();
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
        {
            // Controller teardown happens only in normal play; during report calculation the
            // controller built no pawns.
            GetController().DestroyByOther();
        }

    }

    public Transform GetTrap()
    {
        return GetController().GetTrapTransform();
    }


    protected   override int PawnDeadNum()
    {
        return 0 ;
    }


    protected override GameObject GetDirector()
    {
        return base.GetDirector();
    }
}

/// <summary>
/// Static helper; Manager must be set before SetPosition runs in normal play.
/// </summary>
public class TrapPositionBinder
{
    public static FightManager Manager = null;

    /// <summary>
    /// Fixed positions used in report calculation in place of the wall's tower transforms, indexed
    /// like the towers.
    /// </summary>
    public static Vector3[] WallPos = new Vector3[]
    {
        new Vector3(-3.25f, 0, 0),
        new Vector3(3.25f, 0, 0),
        new Vector3(-8f, 0, 0),
        new Vector3(8f, 0, 0)
    };

    public static List<int> fullSize = new List<int>() { 86004, 86005, 86006, 86007, 86008, 86009, 86010 };

    public static List<int> halfSize = new List<int>() { 86000, 86001, 86002, 86003, 86011 };

    /// <summary>
    /// Reads the ID of the first trap only, so the whole list is treated as one kind; an empty list
    /// throws at traps[0]. Full-size trap i goes to tower i, and more than 4 traps would run past
    /// the tower and WallPos arrays.
    /// </summary>
    public static void SetPosition(List<FormationBase> traps)
    {
        int trapID = traps[0].GetData().ID;
        if (fullSize.Contains(trapID))
        {
            for (int i = 0; i <= traps.Count - 1; i++)
            {
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
                {
                    // Normal play mirrors odd indices (1 and 3); report calculation mirrors every
                    // index above 0.
                    traps[i].ResetPosition(Manager.LordFightSceneMgr.GetCityWall().GetTowerTransform(i).position);
                    (traps[i].GetController() as CityTrapController).SetIsMirror((i + 1) % 2 == 0);
                }
                else
                {
                    traps[i].ResetPosition(WallPos[i]);
                    (traps[i].GetController() as CityTrapController).SetIsMirror(i > 0);
                }
            }
        }
        else if (halfSize.Contains(trapID))
        {
            for (int i = 0; i <= traps.Count - 1; i++)
            {
                // Even indices go to tower 3 and odd ones to tower 2, so traps stack in pairs; all
                // are mirrored in normal play.
                int towerIndex = (i + 1) % 2 != 0 ? 3 : 2;
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal)
                {
                    traps[i].ResetPosition(Manager.LordFightSceneMgr.GetCityWall().GetTowerTransform(towerIndex).position);
                    (traps[i].GetController() as CityTrapController).SetIsMirror(true);
                }
                else
                {
                    traps[i].ResetPosition(WallPos[towerIndex]);
                }
            }
        }
    }

    /// <summary>
    /// Both known ID groups yield 4 traps; any other ID yields 0.
    /// </summary>
    public static int GetTrapCount(int ID)
    {
        if (fullSize.Contains(ID))
        {
            return 4;
        }
        if (halfSize.Contains(ID))
        {
            return 4;
        }
        return 0;
    }
}
