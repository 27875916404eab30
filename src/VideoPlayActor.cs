/*
 * Represents one fighter in fight-video playback, whose stats, casts, hits and death are driven by
 * the replay rather than by its own combat decisions. Each constructor takes the next ServerID
 * from the fight scene's shared counter, so creation order fixes the ids that skill results use to
 * find actors. InitProperty builds the stats either from the replay's player HP or from a HeroVo.
 * Death comes only from skill results, since DeadCheck is empty.
 */
using UnityEngine;

/// <summary>
/// 专门用于战斗录像里面的actor
/// </summary>
public class VideoPlayActor : ActorBase
{

    private bool m_isMoving;
    private VideoPlayActor m_MovingTarget;
    /// <summary>
    /// Set only by the HeroVo constructor; when present, InitProperty uses its level, quality and
    /// star level instead of the replay's player HP.
    /// </summary>
    private HeroVo m_herovo;

    public VideoPlayActor(HeroData data, FightManager manager)
        : base(manager)
    {
        m_configData = new HeroConfigData(data);
        m_actorProperty = new Property(manager);
        m_type = ActorType.Hero;
        FightSceneManager fgm = FightManager.GetInstance(this).FightSceneMgr;
        // Pre-increments the shared counter and stores the result in both places: with the counter
        // at 5, this actor gets ServerID 6 and the counter becomes 6.
        ServerID =  fgm.ServerCharacterCount = fgm.ServerCharacterCount + 1u;
    }

    public VideoPlayActor(MonsterData data, FightManager manager)
        : base(manager)
    {
        m_configData = new MonsterConfigData(data);
        m_actorProperty = new Property(manager);
        m_type = ActorType.Monster;
          FightSceneManager fgm = FightManager.GetInstance(this).FightSceneMgr;
         ServerID = fgm.ServerCharacterCount = fgm.ServerCharacterCount + 1u;
    }

    public VideoPlayActor(HeroVo heroVo, FightManager manager)
        : base(manager)
    {
        m_configData = new HeroConfigData(heroVo.HeroData);
        m_herovo = heroVo;
        m_type = ActorType.Hero;
        FightSceneManager fgm = FightManager.GetInstance(this).FightSceneMgr;
        ServerID = fgm.ServerCharacterCount = fgm.ServerCharacterCount + 1u;
    }

    /// <summary>
    /// Only turns toward m_nearestEnemy, which ChangeCurTarget sets, and only while standing idle.
    /// </summary>
    public override void AI()
    {
        if (m_nearestEnemy != null && GetController().IsEqualCurrentState(ActionState.Stand))
        {
            FaceToNearestEnemy();
        }
    }


    public override void Stand()
    {
        bool b1 = GetController().StopMove();
        GetController().ChangeStateImmediately(ActionState.Stand, true, string.Empty);
    }

    public void ChangeCurTarget(VideoPlayActor target)
    {
        m_nearestEnemy = target;
    }



    protected override void UpdateLogic(float time)
    {
        base.UpdateLogic(time);
    }

    public override void InitProperty()
    {
        if (m_herovo == null)
        {
            m_actorProperty = new Property(_manager);
            // MaxHP comes from the recorded player info for this ServerID, read from the attacker
            // or defender side as IsAttacker decides.
            m_actorProperty.SetAttributeVal(Property.AttributeType.MaxHP, IsAttacker() ? FightVideoPlayManager.GetInstance().GetAttackerPlayerInfo(this.ServerID).PlayerHP
                : FightVideoPlayManager.GetInstance().GetDeffenderPlayerInfo(ServerID).PlayerHP);
            m_actorProperty.RandomSeed = 2017;
            GetActorProperty().SetCurrentHP(GetActorProperty().MaxHP);
            // OneBig is fixed at level 10 here; the HeroVo branch uses the hero's level.
            m_skillContainer.SetLevel(SkillEnum.Order.OneBig, 10);
            SetIsAuto(true);
        }
        else
        {
            m_actorProperty = new Property(_manager);
            Property.SetHeroProperty(m_actorProperty, m_configData as HeroConfigData, m_herovo.Level, m_herovo.QualityLevel, m_herovo.StarLevel);
            GetActorProperty().SetCurrentHP(GetActorProperty().MaxHP);
            m_skillContainer.SetLevel(SkillEnum.Order.OneBig, m_herovo.Level);
            SetIsAuto(true);
        }
    }

    protected override void InitBuffAndSkillContainer()
    {
        m_skillContainer = new VideoPlaySkillContainer(this, Manager);
        m_buffContainer = new VideoPlayBuffContainer(this, Manager);
    }

