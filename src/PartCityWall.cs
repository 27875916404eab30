/*
 * Models one segment of a city wall as a formation whose stats come from the troops assigned to
 * it, and which can carry one formation standing on it. The owner calls
 * InitFormationTotalPropertyAndPreformance before use, then ticks it through UpdateByTime. Each
 * tick, the wall picks a skill from the standing formation's container, aims that formation at the
 * first target, and casts. A hero skill is also cast when the formation is a hero unit. Damage to
 * a segment goes to its side's shared wall HP.
 */
using System.Collections.Generic;
using UnityEngine;


public class PartCityWall : FormationBase
{
	/// <summary>
	/// The formation standing on this segment, linked both ways by SetOnWallFormation and cleared
	/// by ClearOnWallFormaiton.
	/// </summary>
	private FormationBase m_onWallFormation;
	/// <summary>
	/// Index into the defending side's wall positions; see GetDirectorPosition.
	/// </summary>
	private int m_index;
	public PartCityWall(FightManager manager, FormationData data, int PawnNum, bool isAttacker,HeroData hero = null) : base(manager ,data,isAttacker)
	{
		m_onWallFormation = null;
	}

	public void InitFormationTotalPropertyAndPreformance(List<ArmyController.ArmyData> armydatas, int index,HeroData heroData = null)
	{
		int armsNumber = 0;

		// Clearing first lets a later call replace the troop list instead of adding to it.
		m_armsData.Clear();
		this.m_armsData.AddRange(armydatas);
		
		this.InitProperty();
		for (int i = 0; i < armydatas.Count; i++)
		{
			var data = GameDataManager.GetInstance().GetFormationDataById(armydatas[i].ArmyID);

			// Each troop entry adds its per-unit attack, defence and HP times its count. For
			// example, 5 units of 100 HP plus 3 units of 200 HP add 1100 max HP.
			m_property.ChangeAttribute(Property.AttributeType.ATK, data.Attack * armydatas[i].ArmyCount);
			m_property.ChangeAttribute(Property.AttributeType.DEF, data.Defense * armydatas[i].ArmyCount);
			m_property.ChangeAttribute(Property.AttributeType.MaxHP, data.HP * armydatas[i].ArmyCount);

			armsNumber += armydatas[i].ArmyCount;
		}
		// Starts at full health once all entries are summed.
		m_property.SetCurrentHP(m_property.MaxHP);
		if (heroData != null)
		{
			IsHeroUnit = true;
			m_heroConfig = heroData;
		}
		// The index also serves as the pawn count that InitFormation uses for the controller
		// layout.
		m_pawnsNum = index;
		this.m_index = index;
		this.InitFormation(index);
	}

	protected override void InitFormation(int PawnNum)
	{
		// Each call takes the next number from the scene-wide formation counter, so IDs are unique
		// per scene.
		this.ServerID = ++Manager.LordFightSceneMgr.m_ServerFormationCount;

		GetController().BindFormationBase(this);

		//解析技能
		FormationSkillContainer.FormationSkillDataContainer skillData = default(FormationSkillContainer.FormationSkillDataContainer);
		// Only the first slot is filled, from the troop config's ArmsSkill, so a wall segment has
		// at most one skill of its own.
		skillData.skill0 = this.m_formationConfig.ArmsSkill;

		this.m_skillContainer = new FormationSkillContainer(this, skillData);
		this.m_buffContainer = new FormationBuffContainer(this);

		//出生阵型 和战斗阵型
		GetController().InitFormationDatas(m_formationConfig, m_pawnsNum,this.GetIsAttacker(),null);
		GetController().InitFormation();
	}

	protected override void InitProperty()
	{
		base.InitProperty();
	}

	public override void OnEvent(GameEvent e)
	{
		int eventType = e.GetEventType();
		if (eventType != BattleEvent.BattleEventDefines.eEvent_AttackAfter_Hurt)
		{
			return;
		}
		if (this.m_onWallFormation != null && e.GetParamData()[0] == this.m_onWallFormation.TargetEnemy)
		{
		}
	}

	public override void UpdateByTime(float deltaTime)
	{
		// While paused, skills, controller and AI all stop, so cooldowns do not run either.
		if (!this.m_isBlackPause)
		{
			m_skillContainer.UpdateByTime(deltaTime);
			//只控制方向和动作

			GetController().UpdateByTime(deltaTime);

			FormationAI();
		}
	}

