/*
 * Shared battle-actor renderer: it maps action states to animation names, attaches effects to
 * named anchor transforms, drives the blood bar, HUD text, shadow and a physics body, and returns
 * the actor to the resource pool. BindActor must run after creation so the renderer knows its
 * actor and captures the body's base scale that SetTargetScale multiplies. PlayAction is virtual
 * and subclasses do the actual playing; the queue filled by PlayActionByQueue is drained by
 * subclasses such as the Animator-based renderer. DestorByOhter tears everything down once,
 * guarded by m_isDestroy, and Respawn clears that flag so the pooled object can be reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

[SLua.CustomLuaClassAttribute]
public abstract partial class ActorRendererBase : FightObjectRenderer
{
    /// <summary>
    /// Target scale starts at 1, so the first SetTargetScale change is relative to the unscaled
    /// body. The base scale stays one until BindActor reads the real one.
    /// </summary>
    protected ActorRendererBase()
    {
        m_targetScale = 1.0f;
        m_actionNameQueue = new Queue<string>();
        m_originGameScale = Vector3.one;
    }

    public override void Awake()
    {
        base.Awake();
        InitComponent();
    }

    public void QualityControll()
    {
        // Lord battles keep whatever shadow state they already have. Other battle types follow the
        // quality setting, and the simple shadow is shown only at High.
        if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle) return;

        if (CSharpUtils.GetQualitySetting() == GameQualitySetting.High)
        {
            if (m_easyShadow != null)
                m_easyShadow.gameObject.SetActive(true);
        }
        else if (CSharpUtils.GetQualitySetting() != GameQualitySetting.High)
        {
            if (m_easyShadow != null)
                m_easyShadow.gameObject.SetActive(false);
        }
    }

    public void InitRigidBody()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        if (m_rigidbody == null)
        {
            m_rigidbody = gameObject.AddComponent<Rigidbody>();
        }

        // A near-zero mass with huge drag lets collisions push the body, but it stops almost at
        // once. Freezing the Y position and all rotation keeps it upright on the battle plane.
        m_rigidbody.mass = 0.001f;
        m_rigidbody.drag = 10000f;
        m_rigidbody.angularDrag = 10000.0f;
        m_rigidbody.useGravity = false;
        m_rigidbody.isKinematic = false;
        m_rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
    }

    public void CancelRigidBody()
    {
        if (m_rigidbody != null)
        {
            // A kinematic body ignores forces, so collisions no longer push the actor;
            // InitRigidBody turns this back off.
            m_rigidbody.isKinematic = true;
        }
    }

    public override void Update()
    {
        // The base update and blood-bar tracking run only in hero battles; in other battle types
        // this override does nothing each frame.
        if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
        {
            base.Update();
            if (m_hud != null)
            {
                SetBloodBarPosition(m_hud.position);
            }
        }
    }

    /// <summary>
    /// 检测对象是否在摄像头的范围内
    /// </summary>
    public bool IsInSight()
    {
        Vector3 pos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        bool rst = false;
        // Strict comparisons make a point lying exactly on a screen edge count as out of sight.
        if (pos.x < Screen.width && pos.x > 0 && pos.y < Screen.height && pos.y > 0)
        {
            rst = true;
        }
        return rst;
    }

    public void AddHUDString(string text, FightHUDText.Type type)
    {
        if (m_fightHUDText != null)
        {
            m_fightHUDText.AddText(text, type);
        }
    }

    /// <summary>
    /// The change is added to the target scale, and the body grows or shrinks to it over time.
    /// </summary>
    public void SetTargetScale(float changeScale, float time)
    {
        // The target accumulates. From 1, a change of 0.5 tweens to 1.5 times the base scale, and
        // a later -0.5 tweens back to 1. Without a scale node the target still changes, so the
        // next call starts from the new value.
        m_targetScale += changeScale;
        if (m_gameScale != null)
            m_gameScale.transform.DOScale(m_originGameScale * m_targetScale, time);
    }

    public Vector3 GetHurtPosition()
    {
        // Without a hurt anchor, the actor's own position is the hit point;
        // GetFlyEffectBeginPosition falls back the same way.
        if (m_hurt == null)
        {
            return transform.position;
        }
        return m_hurt.position;
    }

    public Transform GetHUDTransform()
    {
        return m_hud;
    }

    public Vector3 GetFlyEffectBeginPosition()
    {
        if (m_effectBegin == null)
        {
            return transform.position;
        }
        return m_effectBegin.position;
    }

    public static string GetActionName(ActionState actionState)
    {
        // States with no mapping give an empty name, and Unknown also logs when debugging is on.
        // Move here and the move order Beign below both give the literal name Move.
        string ret = string.Empty;
        switch (actionState)
        {
            case ActionState.Appear: ret = ACTION_NAME_APPEAR; break;
            case ActionState.Dead: ret = ACTION_NAME_DEAD; break;
            case ActionState.Hurt: ret = ACTION_NAME_HURT; break;
            case ActionState.Move: ret = "Move"; break;
            case ActionState.Skill0: ret = ACITON_NAME_SKILL_0; break;
            case ActionState.Skill1: ret = ACITON_NAME_SKILL_1; break;
            case ActionState.Skill2: ret = ACITON_NAME_SKILL_2; break;
            case ActionState.Skill3: ret = ACITON_NAME_SKILL_3; break;
            case ActionState.Skill4: ret = ACITON_NAME_SKILL_4; break;
            case ActionState.Stand: ret = ACTION_NAME_STAND; break;
            case ActionState.Win: ret = ACTION_NAME_WIN; break;
            case ActionState.Relive: ret = ACTION_NAME_RELIVE; break;
            case ActionState.BigOnePre: ret = ACTION_NAME_SKILL_1_PRE; break;
            case ActionState.BigOneLoop: ret = ACTION_NAME_SKILL_1_LOOP; break;
            case ActionState.Show: ret = ACTION_NAME_SHOW; break;
            case ActionState.Stun: ret = ACTION_NAME_STUN; break;
            case ActionState.Unknown: if (GlobalValue.IsDebug) GlobalValue.DebugError("Action unknown!"); break;
        }
        return ret;
    }

    public static string GetMoveActionNameSuffix(SkillEnum.MoveOrder order)
    {
        string ret = string.Empty;
        switch (order)
        {
            case SkillEnum.MoveOrder.Ready: ret = ACTION_NAME_SKILL_MOVE_BEGIN; break;
            case SkillEnum.MoveOrder.Beign: ret = "Move"; break;
            case SkillEnum.MoveOrder.Arrive: ret = ACTION_NAME_SKILL_MOVE_ARRIVE; break;
            case SkillEnum.MoveOrder.Back: ret = ACTION_NAME_SKILL_MOVE_BACK; break;
        }
        return ret;
    }

    public void ChangeMat()
    {
        if (GetComponent<RoleShaderChange>())
        {
            GetComponent<RoleShaderChange>().Awake();
        }
    }

    public void PlayAction(ActionState actionState)
    {
        PlayAction(GetActionName(actionState));
    }

    public bool IsEnd(ActionState state)
    {
        return IsEnd(GetActionName(state));
    }

    public void PlayActionByQueue(string actionName)
    {
        // This only stores the name; nothing in this class plays it, and a subclass Update
        // consumes the queue.
        m_actionNameQueue.Enqueue(actionName);
    }

    public virtual void PlayActorByQueue(string actionName) { }


    protected virtual void PlayAction(string actionName)
    {
        // Overrides that call this drop every queued name, so a direct play cancels any names
        // still waiting from PlayActionByQueue.
        m_actionNameQueue.Clear();
    }

    public virtual void Pause()
    {
        if (m_isDestroy)
        {
            return;
        }
    }

    public virtual void Resume()
    {
        if (m_isDestroy)
        {
            return;
        }
    }

    public void StopMove()
    {
    }

    private void Stand()
    {
        if (m_actor == null) return;
        // Used during despawn to put the actor into the Show state with its original colour, so
        // the pooled object is in that state when reused. Without a bound actor it does nothing.
        m_actor.GetController().ChangeStateImmediately(ActionState.Show, true, string.Empty);
        m_actor.GetController().ChangeToOriginalColor();
    }


    private void Despawn()
    {
    }

    /// <summary>
    /// 角色创建后要绑定一个actor对象不然无法播放动作或改变状态
    /// </summary>
    public void BindActor(ActorBase actor)
    {
        // The base scale captured here is what SetTargetScale multiplies and what DespawnResource
        // restores, so binding must happen before any scale tween.
        m_actor = actor;
        m_shaderChange = gameObject.GetComponent<RoleShaderChange>();

        if (m_gameScale != null)
        {
            m_originGameScale = m_gameScale.transform.localScale;
        }
    }

    public void SetBloodBarShow(bool isShow)
    {
        if (m_bloodBar == null)
        {
            if (GlobalValue.IsDebug) GlobalValue.DebugWarning("Please set blood bar game object!");
            return;
        }
        m_bloodBar.gameObject.SetActive(isShow);
    }

    public void SetBloodBarPosition(Vector3 worldPos)
    {
        if (m_bloodBar != null)
        {
            // Maps the world point through the 3D fight camera into the UI camera's space and
            // moves the bar there; without a bar nothing happens.
            GlobalValue.ScenePositionToUIPosition(
              FightSceneManager.GetInstance().m_fight3DCamera,
              FightSceneManager.GetInstance().fightUI.GetUICamera(),
              worldPos,
              m_bloodBar.transform
              );
        }
    }

    public void DeadDissolve()
    {
        EnableDisslove();
    }

    public void EnableEasyShadow()
    {
        if (m_easyShadow != null)
        {
            m_easyShadow.gameObject.SetActive(true);
        }
    }

    public void DisableEasyShadow()
    {
        if (m_easyShadow != null)
        {
            m_easyShadow.gameObject.SetActive(false);
        }
    }

    public void DestorByOhter()
    {
        // Repeated calls return here until Respawn clears the flag, so pooled pieces are not
        // released twice.
        if(m_isDestroy)
        {
            return;
        }

        m_isDestroy = true;

        // This destroys effects anywhere under the actor, not just those under the head and hurt
        // anchors that RemoveAllEffectResource covers.
        Effect[] effectList = transform.GetComponentsInChildren<Effect>();
        foreach (var effect in effectList)
        {
            effect.DestroyByOther();
        }

        if (m_bloodBar != null)
        {
            // The bar and the HUD text are nulled after release, so later calls such as
            // SetBloodBarShow find no bar.
            ResourcePoolManager.GetInstance().DespawnResource(m_bloodBar.transform);
            m_bloodBar = null;
        }

        if (m_fightHUDText != null)
        {
            m_fightHUDText.Clear();
            m_fightHUDText.Dispose();

            m_fightHUDText = null;
        }

        DespawnResource();
    }

    private void DespawnResource()
    {
        if (m_gameScale != null)
        {
            // The scale node goes back to the size captured in BindActor, which undoes any
            // SetTargetScale tweens.
            m_gameScale.transform.localScale = m_originGameScale;
        }
        UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        // Outside the LordFight scene the actor is also reset: white colour, moved off to x 999,
        // unit scale, shown, head and hurt effects forced off, and set to Show. In every scene the
        // transform is then returned to the pool.
        if (scene.name != "LordFight")
        {
            if (m_gameScale != null)
            {
                SetColor(Color.white);
                SetPosition(new Vector3(999, 0, 0));
                SetScale(Vector3.one);
                ShowBody();
            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "TestFight")
            {
                // Only the TestFight scene turns the dissolve effect off again here.
                DisableDisslove();
            }
            RemoveAllEffectResource(true);
            Stand();
        }
        ResourcePoolManager.GetInstance().DespawnResource(transform);
    }

    public void RemoveAllEffectResource(bool must)
    {
        try
        {
            RemoveSubEffects(m_head, must);
            RemoveSubEffects(m_hurt, must);
        }
        catch (Exception e)
        {
            // Any exception while clearing is swallowed and logged only when debugging, so
            // teardown carries on.
            if (GlobalValue.IsDebug) GlobalValue.DebugError(e.ToString());
        }
    }

    private void RemoveSubEffects(Transform trans, bool must = true)
    {
        if (trans == null)
        {
            return;
        }
        Effect[] effectList = trans.GetComponentsInChildren<Effect>();
        foreach (var effect in effectList)
        {
            // With must false, effects whose m_destroyTime is -1 survive and all others are
            // destroyed; with must true, every effect is destroyed.
            if (must || effect.m_destroyTime != -1)
                effect.DestroyByOther();
        }
    }

    public void AddEffect(int effectPos, Effect effect)
    {
        // The integer is cast straight to ActorEffectPos, so callers pass the enum's numeric
        // value.
        AddEffect((ActorEffectPos)effectPos, effect);
    }

    public Effect AddEffect(ActorEffectPos effectPos, Effect effect)
    {
        // A null effect gives null. Otherwise the effect is parented to the chosen anchor at the
        // local origin; scale and rotation are then reset below and InitOnEnable runs.
        if (effect != null)
        {
            Transform trans = effect.transform;
            switch (effectPos)
            {
                case ActorEffectPos.Head:
                    trans.parent = m_head;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.Body:
                    trans.parent = m_hurt == null ? this.transform : m_hurt;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.Foot:
                    trans.parent = m_foot;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.Pos:
                    // Pos takes the effect off the actor. It sits in the battle's shared container
                    // at the actor's position with the actor's world rotation, and the early
                    // return skips the common rotation reset below. In battle types other than
                    // hero and lord, the parent is left unchanged.
                    if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
                    {
                        trans.parent = FightManager.GetInstance(null).FightSceneMgr.GetFightGroup().transform;
                    }
                    else if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
                    {
                        trans.parent = FightLordSceneManager.GetInstance().m_effectBack;
                    }
                   

                    trans.localPosition = GetPosition();
                    trans.localScale = Vector3.one;
                    trans.localRotation = base.transform.rotation;
                    effect.InitOnEnable();
                    return effect;
                case ActorEffectPos.FlyBegin:
                    trans.parent = m_effectBegin;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.LeftHand:
                    trans.parent = m_leftHand;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.RightHand:
                    trans.parent = m_rightHand;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.PrimaryWeapon:
                    trans.parent = m_primaryWeapon;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.SceondWeapon:
                    trans.parent = m_secondWeapon;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.PrefabChest:
                    trans.SetParent(m_prefabChest);
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.Hurt:
                    trans.parent = m_hurt == null ? this.transform : m_hurt;
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.WorldHead:
                    trans.SetParent(m_prefabHead);
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.PrefabHurt:
                    effect.SetParent(m_prefabHurt);
                    trans.localPosition = Vector3.zero;
                    break;
                case ActorEffectPos.WorldHurt:
                    // The world variant detaches the effect at the prefab hurt point's current
                    // position, so it stays put while the actor moves. The scale, rotation and
                    // InitOnEnable steps below still run.
                    AddEffectInWorld(ActorEffectPos.PrefabHurt, effect);
                    break;
                case ActorEffectPos.SelfPos:
                    effect.SetParent(this.transform);
                    trans.localPosition = Vector3.zero;
                    break;
                default:
                    if (GlobalValue.IsDebug) GlobalValue.DebugError("WRONG EFFECT POSTION");
                    break;
            }
            trans.localScale = Vector3.one;
            trans.localRotation = Quaternion.Euler(0, 0, 0);
            effect.InitOnEnable();

            return effect;
        }
        return null;
    }

    public void AddEffectInWorld(ActorEffectPos pos,Effect effect)
    {
        if (effect != null)
        {
            Transform trans = effect.transform;
            // Because the effect is parented to the fight background and its position is copied
            // only once, it does not follow the actor afterwards.
            effect.transform.SetParent(FightManager.GetInstance(null).FightSceneMgr.m_fightBack.gameObject.transform);
            switch (pos)
            {
                case ActorEffectPos.Head:
                    trans.position = m_head.position;
                    break;
                case ActorEffectPos.Body:
                    trans.position = m_hurt == null ? this.transform.position : m_hurt.position;
                    break;
                case ActorEffectPos.Foot:
                    trans.position = m_foot.position;
                    break;
                case ActorEffectPos.Pos:
                    // Pos sets a local position, so the value from GetPosition is applied relative
                    // to the background node.
                    trans.localPosition = GetPosition();
                    break;
                case ActorEffectPos.Hurt:
                    trans.position = m_hurt == null ? this.transform.position : m_hurt.position;
                    break;
                case ActorEffectPos.PrefabHurt:
                    trans.position = m_prefabHurt.transform.position;
                    break;
                default:
                    if (GlobalValue.IsDebug) GlobalValue.DebugError("WRONG EFFECT POSTION");
                    break;
            }
            trans.localScale = Vector3.one;
            trans.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    public void SetHUDText(FightHUDText fightHUDText)
    {
        m_fightHUDText = fightHUDText;
        // Pooled UI objects get their scale reset to 1 when assigned; SetBloodBar does the same.
        m_fightHUDText.transform.localScale = Vector3.one;
    }

    public void PlayActionImmediately(string name)
    {
        PlayAction(name);

    }

    public void HideBody()
    {
        // Deactivating the whole GameObject also stops this component's Update until ShowBody is
        // called.
        gameObject.SetActive(false);
    }

    public void ShowBody()
    {
        gameObject.SetActive(true);
    }

    public void InitComponent()
    {
        // Every LOD switcher under the actor is turned off on wake-up, and then the shadow is set
        // to follow the quality setting.
        LODSwitcher[] switcherArray = transform.GetComponentsInChildren<LODSwitcher>();
        foreach (var switcher in switcherArray)
        {
            switcher.enabled = false;
        }

        QualityControll();
    }

    public void Respawn()
    {
        // Clears the flag set by DestorByOhter, so the pooled actor can be torn down again later.
        m_isDestroy = false;
    }

    public ActorBloodBar GetBloodBar()
    {
        return m_bloodBar;
    }

    public void SetBloodBar(ActorBloodBar bar)
    {
        m_bloodBar = bar;
        m_bloodBar.transform.localScale = Vector3.one;
    }
}
