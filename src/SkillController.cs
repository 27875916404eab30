/*
 * Drives one use of a skill as a stage machine. Use resets the per-use flags, then enters target
 * selection for black-screen skills, or else the Move or Action stage. Each frame, UpdateUsingTime
 * advances m_useTime and m_stageTime and moves through SelectingTargets, Move, Action and Back. In
 * Action, Onset, CalculateBlood and ActionEnd fire once their times pass. TryToEnd ends the skill
 * once all three flags are set and any move back has finished. Subclasses hook in through
 * IsBreakSetCD, Onset, ActionEnd, InStateUsingNotPause, ComponentBreakSkill and the timing
 * getters.
 */
using System;
using UnityEngine;

public abstract class SkillController
{
    /// <summary>
    /// 自动施放，释放结束时间（时间加载动画内至少循环一次）
    /// 废弃
    /// </summary>
    private const float E_AUTO_LOOP_TIME = 1.0f;

    /// <summary>
    /// 奥义黑屏演出, 奥义发起人自如缩放值,最大，OnSet  时  
    /// 在缩放到最大的同时，取消缩放；
    /// </summary>
    private const float E_STUNT_SCALE_RATIO = 0.36f;
    /// <summary>
    /// 缩放到最大，所需要的时间 
    /// </summary>
    private const float E_STUNT_SCALE_TIME_RATIO = 0.24f;
    /// <summary>
    /// 缩放恢复，备用
    /// </summary>
    private const float E_STUNT_SCALE_TIME_RATIO_RE = 0f;

    /// <summary>
    /// The skill this controller drives. It supplies config data, the caster and target selection.
    /// </summary>
    protected SkillBase m_skill;
    //技能黑屏屏幕
    protected GameObject m_cutScreen;
    //技能使用耗时
    protected float m_useTime;
    //在某个阶段的耗时
    protected float m_stageTime;
    //技能的使用状态
    protected SkillEnum.UseState m_state;

    //是否命中
    protected bool m_isOnset;
    //是否出硬直
    protected bool m_isBlood;
    //目标选择是否已经结束
    protected bool m_selectedEnd;
    //技能表现是否已经结束
    protected bool m_actionEnd;

    //有没有移动阶段
    private bool m_hasMove;
    //有没有到达目的地
    private bool m_isArrive;

    /// <summary>
    /// Travel duration passed to MoveBegin. It is added to the scaled BeginMoveTime to give the
    /// arrival time.
    /// </summary>
    private float m_moveTime;

    /// <summary>
    /// Ensures BIG_SKILL_END and the scale-back happen once per black-screen start.
    /// SendSkillBlackStartEvent resets it.
    /// </summary>
    private bool m_hasSendBlackEndEvent;

    //技能特效内容器
    private SkillEffectContainer m_effectContainer;

    //技能选择完目标后阶段完成，技能可以结束了
    public abstract bool IsBreakSetCD();
    //技能所处阶段
    protected SkillEnum.Stage m_stage = SkillEnum.Stage.Unknown;

    /// <summary>
    /// False while a real move is under way. Use and SelectEnd clear it when a move starts, and
    /// MoveBack sets it. If a back stage is needed, TryToEnd waits for it.
    /// </summary>
    private bool m_isBack = true;

    // 开发内部测试
    bool m_test = true;

    /// <summary>
    /// One effect container is made per controller and reused on every use, so its per-use reset
    /// happens in SkillUse.
    /// </summary>
    protected SkillController(SkillBase skill)
    {
        m_skill = skill;
        m_effectContainer = new SkillEffectContainer(m_skill);
    }
    /// <summary>
    /// 没有暂停技能的状态，单独写出来来做子类引导技使用
    /// </summary>
    public virtual void InStateUsingNotPause()
    {
        
    }

    public bool IsOnset()
    {
        return m_isOnset;
    }

    /// <summary>
    /// 主要给 子类使用，让子类可以复写
    /// </summary>
    public virtual void Onset()
    {
        // The flag is set before the onset targets are chosen and OnSet is applied, so the update
        // will not call Onset again.
        m_isOnset = true;
        m_skill.SelectTargetWhenSkillOnset();
        m_skill.OnSet();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Only resets the use state. The per-use flags are reset in Use.
        m_state = SkillEnum.UseState.NotUse;
    }
    
