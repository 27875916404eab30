/*
 * Holds one combat unit's stats as float or int properties, addressed by AttributeType id through
 * the SetAttributeVal and GetAttributeVal switches, which Clone, operator + and ChangeAttribute
 * all go through. Current HP and MP live in separate fields clamped by their own methods, and
 * Clone copies them directly because the id switches never write them. The static builders start
 * from hero config data: SetHeroProperty overwrites base stats computed from level, quality and
 * star growth, and HeroEquipmentPropertyAddOn then adds equipment values on top, which is the
 * order LuaGetProperty uses for Lua callers.
 */
using System.Collections.Generic;
using UnityEngine;
using SLua;
using System;
/// <summary>
/// Marks the class for SLua binding so Lua scripts can reach its public members, which is how
/// LuaGetProperty receives LuaTable arguments.
/// </summary>
[CustomLuaClass]
public class Property : InstanceObject
{

 
    private List<int> m_seeds = new List<int>();

    /// <summary>
    /// The setter replaces the list reference rather than copying it, so a list passed in stays
    /// shared with the caller; Clone does not copy Seeds, so a clone starts with an empty list.
    /// </summary>
    public List<int> Seeds
    {
        get { return m_seeds; }
        set { m_seeds = value; }
    }

    /// <summary>
    /// 最大魔法值
    /// </summary>
    public const int E_MAX_MP = 1000;

    //数据配置
    private static List<AttributeConfigData> m_attributeConfigDatas;


    /// <summary>
    /// 当前HP(临时变量)
    /// </summary>
    float m_currentHP = 0;
    /// <summary>
    /// 当前MP(临时变量)
    /// </summary>
    float m_currentMP = 0;
    /// <summary>
    /// 属性值是否已经被转换了
    /// </summary>
    bool m_isTransformed = false;



    /// <summary>
    /// The manager goes to the InstanceObject base; Clone passes the same _manager on, and
    /// SetHeroProperty reads Manager from the instance in report-calculation mode, so a property
    /// built for that path needs a manager whose fight scene is set.
    /// </summary>
    public Property(FightManager manager) : base(manager)
    {
        Seeds = new List<int>();
    }

    #region 数据名字,说明不按枚举标识

    /// <summary>
    /// The numeric ids are used as keys. Clone copies every declared id, and operator + walks the
    /// ids listed in the attribute config data, so changing a number changes which stats operator +
    /// carries over.
    /// </summary>
    public enum AttributeType
    {
        NONE = -1,       //无

        MaxHP = 1,//生命最大值
        CurrentHP = 2,//当前生命值
        ATK = 3,//攻击力
        DEF = 4,//物防
        Parry = 5,//格档值
        Hit = 6,//命中
        Crit = 7,//暴击
        HPRecover=8,//生命回复
        MPRecover=9,//魔法回复
        MaxMp = 10,//最大魔法
        CurrentMP = 11,//当前魔法
        Speed=12,//速度
        SkillAvoid=13,//技能回避
        BuffAvoid=14,//被BUFF回避
        GetHurtAdd=15,//受到伤害
        AttackAdd=16,//攻击增加
        GetHealAdd=17,//受治疗效果
        HealAdd = 18,//治疗效果加成
        CritDamageAdd = 19,//暴击伤害加成
        AngerGainAdd=20,//怒气增加
        AngerRatio=21,//怒气系数

        /// <summary>
        /// Level, Quality and Star are declared ids, so Clone carries them.
        /// </summary>
        Level = 51,//等级
        Quality = 52,//品质等级
        Star = 53,//星级

        ShieldValue=54,//护盾值
        ShieldValueMax=55,//最大护盾


        /// <summary>
        /// Ids from 100 up are declared ids too, so Clone carries them as well.
        /// </summary>
        STR = 100,      //1力量【影响的属性个数】
        DEX = 101,      //2敏捷【影响的属性个数】
        Intellect = 102,//3智力【影响的属性个数】

        Magic = 103,    //4法强
        MagicDEF = 104, //5法防
        CritPer = 105,  //6物爆率%
        MagicCrit = 106,//7法爆
        MagicCritPer = 107, //8法爆率%
        CritHurt = 108, //9爆伤%
        HitPer = 109,   //10命中率%
        Dodge = 110,    //11闪避
        DodgePer = 111, //12闪避%
        DEFBreak = 112, //13物穿
        MagicDEFBreak = 113,//14法穿
        Healthy = 114,  //15吸血%
        SaveMP = 115,   //16吸蓝
        HPSteal = 116,  //17物理吸血%
        HPStealPer = 117,   //18法球吸血
        HurtBack = 118, //21反伤
        HurtBackPer = 119,  //22反伤%
        AddHurt = 120,  //25伤害
        AddHurtPer = 121,   //26伤害%
        ReduceHurt = 122,  //27减伤
        ReduceHurtPer = 123,  //28减伤%
        AnimalFightTime = 124,  //29兽魂%
        AnimalWaitTime = 125,  //30沉睡%
        ReceiveHealthy = 126,  //32治疗增加
        HealFixed = 127, //治疗吟唱
        GetHurtFixed = 128,//受伤害吟唱


