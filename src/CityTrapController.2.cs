/// <summary>
/// Drives a city trap as a formation with a single pawn. InitFormationDatas stores the data and
/// calls InitFormation, which builds the only pawn from the bound FormationBase's model and one
/// skill from the data's ArmsSkill. BattleWith ignores its target and makes each pawn play its
/// skill with no target pawn. Per-frame updates, pausing and mirroring all go to that pawn list.
/// The mirror flip and FormationCenter read index 0, so both expect InitFormation to have run. In
/// calculate-only reports InitFormationDatas returns early, so no pawn is built then.
/// </summary>
public class CityTrapController : FormationController
{
    public CityTrapController() {
        return;
    }

    public override void BindFormationBase(FormationBase fbase)
    {
        base.BindFormationBase(fbase);

        return;
    }

    public void SetIsMirror(bool isMirror)
    {
        m_isMirror = isMirror;
        // Scale is visual only, so it is skipped in calculate-only reports; the Count check keeps
        // index 0 valid when InitFormation never ran.
        if (GlobalValue.ReportType != GameEnum.ReportCalulate.OnCalculate && m_pawnList.Count > 0)
        {
            if (m_isMirror)
            {
                // A negative X scale mirrors the trap's model horizontally; the else branch
                // restores the normal scale of 1.
                m_pawnList[0].GetActorRenderer().SetScale(new UnityEngine.Vector3(-1f, 1f, 1f));
            }
            else
            {
                m_pawnList[0].GetActorRenderer().SetScale(new UnityEngine.Vector3(1f, 1f, 1f));
            }
        }

        return;
    }

    public override void UpdateByTime(float deltaTime)
    {
        foreach (PawnBase pb in m_pawnList)
        {
            pb.UpdateByTime(deltaTime);
        }
        UpdateAudio(deltaTime);

        return;
    }

    public override void InitFormationDatas(FormationData data, int PawnAmount, bool isAttacker, HeroData hero = null)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }

        // Throws if the prefab has no child named "Target", because gameObject is read from a null
        // Find result.
        this.m_targetObj = base.transform.Find("Target").gameObject;
        this.m_data = data;
        this.InitFormation();

        return;
    }

    public override void InitFormation()
    {
        m_isShortRange = false;
        // The model id comes from the bound FormationBase, not from the data passed to
        // InitFormationDatas, so BindFormationBase must have run first.
        var renderer = FightGameObjectCreator.CreateActorRendererInTransform(m_formationBase.GetData().ArmsModelId, base.transform, false);
        renderer.GetTransform().SetParent(base.transform);
        renderer.SetPosition(UnityEngine.Vector3.zero);
        // The pawn gets exactly one skill, built from the formation data's ArmsSkill id.
        PawnSkillBase.PawnSkillData[] dataArray = new PawnSkillBase.PawnSkillData[1];
        var data = new PawnSkillBase.PawnSkillData { };
        data.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_data.ArmsSkill));
        dataArray[0] = data;

        PawnBase pb = new PawnBase(renderer, this, m_isAttacker, dataArray, false, false);
        m_pawnList.Add(pb);
        this.AudioInit(m_data);

        return;
    }

    public override void BattleWith(FormationBase formation, bool isAttackBuilding = false, bool useBig = false, bool OnlyHero = false)
    {
        testTrapBattleWith(formation);
        return;
    }

    /// <summary>
    /// The formation argument is unused; each pawn fires with a null target and useBig false.
    /// </summary>
    public void testTrapBattleWith(FormationBase formation)
    {
        for (int i = 0; i < m_pawnList.Count; i++)
        {
            PawnBattleWith(m_pawnList[i], null, false, false);
        }

        return;
    }

    public override void DestroyByOther()
    {
        base.DestroyByOther();

        return;
    }

    public void TrapBattleWith()
    {
        return;
    }

    public override float GetDistance(FormationBase target)
    {
        return UnityEngine.Vector3.Distance(target.GetDirectorPosition(), this.GetPosition());
    }

    protected override float GetActorStrikeDistance()
    {
        return base.GetActorStrikeDistance();
    }

    public override float Frontlength
    {
        get
        {
            return 2f;
        }
    }

    public UnityEngine.Transform GetTrapTransform()
    {
        var myTransform = base.transform.Find("trap");
        return myTransform;
    }

    public override float GetDistance(UnityEngine.Vector3 target)
    {
        return UnityEngine.Vector3.Distance(target, this.GetPosition());
    }

    public override void PauseBattle(bool PauseHero = false)
    {
        return;
    }

    public override void Pause(bool pause)
    {
        if (pause)
        {
            foreach (PawnBase pb in m_pawnList)
            {
                // The black-pause flag is set before Pause and cleared before Resume, so a pawn's
                // flag and its paused state change together.
                pb.SetIsBlackPause(true);
                pb.Pause();
            }
        }
        else
        {
            foreach (PawnBase pb in m_pawnList)
            {
                pb.SetIsBlackPause(false);
                pb.Resume();
            }
        }

        return;
    }

    protected override void PawnBattleWith(PawnBase self, PawnBase target, bool useBig, bool isAttackBuilding = false)
    {
        this.PlaySkillAction(self, target, useBig);

        return;
    }

    protected override void PlaySkillAction(PawnBase self, PawnBase target, bool useBig)
    {
        base.PlaySkillAction(self, target, useBig);
        return;
    }

    public override System.Collections.Generic.List<Effect> AddEffect(ActorEffectPos pos, Effect effect)
    {
        return base.AddEffect(pos, effect);
    }

    public override UnityEngine.Vector3 FormationCenter
    {
        get
        {
            // Flattens the first pawn's position onto y = 0; a pawn at (3, 1.2, -4) gives a center
            // of (3, 0, -4).
            UnityEngine.Vector3 temp = m_pawnList[0].Postion;
            return new UnityEngine.Vector3(temp.x, 0f, m_pawnList[0].Postion.z);
        }
    }
}