    private void Printf(string type,string log)
    {
        if (!m_test && m_skill.GetCastActor().IsAttacker())
        {
            GlobalValue.DebugLog(type + ":" + log);
        }
    }
    /// <summary>
    /// 是否有移动阶段
    /// </summary>
    /// <returns></returns>
    public bool HasMoveStage()
    {
        // Any positive Movetype counts as having a move stage. Whether the caster really moves is
        // decided later by CheckNeedRealMove.
        return m_skill.GetSkillData().Movetype > 0;
    }
    /// <summary>
    /// 是否需要回位
    /// </summary>
    /// <returns></returns>
    private bool IsNeedBack()
    {
        // A back stage happens only for skills that really moved and have a positive BackTime.
        return m_skill.NeedRealMove() && GetBackStageTime() > 0;
    }
    /// <summary>
    /// 在移动阶段的时间
    /// </summary>
    /// <returns></returns>
    private float GetMoveStageTime()
    {
        //在移动准备阶段时间 + 移动到目标点的时间
        return GetMoveArriveTime() + m_skill.GetActionReduceTime() * m_skill.GetSkillData().ArriveTime / SkillCalculater.calculateBase;
    }
    /// <summary>
    /// 移动到目标点的时间
    /// </summary>
    /// <returns></returns>
    private float GetMoveArriveTime()
    {
        // Arrival time is the scaled BeginMoveTime plus m_moveTime. The move stage adds the scaled
        // ArriveTime on top. Example: factor 1, begin 0.2, move 0.5 and arrive 0.1 give arrival at
        // 0.7 and the end of the stage at 0.8.
        return m_skill.GetActionReduceTime() * m_skill.GetSkillData().BeginMoveTime / SkillCalculater.calculateBase + m_moveTime;
    }
    private float GetActionStageTime()
    {
        // Every stage length is multiplied by GetActionReduceTime. EnterActionStage sets the
        // animation speed to its inverse, so a factor of 0.5 halves the times and plays the
        // animation at double speed.
        return m_skill.GetActionReduceTime() * m_skill.GetSkillData().ActionTime / SkillCalculater.calculateBase;
    }
    private float GetBackStageTime()
    {
        return m_skill.GetActionReduceTime() * m_skill.GetSkillData().BackTime / SkillCalculater.calculateBase;
    }

