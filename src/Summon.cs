/*
 * Builds a summoned actor from hero or monster data whose stats follow a master actor and whose
 * lifetime counts down on each logic tick. SetMaster must be called before InitProperty, because
 * both the level and the added stats are read from the master. InitProperty first builds base
 * stats according to the config type. PropertyAddOn then overwrites the main stats with scaled
 * master stats and sets skill levels, and in calculation mode the random seeds come from the
 * battle report. The follow, model and hero-like flags change movement, AI, death UI and
 * destruction.
 */
using UnityEngine;

/// <summary>
/// 召唤物类
/// </summary>
public class Summon : ActorBase
{
    /// <summary>
    /// Seconds left to live; defaults to 0, so without SetLiveTime the summon dies on its first
    /// logic update.
    /// </summary>
    float m_liveTime = 0f;
    ActorBase m_master = null;
    /// <summary>
    /// Multiplier applied to master stats in PropertyAddOn; for example, 0.5 with a master ATK of
    /// 1000 gives ATK 500.
    /// </summary>
    float m_propertyAddOnValue = 0f;
    /// <summary>
    /// Starts true, but SetMaster defaults canbeTarget to false, so a summon cannot be targeted
    /// unless the caller passes true.
    /// </summary>
    bool m_canBeTarget = true;
    bool m_heroLike = true;//默认是类英雄的的
    bool m_hasModel = false;//是否拥有模型
    bool m_isFollow = false;
    ActorBase m_followActor; //跟随目标

    public bool CanBeTarget()
    {
        return m_canBeTarget;
    }

    public Summon(HeroData data, FightManager manager):base(manager)
    {
        m_configData = new HeroConfigData(data);
        // Replaced by a fresh Property when InitProperty runs.
        m_actorProperty = new Property(manager);

		// ServerID comes from the shared counter and is later matched against PlayerIDs in the
		// report to pick the random seeds.
		ServerID = ++FightManager.GetInstance(this).FightSceneMgr.ServerCharacterCount;
        m_type = ActorType.Summon;
    }

    public Summon(MonsterData data, FightManager manager):base(manager)
    {
        m_configData = new MonsterConfigData(data);
        m_actorProperty = new Property(manager);

		ServerID = ++FightManager.GetInstance(this).FightSceneMgr.ServerCharacterCount;
        m_type = ActorType.Summon;
    }

    public override void InitProperty()
    {
        // The config type picks the base stats: hero config uses hero formulas at the master's
        // level, and anything else uses monster config values.
        if (m_configData is HeroConfigData)
        {
            //英雄的属性初始化
            InitPropertyHero();
        }
        else
        {
            InitPropertyMonster();
        }
        // Runs after the base init, so the scaled master stats overwrite the base MaxHP, ATK, DEF,
        // Crit, Parry and Hit.
        PropertyAddOn();

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            // Attackers read the attacker list and defenders the defender list; if no entry
            // matches ServerID, the seeds stay as they are.
            System.Collections.Generic.List<tutorial.PlayerInfo> playerList = (IsAttacker() == false ? Manager.FightSceneMgr.m_battleReport.PlayerInfoDatas.DefenderList : Manager.FightSceneMgr.m_battleReport.PlayerInfoDatas.AttackerList);
            for (int i = 0; i < playerList.Count; ++i)
            {
                if (playerList[i].PlayerID == ServerID)
                {
                    GetActorProperty().Seeds.Clear();
                    GetActorProperty().Seeds.AddRange(playerList[i].RandomSeeds);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 英雄的属性初始化
    /// </summary>
    public void InitPropertyHero()
    {
        m_actorProperty = new Property(_manager);
        // Quality and star are fixed at 1; only the level follows the master.
        Property.SetHeroProperty(GetActorProperty(), m_configData as HeroConfigData, m_master.GetActorProperty().Level, 1, 1);
        m_actorProperty.RandomSeed = 2017;
    }

    public void InitPropertyMonster()
    {
        MonsterData monsterData = (GetConfigData() as MonsterConfigData).GetMonsterData();
        //属性
        m_actorProperty = new Property(_manager);
        m_actorProperty.SetAttributeVal(Property.AttributeType.MaxHP, GetConfigData().GetMaxHP());
        m_actorProperty.SetAttributeVal(Property.AttributeType.ATK, GetConfigData().GetAtk());
        m_actorProperty.SetAttributeVal(Property.AttributeType.DEF, GetConfigData().GetDef());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Crit, GetConfigData().GetCrit());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Parry, GetConfigData().GetParry());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Hit, GetConfigData().GetHit());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Speed, GetConfigData().GetMoveSpeed());

        m_actorProperty.SetAttributeVal(Property.AttributeType.SkillAvoid, 0f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.BuffAvoid, 0f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.AttackAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.GetHurtAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.GetHealAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.HealAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.CritDamageAdd, 1.5f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.AngerGainAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.AngerRatio, (GetConfigData() as MonsterConfigData).GetAngerRatio());
        // The level comes from the master, but the skill levels below use the config level;
        // PropertyAddOn later calls SetLevel on the container with this property level.
        m_actorProperty.SetAttributeVal(Property.AttributeType.Level, m_master.GetActorProperty().Level);
        m_actorProperty.RandomSeed = 2017;

