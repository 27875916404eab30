/// <summary>
/// Holds one skill's configuration as public fields covering casting, targeting, movement, flight,
/// damage, carried buffs, cooldowns, camera, effects, sounds and tips, with GetID returning ID.
/// FightGameObjectPreloader reads FlyEffect, HitEffect, SkillEffect and BigEffect for preloading.
/// It also follows NextSkill and passes the row to SkillBase.GetCarryBuffs to find buffs to load.
/// </summary>
public class SkillData
{
    public int ID;
    public int Name;
    public int PreSkill;
    /// <summary>
    /// The preloader follows NextSkill recursively, so chained skills load with the first one; the
    /// chain ends where a lookup returns null.
    /// </summary>
    public int NextSkill;
    public int MaxLevel;
    public int DamageNumType;
    public int CostMoneyType;
    public int Priority;
    public int SkillType;
    public int CastType;
    public int CastCondition;
    public int CastConditionParam1;
    public int CastConditionParam2;
    public int FollowTarget;
    public int TargetType;
    public int TargetAI;
    public int TargetAIParam;
    public float Length;
    public int IsRangeSkill;
    public float Center;
    public float Range;
    public int Anger;
    public int IsGod;
    public int canBeBreakByHurt;
    public float BlackTime;
    public int Movetype;
    public int MoveTargetType;
    public int MoveTargetAI;
    public int MoveTargetAIParam;
    public int IsTransferTarget;
    public float BeginMoveTime;
    public float MoveSpeed;
    public float ArriveTime;
    public float XRevise;
    public float BackTime;
    public float[] AoeParam;
    public int AoeCenter;
    public int[] MoveEffect;
    public int[] MoveEffectPos;
    public int GuideTargetLock;
    public int GuideFront;
    public int GuideCount;
    public int GuideInterval;
    public int FlyType;
    public int FlyStyle;
    public float FlyCurveDegree;
    public int FlySpeed;
    /// <summary>
    /// A value of 0 means the preloader adds no fly effect.
    /// </summary>
    public int FlyEffect;
    public int FlyEffectType;
    public int FlyEffectBegin;
    public float[] FlyEffectBeginOffset;
    public int DamageType;
    public float InitialDamagePer;
    public float AddDamagePer;
    public int InitialDamage;
    public int AddDamage;
    public float Crit;
    public int CarryBuff1;
    public int CarryBuff2;
    public int CarryBuff3;
    public int CarryBuff4;
    public int CarryBuff5;
    public float InitialCD;
    public float CDTime;
    public float BreakCD;
    public float ActionTime;
    public float OnsetTime;
    public float BloodDelayTime;
    public int Closeup;
    public int[] CameraEffect;
    public int[] CameraBegin;
    public int[] CameraTime;
    public float[] ShakeStrength;
    public int[] ShakeVirto;
    /// <summary>
    /// The preloader skips this when it is null or empty; otherwise it adds every ID.
    /// </summary>
    public int[] BigEffect;
    public int[] BigEffectPos;
    public int[] BigEffectDelay;
    public int[] SkillEffect;
    public float[] SkillEffectDelay;
    public int[] SkillEffectPos;
    public int[] OffEffect;
    public int[] HitEffectPos;
    public int[] HitEffectRotateType;
    public int[] HitEffectRotateValue;
    /// <summary>
    /// Copied whole into the preload list; the preloader skips it only when it is null.
    /// </summary>
    public int[] HitEffect;
    public float[] HitEffectDelay;
    public int[] MoveSound;
    public float[] MoveSoundDelay;
    public int[] SkillSound;
    public float[] SkillSoundDelay;
    public int[] BigSound;
    public float[] BigSoundDelay;
    public int[] IsBigSoundLoop;
    public int HitSound;
    public float[] TipsParam1;
    public float[] TipsParam2;
    public float[] TipsParam3;
    public float[] TipsParam4;
    public float[] TipsParam5;
    public float SkillLoopTime;
    /// <summary>
    /// This is the only numeric field with a non-zero default, 1000.
    /// </summary>
    public float CutScreenFadeOutTime = 1000f;
    /// <summary>
    /// The string fields start empty rather than null.
    /// </summary>
    public string Icon = string.Empty;
    public string AppointAction = string.Empty;
    public string Tips = string.Empty;
    public string ResultTips = string.Empty;

    public int GetID()
    {
        return ID;
    }
}
