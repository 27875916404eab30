/*
 * Runs one buff that a caster formation puts on a target formation. The container builds it from
 * its data row, calls Start, calls UpdateByTime every frame, and calls End once the duration runs
 * out. Start and End drive the visuals through the effect container, tint the target, and call the
 * virtual StartAction, TakeEffect and EndAction hooks that subclasses override. A repeated
 * application goes through Stack, which either restarts the timer or adds a layer and fires
 * OnIncreaseCount.
 */
using System.Collections.Generic;
using UnityEngine;

//编队上的技能Buff逻辑类
public class FormationBuffBase : InstanceObject
{
    //使用buff等级
    protected int m_skillLevel = 0;
    //使用buff最大等级
    protected int m_skillMaxLevel = 0;
    //施加编队
    protected FormationBase m_caster;
    //施加目标编队
    protected FormationBase m_target;
    //频率倒数
    protected float m_frequnceTime = 0;
    //Buff的数据类
    protected FormationBuffData m_buffData;
    /// <summary> Buff 容器 </summary>
    protected FormationBuffEffectCotainer m_buffEffects = null;
    /// <summary> BuffListener </summary>
    protected FormationBuffListener m_buffListenter = null;

    //Buff叠加数
    private int m_count = 0;
    //Buff是否结束
    private bool m_isEnd = false;
    /// <summary>
    /// Remaining duration in deltaTime units: Time divided by BuffEnum.BuffCalculateBaseNum. Start
    /// and Refresh set it, UpdateByTime counts it down, and AddLeftTime extends it.
    /// </summary>
    private float m_leftCD = 0;


    public FormationBuffBase(FormationBuffData data)
        : base(null)
    {
        m_buffData = data;
        m_skillLevel = 1;
        m_skillMaxLevel = 1;
        // The effect container is built from the data's effect arrays when the buff is
        // constructed, before any caster or target exists; the effects only reach the target
        // later, when they are started.
        m_buffEffects = new FormationBuffEffectCotainer(this);
    }

    /// <summary>
    /// 获取Buff时机类型
    /// </summary>
    /// <param name="buffData"></param>
    /// <returns></returns>
    static public BuffEnum.AddTime GetAddTime(FormationBuffData buffData)
    {
        return (BuffEnum.AddTime)buffData.AddTime;
    }

    /// <summary>
    /// 获取Buff分组
    /// </summary>
    /// <returns></returns>
    public int GetBuffGroup()
    {
        return m_buffData.BuffGroup;
    }

    public void Start(FormationBase castActor, FormationBase targetActor)
    {
        m_isEnd = false;

        m_leftCD = m_buffData.Time / BuffEnum.BuffCalculateBaseNum;
        // Reused as the accumulator for periodic ticks; UpdateFrequnce adds deltaTime to it and
        // subtracts a period on each tick.
        m_frequnceTime = 0;
        m_caster = castActor;
        m_target = targetActor;

        CallNewBuffs(m_buffData.BeginCallBuff);

        // A buff whose duration is not positive fires TakeEffect once here. Its m_leftCD is then
        // not positive, so the first UpdateByTime ends it.
        if (m_buffData.Time <= 0)
        {
            TakeEffect();
        }
        // Effects start before the count is pushed, so count-type effects show the current layer
        // count, which is 0 on a fresh buff.
        m_buffEffects.BuffStart();
        m_buffEffects.BuffCountChange();

        ChangeTargetBodyColor(true);

        // StartAction runs last, so subclass logic sees caster and target already set.
        StartAction();
    }

    public void End()
    {
        CallNewBuffs(m_buffData.EndCallBuff);

        m_buffEffects.BuffEnd();

        ChangeTargetBodyColor(false);

        // EndAction runs after the visuals and tint are removed; the container takes the buff out
        // of its list only after End returns.
        EndAction();
    }


    private void CallNewBuffs(IEnumerable<int> newBuffs)
    {
    }

    /// <summary>
    /// 是否是指定类型的Buff
    /// </summary>
    /// <param name="funcType"></param>
    /// <returns></returns>
    public bool IsFunctionType(BuffEnum.FuncType funcType)
    {
        return m_buffData.FunctionType == (int)funcType;
    }


    public void Stack()
    {
        // The stack type from the data decides how a repeated application of an already present
        // buff is handled.
        switch (GetStackType())
        {
            case BuffEnum.StackType.None:
                // None adds no layers: it restarts the timer and the frequency accumulator and
                // replaces the listener with a fresh one for MonitorType.
                Refresh();
                SetBuffListener(FormationBuffContainer.CreateBuffListener((BuffEnum.BuffListenerType)m_buffData.MonitorType));
                break;
            case BuffEnum.StackType.StackEffectResetTime:
                {
                    // StackEffectResetTime adds one layer, capped at MaxStack, and then restarts
                    // the full timer.
                    IncreaseCount(1);
                    Refresh();
                }
                break;
            default:
                GlobalValue.DebugLog("Buff " + GetID() + " Stack Type error");
                break;
        }
    }