        RandomSeed=9999,//随机数种子
    }

    public enum AttributeValueType
    {
        Int = 1,//整数
        Percent = 2,//百分比
        NoShow = 3,//现实时忽略的属性
    }

    #endregion

    #region 属性
    /// <summary>
    /// 力量
    /// </summary>
    public float STR { get; private set; }
    /// <summary>
    /// 敏捷
    /// </summary>
    public float DEX { get; private set; }
    /// <summary>
    /// 智力
    /// </summary>
    public float Intellect { get; private set; }

    /// <summary>
    /// 闪避
    /// </summary>
    public float Dodge { get; private set; }
    /// <summary>
    /// 命中
    /// </summary>
    public float Hit { get; private set; }
    /// <summary>
    /// 命中%
    /// </summary>
    public float HitPre { get; private set; }
    /// <summary>
    /// 闪避%
    /// </summary>
    public float DodgePre { get; private set; }
    /// <summary>
    /// 暴击
    /// </summary>
    public float Crit { get; private set; }
    /// <summary>
    /// 防御力
    /// </summary>
    public float DEF { get; private set; }
    /// <summary>
    /// 物理穿透
    /// </summary>
    public float DEFBreak { get; private set; }
    /// <summary>
    /// 物理暴击率
    /// </summary>
    public float CritPer { get; private set; }
    /// <summary>
    /// 魔法暴击
    /// </summary>
    public float MagicCrit { get; private set; }
    /// <summary>
    /// 魔法防御
    /// </summary>
    public float MagicDEF { get; private set; }
    /// <summary>
    /// 魔法穿透
    /// </summary>
    public float MagicDEFBreak { get; private set; }
    /// <summary>
    /// 魔法暴击率
    /// </summary>
    public float MagicCritPer { get; private set; }
    /// <summary>
    /// 攻击，增伤
    /// </summary>
    public float ATK { get; private set; }
    /// <summary>
    /// 伤害%
    /// </summary>
    public float AddHurtPer { get; private set; }
    /// <summary>
    /// 减伤%
    /// </summary>
    public float ReduceHurtPer { get; private set; }
    /// <summary>
    /// 暴击伤害
    /// </summary>
    public float CritHurt { get; private set; }
    /// <summary>
    /// 伤害
    /// </summary>
    public float AddHurt { get; private set; }
    /// <summary>
    /// 减伤
    /// </summary>
    public float ReduceHurt { get; private set; }
    /// <summary>
    /// 法强
    /// </summary>
    public float Magic { get; private set; }

    public int RandomSeed { get; set; }
    /// <summary>
    /// 治疗増加
    /// </summary>
    public float Healthy { get; private set; }
    /// <summary>
    /// 物理吸血%
    /// </summary>
    public float HPStealPer { get; private set; }
    /// <summary>
    /// 物理吸血
    /// </summary>
    public float HPSteal { get; private set; }
    /// <summary>
    /// 反伤%
    /// </summary>
    public float HurtBackPer { get; private set; }
    /// <summary>
    /// 反伤
    /// </summary>
    public float HurtBack { get; private set; }
    /// <summary>
    /// 气血
    /// </summary>
    public float MaxHP { get; private set; }
    /// <summary>
    /// 吸蓝
    /// </summary>
    public float SaveMP { get; private set; }
    /// <summary>
    /// 魔法回复
    /// </summary>
    public float MPRecover { get; private set; }
    /// <summary>
    /// 生命回复
    /// </summary>
    public float HPRecover { get; private set; }
    /// <summary>
    /// 治疗增加效果
    /// </summary>
    public float ReceiveHealthy { get; private set; }

    /// <summary>
    /// 速度
    /// </summary>
    public int Speed { get; private set; }
    /// <summary>
    /// 格档
    /// </summary>
    public int Parry { get; private set; }
    public int Level { get; private set; }
    public int Quality { get; private set; }
    public int Star { get; private set; }


    /// <summary>
    /// 受伤害吟唱
    /// </summary>
    public float GetHurtFixed { get; private set; }
    /// <summary>
    /// 受到伤害
    /// </summary>
    public float GetHurtAdd { get; private set; }

    /// <summary>
    ///技能回避
    /// </summary>
    public float SkillAvoid { get; private set; }
    /// <summary>
    /// buff回避
    /// </summary>
    public float BuffAvoid { get; private set; }

    /// <summary>
    /// 攻击增加
    /// </summary>
    public float AttackAdd { get; private set; }
    /// <summary>
    /// 治疗吟唱
    /// </summary>
    public float HealFixed { get; private set; }
    /// <summary>
    /// 治疗效果加成
    /// </summary>
    public float HealAdd { get; private set; }
    /// <summary>
    /// 受治疗效果
    /// </summary>
    public float GetHealAdd { get; private set; }
    /// <summary>
    /// 暴击伤害加成
    /// </summary>
    public float CritDamageAdd { get; private set; }
    /// <summary>
    /// 怒气增加
    /// </summary>
    public float AngerGainAdd { get; private set; }
    /// <summary>
    /// 怒气系数
    /// </summary>
    public float AngerRatio { get; private set; }
    /// <summary>
    /// 当前护盾值
    /// </summary>
    public float ShieldValue { get; private set; }
    /// <summary>
    /// 最大护盾值
    /// </summary>
    public float ShieldMaxValue { get; private set; }