    /// <summary>
    /// 在使用技能方法内调用update
    /// </summary>
    public virtual void UpdateUsingTime(float deltaTime)
    {
        // Only the Using state advances time. The stage blocks are checked one after another in a
        // single call, so a stage switch in one block is handled by the next block on the same
        // frame.
        if (m_state == SkillEnum.UseState.Using)
        {

            m_useTime += deltaTime;
            m_stageTime += deltaTime;
            //学习时候不进行特效播放
            if (GetStage() == SkillEnum.Stage.SelectingTargets)
            {
                // 学习不触发循环特效
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
                {
                    // Effects play only in real-time mode. Other report types still advance all
                    // timers and events, but without visuals.
                    m_effectContainer.UpdateInOnsetState(m_stageTime);
                }
                m_skill.SetAOEInfo(null);

                //非学习
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
                {
                    //非自动释放的
                    if (!m_skill.GetCastActor().GetIsAuto())
                    {
                        // Manual cast: the Skill1Pre and Skill1Loop clip lengths decide when the
                        // loop animation and its effects restart.
                        ActorRendererUnity ar = this.m_skill.GetCastActor().GetController().GetActorRenderer() as ActorRendererUnity;
                        //SkillLoop持续时间
                        float temp = ar.GetLength("Skill1Pre") + ar.GetLength("Skill1Loop");
                        //奥义前摇
                        float preTime = ar.GetLength("Skill1Pre");
                        //loop动作
                        float loopTime = ar.GetLength("Skill1Loop");

                        //按下松开技能的时候结束
                        if (!FightManager.GetInstance(m_skill).FightSceneMgr.IsPressSkill && m_useTime > m_skill.GetSkillData().SkillLoopTime / SkillCalculater.calculateBase)
                        {
                            if (m_skill.isPosSelecte())
                            {
                                m_skill.GetTargetSelector().SetAOEInfo(m_skill.GetAOEInfo());
                            }

                            // Manual selection ends once the skill button is released and at least
                            // SkillLoopTime has passed. Both timers restart at 0 for the next
                            // stage.
                            SelectEnd();
                            m_effectContainer.BigEffectEnd();
                            m_stageTime = 0;
                            m_useTime = 0;
                        }
                        else if (m_stageTime > temp)
                        {
                            // Example: Pre 0.5 and Loop 1.0 give 1.5. A stage time of 1.6 drops to
                            // 0.6, which replays the loop part, and effects are reset back to the
                            // Pre point.
                            m_stageTime -= loopTime;
                            m_effectContainer.ResetEffect(preTime);
                        }
                    }
                    else if (m_useTime > m_skill.GetSkillData().SkillLoopTime / SkillCalculater.calculateBase)
                    {
                        //自动释放的
                        // 选择结束
                        SelectEnd();
                        // Auto-cast skills end selection on time alone, once SkillLoopTime has
                        // passed.
                        m_effectContainer.BigEffectEnd();
                        m_stageTime = 0;
                        m_useTime = 0;
                    }
                    else
                    {
                        ActorRendererUnity ar = this.m_skill.GetCastActor().GetController().GetActorRenderer() as ActorRendererUnity;
                        //SkillLoop持续时间
                        float temp = ar.GetLength("Skill1Pre") + ar.GetLength("Skill1Loop");
                        //奥义前摇
                        float preTime = ar.GetLength("Skill1Pre");
                        //loop动作
                        float loopTime = ar.GetLength("Skill1Loop");

                        if (m_stageTime >= temp)
                        {
                            // Before SkillLoopTime passes, the auto cast keeps looping the same
                            // way as the manual cast.
                            m_stageTime -= loopTime;
                            m_effectContainer.ResetEffect(preTime);
                        }
                    }
                }
                else if (m_useTime > m_skill.GetSkillData().SkillLoopTime / SkillCalculater.calculateBase)//学习的要做快速播放
                {
                    // 选择结束
                    SelectEnd();
                    // Non-real-time mode skips the animation loop and ends selection once
                    // SkillLoopTime has passed.
                    m_stageTime = 0;
                    m_useTime = 0;
                }
            }
            if (GetStage() == SkillEnum.Stage.Move)
            {
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
                {
                    m_effectContainer.UpdateInMoveStage(m_stageTime);
                }
                // Move begins at the skill's begin-move time. Arrival and the end of the stage are
                // checked against m_hasMove and m_isArrive, which MoveBegin and MoveArrive set.
                if (!m_hasMove && m_stageTime >= m_skill.GetBeginMoveTime())
                {
                    m_skill.MoveBegin();
                }
                if (m_hasMove && !m_isArrive && m_stageTime >= GetMoveArriveTime())
                {
                    m_skill.MoveArrive();
                }
                if (m_hasMove && m_isArrive && m_stageTime >= GetMoveStageTime())
                {
                    // Leftover time is carried into Action. Example: stage time 0.85 with a move
                    // stage of 0.8 starts Action at 0.05.
                    m_stageTime -= GetMoveStageTime();
                    EnterActionStage();
                }
            }
            if (GetStage() == SkillEnum.Stage.Action)
            {
                // 检查技能阶段要播放的特效
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
                {
                    m_effectContainer.UpdateInActionStage(m_stageTime);
                }

                // Each event fires once per use because its flag guards it. With an onset time of
                // 0, Onset fires on the very first update.
                if (!m_isOnset && m_stageTime >= GetOnsetTime())
                {
                    Onset();
                }
                if (!m_isBlood && m_stageTime >= GetBloodTime())
                {
                    CalculateBlood();
                }
                // ActionEnd runs once. Subclasses may end the skill or start a combo follow-up
                // inside it.
                if (m_stageTime >= GetActionStageTime() && !m_actionEnd)
                {
                    ActionEnd();
                }
            }
            // MoveBack has already moved the stage time back by the action length, so this
            // compares time spent since the back stage began.
            if (GetStage() == SkillEnum.Stage.Back && m_stageTime > GetBackStageTime())
            {
                SkillEnd();
            }
            // Checked every frame. The event itself is sent once, guarded by
            // m_hasSendBlackEndEvent.
            if (isBigOneFinished())
            {
                SendSkillBlackEndEvent();
            }
            // The subclass hook runs after the stage checks and before TryToEnd, so it can reset
            // flags that would otherwise end the skill.
            InStateUsingNotPause();
            TryToEnd();
        }
    }