    /// <summary>
    /// A negative speed does nothing and returns false; zero or more starts a timed move and, when
    /// MoveAction is true, also faces the direction.
    /// </summary>
    public bool Move(Vector3 direction, float speed, bool MoveAction)
    {
        bool b1 = false;
        if (speed >= 0)
        {
            GetController().MoveByTime(direction, speed, MoveAction);
            if (MoveAction)
            {
                GetController().FaceToPosition(direction);
            }
            b1 = true;
        }
        return b1;
    }

    /// <summary>
    /// Only records the target and sets the flag, ignoring Speed; no movement starts here and it
    /// always returns true.
    /// </summary>
    public bool Move(VideoPlayActor actor, float Speed)
    {
        m_isMoving = true;
        m_MovingTarget = actor;
        return true;
    }

    /// <summary>
    /// Plays a hit only if the actor can act, is not in a skill state and is not moving; Stand is
    /// queued after Hurt so the actor returns to idle.
    /// </summary>
    public void Hurt()
    {
        if (IsCanAction() && !GetController().IsUsingSkillState() && !GetController().IsEqualCurrentState(ActionState.Move))
        {
            GetController().PlayActionByQueue(ActionState.Hurt);
            GetController().PlayActionByQueue(ActionState.Stand);

        }
    }

    public override void DeadUpdate(float deltaTime)
    {
        base.DeadUpdate(deltaTime);
    }

    /// <summary>
    /// Stores the skill as m_usingSkill before casting so BreakSkill can match it; a missing or
    /// non-replay skill only logs when GlobalValue.IsDebug is set.
    /// </summary>
    public void UseSkill(int skillID, tutorial.SkillResultInfo resultInfo)
    {
        VideoPlaySkill skill = m_skillContainer.GetSkillById(skillID) as VideoPlaySkill;
        if (skill != null)
        {
            m_usingSkill = skill;
            skill.Use(resultInfo);
        }
        else if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("SkillID is wrong!");
        }
    }

    /// <summary>
    /// Breaks only the skill in use whose index equals the given one, which Use set from the
    /// recorded SkillUniqueID, so a break meant for an earlier cast is ignored; the actor then
    /// tries the hurt action.
    /// </summary>
    public void BreakSkill(int skillID, int index)
    {
        VideoPlaySkill skill = m_skillContainer.GetSkillById(skillID) as VideoPlaySkill;
        if (skill != null && skill == m_usingSkill && skill.GetIndex() == index)
        {
            skill.BreakImmediately();
            TryToHurtAction(true);
        }
    }

    protected override void TryToHurtAction(int hpChange, float breakHurtPercent)
    {
        TryToHurtAction(IsHurt(hpChange, breakHurtPercent));
    }

    /// <summary>
    /// The actor dies only when the result marks the target dead; with DeadCheck empty, reaching
    /// zero HP alone does not kill it.
    /// </summary>
    public override void ChangeHPBySkill(SkillHPResult sar)
    {
        base.ChangeHPBySkill(sar);
        if (sar.IsTargetDaed())
        {
            Dead();
        }
    }

    public void RemoveBuffByVideoPlay(int buffID)
    {
        (m_buffContainer as VideoPlayBuffContainer).RemoveBuffByID(buffID);
    }

    protected override void DeadCheck()
    {
    }

    /// <summary>
    /// Replaces the caller's isChangeAnger with false before delegating.
    /// </summary>
    protected override void LostHP(int hpChange, float breakHurtPercent, bool isChangeAnger)
    {
        base.LostHP(hpChange, breakHurtPercent, false);
    }

    /// <summary>
    /// Empty, so the SetIsAuto(true) calls in InitProperty have no effect.
    /// </summary>
    public override void SetIsAuto(bool val)
    {

    }

    /// <summary>
    /// Applies the change, then shows the new HP percentage on the blood bar and, if present, the
    /// character grid, when IsVideoType matches hero, monster or summon.
    /// </summary>
    public  void ChangeHP(int ChangeValue)
    {
          GetActorProperty().ChangeHP(ChangeValue);

        if (IsVideoType(ActorType.Hero) || IsVideoType(ActorType.Monster) || IsVideoType(ActorType.Summon))
        {

            GetController().SetBloodBarCurrent(GetActorProperty().GetCurrentHPPercent(), true);

            if (_characterGrid != null)
            {
                _characterGrid.ChangeHPValue(GetActorProperty().GetCurrentHPPercent());
            }
		}
    }
	public override void AddBuff(int id, ActorBase castActor, int level, int skillMaxLevel)
	{
		BuffData buffData = GameDataManager.GetInstance().GetBuffDataByID(id);
		(m_buffContainer as VideoPlayBuffContainer).AddBuff(buffData, castActor, level, skillMaxLevel);
	}
}
