/*
 * Drives the soldiers shown standing on one section of the city wall during a lord battle.
 * SetOnWallPawns hides the pawns of the wall's OnWallFormation and builds display copies of them,
 * and of its hero, placed around a tower point. The copies then fight through BattleWith or
 * TowerBattleWith, which pair them with enemy pawns and remember each pairing in m_AttackRelation.
 * UpdateByTime and Pause drive both the realPawns list and the copies. In the OnCalculate report
 * mode the setup methods return at once, so no objects are created and the pawn lists stay as they
 * were.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PartCityWallController : FormationController
{
    /// <summary>
    /// Section index taken from the PawnAmount argument of InitFormationDatas; its parity picks
    /// which side of the tower point the copies stand on.
    /// </summary>
    int m_index = 0;
    List<PawnBase> realPawns = new List<PawnBase>();
    public PartCityWallController()
    {
    }

    public override void BindFormationBase(FormationBase fbase)
    {
        base.BindFormationBase(fbase);
    }

    public override void UpdateByTime(float deltaTime)
    {
        foreach (var pawn in realPawns)
        {
            pawn.UpdateByTime(deltaTime);
        }
        foreach (var pawn in this.m_pawnList)
        {
            pawn.UpdateByTime(deltaTime);
        }

        if (this.m_Hero != null)
        {
            this.m_Hero.UpdateByTime(deltaTime);
        }

        this.UpdateAudio(deltaTime);
    }

    //构造
    public override void InitFormationDatas(FormationData data, int PawnAmount, bool isAttacker, HeroData hero = null)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        { return; }
        // PawnAmount is used here as the section's name and index, not as a troop count.
        this.transform.name = PawnAmount.ToString();
        m_index = PawnAmount;
        // Requires a child named Target under this object; Find returns null otherwise and the
        // gameObject access throws.
        this.m_targetObj = transform.Find("Target").gameObject;
        this.m_data = data;
        this.InitFormation();

    }

    public override void InitFormation()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        { return; }
        GetNewArmyFormation(this.TargetObj, false);
    }

    //一下兵种的出生形状判断
    protected override void GetNewArmyFormation(GameObject obj, bool isMove)
    {
        
    }

    public void SetOnWallPawns()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        { return; }

        // Copies are rebuilt from scratch on each call, and the real pawns are hidden so only the
        // copies are seen on the wall.
        m_pawnList.Clear();
        SetRealPawnVisiable(false);
        this.m_isShortRange = false;

        // At most FullNumber copies are made: PawnsNum 12 with FullNumber 9 gives 9, while
        // PawnsNum 5 gives 5.
        int num = (m_formationBase as PartCityWall).OnWallFormation.PawnsNum <= (m_formationBase as PartCityWall).OnWallFormation.GetData().FullNumber ? (m_formationBase as PartCityWall).OnWallFormation.PawnsNum : (m_formationBase as PartCityWall).OnWallFormation.GetData().FullNumber;


        List<GameObject> renderers = new List<GameObject>();
        for (int i = 0; i < num; i++)
        {
            ActorRendererBase actor = FightGameObjectCreator.CreateActorRendererInTransform((m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsModelId, this.transform, false);
            //兵团技能
            PawnSkillBase.PawnSkillData[] skillData = new PawnSkillBase.PawnSkillData[1];
            PawnSkillBase.PawnSkillData skillData0 = new PawnSkillBase.PawnSkillData();
            skillData0.SetData(GameDataManager.GetInstance().GetFormationSkillDataById((m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsSkill));

           
            //攻击长度要用
            m_attackLength = GameDataManager.GetInstance().GetFormationSkillDataById((m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsSkill).Length / SkillCalculater.otherCalculateBase;
            skillData[0] = skillData0;

            PawnBase pawn = new PawnBase(actor, this, this.transform.name == "Formation" ? true : false, skillData, false, false);

            // Copies get the RoleShaderChange unforgive material and no easy shadow, so the troop
            // model must carry a RoleShaderChange component.
            pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>().SetUnforgiveMaterial();
            pawn.GetActorRenderer().DisableEasyShadow();

            if (pawn.GetActorRenderer() is ActorRendererSequnce)
            {
                ActorRendererSequnce ar = pawn.GetActorRenderer() as ActorRendererSequnce;
                ar.m_modelID = (m_formationBase as PartCityWall).OnWallFormation.GetData().ArmsModelId;
                ar.EnableSequnce();
                ar.PlayAction(ActionState.Stand);
            }
            pawn.IsHero = false;
            m_pawnList.Add(pawn);

            renderers = getRenderers(pawn.Pawn.gameObject);
        }
        //设置声音
        AudioInit((this.m_formationBase as PartCityWall).OnWallFormation.GetData());

        //设置兵团位置
        for (int i = 0; i < m_pawnList.Count; i++)
        {
            // Seeding from the shared counter makes each copy's jitter repeatable for a given
            // counter value, and the increment gives every copy a different seed; it also resets
            // the global UnityEngine.Random state that later calls draw from.
            UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
            Vector3 ran = new Vector3( UnityEngine.Random.Range(-0.15f, 0.15f), 0, UnityEngine.Random.Range(-0.15f, 0.1f));
            // Copies form rows of three: i % 3 steps 0.45 along z and i / 3 steps 0.5 along x, so
            // copy 4 lands at +0.5 x, +0.45 z. Even sections shift -4 on x and odd ones +1.5, both
            // raised 0.79, and the tower point is picked by the wall's own PawnsNum.
            m_pawnList[i].Pawn.transform.position = 
                FightManager.GetInstance(null).LordFightSceneMgr.GetCityWall().GetTowerPoint(m_formationBase.PawnsNum).position 
                + (i % 3) * new Vector3(0, 0, 0.45f) + (i / 3) * new Vector3(0.5f, 0, 0)
                + new Vector3(0, 0, 0)
                + (m_index % 2 == 0 ? new Vector3(-4f, 0.79f, -0.35f) : new Vector3(1.5f, 0.79f, -0.35f))
                + ran;

            // Looking at a point at z = -300 level with the pawn's own x and y turns every copy
            // the same way, toward negative z.
            m_pawnList[i].Pawn.transform.LookAt(new Vector3(m_pawnList[i].Postion.x, m_pawnList[i].Postion.y, -300));
        }
        // The hero copy gets both leader skills, a 1.3 scale and a fixed spot beside the troop
        // copies.
        if ((this.m_formationBase as PartCityWall).OnWallFormation.IsHeroUnit) //处理将领
        {
            ActorRendererBase actor = FightGameObjectCreator.CreateActorRendererInTransform((this.m_formationBase as PartCityWall).OnWallFormation.GetHeroData().Resource, this.transform, false);
            //兵团技能
            PawnSkillBase.PawnSkillData[] skillData = new PawnSkillBase.PawnSkillData[2];
            PawnSkillBase.PawnSkillData skillData0 = new PawnSkillBase.PawnSkillData();
            PawnSkillBase.PawnSkillData skillData1 = new PawnSkillBase.PawnSkillData();
            skillData0.SetData(GameDataManager.GetInstance().GetFormationSkillDataById((this.m_formationBase as PartCityWall).OnWallFormation.GetHeroData().LSkill0));
            skillData1.SetData(GameDataManager.GetInstance().GetFormationSkillDataById((this.m_formationBase as PartCityWall).OnWallFormation.GetHeroData().LSkill1));

            skillData[0] = skillData0;
            skillData[1] = skillData1;
            PawnBase pawn = new PawnBase(actor, this, this.transform.name == "Formation" ? true : false, skillData, false, true);
            pawn.IsHero = true;

            pawn.Pawn.transform.position = FightManager.GetInstance(null).LordFightSceneMgr.GetCityWall().GetTowerPoint(m_formationBase.PawnsNum).position 
                + (m_index % 2 == 0 ? new Vector3(-2f, 0.79f, 0.35f) : new Vector3(1.5f, 0.79f, 0.35f))
                + Vector3.zero;
            pawn.Pawn.transform.LookAt(new Vector3(pawn.Postion.x, pawn.Postion.y, -300));
            pawn.GetTransform().localScale = new Vector3(1.3f, 1.3f, 1.3f);
            pawn.Pawn.name = "hero" + m_index;
            // Each LODSwitcher is turned off after the skinned mesh is set to mesh 1 of the first
            // switcher, which holds the hero at that detail level.
            foreach (var t in pawn.GetActorRenderer().GetComponentsInChildren<LODSwitcher>())
            {
                pawn.GetActorRenderer().GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh = pawn.GetActorRenderer().GetComponentInChildren<LODSwitcher>().GetMesh(1);
                t.enabled = false;
            }

            m_Hero= pawn;

        }
    }

    public void SetRealPawnVisiable(bool visible)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        { return; }
        // This local holds the OnWallFormation's controller; its Pawns are the real troop pawns,
        // whose renderers must be ActorRendererMesh for the cast below.
        FormationController realPawns = (m_formationBase as PartCityWall).OnWallFormation.GetController();
        for (int i = 0; i < realPawns.Pawns.Count; i++)
        {
            (realPawns.Pawns[i].GetActorRenderer() as ActorRendererMesh).m_meshAnimator.GetComponent<MeshRenderer>().enabled = visible;
            if (visible)
            {
                realPawns.Pawns[i].GetActorRenderer().EnableEasyShadow();
            }
            else
            {
                realPawns.Pawns[i].GetActorRenderer().DisableEasyShadow();
            }
        }
        if (realPawns.GetHero() != null)
        {
            // The hero is toggled by activating or deactivating its whole object, while troops
            // only toggle their MeshRenderer and shadow.
            realPawns.GetHero().GetTransform().gameObject.SetActive(visible);
            if (visible)
            {
                realPawns.GetHero().GetActorRenderer().EnableEasyShadow();
            }
            else
            {
                realPawns.GetHero().GetActorRenderer().DisableEasyShadow();
            }
        }
    }

    protected override Vector3 GetOneArmyForamtionPosition(int i, Vector3 random)
    {
        Vector3 zero = Vector3.zero;
        return zero;
    }

    public void SetPawnsOnWallPosition()
    {

    }

    public override void EnableAttackedEffect()
    {
        // Attacked effects are shown on the defender side's wall object, not on this section's
        // pawns.
        FightLordSceneManager.GetInstance().GetSideInfo(false).GetWall().EnableAttackedEffect();
    }

    public override void DisableAttackedEffect()
    {
        FightLordSceneManager.GetInstance().GetSideInfo(false).GetWall().DisableAttackedEffect();
    }

    public override void BattleWith(FormationBase formation, bool isAttackBuilding = false, bool useBig = false, bool OnlyHero = false)
    {
        // Candidates are the enemy's pawns, taken from the back of a copied list, one per own
        // pawn; once used up, the list is refilled. With 5 copies against 3 enemies, copies 0 to 2
        // get enemies 2, 1, 0 and copies 3 and 4 get enemies 2 and 1 again.
        List<PawnBase> randomTarget = new List<PawnBase>();
        int randomIndex = -1;
        if (!OnlyHero)
        {
            for (int i = 0; i < Pawns.Count; i++)
            {
                if (randomIndex < 0)
                {
                    randomTarget.AddRange(formation.GetController().Pawns);
                    randomIndex = randomTarget.Count - 1;
                    // An enemy with no pawns ends the whole call, the hero's attack included.
                    if (randomTarget.Count == 0)
                        return;

                }
                PawnBase randomPawn = randomTarget[randomIndex];
                // A living recorded target is kept; a dead one is replaced only by a living
                // candidate, and a pawn with no record still attacks the candidate this turn.
                if (!m_AttackRelation.ContainsKey(Pawns[i]))
                {
                    if (randomPawn.GetState() != PawnBase.PawnState.Dead)
                    {
                        m_AttackRelation.Add(Pawns[i], randomTarget[randomIndex]);
                    }                        
                }
                else
                {
                    if (m_AttackRelation[Pawns[i]].GetState() != PawnBase.PawnState.Dead)
                    {
                        randomPawn = m_AttackRelation[Pawns[i]];
                    }
                    else
                    {
                        if (randomPawn.GetState() != PawnBase.PawnState.Dead)
                            m_AttackRelation[Pawns[i]] = randomPawn;
                    }
                }
               
                PawnBattleWith(Pawns[i], randomPawn, false, isAttackBuilding);
                // The used candidate is dropped so the next own pawn takes the one before it.
                randomTarget.RemoveAt(randomIndex);
                randomIndex--;
            }
        }

        //id对自己的将领释放技能，将领碰到敌方兵团释放技能攻击一个随机敌方兵团
        //id对自己的将领释放技能，将领碰到敌方将领释放技能攻击敌方将领
        if (m_Hero != null)
        {
            PawnBase targetPawn = null;
            // An enemy hero is targeted first; without one, the hero picks a random candidate from
            // those the troop loop left, or from the full list when OnlyHero skipped that loop.
            if (formation.IsHeroUnit && formation.GetController().GetHero() != null)
            {
                targetPawn = formation.GetController().GetHero();
            }
            else
            {
                if (randomIndex < 0)
                {
                    randomTarget.AddRange(formation.GetController().Pawns);
                    randomIndex = randomTarget.Count - 1;
                    if (randomTarget.Count == 0)
                        return;
                }
                targetPawn = randomTarget[UnityEngine.Random.Range(0, randomTarget.Count)];
            }

            if (!m_AttackRelation.ContainsKey(m_Hero))
            {
                m_AttackRelation.Add(m_Hero, targetPawn);
            }
            else
            {
                // A living recorded target is kept; a dead one is replaced by targetPawn whatever
                // its state.
                if (m_AttackRelation[m_Hero].GetState() != PawnBase.PawnState.Dead)
                    targetPawn = m_AttackRelation[m_Hero];
                else
                    m_AttackRelation[m_Hero] = targetPawn;
            }

            // useBig is passed only for the hero; troop copies always attack with it set to false.
            PawnBattleWith(m_Hero, targetPawn, useBig, isAttackBuilding);
        }
    }


    /// <summary>
    /// Only the first tower pawn attacks. Its new target is a random enemy, but an existing dead
    /// target is replaced by enemy 0. The count check comes after Range, and
    /// m_pawnList[0] throws if no copies exist.
    /// </summary>
    public void TowerBattleWith(FormationBase formation)
    {
        List<PawnBase> randomTarget = new List<PawnBase>();
        int randomIndex = -1;
        int randomTarget1 = -1;

        if (randomIndex < 0)
        {
            randomTarget.AddRange(formation.GetController().Pawns);
            randomIndex = 0;
            randomTarget1 = UnityEngine.Random.Range(0, randomTarget.Count);
            if (randomTarget.Count == 0)
                return;

        }
        PawnBase randomPawn = randomTarget[randomIndex];
        if (!m_AttackRelation.ContainsKey(m_pawnList[randomIndex]))
        {
            m_AttackRelation.Add(m_pawnList[randomIndex], randomTarget[randomTarget1]);
        }
        else
        {
            if (m_AttackRelation[m_pawnList[randomIndex]].GetState() != PawnBase.PawnState.Dead)
            {
                randomPawn = m_AttackRelation[m_pawnList[randomIndex]];
            }
            else
            {
                m_AttackRelation[m_pawnList[randomIndex]] = randomPawn;
            }
        }

        PawnBattleWith(m_pawnList[randomIndex], randomPawn, false, false);
        randomIndex--;
    }
    public override float GetDistance(FormationBase target)
    {
        // Distance runs from the target's director position to this controller's position, the
        // same base the Vector3 overload uses.
        return Vector3.Distance(target.GetDirectorPosition(), GetPosition());
    }

    protected override float GetActorStrikeDistance()
    {
        return base.GetActorStrikeDistance();
    }

    public override float Frontlength
    {
        get
        {
            // Reports no front length for a wall section.
            return 0;
        }
    }
    public override float GetDistance(Vector3 target)
    {
        return Vector3.Distance(target, GetPosition());
    }

    public override void PauseBattle(bool PauseHero = false)
    {
        // Only realPawns are handled here: pawns that are moving keep moving, and all others are
        // forced to Stand.
        foreach (var pawn in realPawns)
        {
            if (!pawn.IsEqualCurrentState(ActionState.Move))
            {
                pawn.ChangeState(ActionState.Stand, true, string.Empty);
            }
                
        }
    }

    public override void Pause(bool pause)
    {
        // Pausing sets the black-pause flag before Pause on both lists, and resuming clears it
        // before Resume; the hero is not touched here.
        if (pause)
        {
            foreach (PawnBase pb in realPawns)
            {
                pb.SetIsBlackPause(true);
                pb.Pause();
            }

            foreach (var pawn in m_pawnList)
            {
                pawn.SetIsBlackPause(true);
                pawn.Pause();
            }
        }
        else
        {
            foreach (var pb in realPawns)
            {
                pb.SetIsBlackPause(false);
                pb.Resume();
            }
            foreach (var pawn in m_pawnList)
            {
                pawn.SetIsBlackPause(false);
                pawn.Resume();
            }
               
        }
       
    }
    public override void HeroAlsoDead()
    {
        base.HeroAlsoDead();
    }

    public override void SetPawnsCD(float t)
    {
        base.SetPawnsCD(t);
    }

    protected override void PawnBattleWith(PawnBase self, PawnBase target, bool useBig, bool isAttackBuilding = false)
    {
        // A destroyed pawn on either side cancels the attack before any turning or skill action.
        if (self.IsDestroy || target.IsDestroy)
        {
            return;
        }

        // The look point keeps the attacker's own height, so the pawn turns only around the
        // vertical axis.
        self.Pawn.transform.LookAt(new Vector3(target.Pawn.transform.position.x, self.Pawn.transform.position.y, target.Pawn.transform.position.z));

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
        //毕竟就一个兵团
        get
        {
            // The centre is the first copy's position flattened to y = 0, so at least one copy
            // must be in m_pawnList.
            Vector3 basepos = m_pawnList[0].Postion;
            return new Vector3(basepos.x,0,m_pawnList[0].Postion.z);
        }
    }

    public List<PawnBase> RealPawns
    {
        get
        {
            // realPawns starts empty here and is the list updated, paused and stood down alongside
            // the copies.
            return realPawns;
        }
    }


}

/// <summary>
/// Plain holder for a wall level and its hit points.
/// </summary>
public class WallData
{
    public int Lv;
    public int hP;
}