    public float AnimalFightTime { get; private set; }//兽魂%
    public float AnimalWaitTime { get; private set; }//沉睡%
    public float AnimalGetAnger { get; private set; }//兽魂获得怒气
    #endregion

    /// <summary>
    /// Reports whether TransFormOneAtt has run on this instance; operator + compares it between its
    /// two operands.
    /// </summary>
    public bool IsTransformed()
    {
        return m_isTransformed;
    }

    /// <summary>
    /// 复制Property（不包括custom）
    /// </summary>
    /// <returns></returns>
    public Property Clone()
    {
        // Builds a fresh instance on the same manager and copies stat by stat: every enum value is
        // read with GetAttributeVal and written back with SetAttributeVal, so only ids that have a
        // case in SetAttributeVal arrive in the copy. CurrentHP and CurrentMP fall to the ignored
        // branch there, which is why the two HP and MP fields are copied directly afterwards.
        Property data = new Property(_manager);
        // Enum.GetValues includes NONE, MaxMp and RandomSeed; SetAttributeVal has no case that
        // stores these, so the copy keeps RandomSeed at its default of 0.
        foreach (Property.AttributeType t in Enum.GetValues(typeof(Property.AttributeType)))
        {
            data.SetAttributeVal(t, GetAttributeVal(t));
        }
        data.m_currentHP = this.m_currentHP;
        data.m_currentMP = this.m_currentMP;
        // Copying the flag keeps a clone of a transformed property from being transformed a second
        // time by TransFormOneAtt.
        data.m_isTransformed = this.m_isTransformed;
        return data;
    }


    /// <summary>
    /// +运算符
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static Property operator +(Property a, Property b)
    {
        // A mismatch is only logged in debug builds; the addition still goes ahead with the
        // operands as they are.
        if (a.IsTransformed() != b.IsTransformed())
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("m_isTransformed is not same,can not +");
        }

        // Starting from a clone leaves both operands unchanged and gives the result a's current
        // HP, current MP, transform flag and every stat that the config list does not name.
        Property newProperty = a.Clone();


        // Only ids listed in the attribute config data are summed. Example: if the list contains
        // id 3 (ATK) and a.ATK is 100 while b.ATK is 20, the result has ATK 120; an id missing
        // from the list keeps a's value and b's is dropped. Int-backed stats such as Speed are
        // truncated on the write, and CurrentHP or CurrentMP ids in the list are ignored by
        // SetAttributeVal.
        foreach (AttributeConfigData d in GameDataManager.GetInstance().GetAttributeConfigDatas())
        {
            AttributeType type = (AttributeType)d.m_iD;
            newProperty.ChangeAttribute(type, b.GetAttributeVal(type));
        }