	protected override void FormationAI()
	{
		// The AI runs only when a formation is standing on this segment and that formation is
		// still in the OnWall state.
		if(AICondition() && this.OnWallFormation != null && this.OnWallFormation.IsEqualState(FormationState.OnWall))
		{
			HeroUnitAI();
			this.OnWallFormationHeroSkill();
		}
	}

	protected override void HeroUnitAI()
	{
		//英雄
		FormationSkillContainer tempContain = this.OnWallFormation.GetSkillContainer();

		// Skills are taken from the standing formation's container, not this wall's own container.
		FormationSkillBase useSkill = tempContain.GetFirstCanUseSkillForAI(true);
		if(useSkill == null)
		{
			return;
		}
		// Targets are searched first so the standing formation can be aimed before Use runs its
		// own fresh search.
		useSkill.SearchTargets();
		if(useSkill.TargetList.Count <= 0)
		{
			return;
		}
		else
		{
			OnWallFormation.SetTargetByTower(useSkill.TargetList[0]);
			//记录
			if(GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
			{
				// A target change is recorded only when there was no previous target or the
				// ServerID differs.
				if(this.m_nearestEnemy == null)
				{
					tutorial.MoveTarChanged tarinfo = new tutorial.MoveTarChanged();
					tarinfo.PlayerUID = this.ServerID;
					tarinfo.TarPlayerUID = useSkill.TargetList[0].ServerID;
					Manager.FightDataSerilizer.StoreMoveTarChangedInfo(Manager.Handler.FrameCount, tarinfo);
				}
				else if(this.m_nearestEnemy.ServerID != useSkill.TargetList[0].ServerID)
				{
					tutorial.MoveTarChanged tarinfo = new tutorial.MoveTarChanged();
					tarinfo.PlayerUID = this.ServerID;
					tarinfo.TarPlayerUID = useSkill.TargetList[0].ServerID;
					Manager.FightDataSerilizer.StoreMoveTarChangedInfo(Manager.Handler.FrameCount, tarinfo);
				}
			}
			// Also read by OnWallFormationHeroSkill, which does nothing until this is set.
			m_nearestEnemy = useSkill.TargetList[0];
		}
		useSkill.Use();
		// The wall's controller attacks the standing formation's current enemy, which
		// SetTargetByTower has just updated.
		GetController().BattleWith(this.m_onWallFormation.TargetEnemy, false, false, false);
	}

	protected void OnWallFormationHeroSkill()
	{
		if(m_nearestEnemy == null)
		{
			return;
		}
		// Hero skills are used only when the standing formation is a hero unit and its hero
		// container is not mid-skill.
		if(!this.m_onWallFormation.IsHeroUnit)
		{
			return;
		}

		FormationSkillContainer tempContain = this.OnWallFormation.GetHeroSkillContainer();
		if(tempContain.IsUsingSkill)
		{
			return;
		}

		FormationSkillBase useSkill = tempContain.GetFirstCanUseSkillForAI(true);
		if(useSkill == null)
		{
			return;
		}

		useSkill.Use();
	}

	public virtual void SetOnWallFormation(FormationBase formations)
	{
		m_onWallFormation = formations;
		// Marks the formation as standing on the wall and points it back to this segment. Skills
		// cast by that formation then report the wall's ServerID.
		m_onWallFormation.SetOnWall(true);
		m_onWallFormation.Wall = this;

		GetController().SetOnWallPawns();
	}
	
	/// <summary>
	/// Positions always come from the defending side's wall list, whatever side this formation is
	/// on.
	/// </summary>
	public override Vector3 GetDirectorPosition()
	{
		return Manager.LordFightSceneMgr.GetSideInfo(false).WallPos[m_index];
	}

	public PartCityWallController GetController()
	{
		return m_formationController as PartCityWallController;
	}

	//射箭消灭城墙
	public override void ChangeHp(float ChangeValue, bool isArrowWound )
	{
		// Damage is passed to the whole side's wall, so every segment on that side shares one HP
		// pool; the arrow flag has no effect here.
		FightManager.GetInstance(this).LordFightSceneMgr.GetSideInfo(this.GetIsAttacker()).GetWall().ChangeHP(ChangeValue);
	}

	public void ClearOnWallFormaiton()
	{
		m_onWallFormation = null;
	}


	/// <summary>
	/// Only the state changes here; nothing else is done on death.
	/// </summary>
	public override void Dead()
	{
		this.m_currentState = FormationState.Dead;
	}

	public FormationBase OnWallFormation
	{
		get
		{
			return m_onWallFormation;
		}
	}
}
