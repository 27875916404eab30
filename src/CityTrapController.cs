/*
 * Runs the single pawn of a city trap: it builds one actor renderer from the trap's model ID,
 * gives it one pawn skill, updates and pauses it, and faces it by flipping its x scale. Setup is
 * skipped during report calculation, so no pawn is built here then. Battle requests ignore the
 * target formation and make every pawn play its skill action with no target pawn. Distances run
 * from this formation's position to a target's director position or to a given point.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityTrapController : FormationController
{
	private bool m_isMirror;

	public CityTrapController()
	{
     
	}

	public override void BindFormationBase(FormationBase fbase)
	{
		base.BindFormationBase(fbase);
	}

	public void SetIsMirror(bool isMirror)
	{
	    m_isMirror = isMirror;

	    // Only the first pawn's renderer is flipped, by scale (-1, 1, 1), and only in normal play
	    // when a pawn exists.
	    if (GlobalValue.ReportType == GameEnum.ReportCalulate.Normal && m_pawnList.Count > 0)
	    {
	        if (m_isMirror)
	        {
	            m_pawnList[0].GetActorRenderer().SetScale(new Vector3(-1, 1, 1));
	        }
	        else
	        {
	            m_pawnList[0].GetActorRenderer().SetScale(new Vector3(1, 1, 1));
	        }
	    }
	}

	public override void UpdateByTime(float deltaTime)
	{
		 foreach (PawnBase p in m_pawnList)
		 {
		 p.UpdateByTime(deltaTime);
		 }
		 UpdateAudio(deltaTime);
	}

	public override void InitFormationDatas(FormationData data, int PawnAmount, bool isAttacker, HeroData hero = null)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }
        // Needs a child named Target; pawns are cleared before InitFormation builds them again.
        m_targetObj = transform.Find("Target").gameObject;
		m_data = data;
		m_pawnList.Clear();
		InitFormation();
	}
	/// <summary>
	/// Inits the formation.
	/// </summary>
	public  override void InitFormation()
	{
		m_isShortRange = false;
		// The renderer is parented to this transform and placed at the zero position.
		var translocatoRenderer = FightGameObjectCreator.CreateActorRendererInTransform(m_formationBase.GetData().ArmsModelId, transform, false);
		translocatoRenderer.GetTransform().SetParent(transform);
		translocatoRenderer.SetPosition(UnityEngine.Vector3.zero);

			PawnSkillBase.PawnSkillData[] skillList = new PawnSkillBase.PawnSkillData[1];
			PawnSkillBase.PawnSkillData skillUnit = new PawnSkillBase.PawnSkillData();
			// The pawn's only skill is the formation's ArmsSkill, the same skill the
			// formation-level container holds.
			skillUnit.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(this.m_data.ArmsSkill));
			skillList[0] = skillUnit;
			var p = new PawnBase(translocatoRenderer, this, m_isAttacker, skillList, false, false);
	
			m_pawnList.Add(p);

		AudioInit(m_data);
	}

	public override void BattleWith(FormationBase formation,bool isAttackBuilding = false,bool useBig = false,bool OnlyHero = false)
    {
		testTrapBattleWith (formation);
	}
	/// <summary>
	/// 进入战斗状态
	/// </summary>
	/// <param name="formation">Formation.</param>
	public void testTrapBattleWith(FormationBase formation)
	{
		for (int i = 0; i < m_pawnList.Count; i++)
		{
			
				// Each pawn plays its skill action with a null target pawn and useBig false.
				PawnBattleWith(m_pawnList[i], null, false);
		}
	}
	public override void DestroyByOther()
	{
		base.DestroyByOther();
	}

	public void TrapBattleWith()
	{
	}

	public override float GetDistance(FormationBase target)
	{
		

		return UnityEngine.Vector3.Distance(target.GetDirectorPosition (), GetPosition());
	}

	protected override float GetActorStrikeDistance()
	{
		return base.GetActorStrikeDistance();
	}

	public override float Frontlength
	{
		get
		{

			// Fixed front length of 2 for this formation.
			return 2;
		}
	}



	public  Transform GetTrapTransform()
    {
        // Transform.Find returns null when no child named trap exists.
        var t = transform.Find("trap");
        return t;

    }

	public override float GetDistance(Vector3 target)
	{
		return Vector3.Distance(target, GetPosition());

	}

	public override void PauseBattle(bool PauseHero = false)
	{
		
	}

	public override void Pause(bool pause)
	{
		// Each pawn gets its black-pause flag together with Pause or Resume.
		if (pause)
		{
            foreach (PawnBase p in m_pawnList)
            {
                p.SetIsBlackPause(true);
                p.Pause();
            }
		}
		else
		{
            foreach (PawnBase p in m_pawnList)
            {
                p.SetIsBlackPause(false);
                p.Resume();
            }
		}
	}

	protected override void PawnBattleWith(PawnBase self, PawnBase target, bool useBig,bool isAttackBuilding = false)
    {
        PlaySkillAction(self, target, useBig);

    }

    
    protected override void PlaySkillAction(PawnBase self, PawnBase target, bool useBig)
    {
        base.PlaySkillAction(self, target, useBig);
    }

    public override List<Effect> AddEffect(ActorEffectPos pos, Effect effect)
    {
        return base.AddEffect(pos, effect);
    }
    public override Vector3 FormationCenter
    {
        get
        {
            // Uses only the first pawn's position with y set to 0; needs at least one pawn or the
            // index throws.
            Vector3 center = m_pawnList[0].Postion;
            return new Vector3(center.x,0, m_pawnList[0].Postion.z );
        }
    }
}