        //技能
        MonsterConfigData monsterConfig = m_configData as MonsterConfigData;
        if (monsterConfig != null)
        {
            SetSkillLevel(SkillEnum.Order.OneBig, monsterConfig.GetLevel());
            SetSkillLevel(SkillEnum.Order.Two, monsterConfig.GetLevel());
            SetSkillLevel(SkillEnum.Order.Three, monsterConfig.GetLevel());
            SetSkillLevel(SkillEnum.Order.Four, monsterConfig.GetLevel());
        }
    }

    private void PropertyAddOn()
    {
        // Each stat becomes the master's stat times the add-on value; speed, level and anger ratio
        // keep their base values.
        m_actorProperty.SetAttributeVal(Property.AttributeType.MaxHP, m_master.GetActorProperty().MaxHP * m_propertyAddOnValue);
        m_actorProperty.SetAttributeVal(Property.AttributeType.ATK, m_master.GetActorProperty().ATK * m_propertyAddOnValue);
        m_actorProperty.SetAttributeVal(Property.AttributeType.DEF, m_master.GetActorProperty().DEF * m_propertyAddOnValue);
        m_actorProperty.SetAttributeVal(Property.AttributeType.Crit, m_master.GetActorProperty().Crit * m_propertyAddOnValue);
        m_actorProperty.SetAttributeVal(Property.AttributeType.Parry, m_master.GetActorProperty().Parry * m_propertyAddOnValue);
        m_actorProperty.SetAttributeVal(Property.AttributeType.Hit, m_master.GetActorProperty().Hit * m_propertyAddOnValue);

        // HP is filled to the new, scaled max.
        GetActorProperty().SetCurrentHP(GetActorProperty().MaxHP);

        //技能
        m_skillContainer.SetLevel(SkillEnum.Order.ZeroNormal, m_actorProperty.Level);
        m_skillContainer.SetLevel(SkillEnum.Order.OneBig, m_actorProperty.Level);
        m_skillContainer.SetLevel(SkillEnum.Order.Two, m_actorProperty.Level);
        m_skillContainer.SetLevel(SkillEnum.Order.Three, m_actorProperty.Level);
        m_skillContainer.SetLevel(SkillEnum.Order.Four, m_actorProperty.Level);

        SetIsAuto(true);
    }

    public void SetLiveTime(float time)
    {
        m_liveTime = time;
    }

    public override void AI()
    {
        //类英雄的召唤物有AI  boss召唤物无AI
        if (m_heroLike)
        {
            base.AI();
        }
    }

    protected override void MoveAI()
    {
        if (!m_isFollow)
        {
            base.MoveAI();
        }
        else
        {
            // In follow mode with no follow target set, nothing happens this tick; an error is
            // logged only in debug.
            if (m_followActor == null)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugError("跟随失败,跟随对象未初始化");
                }
                return;
            }
            // Moves toward the follow target only while farther away than the config's striking
            // distance.
            if (GetController().Get3DDistance(m_followActor.GetPosition()) > GetConfigData().GetStrikingDistance())
            {
                MoveBySpeedInCombat(m_followActor.GetPosition(), GetController().Get3DDistance(m_followActor.GetPosition()), GetConfigData().GetStrikingDistance(), GetConfigData().GetMoveSpeed(), false);
            }
            if (!m_hasModel)
            {
                // Without a model, the summon faces the master rather than the follow target.
                GetController().FaceToPosition(m_master.GetPosition());
            }
        }
    }

    void SelfAI()
    {
        
    }

    public virtual void SetMaster(ActorBase master, float PropertyAddOnValue,bool isHeroLike, bool canbeTarget = false, bool hasModel = false, bool isFollow = false, ActorBase followTarget = null)
    {
        m_master = master;
        m_propertyAddOnValue = PropertyAddOnValue;
        m_heroLike = isHeroLike;
        m_canBeTarget = canbeTarget;
        m_hasModel = hasModel;
        m_isFollow = isFollow;
        m_followActor = followTarget;
    }

    protected override void UpdateLogic(float time)
    {
        base.UpdateLogic(time);

        // For example, a live time of 5 with 0.1 second ticks reaches 0 after about 50 updates,
        // and then Dead is called.
        m_liveTime -= time;
        if (m_liveTime <= 0)
        {
            Dead();
        }
    }

    protected override bool IsSkillUsable(SkillBase skill)
    {
        // Every skill counts as usable for a summon, whatever the base checks would say.
        return true;
    }
     
    public override void Dead()
    {
        base.Dead();
    }

    protected override void DeadUISet()
    {
        // The death UI runs only for summons with a model.
        if (m_hasModel)
        {
            base.DeadUISet();
        }
    }

    protected override void DestroyDelay(float time)
    {
        if (m_hasModel)
        {
            base.DestroyDelay(time);
        }
        else
        {
            // Without a model there is no delay; the controller is destroyed at once.
            GetController().Destroy();
        }
    }
}