        return newProperty;
    }

    #region 血量与魔法值

    /// <summary>
    /// 得到当前HP
    /// </summary>
    /// <returns></returns>
    public float GetCurrentHP()
    {
        return m_currentHP;
    }
    /// <summary>
    /// 得到当前HP百分比
    /// </summary>
    /// <returns></returns>
    public float GetCurrentHPPercent()
    {
        // Clamps to the range 0 to 1 before dividing, so a MaxHP of 0 never reaches the division:
        // any positive HP is then at least MaxHP and gives 1. Example: 250 of 1000 gives 0.25,
        // while 1200 of 1000 gives 1.
        float value = 0.0f;
        if (m_currentHP <= 0)
            value = 0.0f;
        else if (m_currentHP >= MaxHP)
            value = 1.0f;
        else
            value = m_currentHP * 1.0f / MaxHP;
        return value;
    }
    /// <summary>
    /// 得到当前护盾的百分比
    /// </summary>
    /// <returns></returns>
    public float GetCurrentShieldPercent()
    {
        // Same clamping as the HP percent, applied to ShieldValue over ShieldMaxValue; a shield
        // with a max of 0 and a positive value reads as full.
        float value = 0.0f;
        if (ShieldValue <= 0)
            value = 0.0f;
        else if (ShieldValue >= ShieldMaxValue)
            value = 1.0f;
        else
            value = ShieldValue * 1.0f / ShieldMaxValue;
        return value;
    }
    /// <summary>
    /// 得到当前MP百分比
    /// </summary>
    /// <returns></returns>
    public float GetCurrentMPPercent()
    {
        // The divisor is the constant from GetMaxMP, so 250 current MP gives 0.25 regardless of
        // any stat.
        float value = 0.0f;
        if (m_currentMP <= 0)
            value = 0.0f;
        else if (m_currentMP >= GetMaxMP())
            value = 1.0f;
        else
            value = m_currentMP * 1.0f / GetMaxMP();
        return value;
    }
    /// <summary>
    /// 设置当前HP
    /// </summary>
    /// <returns></returns>
    public void SetCurrentHP(float val)
    {
        m_currentHP = val;
    }
    /// <summary>
    /// 设置当前HP百分比
    /// </summary>
    /// <returns></returns>
    public void SetCurrentHPPercent(float val)
    {
        // No clamping here: a fraction of 0.5 with MaxHP 800 sets 400, and a value above 1 sets HP
        // above MaxHP until the next ChangeHP clamps it back.
        m_currentHP = MaxHP * val;
    }
    /// <summary>
    /// 血量增加
    /// </summary>
    /// <param name="change">血量增加量</param>
    /// <returns></returns>
    public float ChangeHP(float change)
    {
        // Keeps the HP before the change so the return value is the change actually applied after
        // clamping to the range 0 to MaxHP. Example: at 900 of 1000, a change of +300 caps at 1000
        // and returns 100; at 50, a change of -80 stops at 0 and returns -50.
        float shouoldChange = m_currentHP;
        m_currentHP += change;
        //实际减少量

        if (m_currentHP > MaxHP)
            m_currentHP = MaxHP;
        else if (m_currentHP < 0)//否则也修改
            m_currentHP = 0;
        return m_currentHP - shouoldChange;
    }

    public void RecoveryHP()
    {
        // Goes through ChangeHP, so one regeneration tick never raises HP past MaxHP.
        ChangeHP(HPRecover);
    }

    /// <summary>
    /// 改变当前MP
    /// </summary>
    public float ChangeMP(int change)
    {
        // Unlike ChangeHP, returns the new current MP after clamping, not the amount applied.
        SetCurrentMP(m_currentMP + change);
        return m_currentMP;
    }

    /// <summary>
    /// 设置当前魔法
    /// </summary>
    /// <param name="val"></param>
    public void SetCurrentMP(float val)
    {
        // Clamps to the range 0 to GetMaxMP, so 1200 stores 1000 and -5 stores 0.
        if (val < 0)
        {
            m_currentMP = 0;
        }
        else if (val > GetMaxMP())
        {
            m_currentMP = GetMaxMP();
        }
        else
        {
            m_currentMP = val;
        }
    }

    /// <summary>
    /// 得到最大魔法值
    /// </summary>
    /// <returns></returns>
    public float GetMaxMP()
    {
        // Always the constant cap; the MaxMp id has no case in SetAttributeVal or GetAttributeVal,
        // so no stat changes this value.
        return E_MAX_MP;
    }
    /// <summary>
    /// 得到当前魔法值
    /// </summary>
    /// <returns></returns>
    public float GetCurrentMP()
    {
        return m_currentMP;
    }

    #endregion

    #region 属性转换

    /// <summary>
    /// 克隆出一个转换后的值
    /// </summary>
    /// <returns></returns>
    public Property GetTransfromProperty()
    {
        // The transform runs on a clone, so the receiver keeps its untransformed values and its
        // flag stays as it was.
        Property realProperty = Clone();
        realProperty.TransFormOneAtt();
        return realProperty;
    }

    /// <summary>
    /// 按照1点影响N个属性来修改属性值
    /// </summary>
    void TransFormOneAtt()
    {
        // The flag makes the transform run at most once per instance; a second call, or a call on
        // a clone of a transformed instance, returns without touching the stats.
        if (m_isTransformed == false)
        {
            TransFormOneAtt(AttributeType.STR);
            TransFormOneAtt(AttributeType.DEX);
            TransFormOneAtt(AttributeType.Intellect);

            m_isTransformed = true;
        }
    }

    void TransFormOneAtt(AttributeType attribute)
    {
        float val = GetAttributeVal(attribute);
    }
    #endregion


    #region 属性操纵
    /// <summary>
    /// NONE returns early, so equipment or config entries that map to NONE add nothing.
    /// </summary>
    public void ChangeAttribute(AttributeType attribute, float change)
    {
        if (attribute == AttributeType.NONE) return;
        // Read, add, write through the two switches: the sum is computed in float, and stats
        // stored as int are truncated on the write, so Speed 10 plus 2.7 becomes 12.
        float changeAfter = GetAttributeVal(attribute) + change;

        SetAttributeVal(attribute, changeAfter);
    }

    public void SetAttributeVal(AttributeType attribute, float val)
    {
        // Routes an id to its backing property; HitPer and DodgePer write the properties named
        // HitPre and DodgePre.
        switch (attribute)
        {

            case AttributeType.STR:
                STR = val;
                break;
            case AttributeType.DEX:
                DEX = val;
                break;
            case AttributeType.Intellect:
                Intellect = val;
                break;
            case AttributeType.Magic:
                Magic = val;
                break;
            case AttributeType.MagicDEF:
                MagicDEF = val;
                break;
            case AttributeType.CritPer:
                CritPer = val;
                break;
            case AttributeType.MagicCrit:
                MagicCrit = val;
                break;
            case AttributeType.MagicCritPer:
                MagicCritPer = val;
                break;
            case AttributeType.CritHurt:
                CritHurt = val;
                break;
            case AttributeType.HitPer:
                HitPre = val;
                break;
            case AttributeType.Dodge:
                Dodge = val;
                break;
            case AttributeType.DodgePer:
                DodgePre = val;
                break;
            case AttributeType.DEFBreak:
                DEFBreak = val;
                break;
            case AttributeType.MagicDEFBreak:
                MagicDEFBreak = val;
                break;
            case AttributeType.Healthy:
                Healthy = val;
                break;
            case AttributeType.SaveMP:
                SaveMP = val;
                break;
            case AttributeType.HPSteal:
                HPSteal = val;
                break;
            case AttributeType.HPStealPer:
                HPStealPer = val;
                break;
            case AttributeType.HurtBack:
                HurtBack = val;
                break;
            case AttributeType.HurtBackPer:
                HurtBackPer = val;
                break;
            case AttributeType.AddHurt:
                AddHurt = val;
                break;
            case AttributeType.AddHurtPer:
                AddHurtPer = val;
                break;
            case AttributeType.ReduceHurt:
                ReduceHurt = val;
                break;
            case AttributeType.ReduceHurtPer:
                ReduceHurtPer = val;
                break;
            case AttributeType.AnimalFightTime:
                AnimalFightTime = val;
                break;
            case AttributeType.AnimalWaitTime:
                AnimalWaitTime = val;
                break;
            case AttributeType.ReceiveHealthy:
                ReceiveHealthy = val;
                break;

            //原生


            case AttributeType.MaxHP:
                MaxHP = val;
                break;
            case AttributeType.ATK:
                ATK = val;
                break;
            case AttributeType.DEF:
                DEF = val;
                break;
            case AttributeType.Crit:
                Crit = val;
                break;
            case AttributeType.HPRecover:
                HPRecover = val;
                break;
            case AttributeType.MPRecover:
                MPRecover = val;
                break;
            case AttributeType.Hit:
                Hit = val;
                break;
            case AttributeType.Speed:
                // Speed, Parry, Level, Quality and Star are int properties, so the cast truncates
                // toward zero: 12.9 becomes 12 and -1.5 becomes -1.
                Speed = (int)val;
                break;
            case AttributeType.Parry:
                Parry = (int)val;
                break;
            case AttributeType.Level:
                Level = (int)val;
                break;
            case AttributeType.Quality:
                Quality = (int)val;
                break;
            case AttributeType.Star:
                Star = (int)val;
                break;
            case AttributeType.SkillAvoid:
                SkillAvoid = val;
                break;
            case AttributeType.BuffAvoid:
                BuffAvoid = val;
                break;
            case AttributeType.AttackAdd:
                AttackAdd = val;
                break;
            case AttributeType.GetHurtAdd:
                GetHurtAdd = val;
                break;
            case AttributeType.HealAdd:
                HealAdd = val;
                break;
            case AttributeType.GetHealAdd:
                GetHealAdd = val;
                break;
            case AttributeType.CritDamageAdd:
                CritDamageAdd = val;
                break;
            case AttributeType.AngerGainAdd:
                AngerGainAdd = val;
                break;
            case AttributeType.AngerRatio:
                AngerRatio = val;
                break;
            case AttributeType.ShieldValue:
                ShieldValue = val;
                break;
            case AttributeType.ShieldValueMax:
                ShieldMaxValue = val;
                break;
            // Current HP and MP are not written through this switch; they change only through
            // SetCurrentHP, SetCurrentHPPercent, ChangeHP, SetCurrentMP and ChangeMP. Ids without
            // a case, such as MaxMp and RandomSeed, are dropped the same way.
            case AttributeType.NONE:
            case AttributeType.CurrentHP:
            case AttributeType.CurrentMP:
            default:
                break;
        }
    }

    public float GetAttributeVal(AttributeType attribute)
    {
        // Mirrors SetAttributeVal, except that CurrentHP and CurrentMP are readable here, so
        // reading one of those ids and writing the value back with the same id does not
        // round-trip.
        float val = 0.0f;

        switch (attribute)
        {

            case AttributeType.STR:
                val = STR;
                break;
            case AttributeType.DEX:
                val = DEX;
                break;
            case AttributeType.Intellect:
                val = Intellect;
                break;
            case AttributeType.Magic:
                val = Magic;
                break;
            case AttributeType.MagicDEF:
                val = MagicDEF;
                break;
            case AttributeType.CritPer:
                val = CritPer;
                break;
            case AttributeType.MagicCrit:
                val = MagicCrit;
                break;
            case AttributeType.MagicCritPer:
                val = MagicCritPer;
                break;
            case AttributeType.CritHurt:
                val = CritHurt;
                break;
            case AttributeType.HitPer:
                val = HitPre;
                break;
            case AttributeType.Dodge:
                val = Dodge;
                break;
            case AttributeType.DodgePer:
                val = DodgePre;
                break;
            case AttributeType.DEFBreak:
                val = DEFBreak;
                break;
            case AttributeType.MagicDEFBreak:
                val = MagicDEFBreak;
                break;
            case AttributeType.Healthy:
                val = Healthy;
                break;
            case AttributeType.SaveMP:
                val = SaveMP;
                break;
            case AttributeType.HPSteal:
                val = HPSteal;
                break;
            case AttributeType.HPStealPer:
                val = HPStealPer;
                break;
            case AttributeType.HurtBack:
                val = HurtBack;
                break;
            case AttributeType.HurtBackPer:
                val = HurtBackPer;
                break;
            case AttributeType.AddHurt:
                val = AddHurt;
                break;
            case AttributeType.AddHurtPer:
                val = AddHurtPer;
                break;
            case AttributeType.ReduceHurt:
                val = ReduceHurt;
                break;
            case AttributeType.ReduceHurtPer:
                val = ReduceHurtPer;
                break;
            case AttributeType.AnimalFightTime:
                val = AnimalFightTime;
                break;
            case AttributeType.AnimalWaitTime:
                val = AnimalWaitTime;
                break;
            case AttributeType.ReceiveHealthy:
                val = ReceiveHealthy;
                break;


            //原生

            case AttributeType.MaxHP:
                val = MaxHP;
                break;


            case AttributeType.ATK:
                val = ATK;
                break;
            case AttributeType.DEF:
                val = DEF;
                break;
            case AttributeType.Crit:
                val = Crit;
                break;
            case AttributeType.HPRecover:
                val = HPRecover;
                break;
            case AttributeType.MPRecover:
                val = MPRecover;
                break;
            case AttributeType.Hit:
                val = Hit;
                break;
            case AttributeType.Speed:
                val = Speed;
                break;
            case AttributeType.Parry:
                val = Parry;
                break;
            case AttributeType.Level:
                val = Level;
                break;
            case AttributeType.Quality:
                val = Quality;
                break;
            case AttributeType.Star:
                val = Star;
                break;
            case AttributeType.SkillAvoid:
                val = SkillAvoid;
                break;
            case AttributeType.BuffAvoid:
                val = BuffAvoid;
                break;
            case AttributeType.AttackAdd:
                val = AttackAdd;
                break;
            case AttributeType.GetHurtAdd:
                val = GetHurtAdd;
                break;
            case AttributeType.GetHealAdd:
                val = GetHealAdd;
                break;
            case AttributeType.HealAdd:
                val = HealAdd;
                break;
            case AttributeType.CritDamageAdd:
                val = CritDamageAdd;
                break;
            case AttributeType.AngerGainAdd:
                val = AngerGainAdd;
                break;
            case AttributeType.AngerRatio:
                val = AngerRatio;
                break;
            case AttributeType.ShieldValue:
                val = ShieldValue;
                break;
            case AttributeType.ShieldValueMax:
                val = ShieldMaxValue;
                break;
            // NONE shares the CurrentHP branch and so returns current HP.
            case AttributeType.NONE:
            case AttributeType.CurrentHP:
                val = m_currentHP;
                break;
            case AttributeType.CurrentMP:
                val = m_currentMP;
                break;
            // Ids without a case, such as MaxMp and RandomSeed, read as 0.
            default:
                val = 0;
                break;
        }
        return val;
    }

    public float GetAttributeVal(int Attribute)
    {
        // Maps an external attribute id to an AttributeType through HeroIDFacadeHandle before
        // reading, then truncates to int, so a stored 12.75 comes back as 12.0 even though the
        // return type is float.
        return (int)GetAttributeVal(HeroIDFacadeHandle.instance.GetCDPropertyID(Attribute));
    }
    #endregion

    /// <summary>
    /// Lua-facing builder: equips and layers are parallel 1-based Lua tables, the i-th equipment id
    /// paired with the i-th layer.
    /// </summary>
    public static Property LuaGetProperty(int heroId, int Lv, int starLv, int qualityLv, LuaTable equips, LuaTable layers)
    {
        // Uses the FightManager instance returned for a null argument as the manager of the new
        // property.
        Property hero_Property = new Property(FightManager.GetInstance(null));
        HeroConfigData heroConfigData = new HeroConfigData(GameDataManager.GetInstance().GetHeroDataByID(HeroIDFacadeHandle.instance.HeroIDHandle(heroId)));
        List<HeroFightEquipInfo> all_HeroFightEquip = new List<HeroFightEquipInfo>();
        // Walks equips by its length, so layers needs at least as many entries; both values go
        // through Convert.ToInt32, and a pair with no matching equipment info is skipped.
        for (int i = 1; i <= equips.length(); i++)
        {
            object eId = equips[i];
            object eLayer = layers[i];
            HeroFightEquipInfo info = GameDataManager.GetInstance().GetHeroFightEquipInfoByIDAndLayer(Convert.ToInt32(eId), Convert.ToInt32(eLayer));
            if (info != null)
            {
                all_HeroFightEquip.Add(info);
            }
        }
        // Base stats must be set before the equipment pass, because SetHeroProperty overwrites
        // stats while the add-on adds to them; the reverse order would wipe out equipment bonuses
        // on every stat SetHeroProperty sets.
        SetHeroProperty(hero_Property, heroConfigData, Lv, qualityLv, starLv);

        HeroEquipmentPropertyAddOn(hero_Property, all_HeroFightEquip);
        return hero_Property;
    }

    public static Property SetHeroProperty(Property property, HeroConfigData configData, int Level, int QualityLevel, int StarLevel)
    {
        Property heroProperty = property;
        // Star and quality growth rows are looked up by combining the hero id with the level, as
        // in GetHeroStarPropertyGrow and GetHeroQualityPropertyGrow; their HpGrow, AtkGrow and
        // other fields feed the growth formula as multipliers or additive rates depending on the
        // grow type.
        HeroStar starProperty = GetHeroStarPropertyGrow(configData.GetID(), StarLevel);
        HeroQuality qualityProperty = GetHeroQualityPropertyGrow(configData.GetID(), QualityLevel);
        //血量
        float HP = GetPropertyByLevelQualityAndStar(configData.GetMaxHP(), Level, configData.hPGrow(), starProperty.HpGrow, qualityProperty.HpGrow, configData.GetGrowType());
        // The && short-circuits, so Manager and its fight scene are only dereferenced while
        // reports are being calculated; in that mode a ServerPvPFightController fight halves HP
        // before rounding.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate && property.Manager.FightSceneMgr.FightController is ServerPvPFightController)
        {
            //战报计算模块大乱斗半长血量
            HP *= 0.5f;
        }
        // Rounds to two decimals by formatting and parsing back: 123.456 becomes "123.46" and then
        // 123.46. Each grown stat below takes the same round trip; Parry is then truncated to int
        // by the setter, so 12.6 ends as 12.
        HP = float.Parse(HP.ToString("#0.00"));
        heroProperty.SetAttributeVal(AttributeType.MaxHP, HP);
        //攻击
        float ATK = GetPropertyByLevelQualityAndStar(configData.GetAtk(), Level, configData.AtkGrow(), starProperty.AtkGrow, qualityProperty.AtkGrow, configData.GetGrowType());
        heroProperty.SetAttributeVal(AttributeType.ATK, float.Parse(ATK.ToString("#0.00")));
        //防御
        float DEF = GetPropertyByLevelQualityAndStar(configData.GetDef(), Level, configData.DefGrow(), starProperty.DefGrow, qualityProperty.DefGrow, configData.GetGrowType());
        heroProperty.SetAttributeVal(AttributeType.DEF, float.Parse(DEF.ToString("#0.00")));
        //格档
        float Parry = GetPropertyByLevelQualityAndStar(configData.GetParry(), Level, configData.ParryGrow(), starProperty.ParryGrow, qualityProperty.ParryGrow, configData.GetGrowType());
        heroProperty.SetAttributeVal(AttributeType.Parry, float.Parse(Parry.ToString("#0.00")));
        //命中
        float Hit = GetPropertyByLevelQualityAndStar(configData.GetHit(), Level, configData.HitGrow(), starProperty.HitGrow, qualityProperty.HitGrow, configData.GetGrowType());
        heroProperty.SetAttributeVal(AttributeType.Hit, float.Parse(Hit.ToString("#0.00")));
        //暴击
        float Crit = GetPropertyByLevelQualityAndStar(configData.GetCrit(), Level, configData.CritGrow(), starProperty.CritGrow, qualityProperty.CritGrow, configData.GetGrowType());
        heroProperty.SetAttributeVal(AttributeType.Crit, float.Parse(Crit.ToString("#0.00")));
        //生命回复
        float HPRecover = configData.GetHpRecovery();
        heroProperty.SetAttributeVal(AttributeType.HPRecover, float.Parse(HPRecover.ToString("#0.00")));
        //法术回复
        float MPRecover = configData.GetMpRecovery();
        heroProperty.SetAttributeVal(AttributeType.MPRecover, float.Parse(MPRecover.ToString("#0.00")));
        //以下都是独秀增加属性
        heroProperty.SetAttributeVal(AttributeType.SkillAvoid, 0.0f);
        heroProperty.SetAttributeVal(AttributeType.BuffAvoid, 0.0f);
        // AttackAdd, GetHurtAdd, GetHealAdd and HealAdd start at 1.0 and CritDamageAdd at 1.5,
        // while the two avoid stats start at 0; none of these come from config data.
        heroProperty.SetAttributeVal(AttributeType.AttackAdd, 1.0f);
        heroProperty.SetAttributeVal(AttributeType.GetHurtAdd, 1.0f);
        heroProperty.SetAttributeVal(AttributeType.GetHealAdd, 1.0f);
        heroProperty.SetAttributeVal(AttributeType.HealAdd, 1.0f);
        heroProperty.SetAttributeVal(AttributeType.CritDamageAdd, 1.5f);
        // When the fight scene exists and IsTestAngry is set, AngerGainAdd becomes E_MAX_MP (1000)
        // instead of 1; the null check covers building a property outside a fight scene.
        heroProperty.SetAttributeVal(AttributeType.AngerGainAdd, FightSceneManager.GetInstance() != null && FightSceneManager.GetInstance().IsTestAngry ? Property.E_MAX_MP : 1);
        heroProperty.SetAttributeVal(AttributeType.AngerRatio, configData.GetAngerRatio());

        //速度
        float Speed = configData.GetMoveSpeed();
        // Speed is passed as float but stored as int, so a move speed of 3.5 becomes 3.
        heroProperty.SetAttributeVal(AttributeType.Speed, Speed);
        //等级
        heroProperty.SetAttributeVal(AttributeType.Level, Level);
        //品级
        heroProperty.SetAttributeVal(AttributeType.Quality, QualityLevel);
        //星级
        heroProperty.SetAttributeVal(AttributeType.Star, StarLevel);

        // Returns the same instance it was given, already modified, not a copy.
        return heroProperty;
    }

    /// <summary>
    /// 装备属性加成
    /// </summary>
    /// <param name="property"></param>
    /// <param name="equips"></param>
    /// <returns></returns>
    public static Property HeroEquipmentPropertyAddOn(Property property, List<HeroFightEquipInfo> equips)
    {
        // Each equipment slot array holds an external attribute id at index 0 and the amount at
        // index 1; the id is mapped through GetCDPropertyID and the amount is added with
        // ChangeAttribute, so bonuses stack across items and slots. Example: two items each with a
        // base ATK of +15 on 100 ATK give 130.
        for (int i = 0; i < equips.Count; i++)
        {
            HeroFightEquipInfo baseProperty = equips[i];
            if (baseProperty.BaseProperty != null)
            {
                property.ChangeAttribute(HeroIDFacadeHandle.instance.GetCDPropertyID((int)baseProperty.BaseProperty[0]), baseProperty.BaseProperty[1]);
            }
            if (baseProperty.ExtraGreen != null)
            {
                property.ChangeAttribute(HeroIDFacadeHandle.instance.GetCDPropertyID((int)baseProperty.ExtraGreen[0]), baseProperty.ExtraGreen[1]);
            }
            if (baseProperty.ExtraBlue != null)
            {
                property.ChangeAttribute(HeroIDFacadeHandle.instance.GetCDPropertyID((int)baseProperty.ExtraBlue[0]), baseProperty.ExtraBlue[1]);
            }
            if (baseProperty.ExtraPuple != null)
            {
                property.ChangeAttribute(HeroIDFacadeHandle.instance.GetCDPropertyID((int)baseProperty.ExtraPuple[0]), baseProperty.ExtraPuple[1]);
            }
            // An item whose four slots are all null adds nothing; debug builds log its
            // EquitpmentID.
            if (baseProperty.BaseProperty == null && baseProperty.ExtraGreen == null &&
                 baseProperty.ExtraBlue == null && baseProperty.ExtraPuple == null && GlobalValue.IsDebug)
            {
                GlobalValue.DebugError(baseProperty.EquitpmentID + "什么属性都没有,这是什么垃圾装备");
            }
        }
        // Mutates and returns the instance passed in.
        return property;
    }

    public static float GetPropertyByLevelQualityAndStar(float PropertyBase, int Level, float PropertyLevelIncrease, float PropertyStarIncrease
        , float PropertyQualityIncrease, PropertyGrowType type)
    {
        float result = 0;
        // The grow type picks the level curve; the first three scale the sum of base and level
        // term by the quality and star multipliers, while the default treats the three increments
        // as additive rates per level above 1.
        switch (type)
        {
            case PropertyGrowType.Proterm:
                // Logarithmic: Mathf.Log is the natural log, so Level 1 gives just base times
                // quality times star, and Level 0 gives negative infinity.
                result = (PropertyLevelIncrease * Mathf.Log(Level) * 0.1f + PropertyBase) * PropertyQualityIncrease * PropertyStarIncrease;
                break;
            case PropertyGrowType.Midterm:
                // Linear: base 100, level increase 50, Level 10, quality 1.2 and star 1.1 give
                // (50*10*0.1+100)*1.2*1.1 = 198.
                result = (PropertyLevelIncrease * Level * 0.1f + PropertyBase) * PropertyQualityIncrease * PropertyStarIncrease;
                break;
            case PropertyGrowType.Lastterm:
                // Quadratic: with the same numbers, Level 10 gives (50*100*0.1+100)*1.32 = 792.
                result = (PropertyLevelIncrease * Mathf.Pow(Level, 2) * 0.1f + PropertyBase) * PropertyQualityIncrease * PropertyStarIncrease;
                break;
            default:
                // Additive: increments 0.1, 0.05 and 0.05 with base 100 at Level 11 give
                // 0.2*10*100+100 = 300; Level 1 always returns the base.
                result = (PropertyLevelIncrease + PropertyStarIncrease + PropertyQualityIncrease) * (Level - 1) * PropertyBase + PropertyBase;
                break;
        }
        return result;
    }

    public static HeroStar GetHeroStarPropertyGrow(int HeroId, int StarLevel)
    {
        // Star rows are keyed by hero id plus star level, so hero 1000 at star 3 looks up 1003.
        return GameDataManager.GetInstance().GetHeroStarDataById(HeroId + StarLevel);
    }

    public static HeroQuality GetHeroQualityPropertyGrow(int HeroId, int QualityLevel)
    {
        // Quality rows are keyed by hero id plus ten times the quality level, so hero 1000 at
        // quality 2 looks up 1020.
        return GameDataManager.GetInstance().GetHeroQualityDataById(HeroId + QualityLevel * 10);
    }
}
