/*
 * Drives a city-wall formation. Its own pawns (realPawns), the soldier copies placed on the wall
 * tower (m_pawnList) and an optional hero are ticked, paused and set to fight together.
 * SetOnWallPawns hides the OnWallFormation's pawns and builds these copies at positions picked by
 * m_index parity and a shared random seed. BattleWith and TowerBattleWith pick enemy targets and
 * keep them in m_AttackRelation until they die. In OnCalculate report mode, scene setup and
 * visibility changes return early.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;
using GameEnum;

public class PartCityWallController : FormationController
{
	public PartCityWallController()
	{
		realPawns = new List<PawnBase>();
	}

	public override void BindFormationBase (FormationBase fbase)
	{
		base.BindFormationBase (fbase);
	}

	public override void UpdateByTime (float deltaTime)
	{
		// Tick order is realPawns, then the on-wall soldiers, then the hero, then audio.
		foreach (PawnBase pawn in realPawns) 
		{
			pawn.UpdateByTime(deltaTime);
		}
		foreach (PawnBase pawn in m_pawnList) 
		{
			pawn.UpdateByTime(deltaTime);
		}
		if (m_Hero != null)
			this.m_Hero.UpdateByTime(deltaTime);
		//这边是控制声音的关键
		UpdateAudio (deltaTime);
	}

	public override void InitFormationDatas (FormationData data, int PawnAmount, bool isAttacker, HeroData hero = null)
	{
		// In OnCalculate mode nothing is set, so name, m_index, m_data and the target object keep
		// their earlier values.
		if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
		{
			return;
		}
		// PawnAmount becomes both the object name and m_index. The parity of m_index later picks
		// the wall side in SetOnWallPawns: even goes to the -4 offset, odd to the +1.5 offset.
		name = PawnAmount.ToString();
		m_index = PawnAmount;
		// Requires a child transform named "Target", or this line throws.
		m_targetObj = transform.Find ("Target").gameObject;
		m_data = data;


		InitFormation ();
	}

	public override void InitFormation ()
	{
		if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
		{
			return;
		}
		GetNewArmyFormation(TargetObj, false);
	}

	protected override void GetNewArmyFormation (GameObject obj, bool isMove)
	{
		//土城墙清除士兵排列站位
	}

	/// <summary>
	/// 创建上城墙的阵型
	/// </summary>
	public void SetOnWallPawns()
	{
		if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
		{
			return;
		}
		// The formation's own pawns are hidden because visual copies of them are created below.
		SetRealPawnVisiable (false);

		m_isShortRange = false;
		
		// Spawns min(PawnsNum, FullNumber) soldiers. For example, 12 pawns with a full number of 9
		// spawns 9.
		int count  = ((this.m_formationBase as PartCityWall).OnWallFormation.PawnsNum <= 
		              (this.m_formationBase as PartCityWall).OnWallFormation.GetData().FullNumber) 
			?  (this.m_formationBase as PartCityWall).OnWallFormation.PawnsNum 
				:  (this.m_formationBase as PartCityWall).OnWallFormation.GetData().FullNumber;
		
		//建立城墙士兵上城墙
		List<GameObject> pawns = new List<GameObject>();
		for (int i = 0; i < count;++i) 
		{
			ActorRendererBase actor = FightGameObjectCreator.CreateActorRendererInTransform(
				(this.m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsModelId, transform, false);

			PawnSkillBase.PawnSkillData[] data = new PawnSkillBase.PawnSkillData[1];
			PawnSkillBase.PawnSkillData formationSkillData = new PawnSkillBase.PawnSkillData();
			formationSkillData.SetData(GameDataManager.GetInstance ().GetFormationSkillDataById ((this.m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsSkill));
			// Attack length is the skill's Length divided by otherCalculateBase. It is recomputed
			// for each soldier from the same skill, so the value does not change.
			this.m_attackLength =GameDataManager.GetInstance ().GetFormationSkillDataById ((this.m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsSkill).Length/SkillCalculater.otherCalculateBase;
			data[0] = formationSkillData;

			// Passes whether this object is named "Formation". After InitFormationDatas the name
			// is a number string, so this is false then.
			PawnBase character = new PawnBase(actor, this,this.name == "Formation", data);




			character.Pawn.transform.GetComponent<RoleShaderChange>().SetUnforgiveMaterial();
			character.GetActorRenderer().DisableEasyShadow();

			if (character.GetActorRenderer()  is ActorRendererSequnce)
			{
				ActorRendererSequnce seq = (character.GetActorRenderer()  as ActorRendererSequnce);
				seq.m_modelID = (this.m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsModelId;
				seq.EnableSequnce();
				seq.PlayAction(ActionState.Stand);
			}

			character.IsHero = false;
			m_pawnList.Add(character);


			pawns= getRenderers(character.Pawn.gameObject);
		}
		AudioInit ((this.m_formationBase as PartCityWall).OnWallFormation.GetData());
		for (int i = 0; i < m_pawnList.Count;++i)
		{
			// Reseeding from the static RandomSeed and incrementing it makes the jitter repeatable
			// for a given starting seed and call order. The jitter is ±0.15 on x and -0.15 to 0.1
			// on z.
			Random.InitState(LordCalculater.RandomSeed ++);
			Vector3 randomPosition = new Vector3 (Random.Range(-0.15f,0.15f), 0, Random.Range(-0.15f, 0.1f));
			// Soldiers fill a grid three deep. i%3 steps 0.45 along z and i/3 steps 0.5 along x,
			// so soldier 4 sits one step on each axis. The tower point is chosen by the
			// formation's PawnsNum.
			m_pawnList[i].Pawn.transform.position = FightManager.GetInstance ().LordFightSceneMgr.GetCityWall().GetTowerPoint(m_formationBase.PawnsNum).position+ (i%3) * new Vector3(0,0,0.45f)+ (i/3) * new Vector3(0.5f,0,0)
				+ new Vector3(0,0,0) + (m_index % 2 == 0 ? new Vector3 (-4f,0.79f,-0.35f) : new Vector3(1.5f,0.79f,-0.35f)) + randomPosition;
			// Each soldier faces toward z = -300 while keeping its own x and height.
			m_pawnList[i].Pawn.transform.LookAt(new Vector3(m_pawnList[i].Postion.x, m_pawnList[i].Postion.y, -300));
		
		}

		// The hero gets both of its skills (LSkill0 and LSkill1), a 1.3 scale and a fixed offset
		// beside the soldiers.
		if ((this.m_formationBase as PartCityWall).OnWallFormation.IsHeroUnit)
		{
			ActorRendererBase actor = FightGameObjectCreator.CreateActorRendererInTransform(
				(this.m_formationBase as PartCityWall).OnWallFormation.GetHeroData().Resource, transform, false);
			PawnSkillBase.PawnSkillData[] data = new PawnSkillBase.PawnSkillData[2];
			PawnSkillBase.PawnSkillData formationSkillData = new PawnSkillBase.PawnSkillData();
			PawnSkillBase.PawnSkillData formationSkillData1 = new PawnSkillBase.PawnSkillData();
			formationSkillData.SetData(GameDataManager.GetInstance ().GetFormationSkillDataById ((this.m_formationBase as PartCityWall).OnWallFormation.GetHeroData().LSkill0));
			formationSkillData1.SetData(GameDataManager.GetInstance ().GetFormationSkillDataById ((this.m_formationBase as PartCityWall).OnWallFormation.GetHeroData().LSkill1));	
			data[0] = formationSkillData;
			data[1] = formationSkillData1;
			PawnBase character = new PawnBase(actor, this,this.name == "Formation", data,false,true);
			character.IsHero = true;
			character.Pawn.transform.position = FightManager.GetInstance ().LordFightSceneMgr.GetCityWall().GetTowerPoint(m_formationBase.PawnsNum).position+ ( m_index % 2 == 0 ? new Vector3 (-2f,0.79f,+0.35f) : new Vector3(1.5f,0.79f,+0.35f));
			character.Pawn.transform.LookAt(new Vector3(character.Postion.x, character.Postion.y, -300));

			character.GetTransform().localScale = new Vector3(1.3f,1.3f,1.3f);
			character.Pawn.name = "hero" + this.m_index;
			LODSwitcher[] lodlist = character.GetActorRenderer().GetComponentsInChildren<LODSwitcher>();
			// Each pass puts LOD mesh 1 of the first LODSwitcher onto the first
			// SkinnedMeshRenderer, then disables that switcher. The hero is left locked to that
			// mesh.
			foreach (LODSwitcher l in lodlist) 
			{
				character.GetActorRenderer().GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh = 
					character.GetActorRenderer().GetComponentInChildren<LODSwitcher>().GetMesh(1);
				l.enabled = false;
			}

			m_Hero = character;
		}
	}
	/// <summary>
	/// 设置上城墙的士兵的显示
	/// </summary>
	/// <param name="visible">If set to <c>true</c> visible.</param>
	public void SetRealPawnVisiable(bool visible) {
		if (GlobalValue.ReportType == ReportCalulate.OnCalculate)
		{
			return;
		}

		// Acts on the OnWallFormation's controller, not this one. Its pawns must use
		// ActorRendererMesh or the cast yields null. Pawns only toggle their MeshRenderer and
		// shadow, while the hero's whole GameObject is toggled.
		FormationController a = (m_formationBase as PartCityWall).OnWallFormation.GetController ();
		for (int i = 0; i < a.Pawns.Count;++i)
		{
			(a.Pawns[i].GetActorRenderer() as ActorRendererMesh).m_meshAnimator.GetComponent<MeshRenderer> ().enabled = visible;
			if (visible)
			{
				a.Pawns[i].GetActorRenderer().EnableEasyShadow();
			}
			else
			{
				a.Pawns[i].GetActorRenderer().DisableEasyShadow();
			}
		}
		if (a.GetHero() != null)
		{
			a.GetHero().GetTransform().gameObject.SetActive(visible);
			if (visible)
			{
				a.GetHero().GetActorRenderer().EnableEasyShadow();
			}
			else
			{
				a.GetHero().GetActorRenderer().DisableEasyShadow();
			}
		}
	}

	protected override Vector3 GetOneArmyForamtionPosition (int i, Vector3 random)
	{
		Vector3 tmp = Vector3.zero;

		return tmp;
	}

	public void SetPawnsOnWallPosition()
	{
	}

	/// <summary>
	/// Hit effects are routed to the wall of the side returned by GetSideInfo(false), not to this
	/// controller's pawns.
	/// </summary>
	public override void EnableAttackedEffect()
	{

		FightLordSceneManager.GetInstance ().GetSideInfo (false).GetWall ().EnableAttackedEffect();
	}
	public override void DisableAttackedEffect()
	{
		FightLordSceneManager.GetInstance ().GetSideInfo (false).GetWall ().DisableAttackedEffect();
	}

	/// <summary>
	/// 同普通的格斗部队组
	/// </summary>
	/// <param name="formation">被打的部队组.</param>
	/// <param name="isAttackBuilding">触发攻击建筑的播放.</param>
	public override void BattleWith (FormationBase formation, bool isAttackBuilding = false, bool useBig = false, bool OnlyHero = false)
	{
				// tempList holds enemy pawns, and index walks it from the end, so each attacker
				// takes a different candidate. When the list runs out it is refilled. For example,
				// with 5 attackers and 3 enemies, attackers 0–2 take enemies 2, 1, 0, and
				// attackers 3–4 take enemies 2 and 1. An empty enemy list returns at once, which
				// skips the hero too.
				List<PawnBase> tempList = new List<PawnBase>();
				int index = -1;
				if (!OnlyHero) {
					for (int i = 0; i < Pawns.Count; i++) {
						if (index < 0) {
							tempList.AddRange (formation.GetController ().Pawns);
							index = tempList.Count - 1;
							if (tempList.Count == 0) {
								return;
							}
						}

						PawnBase target = tempList [index];

						// A new pairing is stored only for a living candidate, and a living stored
						// target is kept. A dead stored target is replaced only by a living
						// candidate. The attack still goes to the candidate when nothing is
						// stored.
						if (!m_AttackRelation.ContainsKey (Pawns [i])) {
							//残留在队列中的死亡的士兵需要替换
							if (target.GetState () != PawnBase.PawnState.Dead) {
								m_AttackRelation.Add (Pawns [i], tempList [index]);
							}
						} else if (m_AttackRelation [Pawns [i]].GetState () != PawnBase.PawnState.Dead) {
							target = m_AttackRelation [Pawns [i]];
						} else {
							if (target.GetState () != PawnBase.PawnState.Dead) {
								m_AttackRelation [Pawns [i]] = target;
							}
						}
						PawnBattleWith (Pawns [i], target, false, isAttackBuilding);
						// The candidate is removed even when the attacker kept its old target, so
						// later attackers do not pick it.
						tempList.RemoveAt (index);
						index--;
					}
				}

				//英雄
				if (this.m_Hero != null) {
					PawnBase target = null;
					// The hero prefers the enemy hero. Otherwise it takes a random entry from
					// whatever remains in tempList, refilling it if empty.
					if (formation.IsHeroUnit && formation.GetController ().GetHero () != null) {
						target = formation.GetController ().GetHero ();
					} else {
						if (index < 0) {
							tempList.AddRange (formation.GetController ().Pawns);
							index = tempList.Count - 1;
							if (tempList.Count == 0) {
								return;
							}
						}

						target = tempList [UnityEngine.Random.Range (0, tempList.Count - 1)];
					}


					// The hero keeps a living stored target; otherwise the new target is stored
					// whether alive or not.
					if (!m_AttackRelation.ContainsKey (this.m_Hero)) {
						m_AttackRelation.Add (this.m_Hero, target);
					} else if (m_AttackRelation [this.m_Hero].GetState () != PawnBase.PawnState.Dead) {
						target = m_AttackRelation [this.m_Hero];
					} else {
						m_AttackRelation [this.m_Hero] = target;
					}
					PawnBattleWith (m_Hero, target, useBig, isAttackBuilding);
				}

	}

	/// <summary>
	/// Tower the battle with.投石者
	/// </summary>
	/// <param name="formation">Formation.</param>
	public void TowerBattleWith (FormationBase formation)
	{
		// Runs one pass for m_pawnList[0] only, so at least one on-wall soldier must exist. A
		// first pairing goes to a randomly drawn enemy. A stored dead target is replaced by enemy
		// 0.
		List<PawnBase> tempList = new List<PawnBase>();
		int index = -1;
		int releaseIndex = -1;
		{

			if (index < 0) {
				tempList.AddRange (formation.GetController ().Pawns);
				index = 0;
				releaseIndex = UnityEngine.Random.Range (0, tempList.Count - 1);
				if (tempList.Count == 0) {
					return;
				}
			}

			PawnBase target = tempList [index];


			if (!m_AttackRelation.ContainsKey (m_pawnList [index])) {
				m_AttackRelation.Add (m_pawnList [index], tempList [releaseIndex]);
			} else if (m_AttackRelation [m_pawnList [index]].GetState () != PawnBase.PawnState.Dead) {
				target = m_AttackRelation [m_pawnList [index]];
			} else {
				m_AttackRelation [m_pawnList [index]] = target;
			}
			PawnBattleWith (m_pawnList [index], target, false, false);


			index--;
		}
	}

	public override float GetDistance (FormationBase target)
	{
		// Measures from the target's director position to this controller's position.
		return Vector3.Distance(target.GetDirectorPosition(), GetPosition());
	}

	protected override float GetActorStrikeDistance ()
	{
		return base.GetActorStrikeDistance ();
	}

	public override float Frontlength {
		get {
			// The wall reports no front depth.
			return 0f;
		}
	}

	public override float GetDistance (Vector3 target)
	{
		return Vector3.Distance(target, GetPosition());
	}
	public override void PauseBattle (bool PauseHero = false)
	{
		// Only realPawns are stopped here, and only those not moving are switched to Stand.
		// On-wall soldiers and the hero are not touched.
		foreach (var p in realPawns) 
		{
			if (!p.IsEqualCurrentState(ActionState.Move))
			{
				p.ChangeState(ActionState.Stand);
			}
		}
	}

	public override void Pause (bool pause)
	{
		if (pause)
		{
			// Both pawn lists get the black-pause flag before pausing or resuming. The hero is not
			// included.
			foreach (PawnBase pawn in realPawns) 
			{
				pawn.SetIsBlackPause(pause);
				pawn.Pause();
			}
			foreach (PawnBase pawn in m_pawnList) 
			{
				pawn.SetIsBlackPause(pause);
				pawn.Pause();
			}
		} 
		else
		{
			foreach (PawnBase pawn in realPawns) 
			{
				pawn.SetIsBlackPause(pause);
				pawn.Resume();
			}
			foreach (PawnBase pawn in m_pawnList) 
			{
				pawn.SetIsBlackPause(pause);
				pawn.Resume();
			}
		}
	}

	public override void HeroAlsoDead ()
	{
		base.HeroAlsoDead ();
	}
	/// <summary>
	///  倒计时
	/// </summary>
	/// <param name="t"> 时间.</param>
	public override void SetPawnsCD (float t)
	{
		base.SetPawnsCD (t);
	}

	protected override void PawnBattleWith (PawnBase self, PawnBase target, bool useBig, bool isAttackBuilding = false)
	{
		// Destroyed pawns on either side cancel the attack.
		if (self.IsDestroy || target.IsDestroy) 
		{
			return;
		}

		// The pawn turns toward the target on the horizontal plane, keeping its own height so it
		// does not tilt.
		self.Pawn.transform.LookAt(new Vector3(target.Pawn.transform.position.x, self.Pawn.transform.position.y, target.Pawn.transform.position.z));
				
		PlaySkillAction (self, target, useBig);
	}

	protected override void PlaySkillAction (PawnBase self, PawnBase target, bool useBig)
	{
		base.PlaySkillAction (self, target, useBig);

	}
	public override List<Effect> AddEffect (ActorEffectPos pos, Effect effect)
	{
		return base.AddEffect (pos, effect);
	}

	public override Vector3 FormationCenter {
		get {
			// Uses the first on-wall soldier's x and z at ground height, so it needs
			// SetOnWallPawns to have spawned at least one soldier.
			Vector3 a = this.m_pawnList [0].Postion;
			return new Vector3(a.x, 0, this.m_pawnList [0].Postion.z);
		}
	}

	public List<PawnBase> RealPawns {
		get {
			return realPawns;
		}
	}
}
