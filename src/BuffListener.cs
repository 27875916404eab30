using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 不能被外部调用
/// 触发器
/// </summary>
public abstract class BuffListener : InstanceObject
{
    /// <summary>
    /// 依赖的BUFF
    /// </summary>
    protected BuffBase m_buff;
    /// <summary>
    /// buff数据
    /// </summary>
    protected BuffData m_buffData;
    /// <summary>
    /// 触发BUFF内含的CD时间
    /// </summary>
    private float m_cdTime;
    /// <summary>
    /// 触发次数
    /// </summary>
    private int m_triggerCount;

    /// <summary>
    /// The base is always given null here; the buff is bound later in Start.
    /// </summary>
    protected BuffListener()
        : base(null)
    {
    }

    public void Update(float time)
    {
        // The timer only runs down while positive, so it may end below zero; TriggerEvent treats
        // any value at or under zero as ready.
        if (m_cdTime > 0)
        {
            m_cdTime -= time;
        }
    }

    protected void TriggerEvent()
    {
        // While the inner CD runs, a trigger is dropped, not queued, and does not count toward
        // MaxTriggerTime.
        if (m_cdTime <= 0)
        {
            m_triggerCount++;
            switch (m_buffData.Event)
            {
                case (int)BuffEnum.TriggerEventType.BuffTakeEffect:
                    BuffTakeEffect();
                    break;
                case (int)BuffEnum.TriggerEventType.AddOtherBuff:
                    AddOtherBuff();
                    break;
                case (int)BuffEnum.TriggerEventType.EndBuff:
                    EndBuff();
                    break;
                default:
                    break;
            }
            // The CD restarts after the action runs, so an action that fires this listener again
            // at once is blocked by the old value only if it was still positive. Like the other
            // times of the tables, InternalCD is stored in thousandths of a second.
            m_cdTime = m_buffData.InternalCD / SkillCalculater.calculateBase;
            // A MaxTriggerTime of zero or less means no limit; otherwise the buff is ended on the
            // target once the count reaches it, e.g. 3 ends it on the third trigger.
            if (m_buffData.MaxTriggerTime > 0)
            {
                if (m_triggerCount >= m_buffData.MaxTriggerTime)
                {
                    //结束BUFF
                    m_buff.GetTargetActor().GetBuffContainer().BuffEnd(m_buff);
                }
            }
        }
    }

    protected virtual void AddOtherBuff()
    {
        //单体需要子类自己实现 对自己触发，对队友触发，monster列表
        List<ActorBase> actorList = null;
        
            // The base returns an empty list; subclasses override GetTargets to pick targets.
            actorList = GetTargets();
        ;
        foreach (int value in m_buffData.TriggerBuff)
        {
            BuffData bd = GameDataManager.GetInstance().GetBuffDataByID(value);
            BuffContainer.BuffAddOnLogic(bd, m_buff.GetCastActor(), m_buff.GetTargetActor(),
                 actorList, m_buff.GetLevel(),
                 m_buff.GetSkillMaxLevel());
        }
    }

    protected virtual void BuffTakeEffect()
    {
        m_buff.BuffTakeEffect();
    }

    protected virtual void EndBuff()
    {
        m_buff.End();
    }

    /// <summary>
    /// Resets the CD and count, so a reused listener starts ready with no triggers counted.
    /// </summary>
    public virtual void Start(BuffBase buff)
    {
        m_buff = buff;
        m_buffData = m_buff.GetBuffData();
        m_cdTime = 0;
        m_triggerCount = 0;
    }

    public virtual void End()
    {
    }

    protected virtual List<ActorBase> GetTargets()
    {
        return new List<ActorBase>();
    }
}
