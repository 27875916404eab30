/// <summary>
/// A wall section driven by replay data. Each update ticks its on-wall formation, when present, and
/// then its controller. InitFormation sets up properties and takes the next ServerID by
/// incrementing the scene manager's shared formation counter. It then binds the controller with the
/// formation config. ChangeTarget stores the target; only when it differs does it first clear the
/// attack relation and call PauseBattle(false). FormationUseSkill plays audio and battles the
/// nearest enemy, using extra flags when the skill's BlackTime is above zero.
/// </summary>
public class VideoPartCityWall : PartCityWall
{

    public VideoPartCityWall(FightManager manager, FormationData data, int PawnNum , bool isAttacker, HeroData hero = null)
        :base(manager,data,PawnNum,isAttacker,hero)
    {

    }

    public override void UpdateByTime(float deltaTime)
    {
        if (OnWallFormation != null)
            OnWallFormation.UpdateByTime(deltaTime);
        GetController().UpdateByTime(deltaTime);
    }

    protected override void InitFormation(int PawnNum)
    {
        InitProperty();

        this.ServerID = Manager.LordFightSceneMgr.m_ServerFormationCount += 1;

        GetController().BindFormationBase(this);
        GetController().InitFormationDatas(m_formationConfig, m_pawnsNum,this.GetIsAttacker());
    }

    public override void SetOnWallFormation(FormationBase formations)
    {
        base.SetOnWallFormation(formations);
    }


    public void ChangeTarget( FormationBase tar)
    {
        if (m_nearestEnemy != tar)
        {
            GetController().ClearAttackRelation();
            GetController().PauseBattle(false);
        }

        m_nearestEnemy = tar;
    }

    public virtual void FormationUseSkill(int skillid)
    {
        FormationSkillData activeSkill = GameDataManager.GetInstance().GetFormationSkillDataById(skillid);

        GetController().PlayAudio();

        //死斗技能，用不同的打法
        if (activeSkill.BlackTime > 0)
        {
            GetController().BattleWith(m_nearestEnemy, false, true, true);
        }
        else
        {
            GetController().BattleWith(m_nearestEnemy);
        }

    }
}
