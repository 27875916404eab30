/*
 * Builds a hero combat actor from either raw hero data or a hero value object, and turns that
 * source into combat stats and skill levels when InitProperty runs. When the value object is
 * present, it supplies level, quality, star, equipment and per-skill levels. Without it, the hero
 * uses level 1 stats and every skill order at its property level. Damage taken through ChangeHP is
 * passed to HurtAnger, which turns the share of max HP lost into MP.
 */
using UnityEngine;


    public class Hero : ActorBase
    {
        //info数据
        protected HeroVo m_heroVo = null;

        /// <summary>
        /// 用heroData初始化
        /// </summary>
        /// <param name="data"></param>
        public Hero(HeroData data, FightManager manager) : base(manager)
        {            
			m_configData = new HeroConfigData(data);
            // Each actor takes the next value of the scene's shared counter, so with the counter
            // at 3 this hero gets ServerID 4; creation order decides the IDs.
            ServerID = ++FightManager.GetInstance(this).FightSceneMgr.ServerCharacterCount;
            m_type = ActorType.Hero;
        }

        /// <summary>
        /// 用heroVo初始化
        /// </summary>
        /// <param name="heroVo"></param>
        public Hero(HeroVo heroVo, FightManager manager) : base(manager)
        {
            m_heroVo = heroVo;

            m_configData = new HeroConfigData(heroVo.HeroData);
            ServerID = ++FightManager.GetInstance(this).FightSceneMgr.ServerCharacterCount;
            m_type = ActorType.Hero;
        }

        /// <summary>
        /// 设置heroVo
        /// </summary>
        /// <param name="heroVo"></param>
        public void SetHeroVo(HeroVo heroVo)
        {
            m_heroVo = heroVo;
        }

        /// <summary>
        /// 获取heroVo
        /// </summary>
        /// <returns></returns>
        public HeroVo GetHeroVo()
        {
            return m_heroVo;
        }

        public override void InitProperty()
        {
            m_actorProperty = new Property(_manager);
            // Without a value object, level, quality and star all default to 1 and no equipment
            // bonus is added.
            if (m_heroVo == null)
            {
                Property.SetHeroProperty(GetActorProperty(), m_configData as HeroConfigData, 1, 1, 1);
            }
            else
            {
                //先初始化基本
                Property.SetHeroProperty(GetActorProperty(), m_configData as HeroConfigData, m_heroVo.Level, m_heroVo.QualityLevel, m_heroVo.StarLevel);
                //装备属性加成
                Property.HeroEquipmentPropertyAddOn(GetActorProperty(), m_heroVo.EquipmentInfos);
            }
            m_actorProperty.RandomSeed = 2017;

            // Every order starts at 0, so in the value-object branch any skill not listed in
            // Skills stays at level 0.
            m_skillContainer.SetLevel(SkillEnum.Order.ZeroNormal, 0);
            m_skillContainer.SetLevel(SkillEnum.Order.OneBig, 0);
            m_skillContainer.SetLevel(SkillEnum.Order.Two, 0);
            m_skillContainer.SetLevel(SkillEnum.Order.Three, 0);
            m_skillContainer.SetLevel(SkillEnum.Order.Four, 0);

            // Current HP is filled to the max computed above, which includes the equipment
            // bonuses.
            GetActorProperty().SetCurrentHP(GetActorProperty().MaxHP);

            //技能
            if (m_heroVo != null && m_heroVo.Skills != null)
            {
                for (int i = 0; i < m_heroVo.Skills.Count; i++)
                {
                    m_skillContainer.SetSkillLevel(m_heroVo.Skills[i].SkillID, m_heroVo.Skills[i].SkillLevel);
                }
            }
            else
            {
                m_skillContainer.SetLevel(SkillEnum.Order.ZeroNormal, m_actorProperty.Level);
                m_skillContainer.SetLevel(SkillEnum.Order.OneBig, m_actorProperty.Level);
                m_skillContainer.SetLevel(SkillEnum.Order.Two, m_actorProperty.Level);
                m_skillContainer.SetLevel(SkillEnum.Order.Three, m_actorProperty.Level);
                m_skillContainer.SetLevel(SkillEnum.Order.Four, m_actorProperty.Level);
            }

            SetIsAuto(true);
        }

        public override void ChangeHP(int changeValue, ActorBase causeActor, float breakPresent, bool iscrit = false, bool isChangeAnger = false, bool isHurtBack = false, SkillEnum.FloatTextType floatType = SkillEnum.FloatTextType.Default)
        {
            base.ChangeHP(changeValue, causeActor, breakPresent, iscrit, isChangeAnger, isHurtBack, floatType);
            // Only negative changes, meaning damage, generate anger; healing does not.
            if (changeValue < 0)
            {
                HurtAnger(changeValue);
            }
        }
        /// <summary>
        /// 受伤怒气
        /// </summary>
        /// <param name="ChangeValue"></param>
        public void HurtAnger(int ChangeValue)
        {
            // MP gained is the absolute damage divided by max HP, times the config's anger gain,
            // times max MP; the result goes to ChangeMP.
            float Value = (Mathf.Abs(ChangeValue) / m_actorProperty.MaxHP) * (GetConfigData() as HeroConfigData).GetAngerGain() * GetActorProperty().GetMaxMP();
            ChangeMP(Value, false);
        }

        public override void SetIsAuto(bool val)
        {
            base.SetIsAuto(val);
        }

        public override void Dead()
        {
            base.Dead();
        }
    }