    /// <summary>
    /// 技能当前状态
    /// </summary>
    /// <returns></returns>
    public virtual bool isBigOneFinished()
    {
        // 非引导技能，选择结束，奥义黑屏结束
        if (m_selectedEnd && m_skill.IsNeedBlack() && m_skill.GetSkillData().CastType != (int)SkillEnum.CastType.Guide)
        {
            // Guide skills are excluded here; GuideController overrides this method without the
            // exclusion.
            return true;
        }
        return false;
    }

    public TempAreaAlertController GetAreaAletController()
    {
        return m_skill.GetAlertController();
    }

    protected virtual float GetOnsetTime()
    {
        // Onset and blood delays are config values divided by calculateBase and scaled like the
        // other stage times.
        return m_skill.GetActionReduceTime() * m_skill.GetSkillData().OnsetTime / SkillCalculater.calculateBase;
    }
    protected virtual float GetBloodTime()
    {
        return m_skill.GetActionReduceTime() * m_skill.GetSkillData().BloodDelayTime / SkillCalculater.calculateBase;
    }
    protected void CalculateBlood()
    {
        m_skill.Blood();
        // The flag is set after Blood so the update does not apply blood again.
        m_isBlood = true;
    }

    private string GetMoveActionName(ActionState actionState, SkillEnum.MoveOrder order)
    {
        // The state's action name plus a move-order suffix picks the run animation for each move
        // step.
        return ActorRendererBase.GetActionName(actionState) + ActorRendererBase.GetMoveActionNameSuffix(order);
    }

    /// <summary>
    /// 技能使用代码
    /// </summary>
    public virtual void Use(float useTime = 0)
    {
        // Per-use flags and both timers are reset before any stage is chosen.
        m_state = SkillEnum.UseState.Using;
        m_useTime = 0;
        m_stageTime = 0;
        m_isOnset = false;
        // Flying skills start with blood already marked, so CalculateBlood never runs for them and
        // TryToEnd does not wait for it.
        m_isBlood = m_skill.IsFlySkill();
        m_actionEnd = false;
        m_selectedEnd = false;
        m_effectContainer.SkillUse();

        // Sent before the stage choice. It only acts when the skill needs the black screen.
        SendSkillBlackStartEvent();
        //大招性技能需要先进行选择
        if (m_skill.IsNeedBlack())
        {
            SelectStagePrepare();
        }
        else
        {
            #region 处理每个阶段
            if (HasMoveStage())
            {
                m_skill.SelectTargetWhenSkillMove();
                m_skill.CheckNeedRealMove();

                // 技能需要移动 
                if (m_skill.NeedRealMove())
                {
                    // 进入移动阶段
                    m_stage = SkillEnum.Stage.Move;
                    // A real move is now under way, so TryToEnd must wait until MoveBack sets this
                    // again.
                    m_isBack = false;
                    // 重置时间
                    m_moveTime = 0;
                    m_isArrive = false;
                    m_hasMove = false;
                    // 播放起来跑的动作
                    m_skill.GetCastActor().GetController().ChangeStateImmediately(m_skill.GetActionState(), true, GetMoveActionName(m_skill.GetActionState(), SkillEnum.MoveOrder.Ready));
                    m_effectContainer.MoveReady();
                }
                else
                {
                    EnterActionStage();
                }
            }
            else
            {
                EnterActionStage();
            } 
            #endregion
        }

        // Runs one update right away with useTime as the time step, so a start offset counts at
        // once. With 0, anything due at time 0 fires now.
        UpdateUsingTime(useTime);
    }