    /// <summary>
    /// Buff经过时间计算
    /// </summary>
    /// <param name="deltaTime"></param>
    public bool UpdateByTime(float deltaTime)
    {
        // An ended buff keeps returning true, so the caller removes it even if it is called again.
        if (m_isEnd)
        {
            return true;
        }
        // Ticks run only while time remains, and the call in which m_leftCD crosses zero still
        // ticks. Example: m_leftCD 1.0 with deltaTime 0.4 gives 0.6, then 0.2, then -0.2, and the
        // buff ends on the third call.
        if (m_leftCD > 0)
        {
            m_leftCD -= deltaTime;
            UpdateFrequnce(deltaTime);
        }
        // buff时间结束
        if (m_leftCD <= 0)
        {
            m_isEnd = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 改变buff目标体色
    /// </summary>
    /// <param name="isStart"></param>
    private void ChangeTargetBodyColor(bool isStart)
    {
        // A ColorChange of 0 or less leaves the tint alone. On start, only Ice maps to a color;
        // other values log an error and fall back to gray, the same color End sets.
        if (GetBuffData().ColorChange > 0)
        {
            Color c = Color.gray;

            if (isStart)
            {
                switch ((BuffEnum.BodyColor)GetBuffData().ColorChange)
                {
                    case BuffEnum.BodyColor.Ice:
                        c = Color.blue;
                        break;
                    default:
                        GlobalValue.DebugError(GetID() + " colorChange is wrong!!!");
                        break;
                }
            }
            //目前的实现是有问题的，有多个Buff效果的话，以最后一个buff为准
            m_target.GetController().SetOriginalColor(c);
        }
    }

    /// <summary>
    /// Buff频率间隔
    /// </summary>
    private void UpdateFrequnce(float deltaTime)
    {
        if (IsFrequnce())
        {
            m_frequnceTime += deltaTime;
            // The strict comparison fires only once the accumulator exceeds the period, and at
            // most once per call even when deltaTime spans several periods; the remainder carries
            // over. Example: period 1 with deltaTime 0.4 gives 0.4, then 0.8, then 1.2, which
            // fires and leaves 0.2.
            if (m_frequnceTime > GetFrequnce())
            {
                m_frequnceTime -= GetFrequnce();
                // Trigger-type visuals play before the subclass TakeEffect hook.
                m_buffEffects.BuffTrigger();
                TakeEffect();
            }
        }
    }


    protected virtual void StartAction()
    {

    }

    protected virtual void TakeEffect()
    {
    }

    protected virtual void EndAction()
    {
    }

    //设置BuffListener
    public void SetBuffListener(FormationBuffListener buffListener)
    {
        m_buffListenter = buffListener;
    }

    #region 叠加实现
    //增加回合数和层数
    public virtual void IncreaseCount(int value)
    {
        // A negative value is only logged; it is still added below.
        if (value < 0)
        {
            GlobalValue.DebugLog("Buff Count cannot reduce");
        }
        m_count += value;
        // Clamped to MaxStack. Once the cap is reached, further stacks keep the count but still
        // notify the effects and call OnIncreaseCount.
        if (m_count > m_buffData.MaxStack)
        {
            m_count = m_buffData.MaxStack;
        }

        m_buffEffects.BuffCountChange();

        OnIncreaseCount();
    }

    protected virtual void OnIncreaseCount()
    {

    }

    public void Refresh()
    {
        // Restarts the full duration instead of adding to what is left, and zeroes the
        // accumulator, so the next periodic tick comes a full period later.
        m_leftCD = m_buffData.Time / BuffEnum.BuffCalculateBaseNum;
        m_frequnceTime = 0;
    }

    public BuffEnum.StackType GetStackType()
    {
        return (BuffEnum.StackType)m_buffData.StackType;
    }

    //增加Buff时间
    public void AddLeftTime(float val)
    {
        // val is added straight to m_leftCD, so it is already in deltaTime units, not raw data
        // units.
        m_leftCD += val;
    }

    #endregion

    /// <summary>
    /// buff 的ID
    /// </summary>
    /// <returns></returns>
    public int GetID()
    {
        return m_buffData.ID;
    }

    /// <summary>
    /// 获取Buff最长时间
    /// </summary>
    /// <returns></returns>
    private float GetDataTime()
    {
        return m_buffData.Time / SkillCalculater.calculateBase;
    }

    //判断是否有频率
    private bool IsFrequnce()
    {
        // Frequnce divided by SkillCalculater.calculateBase gives the period; a result of zero or
        // less turns periodic ticks off.
        return GetFrequnce() > 0;
    }

    /// <summary>
    /// 获得Buff频率
    /// </summary>
    /// <returns></returns>
    private float GetFrequnce()
    {
        return m_buffData.Frequnce / SkillCalculater.calculateBase;
    }

    /// <summary>
    /// 获得Buff剩余时间
    /// </summary>
    /// <returns></returns>
    public float GetLeftTime()
    {
        return m_leftCD;
    }

    public FormationBuffData GetBuffData()
    {
        return m_buffData;
    }

    public FormationBase GetTargetFormation()
    {
        return m_target;
    }

    public FormationBase GetCastFormation()
    {
        return m_caster;
    }

    public int GetCount()
    {
        return m_count;
    }

    public int GetLevel()
    {
        return m_skillLevel;
    }

    public int GetMaxLevel()
    {
        return m_skillMaxLevel;
    }
}
