/*
 * Runs one fighter in a battle. It holds the fighter's property, buff and skill containers and a
 * renderer controller, and drives them from a per-frame loop. Update advances buffs and skills and
 * then a throttled AI that picks the nearest enemy and either uses the first usable skill or walks
 * into striking range. Damage and healing arrive through ChangeHPBySkill and ChangeHP, which
 * update HUD text, events, hurt reactions, kill anger and death. GlobalValue.ReportType splits the
 * work: OnFight builds a renderer, blood bar and effects, while OnCalculate records target
 * changes, anger changes and deaths through the manager's fight data serializer. Init creates the
 * controller and containers that almost every other member dereferences, so it must run first.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using tutorial;
using UnityEngine;

/// <summary>
/// Abstract base whose subclasses implement InitProperty and may override AI, MoveAI, Dead,
/// KillCheck, DeadCheck and the hurt hooks. The checks below tell kinds apart by m_type (Hero,
/// Monster, Summon or Unknown). In OnFight mode m_configData must already be set when Init runs,
/// because the renderer is created from its resource ID before InitProperty is called.
/// </summary>
public abstract class ActorBase : InstanceObject, IComparable
{
    private const int E_BLOOD_MULTIPLE = 14;
    /// <summary>
    /// AI throttle for OnFight mode: Update runs AI once every E_AI_COUNT live, unpaused frames.
    /// RefreshAiUpdateCount presets the counter to this value, so the very next eligible Update
    /// runs AI.
    /// </summary>
    private const int E_AI_COUNT = 5;
    /// <summary>
    /// MoveAI turns a standing actor toward its nearest enemy each time m_faceTime has built up
    /// more than this many seconds, and then subtracts the same amount.
    /// </summary>
    private const float E_FACE_TIME = 1.5f;
    private const float E_DEADBLEED_DELAY_TIME = 2f;
    private const float E_DEAD_DISSOLVE_DELAY_TIME = 4f;
    /// <summary>
    /// Seconds of accumulated m_deadTime after which DestroyDelay starts removing the body.
    /// </summary>
    private const float E_DEAD_DESTORY_DELAY_TIME = 6f;
    private const float E_ACTOR_SPACING_DISTANCE_Z_MIN = 0.35f;
    private const float E_RANGE_X = 0.7f;
    private const float E_SPEED_Z = 0.15f;
    /// <summary>
    /// Read through IsActorType. Hero and Monster victims give their killer anger in KillCheck, and
    /// Summon sets the summoned flag in the OnCalculate player record.
    /// </summary>
    protected ActorType m_type = ActorType.Unknown;
    /// <summary>
    /// DeadUISet does its work only when this is Unknown. The default Hero therefore skips it until
    /// SetVideoType is called, and that method's default argument is Unknown.
    /// </summary>
    protected ActorType m_videoType = ActorType.Hero;

    /// <summary>
    /// Live, PlayDead while a relive buff runs, or Dead. IsDead is true only for Dead, so a
    /// PlayDead actor still goes through Update, but AI runs only for Live.
    /// </summary>
    private LifeState m_lifeState = LifeState.Live;
    /// <summary>
    /// Timed callbacks (hit effects, dead effects and death audio), each run once its m_time
    /// reaches m_delayTime. Only DeadUpdate drains the list, and only in OnFight mode.
    /// </summary>
    protected List<EffectDelay> m_effectDelay = new List<EffectDelay>();
    /// <summary>
    /// One-shot guard: DestroyDelay disables the shadow and queues dead effects only on its first
    /// call.
    /// </summary>
    private bool m_isDissolved;
    /// <summary>
    /// One-shot guard so the removal after E_DEAD_DESTORY_DELAY_TIME starts only once.
    /// </summary>
    private bool m_deadInit;

    protected BuffContainer m_buffContainer;
    protected SkillContainer m_skillContainer;
    /// <summary>
    /// The skill in progress, or null when the actor is free. It is cleared by UsingSkillEnd, by
    /// SkillActionEndByQueue and by FreezeOver.
    /// </summary>
    protected SkillBase m_usingSkill;
    protected ActorRendererController m_controller;
    /// <summary>
    /// Refreshed by AI. While it is null, IsCanUseSkill refuses every skill and UseSkillImmediately
    /// keeps the current facing.
    /// </summary>
    protected ActorBase m_nearestEnemy;
    protected ActorConfigData m_configData;
    protected Property m_actorProperty;
    /// <summary>
    /// Passed to GetFirstCanUseSkillForAI. When it is false and the finger is off the skill button,
    /// SkillAreaDetecting aims at FightUI.squareOffSet.
    /// </summary>
    protected bool m_isAuto;
    private int m_aiCount;
    private float m_faceTime;
    private float m_deadTime;
    private bool m_isAttacker;
    /// <summary>
    /// Total HP this actor has taken from other actors, added through DamageCount on the causing
    /// actor.
    /// </summary>
    private float m_damageCount;
    /// <summary>
    /// Shared lockout in seconds that AI sets to 1 after it fires a skill; Update counts it down by
    /// deltaTime to no lower than 0.
    /// </summary>
    private float m_commonSkillCD;
    /// <summary>
    /// Last aiming shape built by SkillAreaDetecting for position-targeted skills, handed to the
    /// skill's alert controller.
    /// </summary>
    private AOEInfo _directInfo;
    /// <summary>
    /// Target picked while aiming a single-select skill; BigOneEnd resets it to null.
    /// </summary>
    private ActorBase _selecteTarget;
    /// <summary>
    /// UI slot that receives HP and MP percents. BindCharacterGrid sets it only for attackers, so
    /// it stays null on defenders and every grid update is then skipped.
    /// </summary>
    protected CharacterGrid _characterGrid;

    /// <summary>
    /// Replaced with a new value on each Init and used as this actor's key in the recount data.
    /// </summary>
    Guid guid;

    /// <summary>
    /// Identity written into every recorded fight entry (player info, target changes, anger,
    /// deaths) and into the debug logs.
    /// </summary>
    uint m_serverID;


    /// <summary>
    /// Init calls this after the buff and skill containers exist. It has to leave m_actorProperty
    /// set, because OnCalculate reads MaxHP straight after, and so do most HP and MP members.
    /// </summary>
    public abstract void InitProperty();

    public ActorBase(FightManager manager)
        : base(manager)
    {
    }

    public CharacterGrid cGrid
    {
        get { return _characterGrid; }
    }

    public AOEInfo DirectInfo
    {
        get { return _directInfo; }
        set { _directInfo = value; }
    }

    public ActorBase SelecteTarget
    {
        get { return _selecteTarget; }
        set { _selecteTarget = value; }
    }

    public uint ServerID
    {
        set { m_serverID = value; }
        get { return m_serverID; }
    }

    /// <summary>
    /// Sets MP first and then the HP percent; with the defaults that is HP percent 1 and MP 0. It
    /// does not call TransformProperty itself.
    /// </summary>
    public void TarnsformPropertyAndSetHPAndMP(float hp = 1f, float mp = 0f)
    {
        SetMP(mp);
        SetCurrentHPPercent(hp);
    }

    public bool IsInitProperty()
    {
        return m_actorProperty != null;
    }

    public bool IsInitConfigData()
    {
        return m_configData != null;
    }

    /// <summary>
    /// Swaps the property for its transformed form. The IsTransformed check means that repeated
    /// calls transform only once, and nothing happens before InitProperty.
    /// </summary>
    public void TransformProperty()
    {
        if (m_actorProperty != null && !m_actorProperty.IsTransformed())
        {
            m_actorProperty = m_actorProperty.GetTransfromProperty();
        }
    }


    public BuffContainer GetBuffContainer()
    {
        return m_buffContainer;
    }

    protected void SetSkillLevel(SkillEnum.Order order, int level)
    {
        m_skillContainer.SetLevel(order, level);
    }

    public bool IsActorType(ActorType type)
    {
        return m_type == type;
    }

    public void SetActorType(ActorType tpye)
    {
        m_type = tpye;
    }

    public bool IsVideoType(ActorType type)
    {
        return m_videoType == type;
    }

    public void SetVideoType(ActorType type = ActorType.Unknown)
    {
        m_videoType = type;
    }

    public void RefreshAiUpdateCount()
    {
        m_aiCount = E_AI_COUNT;
    }

    public void ClearFightSkill()
    {
        m_skillContainer.ClearFightSkill();
    }

    public void UsePassiveSkill()
    {
        if (m_skillContainer != null)
        {
            m_skillContainer.UsePassiveSkill();
        }
    }

    public Property GetActorProperty()
    {
        return m_actorProperty;
    }

    public void SetCurrentHPPercent(float val)
    {
        GetActorProperty().SetCurrentHPPercent(val);
    }

    /// <summary>
    /// Shows val on the blood bar with the second argument false, the same form SetCurrentShield
    /// uses for the shield percent.
    /// </summary>
    public void SetCurrentShieldPercent(float val)
    {
        float valPer = GetActorProperty().GetAttributeVal(Property.AttributeType.ShieldValue);
        GetController().SetBloodBarCurrent(val, false);
    }

    /// <summary>
    /// Unlike SetCurrentHPPercent, this also refreshes the blood bar's HP channel from the
    /// resulting percent.
    /// </summary>
    public void SetCurrentHP(float val)
    {
        GetActorProperty().SetCurrentHP(val);
        GetController().SetBloodBarCurrent(GetActorProperty().GetCurrentHPPercent(), true);
    }

    public void SetCurrentShield()
    {
        GetController().SetBloodBarCurrent(GetActorProperty().GetCurrentShieldPercent(), false);
    }

    /// <summary>
    /// An actor that is running a god skill or has a God buff cannot be selected, and neither can
    /// one that is not in the fight.
    /// </summary>
    public bool IsCanSelect()
    {
        return !IsGod() && GetController().IsInFight();
    }

    public void FullHP()
    {
        GetActorProperty().SetCurrentHP(GetActorProperty().MaxHP);
    }

    public void FullEnergy()
    {
        GetActorProperty().SetCurrentMP(GetActorProperty().GetMaxMP());
    }

    /// <summary>
    /// Called on the actor that caused the change, with the change the property reported. Only
    /// losses on another actor count; for example, -120 dealt to an enemy adds 120, while heals and
    /// self-inflicted changes add nothing.
    /// </summary>
    private void DamageCount(float hpChange, ActorBase hpChangeActor)
    {
        if (hpChange < 0 && hpChangeActor != this)
        {
            m_damageCount += -hpChange;
        }
    }

    public float GetDamageCount()
    {
        return m_damageCount;
    }

    public ActorConfigData GetConfigData()
    {
        return m_configData;
    }

    public SkillContainer GetSkillContainer()
    {
        return m_skillContainer;
    }

    public ActorRendererController GetController()
    {
        return m_controller;
    }


    public void SetGamePosition(Vector3 position)
    {
        GetController().SetGamePosition(position);
    }

    public void SetPosition(Vector3 position)
    {
        GetController().SetPosition(position);
    }

    public Vector3 GetPosition()
    {
        return GetController().GetPosition();
    }

    public Vector3 GetRotation()
    {
        return GetController().GetRotation();
    }

    public void SetRotation(Vector3 rotation)
    {
        GetController().SetRotation(rotation);
    }

    public Transform GetTransform()
    {
        return GetController().GetTransform();
    }

    public Vector3 GetHurtPosition()
    {
        return GetController().GetActorRenderer().GetHurtPosition();
    }

    /// <summary>
    /// Builds only a controller from an existing GameObject's ActorRendererUnity, using the current
    /// m_isAttacker, without the rest of Init.
    /// </summary>
    public void TempInit(GameObject go)
    {
        ActorRendererBase renderer = go.GetComponent<ActorRendererUnity>();
        m_controller = new ActorRendererController(renderer, m_isAttacker);
    }


    /// <summary>
    /// Order matters: controller, blood bar, controller Init, containers, InitProperty, and then
    /// the OnCalculate record that reads the property. A fresh Guid is drawn on each call.
    /// </summary>
    public virtual void Init(bool isAttacker)
    {
        guid = new Guid();
        guid = Guid.NewGuid();

        m_isAttacker = isAttacker;

        m_lifeState = LifeState.Live;

        m_commonSkillCD = 0;

        // OnFight builds the visible renderer from the config resource ID, binds and respawns it,
        // and adds an animation controller on the animator's GameObject when there is one.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
        {
            ActorRendererBase renderer = FightGameObjectCreator.CreateActorRendererInFightGroup(GetConfigData().GetResourceID());

            // Calls Awake directly on the shader component, when it is present, before the
            // renderer is bound.
            if(renderer.GetComponent<RoleShaderChange>() != null)
            {
                renderer.GetComponent<RoleShaderChange>().Awake();
            }       

            renderer.BindActor(this);
            renderer.Respawn();
            ActorRendererUnity unityActor = renderer as ActorRendererUnity;
            ActorAnimationController aniCon = null;
            if (unityActor.m_animator != null)
            {
                aniCon = unityActor.m_animator.gameObject.AddComponent<ActorAnimationController>();
                aniCon.SetController(this);
            }

            m_controller = new ActorRendererController(renderer, m_isAttacker);
            m_controller.BindActorInServer(this);
        }
        else
        {
            // In any other report mode the controller has no renderer, which is why renderer work
            // elsewhere is guarded by ReportType or by null checks.
            m_controller = new ActorRendererController(null, m_isAttacker);
            m_controller.BindActorInServer(this);
        }

       

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
        {
            GetController().InitBloodBar(IsAttacker());
        }
        m_nearestEnemy = null;
        m_damageCount = 0;
        GetController().Init();

        InitBuffAndSkillContainer();
        InitProperty();

        // OnCalculate registers the fighter with its server ID, template ID, max HP and a summoned
        // flag (1 for Summon, otherwise 0) on the attacker or defender list. This comes after
        // InitProperty because it reads MaxHP.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            PlayerInfo info = new PlayerInfo();
            info.PlayerID = ServerID;
            info.PlayerTempleID = (uint)GetConfigData().GetID();
            info.PlayerHP = (uint)GetActorProperty().MaxHP;
            info.PlayerSummoned = IsActorType(ActorType.Summon) == true ? 1u : 0u;
            if (isAttacker)
            {
                Manager.FightDataSerilizer.AddAttackerInfo(info);
            }
            else
            {
                Manager.FightDataSerilizer.AddDefenderInfo(info);
            }
        }
    }

    /// <summary>
    /// Only attackers keep a grid. For defenders the call does nothing and _characterGrid stays
    /// null.
    /// </summary>
    public void BindCharacterGrid(CharacterGrid grid)
    {
        if (IsAttacker())
        {
            _characterGrid = grid;
            _characterGrid.BindActor(this);
        }
    }


    /// <summary>
    /// Resets fighting state between fights: removes buffs (passing isSmallFightEnd through),
    /// breaks the current skill by queue, clears the common skill cooldown and clears the fight
    /// skills.
    /// </summary>
    public void ClearFight(bool isSmallFightEnd = false)
    {
        m_buffContainer.RemoveAllBuff(isSmallFightEnd);
        m_nearestEnemy = null;

        if (m_usingSkill != null)
        {
            m_usingSkill.BreakByQueue();
        }

        m_commonSkillCD = 0.0f;

        m_skillContainer.ClearFightSkill();
    }

    protected void BreakUsingSkillImmediately()
    {
        if (m_usingSkill != null)
        {
            m_usingSkill.BreakImmediately();
        }
    }


    /// <summary>
    /// Creates new containers on each Init, so buffs and skills from an earlier Init are dropped.
    /// </summary>
    protected virtual void InitBuffAndSkillContainer()
    {
        m_buffContainer = new BuffContainer(this, _manager);
        m_skillContainer = new SkillContainer(this, _manager);
        ClearFightSkill();
    }

    public int CompareTo(object obj)
    {
        return 0;
    }

    /// <summary>
    /// Gates run in order: a big skill in progress, being beaten back, already in a skill state, or
    /// crowd-controlled each stop the turn. Appear and Hurt send the actor back to Stand, at once
    /// in calculate mode but in OnFight only after the hurt animation has ended.
    /// </summary>
    public virtual void AI()
    {
        if (m_usingSkill != null && m_usingSkill.GetOrder() == SkillEnum.Order.OneBig)
        {
            return;
        }

        if (GetController().IsBeatBacking())
        {
            return;
        }

        if (GetController().IsUsingSkillState())
        {
            return;
        }

        if (!IsCanAction())
        {
            return;
        }

        if (GetController().IsEqualCurrentState(ActionState.Appear) || GetController().IsEqualCurrentState(ActionState.Hurt))
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
            {
                if (GetController().IsCurrentStateEnd(ActionState.Hurt))
                {
                    Stand();
                }
            }
            else
            {
                Stand();
            }

            return;
        }
        // OnFight only reassigns the target. Calculate mode also records each change so that a
        // replay can follow it.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
        {
            m_nearestEnemy = FightManager.GetInstance(this).FightSceneMgr.GetNearestEnemy(this);
        }
        else
        {
            ActorBase enemy = FightManager.GetInstance(this).FightSceneMgr.GetNearestEnemy(this);
            // A change is recorded when the new enemy differs from the old one, including a switch
            // to no enemy, stored with target ID 0. Nothing is recorded when both are null or the
            // enemy is unchanged.
            if (m_nearestEnemy != null || enemy != null)
            {
                if (m_nearestEnemy == null || enemy != m_nearestEnemy)
                {
                    if (enemy != null)
                    {
                        if(GlobalValue.IsDebug)
                        {
                            GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",角色:" + ServerID + ",将角色:" + enemy.ServerID + ",设为了目标");
                        }
                        MoveTarChanged moveTarVideo = new MoveTarChanged();
                        moveTarVideo.PlayerUID = this.m_serverID;
                        moveTarVideo.TarPlayerUID = enemy.ServerID;
                        Manager.FightDataSerilizer.StoreMoveTarChangedInfo(Manager.Handler.FrameCount, moveTarVideo);
                    }
                    else
                    {
                        if(GlobalValue.IsDebug)
                        { 
                            GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",角色;" + ServerID + ",目标设置为空");
                        }
                        MoveTarChanged moveTarVideo = new MoveTarChanged();
                        moveTarVideo.PlayerUID = this.m_serverID;
                        moveTarVideo.TarPlayerUID = 0;
                        Manager.FightDataSerilizer.StoreMoveTarChangedInfo(Manager.Handler.FrameCount, moveTarVideo);
                    }
                }
            }
            m_nearestEnemy = enemy;
        }

        // With a target, a usable skill fires only when the common cooldown is over; otherwise the
        // actor moves. For example, with 0.4 s of cooldown left the actor calls MoveAI this turn
        // even though a skill is ready.
        if (m_nearestEnemy != null)
        {
            SkillBase skill = m_skillContainer.GetFirstCanUseSkillForAI(m_isAuto);
            if (skill != null && m_commonSkillCD <= 0)
            {
                bool isUse = UseSkill(skill, false);
                if (isUse)
                {
                    // Set only when UseSkill succeeds. Update counts it down, so the next AI skill
                    // comes at least 1 s of Update time later.
                    m_commonSkillCD = 1.0f;
                }
            }
            else
            {
                MoveAI();
            }
        }
        else
        {
            // With no target, the actor goes back to Stand unless it is already standing or
            // playing Hurt.
            if (!GetController().IsEqualCurrentState(ActionState.Stand) && !GetController().IsEqualCurrentState(ActionState.Hurt))
            {   
                Stand();
            }
        }
    }

    /// <summary>
    /// First refreshes the facing on the E_FACE_TIME clock. It then steps toward the enemy only
    /// when the actor is beyond striking distance and is standing or already moving. The two
    /// branches differ only in which Get3DDistance overload measures the gap.
    /// </summary>
    protected virtual void MoveAI()
    {
        if (m_faceTime > E_FACE_TIME && GetController().IsEqualCurrentState(ActionState.Stand))
        {
            m_faceTime -= E_FACE_TIME;
            FaceToNearestEnemy();
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
        {
            if (GetController().Get3DDistance(m_nearestEnemy) > GetConfigData().GetStrikingDistance())
            {
                if (GetController().IsEqualCurrentState(ActionState.Stand) ||
                    GetController().IsEqualCurrentState(ActionState.Move))
                {
                    MoveBySpeedInCombat(m_nearestEnemy.GetPosition(),
                        GetController().Get3DDistance(m_nearestEnemy),
                        GetConfigData().GetStrikingDistance(),
                        GetConfigData().GetMoveSpeed());
                }
            }
        }
        else
        {
            if (GetController().Get3DDistance(m_nearestEnemy) > GetConfigData().GetStrikingDistance())
            {
                if (GetController().IsEqualCurrentState(ActionState.Stand) ||
                    GetController().IsEqualCurrentState(ActionState.Move))
                {
                    MoveBySpeedInCombat(m_nearestEnemy.GetPosition(),
                        GetController().Get3DDistance(m_nearestEnemy.GetPosition()),
                        GetConfigData().GetStrikingDistance(),
                        GetConfigData().GetMoveSpeed());
                }
            }
        }
    }

    /// <summary>
    /// Movement always stops, but the state becomes Stand only outside a skill state, so a running
    /// skill animation is not cut.
    /// </summary>
    public virtual void Stand()
    {
        GetController().StopMove();
        if (!GetController().IsUsingSkillState())
        {
            GetController().ChangeStateImmediately(ActionState.Stand);
        }
    }

    /// <summary>
    /// The lerp fraction (d - s) / d places the goal s units short of the target along the straight
    /// line. For example, d = 10 and s = 2 give 0.8, which ends 2 units away; the point is then
    /// clamped to the map edge.
    /// </summary>
    public void MoveBySpeedInCombat(Vector3 target, float CombatDistance, float skillDistance, float speed, bool compile = false)
    {
        Vector3 moveToPos = Vector3.Lerp(GetPosition(), target, (CombatDistance - skillDistance) / CombatDistance);

        moveToPos = FightSceneManager.MapEdgeDetect(moveToPos);
        MoveBySpeed(moveToPos, speed, compile);
    }

    /// <summary>
    /// Travel time is distance divided by speed. For example, 6 units at speed 3 takes 2s. Only a
    /// compelled move (compile true) happens under a CantMove or BeatBack buff.
    /// </summary>
    public void MoveBySpeed(Vector3 target, float speed, bool compile = false)
    {
        MoveByTime(target, Math.Abs(GetController().Get3DDistance(target) / speed), compile);
    }

    /// <summary>
    /// Skipped while IsCanMove is false unless compile forces it.
    /// </summary>
    public void MoveByTime(Vector3 target, float time, bool compile = false)
    {
        if (IsCanMove() || compile)
        {
            GetController().MoveAndFaceToPosByTime(IsAttacker(), target, time);
        }
    }

    /// <summary>
    /// Follows the path under the same movement gate as MoveByTime, passing isBeatBack on to the
    /// controller.
    /// </summary>
    public void MovePathByTime(Vector3[] paths, float time, bool compile = false, bool isBeatBack = false)
    {
        if (IsCanMove() || compile)
        {
            GetController().MovePathByTime(paths, time, isBeatBack);
        }
    }

    void Printf(string type, string log)
    {
    }

    /// <summary>
    /// God-state actors are never interrupted. Only skills that allow it are broken, and
    /// SkillActionEnd then clears m_usingSkill and returns to Stand only if that skill is still the
    /// current one.
    /// </summary>
    public void TryToBreakUsingSkill()
    {
        if(IsGod())
        {
            return;
        }

        if (m_usingSkill != null && m_usingSkill.CanBreakByHurt())
        {
            m_usingSkill.TryBreak();
            SkillActionEnd(m_usingSkill);
        }
    }

    /// <summary>
    /// Returns false only for a god-state actor. It returns true whether or not a skill was
    /// running, and it forces the break on the skill without clearing m_usingSkill.
    /// </summary>
    public bool MustBreak(bool isFreeze = false)
    {
        if(IsGod())
        {
            return false;
        }

        if (m_usingSkill != null)
        {
            m_usingSkill.MustBreak(isFreeze);
            return true;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Pauses the controller and marks the pause as control-caused, which FreezeOver undoes.
    /// </summary>
    public void FreezePause()
    {
        m_controller.SetIsControllPause(true);
        m_controller.Pause();
    }

    /// <summary>
    /// After resuming, the current skill is dropped without a break call, and the actor returns to
    /// Stand if any skill or skill state was active.
    /// </summary>
    public void FreezeOver()
    {
        m_controller.SetIsControllPause(false);
        m_controller.Resume();
        if(GetController().IsUsingSkillState() || m_usingSkill != null)
        {
            m_usingSkill = null;
            GetController().ChangeState(ActionState.Stand);
        }
    }

    public SkillBase GetUsingSkill()
    {
        return m_usingSkill;
    }

    /// <summary>
    /// An ID with no buff data is ignored silently.
    /// </summary>
    public virtual void AddBuff(int id, ActorBase castActor, int level, int skillMaxLevel)
    {
        BuffData data = GameDataManager.GetInstance().GetBuffDataByID(id);
        if (data != null)
        {
            AddBuff(data, castActor, level, skillMaxLevel);
        }
    }

    /// <summary>
    /// Dead actors get no buff and the method returns null. Condition 3 filters by side:
    /// ConditionParam 1 applies only when caster and target are on the same side, 2 only when they
    /// are on opposite sides, and any other parameter adds nothing. All other conditions always
    /// apply.
    /// </summary>
    public BuffBase AddBuff(BuffData buffdata, ActorBase castActor, int skillLevel, int skillMaxLevel)
    {
        if (!IsDead())
        {
            if (buffdata.Condition == 3)
            {
                if (buffdata.ConditionParam == 1)
                {
                    if (castActor.IsAttacker() == IsAttacker())
                    {
                        return m_buffContainer.AddBuff(buffdata, castActor, skillLevel, skillMaxLevel);
                    }
                }
                else if (buffdata.ConditionParam == 2)
                {
                    if (castActor.IsAttacker() != IsAttacker())
                    {
                        return m_buffContainer.AddBuff(buffdata, castActor, skillLevel, skillMaxLevel);
                    }
                }
            }
            else
            {
                return m_buffContainer.AddBuff(buffdata, castActor, skillLevel, skillMaxLevel);
            }
        }

        return null;
    }

    public void AddHUDText(string text, FightHUDText.Type type)
    {
        m_controller.AddHUDText(text, type);
    }

    /// <summary>
    /// Shows the absolute value; for example, -35 shows as "35".
    /// </summary>
    public void AddHUDText(int num, FightHUDText.Type type)
    {
        num = Mathf.Abs(num);
        string numStr = num.ToString();
        AddHUDText(numStr, type);
    }

    /// <summary>
    /// The hit effect is queued before the success check, so some misses still show it (see
    /// CreateSkillHitEffect). A success applies the change to this actor, then the caster's blood
    /// back and its own blood steal, and then the recount.
    /// </summary>
    public virtual void ChangeHPBySkill(SkillHPResult skillHPResult)
    {
        CreateSkillHitEffect(skillHPResult);

        if (skillHPResult.IsSuccess())
        {
            GameEvent hpEventHurtImage = new GameEvent();
            hpEventHurtImage.AddParamData(GetPosition());
            FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.COMMON_SKILL_RANGE_POSITION, hpEventHurtImage);

            ChangeHP(skillHPResult.GetBloodChange(), skillHPResult.GetCastActor(), GetBreakHurtPercent(), skillHPResult.GetResultType() == SkillHPResult.ResultType.Crit,
                true, false, (SkillEnum.FloatTextType)skillHPResult.GetSkill().GetSkillData().DamageNumType);
            // Blood back lands on the caster with this actor as its cause, marked as hurt back and
            // without an anger change; a zero value returns early in ChangeHP.
            skillHPResult.GetCastActor().ChangeHP(skillHPResult.GetBloodBack(), this, GetBreakHurtPercent(), false, false, true);
            // Blood steal names the caster as its own cause, so DamageCount never counts it.
            skillHPResult.GetCastActor().ChangeHP(skillHPResult.GetBloddSteel(), skillHPResult.GetCastActor(), GetBreakHurtPercent(), false);
            if (GlobalValue.RecountMode == GameEnum.GameRecountMode.On)
            {
                RecountSkillHP(skillHPResult);
            }
        }
        else
        {
            // A failure other than Miss sends no event.
            if (skillHPResult.GetResultType() == SkillHPResult.ResultType.Miss)
            {
                GameEvent eventMiss = new GameEvent();
                eventMiss.SetEventType(20049);
                eventMiss.AddParamData(skillHPResult.GetCastActor());
                eventMiss.AddParamData(this);
                FightManager.GetInstance(this).EventMgr.SendEvent(eventMiss.GetEventType(), eventMiss);
            }
        }
    }

    /// <summary>
    /// Counts a landed hit in the fight's recount for both actors: what the caster did with the skill (Hurt or Heal)
    /// and what this target took from it (GetHurt or GetHeal).
    /// </summary>
    private void RecountSkillHP(SkillHPResult skillHPResult)
    {
        // Zero changes are skipped. The sign picks both labels: for example, -250 records Hurt 250
        // for the caster and GetHurt 250 for this target, and +90 records Heal and GetHeal 90.
        int change = skillHPResult.GetBloodChange();
        if (change == 0)
        {
            return;
        }
        SkillData data = skillHPResult.GetSkill().GetSkillData();
        string name = GameDataManager.GetInstance().GetLanguageDescriptionContent(data.Name);
        bool isCrit = skillHPResult.GetResultType() == SkillHPResult.ResultType.Crit;
        ActorBase caster = skillHPResult.GetCastActor();
        SkillEnum.DamageType done = change < 0 ? SkillEnum.DamageType.Hurt : SkillEnum.DamageType.Heal;
        SkillEnum.DamageType taken = change < 0 ? SkillEnum.DamageType.GetHurt : SkillEnum.DamageType.GetHeal;
        FightManager.GetInstance(this).FightSceneMgr.AddRecountData(caster.GetGuid(), caster.GetConfigData().GetID(), caster.IsAttacker(),
            FightSceneManager.RecountSkillData.Create(data.ID, name, (int)done, isCrit, Mathf.Abs(change)));
        FightManager.GetInstance(this).FightSceneMgr.AddRecountData(guid, GetConfigData().GetID(), IsAttacker(),
            FightSceneManager.RecountSkillData.Create(data.ID, name, (int)taken, isCrit, Mathf.Abs(change)));
    }

    /// <summary>
    /// Always 0, which makes IsHurt treat any damage as a hurt and any heal as not a hurt (see the
    /// trace at IsHurt).
    /// </summary>
    public static float GetBreakHurtPercent()
    {
        return 0;
    }

    /// <summary>
    /// Negative values damage and positive values heal. The HP change is applied first, and the
    /// causing actor then counts the change that the property reported, before the HUD text,
    /// events, hurt reaction and death checks run.
    /// </summary>
    public virtual void ChangeHP(int changeValue, ActorBase causeChangeActor, float breakHurtPercent, bool isCrit = false, bool isChangeAnger = true, bool isHurtBack = false, SkillEnum.FloatTextType floatType = SkillEnum.FloatTextType.Default)
    {
        if (changeValue == 0)
        {
            return;
        }

        float hpChange = GetActorProperty().ChangeHP(changeValue);

        if (causeChangeActor != null)
        {
            causeChangeActor.DamageCount(hpChange, this);
        }

        // Heals reach LostHP with a positive value and a negated threshold. LostHP flips the value
        // to negative, so IsHurt fails and healing never plays a hurt reaction.
        if (changeValue > 0)
        {
            AddHUDText(changeValue, isCrit ? FightHUDText.Type.CritAdd : FightHUDText.Type.Add);
            LostHP(changeValue, -breakHurtPercent, false);
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if(GlobalValue.IsDebug)
                { 
                    GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",角色:" + ServerID + (isCrit == false ? "," : ",被暴击  ") + "加血" + changeValue + "点,来源目标是角色:" + causeChangeActor.ServerID);
                }
            }
        }
        else
        {
            // The HurtBack text is shown in addition to the damage text below, not instead of it.
            if (isHurtBack)
            {
                AddHUDText(changeValue, FightHUDText.Type.HurtBack);
            }
            if (floatType != SkillEnum.FloatTextType.Default)
            {
                // Non-default float types map onto HUD text types by a fixed offset of 8 in the
                // enum.
                AddHUDText(changeValue, (FightHUDText.Type)(floatType + 8));
            }
            else
            {
                int value = changeValue;
                if (isCrit)
                {
                    value = Mathf.Abs(value);
                }
                AddHUDText(value, isCrit ? FightHUDText.Type.Crit : FightHUDText.Type.Harm);
            }

            LostHP(changeValue, breakHurtPercent, isChangeAnger);

            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",角色:" + ServerID + (isCrit == false ? "," : ",被暴击  ") + "减血" + Mathf.Abs(changeValue) + "点,来源目标是角色:" + causeChangeActor.ServerID);
                    GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",角色:" + ServerID + "剩余血量" + GetActorProperty().GetCurrentHP());
                }
            }

            GameEvent gameEvent = new GameEvent();
            gameEvent.AddParamData(this);
            FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_HURT, gameEvent);

            // A HeroNeverDie buff defers the death check; NeverDieIsOver runs it and the kill
            // check later. KillCheck still runs here but finds IsDead false.
            if (!IsNeverDie())
            {
                DeadCheck();
            }

            KillCheck(causeChangeActor);
        }

        // The bar is refreshed after both heals and damage.
        GetController().SetBloodBarCurrent(GetActorProperty().GetCurrentHPPercent(), true);

        if (_characterGrid != null)
        {
            _characterGrid.ChangeHPValue(GetActorProperty().GetCurrentHPPercent());
        }
    }

    /// <summary>
    /// Runs the death and kill checks that ChangeHP skipped while the never-die buff was active.
    /// </summary>
    public void NeverDieIsOver(ActorBase causeChangeActor)
    {
        DeadCheck();
        KillCheck(causeChangeActor);
    }

    /// <summary>
    /// The killer gains 100 anger only when the victim is a Hero or Monster; summons and Unknown
    /// actors give none.
    /// </summary>
    protected virtual void KillCheck(ActorBase causeChangeActor)
    {
        if (IsDead() && causeChangeActor != null)
        {
            if (IsActorType(ActorType.Hero) || IsActorType(ActorType.Monster))
            {
                int killAddAnger = 100;
                causeChangeActor.ChangeMP(killAddAnger);
            }
        }
    }

    /// <summary>
    /// Dies once, when HP is at or below 0 and the actor is not already Dead.
    /// </summary>
    protected virtual void DeadCheck()
    {
        if (GetActorProperty().GetCurrentHP() <= 0 && !IsDead())
        {
            Dead();
        }
    }

    /// <summary>
    /// Broadcasts the raw signed change and then negates it, so the hurt logic sees damage as a
    /// positive number; for example, -80 becomes 80.
    /// </summary>
    protected virtual void LostHP(int hpChange, float breakHurtPercent, bool isChangeAnger)
    {
        GameEvent hpEvent = new GameEvent();
        hpEvent.AddParamData(this);
        hpEvent.AddParamData(Property.AttributeType.CurrentHP);
        hpEvent.AddParamData(hpChange);
        hpEvent.SetEventType(20047);
        FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_PROPERTYVALUE_CHAGNE, hpEvent);

        hpChange = -hpChange;

        TryToHurtAction(hpChange, breakHurtPercent);
    }

    /// <summary>
    /// Updates the grid only; the blood bar is left as it is.
    /// </summary>
    public void RecoveryHP()
    {
        GetActorProperty().RecoveryHP();

        if (_characterGrid != null)
        {
            _characterGrid.ChangeHPValue(GetActorProperty().GetCurrentHPPercent());
        }
    }

    protected virtual void UpdateLogic(float time)
    {
        
    }

    protected virtual bool IsSkillUsable(SkillBase skill)
    {
        return true;
    }

    /// <summary>
    /// The hurt decision is made once and feeds both the skill-break attempt and the Hurt
    /// animation.
    /// </summary>
    protected virtual void TryToHurtAction(int hpChange, float breakHurtPercent)
    {
        bool isHurt = IsHurt(hpChange, breakHurtPercent);
        TryToBreakSkill(isHurt);
        TryToHurtAction(isHurt);
    }

    protected void TryToBreakSkill(bool isHurt)
    {
        if (GetController().IsUsingSkillState())
        {
            if (isHurt)
            {
                TryToBreakUsingSkill();
            }
        }
    }

    /// <summary>
    /// The Hurt state is entered only when the actor is free to act, not in a skill state and not
    /// moving.
    /// </summary>
    protected void TryToHurtAction(bool isHurt)
    {
        if (isHurt && IsCanAction() && !GetController().IsUsingSkillState() && !GetController().IsEqualCurrentState(ActionState.Move))
        {
            GetController().ChangeState(ActionState.Hurt);
        }
    }

    /// <summary>
    /// Hurt when the loss reaches MaxHP times the percent: with MaxHP 1000 and 0.1 a hit needs at
    /// least 100. With GetBreakHurtPercent's 0, a loss of 80 passes (80 &gt;= 0) and a heal, seen
    /// as -80, fails.
    /// </summary>
    protected bool IsHurt(int hpChange, float breakHurtPercent)
    {
        return hpChange >= GetActorProperty().MaxHP * breakHurtPercent;
    }

    /// <summary>
    /// The first call disables the shadow and queues the dead effects. Once more than 6 s have
    /// built up, an attacker sinks 3 units over 2 s, with all its children on layer 2, and is
    /// destroyed after being set back to layer 8; a defender is destroyed at once.
    /// </summary>
    protected virtual void DestroyDelay(float time)
    {
        m_deadTime += time;
        if (!m_isDissolved)
        {
            GetController().GetActorRenderer().DisableEasyShadow();
            DeadEffect();
            m_isDissolved = true;
        }
        if (m_deadTime > E_DEAD_DESTORY_DELAY_TIME && !m_deadInit)
        {
            m_deadInit = true;

            if (IsAttacker())
            {
                Transform[] allTrans = GetController().GetTransform().GetComponentsInChildren<Transform>();
                foreach (var t in allTrans)
                {
                    t.gameObject.layer = 2;
                }

                GetController().GetTransform().DOMove(GetPosition() - new Vector3(0, 3f, 0), 2f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    Transform[] allTransform = GetController().GetTransform().GetComponentsInChildren<Transform>();
                    foreach (var t in allTransform)
                    {
                        t.gameObject.layer = 8;
                    }
                    GetController().Destroy();
                });
            }
            else
            {
                GetController().Destroy();
            }
        }
    }

    /// <summary>
    /// The dead-effect arrays are parallel by index (resource ID, position code and delay), and
    /// each delay is divided by calculateBase. One specific resource ID runs the renderer's
    /// DeadDissolve instead of spawning an effect.
    /// </summary>
    protected virtual void DeadEffect()
    {
        if (m_configData.GetDeadEffect() != null)
        {
            for (int i = 0; i < m_configData.GetDeadEffect().Length; i++)
            {
                EffectDelay effectDelay = new EffectDelay();

                // These are locals inside the loop, so each closure keeps its own ID and position.
                int resourceID = m_configData.GetDeadEffect()[i];
                int pos = m_configData.GetDeadEffectPos()[i];
                effectDelay.m_delayTime = m_configData.GetDeadEffectDelay()[i] / SkillCalculater.calculateBase;

                effectDelay.m_action = () =>
                {
                    if (resourceID == 919503050)
                    {
                        if (GetController().GetActorRenderer() != null)
                        {
                            GetController().GetActorRenderer().DeadDissolve();
                        }
                    }
                    else
                    {
                        CreateEffect(resourceID, pos, GetRotation(), false);
                    }
                };

                m_effectDelay.Add(effectDelay);
            }
        }
    }

    /// <summary>
    /// Only live actors leave the scene, and their current skill is offered a break first.
    /// </summary>
    public void LeftScene()
    {
        if (IsLifeState(LifeState.Live))
        {
            TryToBreakUsingSkill();
            GetController().LeftScene();
        }
    }

    public void EnterScene()
    {
        if (IsLifeState(LifeState.Live))
        {
            GetController().EnterScene();
        }
    }

    /// <summary>
    /// Only a Live actor can die. With a relive buff the actor becomes PlayDead, and the first
    /// relive buff starts without a death event, keeping the other buffs. Otherwise it becomes
    /// Dead, broadcasts the death and loses all buffs. Both paths then clear the target, resume,
    /// break the skill, stop, play Dead and update the UI.
    /// </summary>
    public virtual void Dead()
    {
        if (m_lifeState == LifeState.Live)
        {
            List<BuffBase> reliveList = new List<BuffBase>();
            if (m_buffContainer != null)
            {
                reliveList = m_buffContainer.GetBuffListByType(BuffEnum.FuncType.Relive);
            }
            if (reliveList.Count > 0)
            {
                m_lifeState = LifeState.PlayDead;
                (reliveList[0] as ReliveBuff).StartRelive();
            }
            else
            {
                m_lifeState = LifeState.Dead;

                GameEvent deadEvent = new GameEvent();
                deadEvent.SetEventType(20026);
                deadEvent.AddParamData(this);
                FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_DEAD, deadEvent);
                if (m_buffContainer != null)
                {
                    m_buffContainer.RemoveAllBuff(false);
                }
            }
            m_nearestEnemy = null;
            GetController().ResumeAll();
            MustBreak();
            if (IsCanMove())
            {
                GetController().StopMove();
            }
            if (IsActorType(ActorType.Summon))
            {
                GetController().ChangeStateImmediately(ActionState.Dead);
            }
            else
            {
                GetController().ChangeStateImmediately(ActionState.Dead);
            }

            // Zeroes the HP display on both paths, including PlayDead, when the video type is
            // Unknown.
            DeadUISet();

            if (IsAttacker() && _characterGrid != null)
            {
                _characterGrid.ActorDead();
            }

            // An audio ID of 0 means no death sound. Otherwise the sound is queued as a delayed
            // callback, so it plays only as DeadUpdate drains the queue.
            if (GetConfigData().GetDeadAudio() != 0)
            {
                EffectDelay effectDelay = new EffectDelay();
                effectDelay.m_delayTime = GetConfigData().GetDeadAudioDelay() / SkillCalculater.calculateBase;
                effectDelay.m_action = () =>
                {
                    CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio(GetConfigData().GetDeadAudio(), "Fight", 1, 1f);
                };

                m_effectDelay.Add(effectDelay);
            }

            // Calculate mode records the frame of the death under this actor's server ID.
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if(GlobalValue.IsDebug)
                {
                    GlobalValue.DebugLog("Frame:" + Manager.Handler.FrameCount + ",角色:" + ServerID + ",死亡");
                }

                DieInfo dieInfo = new DieInfo();
                dieInfo.DiePlayerUID = ServerID;
                Manager.FightDataSerilizer.AddDieInfo(Manager.Handler.FrameCount, dieInfo);
            }
        }
    }

    /// <summary>
    /// Clamps any remaining positive HP to 0 before showing it, so a dead actor never shows health
    /// left.
    /// </summary>
    protected virtual void DeadUISet()
    {
        if (!IsVideoType(ActorType.Unknown))
        {
            return;
        }
        if (m_actorProperty.GetCurrentHP() > 0)
        {
            m_actorProperty.SetCurrentHP(0);
        }
        GetController().SetBloodBarCurrent(GetActorProperty().GetCurrentHPPercent(), true);

        if (_characterGrid != null)
        {
            _characterGrid.ChangeHPValue(GetActorProperty().GetCurrentHPPercent());
        }
    }

    public virtual bool IsFightAvailable()
    {
        return GetController().IsInFight() && IsLifeState(LifeState.Live);
    }

    public virtual void SetIsAuto(bool val)
    {
        m_isAuto = val;
    }

    public virtual bool GetIsAuto()
    {
        return m_isAuto;
    }

    /// <summary>
    /// Per-frame order: dead actors and black pause skip everything. Skill pause only runs the
    /// aiming preview and the paused skill update. Otherwise buffs, skills, the cooldown, AI and
    /// UpdateLogic run, and UpdateLogic runs in fight even while the controller is paused.
    /// </summary>
    public void Update(float deltaTime, bool isFight)
    {
        if (!IsDead())
        {
            if (m_controller.IsBlackPause())
            {
                return;
            }

            if (m_controller.IsSkillPause())
            {
                SkillAreaDetecting();
                m_skillContainer.Update(deltaTime, true);
                return;
            }

            m_buffContainer.Update(deltaTime);
            m_skillContainer.Update(deltaTime, false);

            if (m_commonSkillCD > 0)
            {
                m_commonSkillCD = Mathf.Max(m_commonSkillCD - deltaTime, 0);
            }

            if (GetController().IsInFight())
            {
                if (!m_controller.IsPause())
                {
                    if (IsLifeState(LifeState.Live))
                    {
                        // The counters advance only while the actor is Live and unpaused. In
                        // OnFight, AI resets the count to 0 and then runs on the fifth following
                        // frame. If isFight is false the count keeps rising, and AI fires on the
                        // first frame where isFight is true again.
                        m_aiCount++;
                        m_faceTime += deltaTime;

                        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
                        {
                            if (m_aiCount >= E_AI_COUNT)
                            {
                                if (isFight)
                                {
                                    m_aiCount = 0;
                                    AI();
                                }
                            }
                        }
                        else
                        {
                            // Calculate mode runs AI on every frame that isFight allows.
                            if (isFight)
                            {
                                AI();
                            }
                        }
                    }
                }

                UpdateLogic(deltaTime);
            }
        }
    }

    /// <summary>
    /// Runs only in OnFight. It also drains hit effects queued on living actors, since IsDead is
    /// checked only before DestroyDelay. Queued callbacks wait through any pause, while the removal
    /// timer ignores black pause.
    /// </summary>
    public virtual void DeadUpdate(float deltaTime)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
        {
            if (!GetController().IsPause() && !GetController().IsSkillPause() && !GetController().IsBlackPause())
            {
                for (int i = 0; i < m_effectDelay.Count; i++)
                {
                    EffectDelay effectDelay = m_effectDelay[i];
                    effectDelay.m_time += deltaTime;
                    if (effectDelay.m_time >= effectDelay.m_delayTime)
                    {
                        if (effectDelay.m_action != null)
                        {
                            effectDelay.m_action();
                        }
                        // Removing shifts the next entry into index i, so i is stepped back to
                        // avoid skipping it.
                        m_effectDelay.Remove(effectDelay);
                        i--;
                    }
                }
            }

            if (IsDead())
            {
                if (!GetController().IsPause() && !GetController().IsSkillPause())
                {
                    DestroyDelay(deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Advances the removal timer outside the fight loop, without draining delayed effects and
    /// without pause checks.
    /// </summary>
    public void UnFightLogicUpdate(float deltaTime)
    {        
        if (IsDead())
        {
            DestroyDelay(deltaTime);
        }
    }

    public bool IsLifeState(LifeState lifeState)
    {
        return m_lifeState == lifeState;
    }

    public bool IsDead()
    {
        return IsLifeState(LifeState.Dead);
    }

    /// <summary>
    /// Returns to Live and sets HP through SetCurrentHP, which also refreshes the blood bar.
    /// </summary>
    public void Relive(int hp)
    {
        m_lifeState = LifeState.Live;
        SetCurrentHP(hp);
    }

    public bool IsAttacker()
    {
        return m_isAttacker;
    }

    public void SetIsAttacker(bool val)
    {
        m_isAttacker = val;
    }

    /// <summary>
    /// Ignores end callbacks from a skill that is no longer the current one.
    /// </summary>
    public void SkillActionEnd(SkillBase endSkill)
    {
        if (m_usingSkill == endSkill)
        {
            UsingSkillEnd();
        }
    }

    /// <summary>
    /// Clears the skill without forcing a state change. In OnFight the Stand animation is queued
    /// unless the actor is moving.
    /// </summary>
    public void SkillActionEndByQueue(SkillBase endSkill)
    {
        if (m_usingSkill == endSkill)
        {
            m_usingSkill = null;
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
            {
                if (!IsAction("Move"))
                {
                    GetController().GetActorRenderer().PlayActorByQueue("Stand");
                }
            }
        }
    }

    public void UsingSkillEnd()
    {
        m_usingSkill = null;
        GetController().ChangeState(ActionState.Stand);
    }

    public void SetMP(float val)
    {
        GetActorProperty().SetCurrentMP(val);
    }

    /// <summary>
    /// Adds val, which may be negative, to the current MP. It then broadcasts the change,
    /// optionally shows it as anger text, updates the grid and, in calculate mode, records val
    /// truncated to an int.
    /// </summary>
    public void ChangeMP(float val, bool isHUD = false)
    {
        SetMP(GetMP() + val);

        GameEvent hpEvent = new GameEvent();
        hpEvent.AddParamData(this);
        hpEvent.AddParamData(Property.AttributeType.CurrentMP);
        hpEvent.AddParamData(val);
        hpEvent.SetEventType(20047);
        FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_PROPERTYVALUE_CHAGNE, hpEvent);
        if (isHUD)
        {
            AddHUDText((int)val, FightHUDText.Type.Anger);
        }
        if (_characterGrid != null)
        {
            _characterGrid.ChangeMPValue(GetActorProperty().GetCurrentMPPercent());
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            AngryInfo angrInfo = new AngryInfo();
            angrInfo.AngryChangeValue = (int)val;
            angrInfo.TarPlayerUID = ServerID;

            Manager.FightDataSerilizer.StoreAngryInfoInfo(Manager.Handler.FrameCount, angrInfo);
        }
    }

    public float GetMP()
    {
        return GetActorProperty().GetCurrentMP();
    }


    public bool CanUseBigSkill()
    {
        return IsCanUseBigOne(GetSkillContainer().GetSkillByOrder(SkillEnum.Order.OneBig));
    }

    /// <summary>
    /// Forces a break on the current skill and then goes through UseSkill with compel, so the usual
    /// checks still apply, including having a nearest enemy.
    /// </summary>
    public bool UseBigSkill()
    {
        if (m_usingSkill != null)
        {
            m_usingSkill.MustBreak();
        }
        return UseSkill(GetSkillContainer().GetSkillByOrder(SkillEnum.Order.OneBig), true);
    }

    /// <summary>
    /// Forces a break and then starts the big skill with no usability checks.
    /// </summary>
    public bool UseBigSkillImmidiately()
    {
        if (m_usingSkill != null)
        {
            m_usingSkill.MustBreak();
        }
        return UseSkillImmediately(GetSkillContainer().GetSkillByOrder(SkillEnum.Order.OneBig), false);
    }

    /// <summary>
    /// Any one of Stun, Hide, Sand or Morph blocks acting.
    /// </summary>
    public bool IsCanAction()
    {
        return !(m_buffContainer.HasBuff(BuffEnum.FuncType.Stun) ||
        m_buffContainer.HasBuff(BuffEnum.FuncType.Hide) ||
        m_buffContainer.HasBuff(BuffEnum.FuncType.Sand) ||
        m_buffContainer.HasBuff(BuffEnum.FuncType.Morph));
    }

    public bool IsSilence()
    {
        return m_buffContainer.HasBuff(BuffEnum.FuncType.Silence);
    }

    public bool IsNeverDie()
    {
        return m_buffContainer.HasBuff(BuffEnum.FuncType.HeroNeverDie);
    }

    /// <summary>
    /// BeatBack or CantMove blocks voluntary movement; a compile move ignores this.
    /// </summary>
    public bool IsCanMove()
    {
        return !(m_buffContainer.HasBuff(BuffEnum.FuncType.BeatBack) ||
            m_buffContainer.HasBuff(BuffEnum.FuncType.CantMove));
    }

    public bool HasBuffGroup(int groupID)
    {
        return m_buffContainer.HasBuffGroup(groupID);
    }

    /// <summary>
    /// Usable only outside Appear, free of crowd control, not inside a movement skill, in fight and
    /// alive, and with a nearest enemy.
    /// </summary>
    bool IsCanUseSkill(SkillBase skill)
    {
        if (GetController().IsEqualCurrentState(ActionState.Appear) || !IsCanAction())
        {
            return false;
        }

        if(m_usingSkill != null && m_usingSkill.IsMoveSkill())
        {
            return false;
        }

        if (!IsFightAvailable())
        {
            return false;
        }

        if (m_nearestEnemy == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The same gates as IsCanUseSkill except the nearest-enemy check, so a big skill can be judged
    /// with no target.
    /// </summary>
    bool IsCanUseBigSkill(SkillBase skill)
    {
        if (GetController().IsEqualCurrentState(ActionState.Appear) || !IsCanAction())
        {
            return false;
        }

        if (m_usingSkill != null && m_usingSkill.IsMoveSkill())
        {
            return false;
        }

        if (!IsFightAvailable())
        {
            return false;
        }

        return true;
    }

    public bool IsSkillCanUse(SkillEnum.Order order)
    {
        return IsSkillCanUse(GetSkillContainer().GetSkillByOrder(order));
    }

    public bool IsSkillCanUse(SkillBase skill)
    {
        // The short-circuit order matters: IsCanUseSkill fails while there is no enemy, so the
        // distance to m_nearestEnemy is measured only when one exists.
        return skill != null && IsCanUseSkill(skill) && skill.IsCanUse(GetMP(), GetController().Get3DDistance(m_nearestEnemy));
    }

    public bool IsCanUseBigOne(SkillBase skill)
    {
        if (skill != null && IsCanUseBigSkill(skill))
        {
            // With no enemy a fixed large distance is passed to the skill's own big-skill check.
            return skill.IsCanUseBig(GetMP(), m_nearestEnemy != null ? GetController().Get3DDistance(m_nearestEnemy) : 9999);
        }
        return false;
    }

    public bool UseSkill(SkillBase skill, bool compel)
    {
        if (!IsSkillCanUse(skill))
        {
            Printf("UseSkill", "Skill cannot use");
            return false;
        }
        return UseSkillImmediately(skill, compel);
    }

    /// <summary>
    /// With compel, a different running skill is offered a hurt-style break first. Asking for the
    /// skill already in use returns true without restarting it. Without compel, a different running
    /// skill is simply replaced as m_usingSkill.
    /// </summary>
    public bool UseSkillImmediately(SkillBase skill, bool compel)
    {
        if (compel && GetUsingSkill() != null && GetUsingSkill() != skill)
        {
            TryToBreakUsingSkill();
        }

        if (GetUsingSkill() == skill)
        {
            Printf("UseSkill", "using skill equal skill");
            return true;
        }

        if (IsCanMove())
        {
            GetController().StopMove();
        }

        // A combo's next stage can start after the last enemy fell; with no enemy the fighter keeps its facing.
        if (m_nearestEnemy != null)
        {
            FaceToNearestEnemy();
        }

        m_usingSkill = skill;
        m_usingSkill.Use();
        AddCommonSkillEffect();

        return true;
    }

    /// <summary>
    /// The skill is the one the actor's skill container holds under its id (added when the actor lacks it), since
    /// the container is what steps a skill through its stages.
    /// </summary>
    public void UseSkillImmediately(SkillData skilldata, SkillEnum.Order order)
    {
        m_skillContainer.AddSkill(order, skilldata.ID);
        SkillBase skill = m_skillContainer.GetSkillById(skilldata.ID);
        // The level follows the actor's property level. Unlike the SkillBase overload, there is no
        // usability check, facing or movement stop.
        skill.SetLevel(GetActorProperty().Level);
        m_usingSkill = skill;
        skill.Use();
    }


    /// <summary>
    /// Applies the same gates as AI but never picks a target or skill; it only settles the actor
    /// back to Stand.
    /// </summary>
    protected virtual void SkillEditAI()
    {
        if (m_usingSkill != null && m_usingSkill.GetOrder() == SkillEnum.Order.OneBig)
        {
            return;
        }

        if (GetController().IsUsingSkillState())
        {
            Printf("AI", "Current state is using skill state");
            return;
        }

        if (GetController().IsBeatBacking())
        {
            return;
        }

        if (GetController().IsEqualCurrentState(ActionState.Appear) || GetController().IsEqualCurrentState(ActionState.Hurt))
        {
            Printf("AI", "Current state is " + GetController().GetCurrentState().ToString());
            if (GetController().IsCurrentStateEnd(ActionState.Hurt))
            {
                Stand();
            }

            return;
        }

        if (!IsCanAction())
        {
            Printf("AI", "Current state is control state");
            return;
        }

        if (!GetController().IsEqualCurrentState(ActionState.Stand) && !GetController().IsEqualCurrentState(ActionState.Hurt))
        {
            Stand();
        }
    }

    /// <summary>
    /// Needs a non-null m_nearestEnemy; the callers check for one first.
    /// </summary>
    protected void FaceToNearestEnemy()
    {
        GetController().FaceToPosition(m_nearestEnemy.GetPosition());
    }

    /// <summary>
    /// &amp;&amp; binds before ||, so a god buff makes the actor god even with no skill running.
    /// </summary>
    public bool IsGod()
    {
        return GetUsingSkill() != null && GetUsingSkill().IsGod() || GetBuffContainer().HasBuff(BuffEnum.FuncType.God);
    }

    /// <summary>
    /// Nothing is queued in calculate mode, on a miss (unless the skill both locks a target and is
    /// ranged), for secondary targets, or when the skill has no hit effects. Each effect is queued
    /// with its delay, position and optional rotation.
    /// </summary>
    private void CreateSkillHitEffect(SkillHPResult skillResult)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }

        if (!(skillResult.GetSkill().IsLockTargetSkill() && skillResult.GetSkill().IsRangeSkill())
            && skillResult.GetResultType() == SkillHPResult.ResultType.Miss)
        {
            return;
        }

        if (skillResult.GetTargetType() == ActorSkillTarget.TargetActorType.Secondary)
        {
            return;
        }

        if (skillResult.GetSkill().GetSkillData().HitEffect == null)
        {
            return;
        }

        for (int i = 0; i < skillResult.GetSkill().GetSkillData().HitEffect.Length; i++)
        {
            int effectID = skillResult.GetSkill().GetSkillData().HitEffect[i];
            int hitPos = skillResult.GetSkill().GetSkillData().HitEffectPos[i];

            Vector3 rotation = Vector3.zero;
            bool isChange = false;
            // Type 1 uses the caster's yaw plus the configured value. Type 2 scales that value by
            // a random 0.95 to 1.05, so 30 adds between 28.5 and 31.5. Any other type leaves the
            // effect's own rotation.
            if (skillResult.GetSkill().GetSkillData().HitEffectRotateType[i] == 1)
            {
                isChange = true;

                rotation = new Vector3(skillResult.GetCastActor().GetRotation().x, skillResult.GetCastActor().GetRotation().y + skillResult.GetSkill().GetSkillData().HitEffectRotateValue[i], skillResult.GetCastActor().GetRotation().z);
            }
            else if (skillResult.GetSkill().GetSkillData().HitEffectRotateType[i] == 2)
            {
                isChange = true;

                rotation = new Vector3(skillResult.GetCastActor().GetRotation().x, skillResult.GetCastActor().GetRotation().y + skillResult.GetSkill().GetSkillData().HitEffectRotateValue[i] * UnityEngine.Random.Range(0.95f, 1.05f), skillResult.GetCastActor().GetRotation().z);
            }
            else if (skillResult.GetSkill().GetSkillData().HitEffectRotateType[i] == 3)
            {
                // Type 3 uses the angle between the caster's forward and the direction to this
                // target, signed by the cross product's y. It adds the caster's yaw and the value,
                // with x and z set to 0.
                isChange = true;

                float x = 0;
                Vector3 vec2 = skillResult.GetCastActor().GetPosition() - GetPosition();
                Vector3 normal = Vector3.Cross(vec2.normalized, skillResult.GetCastActor().GetTransform().forward);
                float heading = normal.y >= 0 ? 1 : -1;
                Vector3 vec1 = GetPosition() - skillResult.GetCastActor().GetPosition();
                float angle = heading * Vector3.Angle(vec1.normalized,
                        skillResult.GetCastActor().GetTransform().forward);
                float z = 0;

                Vector3 vector = skillResult.GetCastActor().GetRotation();
                vector = new Vector3(x, angle + skillResult.GetCastActor().GetRotation().y + skillResult.GetSkill().GetSkillData().HitEffectRotateValue[i], z);
                rotation = new Vector3(vector.x, vector.y, vector.z);
            }

            EffectDelay effectDelay = new EffectDelay();
            // The delay array is optional. Without it the delay is 0, and the effect plays on the
            // next DeadUpdate drain.
            effectDelay.m_delayTime = skillResult.GetSkill().GetSkillData().HitEffectDelay != null ? skillResult.GetSkill().GetSkillData().HitEffectDelay[i] / SkillCalculater.calculateBase : 0;
            effectDelay.m_action = () =>
            {
                CreateEffect(effectID, hitPos, rotation, isChange);
            };

            this.m_effectDelay.Add(effectDelay);
        }
    }

    /// <summary>
    /// A resource ID of 0 or less returns null. Position codes are mapped to attach points, and
    /// unlisted codes fall back to None. When the actor has no renderer the method returns null
    /// without attaching.
    /// </summary>
    public Effect CreateEffect(int resourceID, int effectPos, Vector3 Rotation, bool isChangeRotation = false)
    {
        if (resourceID > 0)
        {
            Effect effect = FightGameObjectCreator.CreateEffect(resourceID, GetController().IsRight());

            ActorEffectPos effectLocation = ActorEffectPos.None;
            switch (effectPos)
            {
                case 1:
                    effectLocation = ActorEffectPos.Pos;
                    break;
                case 101:
                    effectLocation = ActorEffectPos.Pos;
                    break;
                case 102:
                    effectLocation = ActorEffectPos.Hurt;
                    break;
                case 2:
                    effectLocation = ActorEffectPos.Foot;
                    break;
                case 3:
                    effectLocation = ActorEffectPos.Body;
                    break;
                case 4:
                    effectLocation = ActorEffectPos.LeftHand;
                    break;
                case 5:
                    effectLocation = ActorEffectPos.RightHand;
                    break;
                case 6:
                    effectLocation = ActorEffectPos.PrimaryWeapon;
                    break;
                case 7:
                    effectLocation = ActorEffectPos.SceondWeapon;
                    break;
                case 9:
                    effectLocation = ActorEffectPos.PrefabChest;
                    break;
                case 8:
                    effectLocation = ActorEffectPos.Head;
                    break;
                case 10:
                    effectLocation = ActorEffectPos.WorldHead;
                    break;
                case 11:
                    effectLocation = ActorEffectPos.PrefabHurt;
                    break;
                case 12:
                    effectLocation = ActorEffectPos.WorldHurt;
                    break;
                case 13:
                    effectLocation = ActorEffectPos.SelfPos;
                    break;
                case 50:
                    effectLocation = ActorEffectPos.FlyBegin;
                    break;
            }

            if(this.GetController().GetActorRenderer() == null)
            {
                return null;
            }
            this.GetController().GetActorRenderer().AddEffect(effectLocation, effect);
            if (isChangeRotation)
            {
                effect.transform.rotation = Quaternion.Euler(Rotation);
            }
            return effect;
        }

        return null;
    }

    public virtual void Appear()
    {
        GetController().ChangeState(ActionState.Stand);
    }

    /// <summary>
    /// Asking for the distance to itself returns float.MaxValue, so the actor never counts as close
    /// to itself.
    /// </summary>
    public float GetDistanceZ(ActorBase target)
    {
        if (this == target)
        {
            if(GlobalValue.IsDebug)
            { 
                GlobalValue.DebugWarning("target is self");
            }
            return float.MaxValue;
        }
        else
        {
            return GetController().GetDistanceZ(target);
        }
    }

    /// <summary>
    /// Scaling goes through the renderer, so it happens only in OnFight.
    /// </summary>
    public void ChangeActorScale(float changeScale, float changeTime)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnFight)
        {
            GetController().GetActorRenderer().SetTargetScale(changeScale, changeTime);
        }
    }

    /// <summary>
    /// Aiming preview for position-targeted skills. The touch point is one unit along the rotated
    /// forward direction. With AoeCenter 2 it is clamped to the cast distance; otherwise the centre
    /// is the zero vector unless the skill centres on the actor.
    /// </summary>
    public void Detecting(SkillBase skillbase)
    {
        Vector3 touch = Vector3.zero;
        touch = GetPosition() + GetTransform().localRotation * GetTransform().forward;
        if (skillbase.GetSkillData().TargetAI == (int)SkillEnum.TargetAI.Pos)
        {
            AOEInfo aoeInfo = null;
            Vector3 temCenter = Vector3.zero;
            if (skillbase.GetSkillData().AoeCenter == 2)
            {
                if (Vector3.Distance(GetPosition(), touch) > skillbase.GetSkillCastDistance())
                {
                    Vector3 dir = (touch - GetPosition()).normalized;
                    temCenter = GetPosition() + skillbase.GetSkillCastDistance() * dir;
                }
                else
                {
                    temCenter = touch;
                }
            }
            aoeInfo = skillbase.GetBaseAoeInfo();
            aoeInfo.center = skillbase.IsCenterSelf() ? GetTransform().localPosition : temCenter;
            aoeInfo.rotation = GetTransform().eulerAngles;

            // TargetType 1 checks the opposing side and any other type checks the actor's own
            // side. Living actors other than this one are lit inside the area and darkened outside
            // it.
            List<ActorBase> allTargetList = FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(skillbase.GetSkillData().TargetType == 1 ? !IsAttacker() : IsAttacker()).GetAliveActorList();
            foreach (var target in allTargetList)
            {
                if (!target.IsDead() && target != this)
                {
                    if (aoeInfo.InsideOfMe(target.GetTransform().position))
                    {
                        target.GetController().GetActorRenderer().ChangeToOriginalColor();
                    }
                    else
                    {
                        target.GetController().GetActorRenderer().ChangeToDark();
                    }
                }
            }

            // The alert controller is created the first time it is needed and kept on the skill.
            if (skillbase.GetAlertController() == null)
            {
                skillbase.SetAlertController(new TempAreaAlertController(this));
            }
            skillbase.GetAlertController().UpdateInfo(aoeInfo);
            skillbase.GetAlertController().UpdateUsingTime(1);

        }

    }

    /// <summary>
    /// Runs during skill pause. It aims at the nearest enemy, or at the zero vector when there is
    /// none, or at the drag point when the actor is manual and the finger is off the button, and
    /// clamps the point to the map. The preview then depends on the skill's TargetAI.
    /// </summary>
    private void SkillAreaDetecting()
    {
        if (m_usingSkill != null)
        {
            Vector3 touch = m_nearestEnemy != null ? m_nearestEnemy.GetPosition() : Vector3.zero;
            if (!FightUI.IsOnBtn && !GetIsAuto())
            {
                touch = FightUI.squareOffSet;
            }
            touch = FightSceneManager.MapEdgeDetect(touch);

            if (m_usingSkill.GetSkillData().TargetAI == (int)SkillEnum.TargetAI.Pos)
            {
                AOEInfo aoeInfo = null;
                GetController().TweenFaceToPosition(new Vector3(touch.x, 0f, touch.z));
                Vector3 temCenter = Vector3.zero;

                if (m_usingSkill.GetSkillData().AoeCenter == 2)
                {
                    // The centre is capped at the cast distance: with a cast distance of 5 and a
                    // touch 8 units away, it sits 5 units along the line to the touch.
                    if (Vector3.Distance(GetPosition(), touch) > m_usingSkill.GetSkillCastDistance())
                    {
                        Vector3 dir = (touch - GetPosition()).normalized;
                        temCenter = GetPosition() + m_usingSkill.GetSkillCastDistance() * dir;
                    }
                    else
                    {
                        temCenter = touch;
                    }
                }

                aoeInfo = m_usingSkill.GetBaseAoeInfo();
                aoeInfo.center = m_usingSkill.IsCenterSelf() ? GetTransform().position : temCenter;
                aoeInfo.rotation = GetTransform().eulerAngles;

                // TargetType 3 lists everyone, 2 lists the actor's own side and anything else
                // lists the opposing side. Dead actors and the actor itself are filtered in the
                // loop.
                List<ActorBase> allTargetList = m_usingSkill.GetSkillData().TargetType == 3 ? FightManager.GetInstance(this).FightSceneMgr.GetAll() : (m_usingSkill.GetSkillData().TargetType == 2 ? FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(IsAttacker() ? true : false).GetActorList() : FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(IsAttacker() ? false : true).GetActorList());
                foreach (var target in allTargetList)
                {
                    if (!target.IsDead() && target != this)
                    {
                        if (aoeInfo.InsideOfMe(target.GetTransform().position))
                        {
                            target.GetController().GetActorRenderer().ChangeToOriginalColor();
                        }
                        else
                        {
                            target.GetController().GetActorRenderer().ChangeToDark();
                        }
                    }
                }

                DirectInfo = aoeInfo == null ? DirectInfo : aoeInfo;

                m_usingSkill.GetAlertController().UpdateInfo(DirectInfo);
                m_usingSkill.GetAlertController().UpdateUsingTime(1);

            }
            else if (m_usingSkill.GetSkillData().TargetAI == (int)SkillEnum.TargetAI.SingleSelect)
            {
                // The selection marker follows the previously chosen target while it is alive and
                // rendered.
                if (SelecteTarget != null && SelecteTarget.GetController().GetActorRenderer() != null && !SelecteTarget.IsDead())
                {
                    m_usingSkill.GetAlertController().UpdateSelection(SelecteTarget.GetTransform().position);
                    m_usingSkill.GetAlertController().UpdateUsingTime(1);
                }

                Transform point = null;
                // On the button the nearest enemy is the candidate; otherwise the actor the player
                // picked is.
                if (FightUI.IsOnBtn)
                {
                    if (m_nearestEnemy != null)
                    {
                        point = m_nearestEnemy.GetTransform();
                    }
                }
                else
                {
                    point = FightUI.choseActor;
                }
                if (point != null)
                {
                    // A candidate beyond cast distance leaves the current selection unchanged.
                    if (Vector3.Distance(GetTransform().position, point.position) > m_usingSkill.GetSkillCastDistance())
                    {
                        return;
                    }

                    List<ActorBase> target = GetActors(m_usingSkill.GetSkillData().TargetType, IsAttacker());

                    foreach (var tar in target)
                    {
                        if (tar.GetTransform() == point)
                        {
                            // TargetAIParam 1 forbids selecting oneself.
                            if (m_usingSkill.GetSkillData().TargetAIParam == 1 && tar == this)
                            {
                                return;
                            }
                            GetController().TweenFaceToPosition(tar.GetPosition());
                            // The previous pick, unless it is the actor itself, is darkened before
                            // the new one is lit.
                            if (SelecteTarget != null && SelecteTarget != tar && SelecteTarget != this)
                            {
                                SelecteTarget.GetController().GetActorRenderer().ChangeToDark();
                            }
                            SelecteTarget = tar;
                            SelecteTarget.GetController().GetActorRenderer().ChangeToOriginalColor();
                            break;
                        }
                    }
                }
            }

            else
            {
                // Other targeting kinds just face the aim point and light every living actor in
                // the skill's target group.
                GetController().TweenFaceToPosition(new Vector3(touch.x, 0f, touch.z));
                foreach (var target in GetActors(m_usingSkill.GetSkillData().TargetType, IsAttacker()))
                {
                    if (!target.IsDead())
                    {
                        target.GetController().GetActorRenderer().ChangeToOriginalColor();
                    }
                }
            }
        }
    }

    public void BigOneEnd()
    {
        SelecteTarget = null;
    }

    /// <summary>
    /// Type 3 gives everyone, 1 gives the living actors of the opposing side, 2 gives the living
    /// actors of the caller's own side, and any other type gives an empty list. The list is new on
    /// each call.
    /// </summary>
    public List<ActorBase> GetActors(int type, bool isAttacker)
    {
        List<ActorBase> targets = new List<ActorBase>();
        if (type == 3)
        {
            targets.AddRange(FightManager.GetInstance(this).FightSceneMgr.GetAll());
        }
        else if (type == 1)
        {
            targets.AddRange(isAttacker ? FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(false).GetAliveActorList() : FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(true).GetAliveActorList());
        }
        else if (type == 2)
        {
            targets.AddRange(isAttacker ? FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(true).GetAliveActorList() : FightManager.GetInstance(this).FightSceneMgr.GetSideInfo(false).GetAliveActorList());
        }
        return targets;
    }

    protected void AddCommonSkillEffect()
    {
    }

    /// <summary>
    /// Dead actors and actors without a controller ignore queued actions.
    /// </summary>
    protected void PlayActionByQueue(string name)
    {
        if (!IsDead() && GetController() != null)
        {
            GetController().PlayActionByQueue(name);
        }
    }

    protected void PlayAction(string name)
    {
        if (!IsDead() && GetController() != null)
        {
            GetController().PlayActionImmediately(name);
        }
    }

    /// <summary>
    /// Returns false for dead actors or when there is no controller.
    /// </summary>
    protected bool IsAction(string name)
    {
        if (!IsDead() && GetController() != null)
        {
            return GetController().IsAction(name);
        }
        return false;
    }


    /// <summary>
    /// Holds the value drawn by the latest Init, or an empty Guid before Init.
    /// </summary>
    public Guid GetGuid()
    {

        return guid;
    }

    public ActorBase GetNeareastEnemy()
    {
        return m_nearestEnemy;
    }
}