    private void SelectStagePrepare()
    {
        // Any exception from spawning or parenting the cut screen is caught, so the selection
        // stage still starts without it.
        try
        {
            //播放黑屏(学习的时候不播放大招)
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
            {
                GameObject cutScreen = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(((HeroConfigData)(m_skill.GetCastActor().GetConfigData())).CutScreen());
                // The cut screen is placed under the fight UI's "CutScreen" child, then its local
                // scale and position are reset.
                cutScreen.transform.SetParent(FightManager.GetInstance(this.m_skill).FightSceneMgr.fightUI.transform.Find("CutScreen"));

                cutScreen.transform.localScale = Vector3.one;
                cutScreen.transform.localPosition = Vector3.zero;
                this.m_cutScreen = cutScreen;
                m_cutScreen.gameObject.SetActive(true);

                m_cutScreen.GetComponent<Animator>().Play("CutScreen_FadeIn");
            }
        }
        catch (Exception)
        {
        }

        // 进入大招阶段
        m_stage = SkillEnum.Stage.SelectingTargets;

        // 预留出来的
        if (!m_skill.GetCastActor().GetIsAuto())
        {
            // Only manual casts get an area alert. SendSkillBlackEndEvent disposes it.
            m_skill.SetAlertController(new TempAreaAlertController(m_skill.GetCastActor()));
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            //设置大招控制层级，播放特效
            FightManager.GetInstance(m_skill).FightSceneMgr.SetSkillSelectLayer(m_skill.GetSkillData());
        }

        // The caster switches to BigOnePre in every report mode; only the visuals above depend on
        // real-time mode.
        m_skill.GetCastActor().GetController().ChangeStateImmediately(ActionState.BigOnePre, true);
    }

    private void EnterActionStage()
    {
        // 进入基本表演阶段
        m_stage = SkillEnum.Stage.Action;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.RealTime)
        {
            // 没有移动的技能直接切换动作
            string appointAction = "";
            // A chain follower (not direct), or any skill with its own AppointAction, plays that
            // configured animation. Otherwise an empty name is passed.
            if (!m_skill.IsDirect() || !string.IsNullOrEmpty(m_skill.GetSkillData().AppointAction))
            {
                appointAction = m_skill.GetSkillData().AppointAction;
            }
            m_skill.GetCastActor().GetController().ChangeStateImmediately(m_skill.GetActionState(), true, appointAction);

            //受到技能改变了时间
            var actorRenderer = m_skill.GetCastActor().GetController().GetActorRenderer() as ActorRendererUnity;
            // Example: a reduce factor of 0.8 plays the animation at 1.25 speed, matching the
            // shortened stage times.
            actorRenderer.ActionSpeed(1 / m_skill.GetActionReduceTime());
        }

