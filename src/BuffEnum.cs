using System;
using System.Collections.Generic;
using UnityEngine;

public class BuffEnum
{
    /// <summary>
    /// Base divisor for buff numbers stored as integers. For example, 1500 means 1.5.
    /// </summary>
    public static float BuffCalculateBaseNum = 1000;

    public enum FuncType : int
    {
        /// <summary>
        /// Codes are 5 digits: the first three give the category and the last two give the entry.
        /// For example, 10203 is category 102 (status), entry 03.
        /// </summary>
        None = 0,//buff无功能
        //==================================================
        //BUFF类型1####Action,行动清单
        Stun = 10101,//眩晕					    (禁绝行动与特性技能释放,强制播放受击动作)
        Silence = 10102,//沉默					(禁绝技能释放,不可强制打断)
        CantMove = 10103,//禁绝移动				(角色无法移动)
        BeatBack = 10104,//击退				    (角色后滑一定距离)
        //BUFF类型2####Status,角色状态
        HeroNeverDie = 10201,//不死BUFF			(无视角色死亡状态)
        God = 10202,//无敌BUFF					(角色无法收到任何人为伤害)
        Immune = 10203,//免疫类BUFF				(角色免疫某种BUFF影响)
        ChangeSide = 10204,//诛邪BUFF				(此状态角色不会攻击同一阵营中的其他人除非对方是特定目标)
        //BUFF类型3####Property,属性
        ChangeBlood = 10301,//改变气血			(加血,扣血)
        ChangeAnger = 10302,//改变怒气			(加怒,减怒)
        Property = 10303,//改变属性				(改变角色的物理特性)
        Shield = 10304,//护盾					(带上护盾)
        YinYang = 10305,//阴阳
        //BUFF类型4####AddBuff,增加BUFF
        StackToBuff = 10401,//Stack to获得一个BUFF	(根据自己层数获得某BUFF)
        CheckBuffGroup = 10402,//检查BUFF组
        BuffToBuff = 10403,//获得一个BUFF			(直接给角色增加一个新的BUFF)
        Purge = 10404,//净化					(清除一定数量的非长存的Buff)
        CheckCarryBuffToBuff = 10405,   //检查随行buff 随行buff类型+系数 转化结果
        RandomEffect = 10406,    //随机获得Buff
        CheckCharacterOnFightBuff = 10407,   //检查某种属性的人物数量 人物数量+系数 转化结果
        CountToCount = 10408, //每次触发时,将计数从count1转换到count2
        //BUFF类型5####action,召唤
        Summon = 10501,//召唤					(召唤某种角色到战场)
        //BUFF类型6====================================
        CDControll = 10601,//cd控制buff
        //BUFF类型7====================================
        Halo = 10701, //光环

        /// <summary>
        /// These small codes are outside the 5-digit scheme and have to stay distinct from it.
        /// </summary>
        Clone = 5, //克隆
        Hide = 6, //隐身
        CheckSelf = 7, //自检
        Sand = 8, //飞沙
        Parry = 10, //格挡
        BodyChange = 11, //碰撞体积改变
        Morph = 14, //变身
        Relive = 16, //复活
        Aoe = 28, //aoe
        InstantlyKill = 31,//秒杀
    }

    public enum EffectPosition : int
    {
        None = 0,//不显示
        Up = 1,//在战场上方
        Scene = 2,//战场中
        Down = 3,//战场下方
        Centre = 4,//战场正中
    }

    public enum BodyColor : int
    {
        Ice = 1,
    }

    public enum AddTime
    {
        BeforeBloodTime = 1,//前置计算  气血计算  后置计算   Passive
        AfterBloodTime = 2,
        Passive = 3,
    }

    public enum BuffListenerType : int
    {
        NormalSkillAttack = 20101,	//普通攻击
        SkillHurt = 20102,			//受到技能攻击
        SkillAttackCrit = 20103,		//技能暴击
        SkillHurtCrit = 20104,		//技能被暴击
        AttackCount = 20105,			//技能计数
        HurtCount = 20106,			//技能被击计数
        Miss = 20107,               //技能闪避
        SkillAttackCount = 20108,    //特定技能计数

        ActorDead = 20201,			//任意角色死亡
        ActorBeControlled = 20202,	//角色被技能控制

        BuffEnabled = 20301,			//挂载的Buff可用
        EffectCount = 20302,          //特效计数

        PropertyValueChanged = 20401, //属性改变

        SkillAttack = 99,
        GuideSkillBreakAfterEffect = 100,//引导技能供他打断后的特效
    }

    public enum BuffCondition : int
    {
        None = -1,
        Crit = 1,			//暴击
        Miss = 2,			//闪避
        IsSide = 3,			//检查阵营
    }

    public enum Type
    {
        Good = 1,//增益
        Bad,//减益
    }

    public enum PurgeType
    {
        No = 0,
        Yes,
        OnlyBy,
    }

    public enum TargetType
    {
        /// <summary>
        /// Compared as ints against BuffData.TargetType, so these values must match the data
        /// tables.
        /// </summary>
        SkillTarget = 1,
        ListenTarget =2,
        Caster = 3,
        Holder = 4,
        Selecter=5,
        UnBuffedTarget =6,
    }

    public enum TargetAI
    {
        /// <summary>
        /// BuffData stores TargetAI one lower than these values, and callers add 1 before
        /// comparing.
        /// </summary>
        Holder = 1,		
        All = 2,		
        Distance = 3,	
        Pos = 4,		
        Random = 5,		
        LeastBlood = 6,	
        Quntity = 7,        //按数量
        SingleSelect = 8,   //单一选取
    }

    public enum ListenerLifeType:int
    {
        TriggerCount = 1, //触发次数
        CDTime = 2, //cd时间
    }

    public enum TriggerEventType
    {
        BuffTakeEffect = 1,
        AddOtherBuff = 2,
        EndBuff = 3,
    }
    public enum FormationFuncType
    {
        None = 0,
        Property = 1,
    }

    public enum VideoPlayType : int
    {
        HpValueChange,
        MpValueChange,
        EffectPlay,
        AnimationControll,
        ShieldValueRefresh,//护盾刷新 
        ShieldValueChange,//护盾改变
        Other,
    }


    public enum ListenerTargetType
    {
        Listener = 1,
        Common = 2,
    }

    public enum StackType
    {
        None = 0,            //不进行处理
        StackEffectResetTime = 1,    //叠加增加的属性和重置作用时间
        ResetTime = 2,               //不叠加增加的属性,但是会刷新作用时间
        StackBoth = 3,               //叠加增加的属性,并且刷新Buff作用时间
        StackTime = 4,               //仅增加作用时间
        StackEffect = 5,             //仅增加Buff效果,Buff作用时间重新计算
    }

    public enum EffectType
    {
        Unknown = -1,
        AllTime = 1,
        Trigger = 2,
        CountChange = 3,
        Once = 4,
    }
}
