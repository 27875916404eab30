/*
 * Runs a formation from outside commands rather than its own targeting: callers set the target
 * with SetTarget, move it with FormationMoveTo and fire skills with FormationUseSkill. Each update
 * does nothing during a black pause. Otherwise it ticks the controller and, every fourth call,
 * spreads the formation out once the nearest enemy is within range. InitFormation caches the arms
 * skill and, for hero units, five hero skills, which FormationUseSkill uses to decide whether a
 * skill id is allowed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VideoFormationBase : FormationBase
{
    private int m_updateCount;
    public Dictionary<int, FormationSkillData> m_skillDic = new Dictionary<int, FormationSkillData>();
    public Dictionary<int, FormationSkillData> m_heroskillDic = new Dictionary<int, FormationSkillData>();

    public VideoFormationBase(FightManager manager, uint ServerID, FormationData data, bool isAttacker)
						 : base(manager, data, isAttacker)
    {
    }

    public override void UpdateByTime(float deltaTime)
    {
        if (m_isBlackPause)
        {
            return;
        }
        if ((m_formationController != null))
        {
            m_formationController.UpdateByTime(deltaTime);
        }
        // The counter keeps rising while there is no enemy, so the first check runs as soon as one
        // is set, then on every fourth call.
        if ((m_nearestEnemy != null) && (m_updateCount > 3))
        {
            float baseDistance = 2;
            float strikeDistance = GetStrikeDistance();
            float myspecialPoint = baseDistance + strikeDistance + (!GetController().GetIsSpreadOut() ? 0 : m_nearestEnemy.GetController().Frontlength);
            // Only an unspread formation gets here, so the Frontlength term is 0 and the threshold
            // is 2 + 6 × strike distance: a strike of 3 spreads at 20 units or less. Nothing here
            // un-spreads it.
            if ((GetController().GetDistance(m_nearestEnemy.GetDirectorPosition()) <= (myspecialPoint + (GetStrikeDistance() * 5)))
                && !GetController().GetIsSpreadOut())
            {
                GetController().SetIsSpreadOut(true);
            }
            m_updateCount = 0;

        }
        m_updateCount++;

    }

    float length = -99;
    public override float GetStrikeDistance()
    {
        // -99 marks "not loaded"; the arms skill's Length is looked up once and reused.
        if (length == -99)
        {
            length = GameDataManager.GetInstance().GetFormationSkillDataById(m_formationConfig.ArmsSkill).Length;
        }
        return length;
    }

    protected override void InitFormation(int PawnNum)
    {
        GetController().BindFormationBase(this);
        m_skillDic.Add(m_formationConfig.ArmsSkill, GameDataManager.GetInstance().GetFormationSkillDataById(m_formationConfig.ArmsSkill));
        if (IsHeroUnit)
        {
            // Dictionary.Add throws on a repeated key, so the five hero skill ids must be
            // distinct.
            m_heroskillDic.Add(GetHeroData().LSkill0, GameDataManager.GetInstance().GetFormationSkillDataById(GetHeroData().LSkill0));
            m_heroskillDic.Add(GetHeroData().LSkill1, GameDataManager.GetInstance().GetFormationSkillDataById(GetHeroData().LSkill1));
            m_heroskillDic.Add(GetHeroData().LSkill2, GameDataManager.GetInstance().GetFormationSkillDataById(GetHeroData().LSkill2));
            m_heroskillDic.Add(GetHeroData().LSkill3, GameDataManager.GetInstance().GetFormationSkillDataById(GetHeroData().LSkill3));
            m_heroskillDic.Add(GetHeroData().LSkill4, GameDataManager.GetInstance().GetFormationSkillDataById(GetHeroData().LSkill4));
        }
        GetController().InitFormationDatas(m_formationConfig, PawnNum, m_isAttacker, IsHeroUnit ? m_heroConfig : null);

    }

    public void FormationMoveTo(Vector3 destination, float distance, float speed, bool isAttackBuilding)
    {
        GetController().SetIsFight(false);
        GetController().DirectorMove(destination, destination, distance, speed, isAttackBuilding, false, () =>
        {
            // On arrival this fires the first key of m_skillDic, which is the arms skill when
            // InitFormation's entry is the only one. It reads TargetEnemy, so that must be set.
            FormationUseSkill(m_skillDic.Keys.First(), TargetEnemy.GetFormationServices == FormationBase.FormationServices.Building);
        });
    }

    public void FormationStopMove()
    {
        GetController().DirectorMoveArrive();
    }

    public void SetTarget(FormationBase formation)
    {
        // Changing target clears attack relations, pauses the battle and stops audio; re-setting
        // the same target does none of this.
        if (m_nearestEnemy != formation)
        {
            GetController().ClearAttackRelation();
            GetController().PauseBattle(false);
            GetController().StopAudio();
        }
        m_nearestEnemy = formation;
    }

    public override void Dead()
    {
        GetController().StopAudio();
        base.Dead();
    }

    public virtual void FormationUseSkill(int skillid, bool isAttackingBuilding)
    {
        if (!(m_skillDic.ContainsKey(skillid) || m_heroskillDic.ContainsKey(skillid)))
        {
            return;
        }
        // Trap formations may fire without a recorded enemy; all others need one.
        if (m_nearestEnemy == null && GetFormationServices != FormationBase.FormationServices.Trap)
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("目标未被记录");
            return;
        }
        GetController().PlayAudio();
        FormationSkillData data = m_skillDic.ContainsKey(skillid) ? m_skillDic[skillid] : m_heroskillDic[skillid];
        GetController().SetIsFight(true);
        GetController().BattleWith(m_nearestEnemy, isAttackingBuilding, false, false);
        // Hero skills call BattleWith a second time, passing whether BlackTime is exactly 1 and
        // true as the final flag.
        if (m_heroskillDic.ContainsKey(skillid))
        {
            GetController().BattleWith(m_nearestEnemy, isAttackingBuilding, data.BlackTime == 1, true);
        }
    }
}