        // Start targets are chosen in every report mode, after the animation switch.
        m_skill.SelectTargetWhenSkillStart();
    }

    /// <summary>
    /// 尝试打断技能
    /// </summary>
    public void TryBreak()
    {
        // The subclass decides whether the break happens, and may set the break cooldown as a side
        // effect.
        if (IsBreakSetCD())
        {
            BreakSkill();
        }
    }
    /// <summary>
    /// 无条件打断技能（死亡或者冻结）
    /// </summary>
    public void ImediateBreak(bool isFreeze)
    {
        // Skips IsBreakSetCD, so no subclass cooldown rule runs. isFreeze passes through to
        // SkillEnd.
        BreakSkill(isFreeze);
    }
    /// <summary>
    /// 打断技能
    /// </summary>
    public void BreakSkill(bool isFreeze = false)
    {
        // Does nothing unless the skill is in use, so a second break call has no effect.
        if (m_state == SkillEnum.UseState.Using)
        {
            // The subclass reset runs first, then move stop, effect break, state change,
            // black-screen end and SkillEnd.
            ComponentBreakSkill();
            //状态必须是这三个中的一个
            if (GetStage() == SkillEnum.Stage.Move)
            {
                m_skill.GetCastActor().GetController().StopMove();
            }
            m_effectContainer.SkillBreak();
            m_state = SkillEnum.UseState.NotUse;
            if (m_skill.IsNeedBlack())
            {
                SendSkillBlackEndEvent();
            }
            // With isFreeze true, the caster is not told that the skill action ended.
            SkillEnd(isFreeze);
        }
    }

    /// <summary>
    /// 通过队列打断技能
    /// </summary>
    public void BreakSkillByQueue()
    {
        // Same steps as BreakSkill, but the caster is told through its queue variant of the end
        // callback.
        if (m_state == SkillEnum.UseState.Using)
        {
            ComponentBreakSkill();
            //状态必须是这三个中的一个
            if (GetStage() == SkillEnum.Stage.Move)
            {
                m_skill.GetCastActor().GetController().StopMove();
            }
            m_effectContainer.SkillBreak();
            m_state = SkillEnum.UseState.NotUse;
            if (m_skill.IsNeedBlack())
            {
                SendSkillBlackEndEvent();
            }
            SkillEndByQueue();
        }
    }

    public virtual void ComponentBreakSkill()
    {

    }

    protected SkillEnum.Stage GetStage()
    {
        return m_stage;
    }
    protected float GetStateTime()
    {
        return m_stageTime;
    }

    //目标是否已经选择 可以开始移动或者 出招
    protected virtual void SelectEnd()
    {
        // Setting this before the next isBigOneFinished check lets the black-screen end event go
        // out on the same update.
        m_selectedEnd = true;
        if (m_cutScreen != null)
        {
            m_cutScreen.GetComponent<Animator>().SetTrigger("FadeOut");
        }
        // Picks the next stage the same way Use does for skills without a black screen.
        if (HasMoveStage())
        {
            m_skill.SelectTargetWhenSkillMove();

            m_skill.CheckNeedRealMove();

            // 技能需要移动 
            if (m_skill.NeedRealMove())
            {
                // 进入移动阶段
                m_stage = SkillEnum.Stage.Move;
                m_isBack = false;

                // 重置时间
                m_moveTime = 0;
                m_isArrive = false;
                m_hasMove = false;

                // 播放起来跑的动作
                m_skill.GetCastActor().GetController().ChangeStateImmediately(m_skill.GetActionState(), true, GetMoveActionName(m_skill.GetActionState(), SkillEnum.MoveOrder.Ready));
                m_effectContainer.MoveReady();
            }
            else
            {
                EnterActionStage();
            }
        }
        else
        {
            EnterActionStage();
        }
    }
    //技能表演部分是否已经结束
    protected virtual void ActionEnd()
    {
        // A move back may start here; the skill then ends later from the Back stage or TryToEnd.
        m_actionEnd = true;
        CheckNeedBack();
    }
    //检查是否需要回位
    protected void CheckNeedBack()
    {
        if (IsNeedBack())
        {
            m_skill.MoveBack();
        }
    }
    //尝试结束
    private void TryToEnd()
    {
        // All three per-use flags must be set. If a back stage is needed, it also waits for
        // m_isBack from MoveBack.
        if (m_isOnset && m_isBlood && m_actionEnd)
        {
            if (IsNeedBack())
            {
                if (m_isBack)
                {
                    SkillEnd();
                }
            }
            else
            {
                SkillEnd();
            }
        }
    }

    private void SendSkillBlackStartEvent()
    {
        // Only black-screen skills send the start event, and only they re-arm the end guard.
        if (m_skill.IsNeedBlack())
        {
            //触发事件
            m_hasSendBlackEndEvent = false;
            GameEvent ge = new GameEvent();
            ge.AddParamData(m_skill.GetCastActor());
            // After the event, the caster is scaled by 0.36 over 0.24. The end event reverses this
            // with -0.36 and zero time.
            FightManager.GetInstance(m_skill).EventMgr.SendEvent((int)EventCode.BIG_SKILL_START, ge);

            //大招表现时奥义发起人自如也会有一级动画表现
            m_skill.GetCastActor().ChangeActorScale(E_STUNT_SCALE_RATIO, E_STUNT_SCALE_TIME_RATIO);

            m_skill.BlackEventStart();
        }
    }

    private void SendSkillBlackEndEvent()
    {
        if (!m_hasSendBlackEndEvent)
        {
            // The area alert made in SelectStagePrepare is disposed and cleared before the end
            // event.
            if (m_skill.GetAlertController() != null)
            {
                m_skill.GetAlertController().Dispose();
                m_skill.SetAlertController(null);
            }

            m_hasSendBlackEndEvent = true;
            //触发事件
            GameEvent ge = new GameEvent();
            ge.AddParamData(m_skill.GetCastActor());

            //大招表现时奥义发起人自如也会有一级动画表现
            m_skill.GetCastActor().ChangeActorScale(-E_STUNT_SCALE_RATIO, E_STUNT_SCALE_TIME_RATIO_RE);

            FightManager.GetInstance(m_skill).EventMgr.SendEvent((int)EventCode.BIG_SKILL_END, ge);
        }
    }

    //技能结束
    /// <summary>
    /// 技能结束
    /// </summary>
    /// <param name="isFreeze">是否为冻结状态</param>
    protected void SkillEnd(bool isFreeze = false)
    {
        // The state goes to NotUse first. Freezing skips the caster's end callback, but the cut
        // screen, direction info, AOE info and effects are still cleaned up.
        m_state = SkillEnum.UseState.NotUse;
        if (!isFreeze)
        {
            m_skill.GetCastActor().SkillActionEnd(m_skill);
        }

        //销毁黑屏
        if (m_cutScreen != null)
        {
            // Returned to the pool and deactivated, and the reference is cleared so later end
            // calls skip this step.
            ResourcePoolManager.GetInstance().DespawnResource(m_cutScreen.transform);
            m_cutScreen.gameObject.SetActive(false);
            m_cutScreen = null;
        }

        m_skill.GetCastActor().DirectInfo = null;
        m_skill.SetAOEInfo(null);

        m_effectContainer.SkillEnd();
    }

    /// <summary>
    /// 通过队列技能结束
    /// </summary>
    protected void SkillEndByQueue()
    {
        m_state = SkillEnum.UseState.NotUse;
        // Same cleanup as SkillEnd, but the caster is told through its queue callback and there is
        // no freeze option.
        m_skill.GetCastActor().SkillActionEndByQueue(m_skill);

        //销毁黑屏
        if (m_cutScreen != null)
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_cutScreen.transform);
            m_cutScreen.gameObject.SetActive(false);
            m_cutScreen = null;
        }

        m_skill.GetCastActor().DirectInfo = null;
        m_skill.SetAOEInfo(null);

        m_effectContainer.SkillEnd();
    }

    public void MoveBegin(float moveTime)
    {
        // MoveBegin lets the Move stage go on to its arrival check. m_moveTime pushes the arrival
        // time back by the travel duration.
        m_effectContainer.MoveBegin();
        m_hasMove = true;
        m_moveTime = moveTime;
    }

    public void MoveArrive()
    {
        m_effectContainer.MoveArrive();
        // Allows the Move stage to finish once the scaled ArriveTime has also passed.
        m_isArrive = true;
    }

    public void MoveBack()
    {
        // 位移技能回位
        if (m_skill.NeedRealMove())
        {
            m_effectContainer.MoveBack();
            m_stage = SkillEnum.Stage.Back;
            // The back stage counts from the end of the action. Example: action length 1.0 and
            // stage time 1.05 start Back at 0.05.
            m_stageTime -= GetActionStageTime();
        }
        // Set even when there was no real move, so TryToEnd never waits on a move back that will
        // not happen.
        m_isBack = true;
    }

    public SkillEffect GetSkillActionEffectByIndex(int index)
    {
        // Gives access to the container's action effects by index.
        return m_effectContainer.GetSkillActionEffectByIndex(index);
    }
}
