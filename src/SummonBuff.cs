/*
 * Implements a buff that spawns summoned actors for the caster. StartAction reads the buff data's
 * function parameters, scaling count, lifetime and property ratio by skill level, and fixes the
 * spawn point at the AOE centre or the target's position; TakeEffect then creates that many
 * summons, binds each to the caster's side, sets its lifetime and position, and calls Appear.
 * Appear puts the summon in the stand state and either turns it toward the caster's nearest enemy
 * in real-time reporting or records its position for serialized reports.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 召唤Buff
/// </summary>
public class SummonBuff : BuffBase
{

    #region 成员变量

    /// <summary>
    /// 召唤物的ID
    /// </summary>
    private int m_summonID;

    /// <summary>
    /// 召唤物的存活时间
    /// </summary>
    private float m_liveTime;

    /// <summary>
    /// 召唤物的数量
    /// </summary>
    private int m_summonCount;

    /// <summary>
    /// 召唤出现特效
    /// </summary>
    private int m_appearEffectId;

    /// <summary>
    /// 召唤物的出现位置
    /// </summary>
    private Vector3 m_pos;

    /// <summary>
    /// 召唤物的属性百分比
    /// </summary>
    private float m_propertyValue = 1;

    /// <summary>
    /// 是否为机器人
    /// 
    /// 0-控制，1-机器人
    /// </summary>
    private bool m_isHeroAI;

    /// <summary>
    /// 是否可被攻击
    /// 
    /// 0-不会被攻击，1-可以被攻击
    /// </summary>
    private bool m_canBeTarget;

    /// <summary>
    /// 是否有模型
    /// 
    /// 0-无模型不可见，1-有模型可见
    /// </summary>
    private bool m_hasModel;

    /// <summary>
    /// 跟随目标
    /// </summary>
    private bool m_isFollowTarget;

    /// <summary>
    /// 是否圆形范围内随机点召唤
    /// </summary>
    private bool m_isRandomPos;

    /// <summary>
    /// 边框信息
    /// </summary>
    private AOEInfo m_aoeInfo;
    #endregion

    #region 构造函数

    /// <summary>
    /// 召唤物的构造函数
    /// </summary>
    /// <param name="data">buff基本数据</param>
    /// <param name="skillLevel">技能等级</param>
    public SummonBuff(BuffData data, int skillLevel, int skillMaxLevel, AOEInfo info)
        : base(data, skillLevel, skillMaxLevel)
    {
        // Stores the maximum level again after the base constructor, along with the optional AOE
        // area used as the spawn centre.
        m_skillMaxLevel = skillMaxLevel;
        m_aoeInfo = info;
    }

    #endregion

    #region 重写父类方法

    /// <summary>
    /// 开始执行召唤物Buff功能
    /// </summary>
    protected override void StartAction()
    {
        base.StartAction();

        m_summonID = m_buffData.FunctionParam1;
        m_summonCount = SkillCalculater.GetLevelUpgrade(m_buffData.FunctionParam2, m_buffData.UpgradeParam2, m_skillLevel);
        // Lifetime is the level-scaled third parameter divided by SkillCalculater.calculateBase.
        m_liveTime = SkillCalculater.GetLevelUpgrade(m_buffData.FunctionParam3, m_buffData.UpgradeParam3, m_skillLevel) / SkillCalculater.calculateBase;
        // Parameters 4, 5, 7, 8 and 9 are flags that count as true only when exactly 1.
        m_isHeroAI = m_buffData.FunctionParam4 == 1;
        m_canBeTarget = m_buffData.FunctionParam5 == 1;
        m_propertyValue = SkillCalculater.GetLevelUpgrade(m_buffData.FunctionParam6, m_buffData.UpgradeParam6, m_skillLevel);
        m_hasModel = m_buffData.FunctionParam7 == 1;
        m_isFollowTarget = (m_buffData.FunctionParam8) == 1;
        m_isRandomPos = (m_buffData.FunctionParam9) == 1;

        // The spawn point is fixed when the buff starts; TakeEffect does not re-read the target's
        // position.
        if (m_aoeInfo == null)
            m_pos = m_targetActor.GetPosition();
        else
            m_pos = m_aoeInfo.center;
    }

    /// <summary>
    /// 执行召唤物Buff效果
    /// </summary>
    protected override void TakeEffect()
    {
        for (int i = 0; i < m_summonCount; i++)
        {
            Summon summon = null;

            // IDs above 150000000 go to the monster creator, all others to the hero creator; a
            // null result skips that summon.
            if (m_summonID > 150000000)
            {
                summon = ActorCreator.CreateSummonMonster(m_summonID, Manager);
            }
            else
            {
                summon = ActorCreator.CreateSummonHero(m_summonID, Manager);
            }

            if (summon != null)
            {
                summon.SetMaster(m_castActor, m_propertyValue, m_isHeroAI, m_canBeTarget,m_hasModel,m_isFollowTarget,m_targetActor);
                // The summon joins the caster's side; its fight skills are cleared before its
                // passive skills are used.
                FightManager.GetInstance(this).FightSceneMgr.AddActorBase(m_castActor.IsAttacker(), summon);
                summon.ClearFightSkill();
                summon.UsePassiveSkill();
                summon.SetLiveTime(m_liveTime);
                Vector3 offset = Vector3.zero;
                // Each axis gets (r - 20000) / 10000 for a random r drawn with bounds 0 and 40000,
                // about -2 to +2 units: r = 30000 shifts by 1.0. x and z draw separately from the
                // caster's properties.
                if (m_isRandomPos)
                    offset = new Vector3((SkillCalculater.GetRandomValue(GetCastActor().GetActorProperty(), 0, 40000) - 20000) / 10000.0f, 0, (SkillCalculater.GetRandomValue(GetCastActor().GetActorProperty(), 0, 40000) - 20000) / 10000.0f);
                summon.SetPosition(m_pos + offset);
                Appear(summon);
            }
        }



    }

    #endregion

    #region 其他方法

    /// <summary>
    /// 出现召唤物，并执行其行为
    /// </summary>
    /// <param name="actor">召唤物</param>
    public void Appear(ActorBase actor)
    {
        actor.GetController().ChangeState(ActionState.Stand, true, string.Empty);
        if (m_castActor.GetNeareastEnemy() != null && GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            actor.GetController().GetTransform().LookAt(m_castActor.GetNeareastEnemy().GetPosition());
        }


        // In calculated reporting the appearance is recorded against the current frame, so the
        // serialized fight holds where the summon appeared.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            tutorial.SummonObjApear summonInfo = new tutorial.SummonObjApear();
            summonInfo.PlayerUID = actor.ServerID;//战斗实例ID
            summonInfo.Apear_x = actor.GetPosition().x;
            summonInfo.Apear_z = actor.GetPosition().z;
            Manager.FightDataSerilizer.AddSummonApearInfo(Manager.Handler.FrameCount, summonInfo);
        }
    }

    #endregion
}
