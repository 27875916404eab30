/*
 * Holds one buff instance on an actor: its data row, stack count, remaining time and tick timer,
 * plus a listener and an effect container that it drives. Start sets the duration, fires
 * begin-buffs, starts the listener and effects, and applies zero-time buffs at once. Update then
 * counts time down, fires TakeEffect at the configured frequency and flags the end when time runs
 * out. Stack and the count methods merge repeat applications under the data's stack rules, and End
 * fires end-buffs, stops listener and effects and may record a result. Subclasses hook in through
 * StartAction, TakeEffect, EndAction and the count callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuffBase : InstanceObject, IComparer
{
    protected BuffData m_buffData;
    /// <summary>
    /// A fresh buff starts with one layer.
    /// </summary>
    protected int m_count = 1;
    protected int m_skillLevel;
    protected int m_skillMaxLevel;
    /// <summary>
    /// Set when time runs out, by SetEnd or by End; it does not by itself run the end work.
    /// </summary>
    protected bool m_isEnd;
    /// <summary>
    /// Guards End so its work runs once.
    /// </summary>
    private bool m_hasEnded;
    protected ActorBase m_castActor;
    protected ActorBase m_targetActor;
    /// <summary>
    /// Remaining time after division by the data's calculation base.
    /// </summary>
    protected float m_leftTime;
    /// <summary>
    /// Time gathered since the last periodic tick.
    /// </summary>
    private float m_frequnceTime;
    private BuffListener m_buffListenter;
    private BuffEffectContainer m_buffEffects;
    public UInt32 ServerID;
    /// <summary>
    /// Pending delayed actions; Update counts each one up and runs it once when its delay is
    /// reached.
    /// </summary>
    List<EffectDelay> m_AudioDelay = new List<EffectDelay>();

    public bool IsEnd 
    {
        get
        {
            return m_isEnd;
        }
    }
    
    /// <summary>
    /// The listener is not created here; SetBuffListener has to run before Start, Stack or Update,
    /// which use it without a null check.
    /// </summary>
    public BuffBase(BuffData data,int skillLevel,int skillMaxLevel):base(null)
    {
        m_buffData = data;
        m_skillLevel = skillLevel;
        m_skillMaxLevel = skillMaxLevel;

        m_buffEffects = new BuffEffectContainer(this);
    }

    public static BuffEnum.AddTime GetAddTime(BuffData buffData)
    {
        return (BuffEnum.AddTime)buffData.AddTime;
    }


    public bool IsSave()
    {
        return m_buffData.SaveType == (int)SkillEnum.BuffSaveType.Save;
    }
    public BuffData GetBuffData()
    {
        return m_buffData;
    }
    public int GetBuffGroup()
    {
        return m_buffData.BuffGroup;
    }
    public void SetBuffListener(BuffListener buffListener)
    {
        m_buffListenter = buffListener;
        m_buffListenter.SetManager(Manager);
    }

    public int GetMaxStack()
    {
        return m_buffData.MaxStack;
    }
    public BuffEnum.StackType GetStackType()
    {
        return (BuffEnum.StackType)m_buffData.StackType;
    }

    /// <summary>
    /// Called when the same buff is applied again. None restarts the timers and swaps in a fresh
    /// listener of the configured monitor type. ResetTime restores full time but keeps the tick
    /// timer. The other cases add one layer and/or one base duration, without level growth.
    /// </summary>
    public void Stack()
    {
        switch (GetStackType())
        {
            case BuffEnum.StackType.None:
                Refresh();
                m_buffListenter.End();
                SetBuffListener(BuffContainer.CreateBuffListener((BuffEnum.BuffListenerType)m_buffData.MonitorType));
                m_buffListenter.Start(this);
                break;
            case BuffEnum.StackType.StackEffectResetTime:
                IncreaseCount(1);
                Refresh();
                break;
            case BuffEnum.StackType.ResetTime:
                m_leftTime = m_buffData.Time / SkillCalculater.calculateBase;
                break;
            case BuffEnum.StackType.StackBoth:
                IncreaseCount(1);
                AddLeftTime(GetDataTime());
                break;
            case BuffEnum.StackType.StackTime:
                AddLeftTime(GetDataTime());
                break;
            case BuffEnum.StackType.StackEffect:
                IncreaseCount(1);
                break;
            default:
                if (GlobalValue.IsDebug)
                    GlobalValue.DebugError("Buff " + GetID() + " Stack Type error");
                break;
        }
    }

    /// <summary>
    /// Returns true once the buff has ended. Effects and delayed actions keep updating after that,
    /// while the listener and the timer only run before it.
    /// </summary>
    public virtual bool Update(float time)
    {
        m_buffEffects.UpdateByTime(time);


        // Walked backwards so that RemoveAt does not skip the next entry.
        for (int i = m_AudioDelay.Count - 1; i >= 0; i--)
        {
            m_AudioDelay[i].m_time += time;
            if (m_AudioDelay[i].m_time >= m_AudioDelay[i].m_delayTime)
            {
                m_AudioDelay[i].m_action();
                m_AudioDelay.RemoveAt(i);
            }
        }


        if (!m_isEnd)
        {
            m_buffListenter.Update(time);

            m_leftTime -= time;

            // Ticks are checked only while time remains, so the step that brings time to 0 or
            // below ends the buff without a last tick.
            if (m_leftTime > 0)
            {
                UpdateFrequnce(time);
            }
            if (m_leftTime <= 0)
            {
                m_isEnd = true;
            }
        }
        
        return m_isEnd;
    }

    public void AddLeftTime(float val)
    {
        m_leftTime += val;
    }
    
    private float GetDataTime()
    {
        return m_buffData.Time / SkillCalculater.calculateBase;
    }
    /// <summary>
    /// A negative value only logs in debug and is still added. Going past MaxStack clamps the count
    /// with no notification: count 2 plus 5 gives 7, clamped to 3, and nothing is told.
    /// </summary>
    public virtual void IncreaseCount(int value)
    {
        if (value < 0)
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("Buff Count cannot reduce");
        }
        m_count += value;
        if (m_count > m_buffData.MaxStack)
        {
            m_count = m_buffData.MaxStack;
        }
        else
        {
            m_buffEffects.BuffCountChange();
            OnIncreaseCount();
        }
    }

    /// <summary>
    /// Sets the count to an absolute value. The same value re-runs OnIncreaseCount only; a negative
    /// value only logs; 0 ends the buff. Otherwise OnIncreaseCount or OnDecreaseCount fires, then
    /// the effect container hears BuffCountChange.
    /// </summary>
    public virtual void ChangeCount(int val)
    {
        if (val == m_count)
        {
            OnIncreaseCount();
        }
        else if (val < 0)
        {
            if (GlobalValue.IsDebug)
                GlobalValue.DebugError("Buff Count Cannot Be Negetive");
        }
        else
        {
            if (val == 0)
            { // 等于0的时候直接结束
                m_count = 0;
                End();
                return;
            }

            int oldCount = m_count;

            if (val > m_count) // 大于说明加层数
            {
                m_count = val;
                // A count over MaxStack is clamped; effects hear of it only when the count changed.
                if (m_count > m_buffData.MaxStack)
                {
                    m_count = m_buffData.MaxStack;
                    if (m_count == oldCount)
                    {
                        return;
                    }
                    OnIncreaseCount();
                }
                else
                {
                    OnIncreaseCount();
                }
            }
            else
            {
                m_count = val;
                if (m_count <= 0)
                {
                    End();
                    return;
                }
                else
                {
                    OnDecreaseCount();
                }
            }

            m_buffEffects.BuffCountChange();
        }
    }

    /// <summary>
    /// Negative values are ignored and the count is not floored at zero: count 3 minus 5 gives -2,
    /// and End runs. Otherwise effects hear first, then the subclass.
    /// </summary>
    public virtual void DecreaseCount(int value)
    {
        if (value < 0)
        {
            return;
        }
        m_count -= value;
        if (m_count <= 0)
        {
            End();
        }
        else
        {
            m_buffEffects.BuffCountChange();
            OnDecreaseCount();
        }
    }

    protected virtual void OnIncreaseCount()
    {

    }
    protected virtual void OnDecreaseCount()
    {

    }
    
    public bool IsCountEqual(int value)
    {
        return m_count == value;
    }
    public bool IsCountGreater(int value)
    {
        return m_count > value;
    }
    public int GetCount()
    {
        return m_count;
    }
    public int GetID()
    {
        return m_buffData.ID;
    }
    public int GetLevel()
    {
        return m_skillLevel;
    }
    public void SetEnd()
    {
        m_isEnd = true;
    }

    public void SetTargetActor(ActorBase target)
    {
        m_targetActor = target;
    }

    public ActorBase GetTargetActor()
    {
        return m_targetActor;
    }

    public ActorBase GetCastActor()
    {
        return m_castActor;
    }

    public BuffEffectContainer GetBuffEffectContainer()
    {
        return m_buffEffects;
    }

    /// <summary>
    /// Resets the end flag and sets the duration. With TimeGrow, the skill level divided by
    /// TimeGrow[0] and rounded down gives the step count fed to GetLevelUpgrade with TimeGrow[1];
    /// level 7 with step 3 gives 2 steps.
    /// </summary>
    public void Start(ActorBase castActor, ActorBase targetActor)
    {
        m_isEnd = false;

        if (m_buffData.TimeGrow != null)
        {
            m_leftTime = SkillCalculater.GetLevelUpgrade(m_buffData.Time, m_buffData.TimeGrow[1],
                                Mathf.FloorToInt(m_skillLevel / m_buffData.TimeGrow[0]))
                                  / SkillCalculater.calculateBase;
        }
        else
        {
            m_leftTime = m_buffData.Time / SkillCalculater.calculateBase;
        }
            
        m_frequnceTime = 0;

        m_castActor = castActor;
        m_targetActor = targetActor;

        // Begin-buffs are added before this buff's own listener and effects start.
        CallNewBuffs(m_buffData.BeginCallBuff);

        m_buffListenter.Start(this);
        m_buffEffects.BuffStart();
        // Called right after BuffStart so that effects pick up the starting count.
        m_buffEffects.BuffCountChange();

        ChangeTargetBodyColor(true);

        StartAction();
        // A buff whose data Time is 0 or less takes its effect once here instead of through ticks.
        if (m_buffData.Time <= 0)
        {
            TakeEffect();
        }
        //buff瞬时音频播放
        PlayAudio();
        
    }

    /// <summary>
    /// Clears pending delayed actions, then plays each listed clip at once, but only for buffs
    /// whose data Time is 0 or less; timed buffs play nothing here.
    /// </summary>
    protected  void PlayAudio()
    {
        m_AudioDelay.Clear();
        if (m_buffData.Audio != null && m_buffData.Time <= 0)
        {
            for (int i = 0; i < m_buffData.Audio.Length; i++)
            {

                int mID = m_buffData.Audio[i]; CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio(mID, Scene_Enum.SceneType.Fight, Audio_Type.Type_Game);
            }
        }
    }
    

    /// <summary>
    /// Acts only when ColorChange is positive. On start, Ice maps to blue and any other value logs
    /// and falls back to gray; on end, gray is set as the original colour.
    /// </summary>
    private void ChangeTargetBodyColor(bool isStart)
    {
        if (GetBuffData().ColorChange > 0)
        {
            Color color =  Color.gray;
            if (isStart)
            {
                switch (((BuffEnum.BodyColor)GetBuffData().ColorChange))
                {
                    case BuffEnum.BodyColor.Ice:
                        color = Color.blue;
                        break;
                    default:
                        if (GlobalValue.IsDebug)
                        {
                            GlobalValue.DebugError(GetID() + " colorChange is wrong!!!");
                        }
                        break;
                }
            }
            
            //原始颜色
            m_targetActor.GetController().GetActorRenderer().SetOriginalColor(color);
        }
    }

    public void End()
    {
        // The end work runs once, whether the buff is ended directly (purge, stacks used up) or
        // by its container afterwards.
        if (m_hasEnded)
        {
            return;
        }
        m_hasEnded = true;
        CallNewBuffs(m_buffData.EndCallBuff);
        m_buffListenter.End();
        m_buffEffects.BuffEnd();

        ChangeTargetBodyColor(false);
        EndAction();
        // Marked ended so later Update calls return true.
        if (!m_isEnd)
        {
            m_isEnd = true;
        }

        // In OnCalculate report mode, a record with the buff ID, this buff's ServerID and the
        // target's ServerID is added under the current frame count.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            tutorial.BufferResultInfo info = new tutorial.BufferResultInfo();
            info.BufferID = (uint)m_buffData.ID;
            info.BufferUniqueID = ServerID;
            info.PlayerUID = m_targetActor.ServerID;
            Manager.FightDataSerilizer.AddBufferResultInfo(Manager.Handler.FrameCount,info);
        }
        
    }

    /// <summary>
    /// Each ID is looked up and added with this buff's caster, target and skill levels; a null list
    /// adds nothing.
    /// </summary>
    private void CallNewBuffs(IEnumerable<int> newBuffs)
    {
        if (newBuffs == null) return;

        foreach (int buffid in newBuffs)
        {
            BuffData data = GameDataManager.GetInstance().GetBuffDataByID(buffid);
            BuffContainer.BuffAddOnLogic(data, m_castActor,
                m_targetActor, null, m_skillLevel, m_skillMaxLevel);
        }
    }
    
    public bool IsFunctionType(BuffEnum.FuncType funcType)
    {
        return m_buffData.FunctionType == (int)funcType;
    }

    /// <summary>
    /// Restores the base duration with no level growth and restarts the tick timer.
    /// </summary>
    public void Refresh()
    {
        m_leftTime = m_buffData.Time / BuffEnum.BuffCalculateBaseNum;
        m_frequnceTime = 0;
    }
    
    private bool IsFrequnce()
    {
        return GetFrequnce() > 0;
    }
    
    /// <summary>
    /// Uses the same level-growth rule as the duration, with FrequnceGrow; a result of 0 or less
    /// means there are no periodic ticks.
    /// </summary>
    private float GetFrequnce()
    {
        if (m_buffData.FrequnceGrow != null)
        {
            return SkillCalculater.GetLevelUpgrade(m_buffData.Frequnce, m_buffData.FrequnceGrow[1],
                                   Mathf.FloorToInt(m_skillLevel / m_buffData.FrequnceGrow[0]))
                                   / SkillCalculater.calculateBase;
        }
        else
        {

            return m_buffData.Frequnce / SkillCalculater.calculateBase;
        }
       
    }
    /// <summary>
    /// Subtracting the period keeps the leftover, and at most one tick fires per update. With a 1s
    /// period and 0.6s updates, ticks fire at 1.2s and 2.4s, and a single 2.5s step ticks once and
    /// carries 1.5s.
    /// </summary>
    private void UpdateFrequnce(float time)
    {
        if (IsFrequnce()) // 如果需要根据频率执行
        {
           
            m_frequnceTime += time;

            if (m_frequnceTime >= GetFrequnce())
            {
                m_frequnceTime -= GetFrequnce();

                // BuffTrigger is told only in RealTime report mode, while TakeEffect runs in every
                // mode.
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
                {
                    m_buffEffects.BuffTrigger();
                }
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
    
    /// <summary>
    /// /比较大小（优先级队列小的元素先出队列）
    /// </summary>
    public int Compare(object x, object y)
    {
        if (x == null && y == null)
        {
            return 0;
        }
        if (x != null && y == null)
        {
            return 1;
        }
        if (x == null && y != null)
        {
            return -1;
        }
        if (x == y)
        {
            return 0;
        }

        // Remaining times are truncated to whole milliseconds before subtracting: 1.2345s against
        // 1.2s gives 1234 - 1200 = 34, so x sorts after y.
        float xa = ((BuffBase)x).m_leftTime;
        float ya = ((BuffBase)y).m_leftTime;

        int c = (int)(xa * 1000f) - (int)(ya * 1000f);

        return c;
    }
    public int GetSkillMaxLevel()
    {
        return m_skillMaxLevel;
    }
    /// <summary>
    /// Reads the game config's MaxLevel, which is separate from this instance's skill max level.
    /// </summary>
    public static int GetMaxLevel()
    {
        return GameDataManager.GetInstance().GetGameConfigIntValueByID(GameEnum.GameConfigID.MaxLevel);
    }

    public float GetLeftTime()
    {
        return m_leftTime;
    }

    /// <summary>
    /// Lets outside code fire the subclass effect directly, outside the frequency timer.
    /// </summary>
    public void BuffTakeEffect()
    {
        TakeEffect();
    }
}
