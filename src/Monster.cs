/*
 * Builds a monster combat actor from MonsterData. When InitProperty runs, it copies config stats
 * and fixed modifiers into a fresh Property and sets skill levels from the config level. Init adds
 * replay-only setup of the eye component on the rendered model. When the monster dies in
 * KillCheck, the killer receives the monster data's DieAnger as MP.
 */
using UnityEngine;

public class Monster : ActorBase
{
    /// <summary>
    /// Set and read only through SetIndex and GetIndex; defaults to 0.
    /// </summary>
    private int m_index = 0;

    /// <summary>
    /// 用monsterData重新初始化
    /// </summary>
    /// <param name="monsterData"></param>
	public Monster(MonsterData monsterData, FightManager manager) : base(manager)
    {
        m_configData = new MonsterConfigData(monsterData);
        // Uses the same shared counter as heroes and summons, so IDs keep increasing across actor
        // types in one scene.
        ServerID = ++FightManager.GetInstance(this).FightSceneMgr.ServerCharacterCount;
        m_type = ActorType.Monster;
    }

    public MonsterData GetMonsterData()
    {
        MonsterConfigData monsterconfig = m_configData as MonsterConfigData;
        // Returns null when the config is not monster config.
        return monsterconfig == null ? null : monsterconfig.GetMonsterData();
    }

    public void SetIndex(int val)
    {
        m_index = val;
    }
    public int GetIndex()
    {
        return m_index;
    }

    public override void InitProperty()
    {
        MonsterData monsterData = GetMonsterData();
        //属性
        m_actorProperty = new Property(_manager);
        // A new Property replaces any earlier one, so calling InitProperty again resets every stat
        // set here.
        m_actorProperty.SetAttributeVal(Property.AttributeType.MaxHP, GetConfigData().GetMaxHP());
        m_actorProperty.SetAttributeVal(Property.AttributeType.ATK, GetConfigData().GetAtk());
        m_actorProperty.SetAttributeVal(Property.AttributeType.DEF, GetConfigData().GetDef());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Crit, GetConfigData().GetCrit());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Parry, GetConfigData().GetParry());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Hit, GetConfigData().GetHit());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Speed, GetConfigData().GetMoveSpeed());

        // These fixed modifiers are not taken from config: avoid chances are 0, damage and heal
        // multipliers are 1, and crit damage is 1.5.
        m_actorProperty.SetAttributeVal(Property.AttributeType.SkillAvoid, 0f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.BuffAvoid, 0f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.AttackAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.GetHurtAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.GetHealAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.HealAdd, 1f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.CritDamageAdd, 1.5f);
        m_actorProperty.SetAttributeVal(Property.AttributeType.AngerGainAdd, 1f);

        m_actorProperty.SetAttributeVal(Property.AttributeType.AngerRatio, (GetConfigData() as MonsterConfigData).GetAngerRatio());
        m_actorProperty.SetAttributeVal(Property.AttributeType.Level, (GetConfigData() as MonsterConfigData).GetLevel());
        m_actorProperty.RandomSeed = 2017;

        // HP is filled to max only after MaxHP is set above.
        GetActorProperty().SetCurrentHP(GetActorProperty().MaxHP);

        //技能
        m_skillContainer.SetLevel(SkillEnum.Order.OneBig, (GetConfigData() as MonsterConfigData).GetLevel());

        SetIsAuto(true);

        //技能
        SetSkillLevel(SkillEnum.Order.ZeroNormal, (GetConfigData() as MonsterConfigData).GetLevel());

		// All four non-normal orders take the config level, the same level given to the normal
		// order just above.
		MonsterConfigData monsterConfig = m_configData as MonsterConfigData;
        if (monsterConfig != null)
        {
            SetSkillLevel(SkillEnum.Order.OneBig, monsterConfig.GetLevel());
            SetSkillLevel(SkillEnum.Order.Two, monsterConfig.GetLevel());
            SetSkillLevel(SkillEnum.Order.Three, monsterConfig.GetLevel());
            SetSkillLevel(SkillEnum.Order.Four, monsterConfig.GetLevel());
        }
    }
    
    public override void Init(bool isAttacker)
    {
        base.Init(isAttacker);
        // The eye component is touched only during replay; calculation mode skips it.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnReplay)
        {
            EyeLumMonsterControl eyeMonster = GetController().GetActorRenderer().GetComponent<EyeLumMonsterControl>();
            if (eyeMonster != null)
            {
                // The flag is true only when IsRedEye returns exactly 1, and Awake is called again
                // after the flag is set.
                eyeMonster.isEyeLum = (GetConfigData() as MonsterConfigData).IsRedEye() == 1;
                eyeMonster.Awake();
            }
        }
    }

    public bool IsBoss()
    {
        return false;
    }

    private void AddBossCircle()
    {
        Effect effect = FightGameObjectCreator.CreateEffect(10035, true);
        GetController().GetActorRenderer().AddEffect(ActorEffectPos.Foot, effect);
    }

    protected override void KillCheck(ActorBase causeChangeActor)
    {
        base.KillCheck(causeChangeActor);
        // Runs after the base kill check, so IsDead reflects the hit just applied.
        if (IsDead())
        {
            if (IsActorType(ActorType.Hero) || IsActorType(ActorType.Monster))
            {
                // The monster data's DieAnger value is added to the killer as MP.
                float ChangeValue = GetMonsterData().DieAnger;
                causeChangeActor.ChangeMP(ChangeValue, false);
            }
        }
    }
}
