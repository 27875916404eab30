/*
 * Drives the visual, audio and camera side of a battle skill. SkillEffectContainer reads the
 * skill's configuration once and builds SkillEffect, SkillAudio and SkillCameraEffect objects
 * grouped by phase: move, onset or big move, and action. Callers then forward elapsed stage time
 * through the Update methods and signal move steps, use, break and end. Each SkillEffect waits
 * until stage time passes its delay, scaled by the skill's action time factor, then spawns an
 * Effect at the place its EffectPos selects. It keeps that Effect so it can fade or destroy it
 * later. SkillEnum holds the skill system's enums, and SkillCalculater holds static damage, heal,
 * crit, parry and hit formulas that draw random numbers from a Property's manager generator.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillEffect
{
    /// <summary>
    /// Selects the branch in Create. The TargetsCenter default is always overwritten by the
    /// constructor's pos argument.
    /// </summary>
    SkillEnum.EffectPos m_pos = SkillEnum.EffectPos.TargetsCenter;//特效的位置

    int m_effectID;//特效的ID
    /// <summary>
    /// Read only in Break, and only while the skill reports IsOnset. Outside onset the effect is
    /// destroyed whatever this holds.
    /// </summary>
    bool m_isBreakAfterSkillEffect = true;//打断的时候被打断
    /// <summary>
    /// Base delay before scaling. UpdateByUseTime multiplies it by GetActionReduceTime, and
    /// SetDelayTime can replace it.
    /// </summary>
    float m_delayTime = 0;//特效延迟时间
    /// <summary>
    /// Tracks the most recently spawned effect. Use, End and DestroySkillEffect clear it, so later
    /// calls no longer reach an effect already released.
    /// </summary>
    Effect m_effect;
    /// <summary>
    /// Prevents a second spawn within one cast. Set only when Create finishes with a non-null
    /// effect, and cleared by Use.
    /// </summary>
    bool m_isCreate = false;//已经创建了


    private SkillBase m_skill;//技能
    /// <summary>
    /// pos comes in as a raw config int and is cast without a range check, so an undefined value
    /// reaches the default branch of Create.
    /// </summary>
    public SkillEffect(SkillBase skill, int effectResID, bool isBreak, float delayTime,
         int pos)
    {
        m_skill = skill;
        m_effectID = effectResID;
        m_isBreakAfterSkillEffect = isBreak;
        m_delayTime = delayTime;
        m_pos = (SkillEnum.EffectPos)pos;
    }

    /// <summary>
    /// 根据使用完成的百分比更新
    /// </summary>
    /// <param name="stageTime"></param>
    public void UpdateByUseTime(float stageTime)
    {
        // Example: delay 0.5 with an action factor of 0.8 gives a threshold of 0.4, so a stageTime
        // of 0.45 spawns the effect. The comparison is strict, so a zero delay still waits for
        // stageTime above 0.
        if (!m_isCreate && (stageTime > m_delayTime * m_skill.GetActionReduceTime()))
        {
            Create();
        }
    }

    /// <summary>
    /// 退出释放这个效果的时候调用，技能特效不是一直存在的，如果施法的过程中出现task的情况要销毁
    /// </summary>
    public void Break()
    {
        // 如果技能是可打断的
        if (m_skill.IsOnset())
        {
            // During onset the effect survives a break only if it was built with isBreak false.
            // Every effect the container builds passes true.
            if (m_isBreakAfterSkillEffect)
            {
                DestroySkillEffect();
            }
        }
        // 如果技能是不可打断的
        else
        {
            // Outside onset the flag is ignored and the effect is always removed.
            DestroySkillEffect();
        }
    }

    /// <summary>
    /// 消失技能特效
    /// </summary>
    public void Fade()
    {
        // Unlike End, this keeps m_effect, so a later Break or End can still reach the same
        // effect. Effects without m_destroyByFade are left running.
        if (m_effect != null && m_effect.m_destroyByFade)
        {
            m_effect.StartFade();
        }
    }

    /// <summary>
    /// 创建
    /// </summary>
    public void Create()
    {   
        // Most branches assign m_effect directly. The two target-based branches set it inside
        // their helpers. The Self* attach branches hand the new effect to the caster's renderer at
        // a named attach point so it moves with the actor.
        switch (m_pos)
        {
            // 创建AOE攻击范围特效
            case SkillEnum.EffectPos.CurrentTarget:
                CreateSkillEffectPosToCurrentTarget(m_effectID);
                break;

            // 场景特效 表现屏幕中心点
            case SkillEnum.EffectPos.ScreenCenter:
                // Placed at the fixed FIGHT_CENTER point, with facing taken from the caster's
                // IsRight.
                m_effect = CreateSkillEffectToPosition(m_effectID, E_GAME_COMMON.FIGHT_CENTER);
                break;

            case SkillEnum.EffectPos.TargetsCenter:
                CreateSkillEffectPosToTargetsCenter(m_effectID);
                break;
            // 自己的位置
            case SkillEnum.EffectPos.SelfPos:
                //施法动画会破坏z轴，所以先获取创建出来的，再赋值为做actor的
                m_effect = CreateSkillEffectToPosition(m_effectID, m_skill.GetCastActor().GetPosition());
                // Rotation is copied component by component from the caster's Euler rotation after
                // the effect is created and positioned.
                m_effect.transform.rotation = Quaternion.Euler(m_skill.GetCastActor().GetRotation().x, m_skill.GetCastActor().GetRotation().y, m_skill.GetCastActor().GetRotation().z);
                break;
            // 自己身上的位置
            case SkillEnum.EffectPos.SelfFollow:
                m_effect = CreateSkillEffectToActor(m_effectID, m_skill.GetCastActor());
                break;
            // 受击位置跟随
            case SkillEnum.EffectPos.SelfHurtFollow:
                // Uses the same Body attach point and caster-based facing as SelfBody.
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, m_skill.GetCastActor().GetController().IsRight());
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.Body, m_effect);
                break;
            // 左脚
            case SkillEnum.EffectPos.SelfFoot:
                // This branch and the attach branches below it pass true instead of the caster's
                // IsRight, so their facing does not follow the caster.
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.Foot, m_effect);
                break;
            // 身体
            case SkillEnum.EffectPos.SelfBody:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, m_skill.GetCastActor().GetController().IsRight());
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.Body, m_effect);
                break;
            // 左手
            case SkillEnum.EffectPos.SelfLeftHand:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.LeftHand, m_effect);
                break;
            // 右手
            case SkillEnum.EffectPos.SelfRightHand:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.RightHand, m_effect);
                break;
            // 武器位置
            case SkillEnum.EffectPos.SelfPrimaryWeapon:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.PrimaryWeapon, m_effect);
                break;
            // 副武器位置
            case SkillEnum.EffectPos.SelfSceondWeapon:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.SceondWeapon, m_effect);
                break;
            // 头部跟随
            case SkillEnum.EffectPos.SelfHead:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.Head, m_effect);
                break;
            // 胸部跟随
            case SkillEnum.EffectPos.SelfPrefabChest:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.PrefabChest, m_effect);
                break;
            // 人物头顶漂浮
            case SkillEnum.EffectPos.SelfHeadInWorld:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.WorldHead, m_effect);
                break;
            // 法术伤害确定位置
            case SkillEnum.EffectPos.SelfPrefabHurt:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.PrefabHurt, m_effect);
                break;
            // 伤害反馈附着点
            case SkillEnum.EffectPos.SelfWorldHurt:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.WorldHurt, m_effect);
                break;
            // 预设方向
            case SkillEnum.EffectPos.SelfPrefabPos:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.SelfPos, m_effect);
                break;

            // aoe中心
            case SkillEnum.EffectPos.AoeCenter:
                // Uses the AOE's realCenter when the skill has AOE info, and otherwise the
                // caster's nearest enemy.
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                if (m_skill.GetAOEInfo() != null)
                {
                    m_effect.SetPosition(m_skill.GetAOEInfo().realCenter);
                }
                else
                {
                    m_effect.SetPosition(m_skill.GetCastActor().GetNeareastEnemy().GetPosition());
                }
                break;
            // 全体中心
            case SkillEnum.EffectPos.AllCenter:
                m_effect = FightGameObjectCreator.CreateEffectInFightGroup(m_effectID, true);
                // In editor mode the scene manager is not asked, and the effect sits at the world
                // origin.
                if (GlobalValue.GameMode == GameEnum.GameType.Editor)
                {
                    m_effect.SetPosition(Vector3.zero);
                }
                else
                {
                    m_effect.SetPosition(FightSceneManager.GetInstance().GetCenter());
                }
                break;

            // 飞行器开始的角色身上的位置
            case SkillEnum.EffectPos.SelfEffectBegin:
                // The only branch that uses CreateEffect rather than CreateEffectInFightGroup.
                m_effect = FightGameObjectCreator.CreateEffect(m_effectID, true);
                m_skill.GetCastActor().GetController().GetActorRenderer().AddEffect(ActorEffectPos.FlyBegin, m_effect);
                break;

            // Reached by SelfEffectBegin2, FormationCenter, and any undefined value cast from
            // config. Only a warning is logged and m_effect keeps its old value. After Use that
            // value is null, so the early return below leaves m_isCreate false and every later
            // update retries.
            default:
                GlobalValue.DebugWarning("Skill Effect Position error");
                break;
        }
        // Also taken when a target-based branch found nothing to spawn at. Because m_isCreate
        // stays false, Create runs again on each later UpdateByUseTime.
        if (m_effect == null)
            return;

        //变速
        m_effect.GetComponent<Effect>().enabled = true;
        // Playback speed is the inverse of the action factor. A factor of 0.8 plays at 1.25 times
        // speed, matching delays shortened by the same factor.
        m_effect.GetComponent<Effect>().ChangeEffectSpeed(1 / m_skill.GetActionReduceTime());

        // m_isCreate is set only after initialisation succeeds, so a throw above leaves the effect
        // eligible for another Create.
        m_effect.InitOnEnable();
        m_isCreate = true;

        //激光
        if (m_effect.GetComponent<Effect>().laser != null)
        {
            // A laser is aimed at the caster's nearest enemy once, at spawn time. This class does
            // not retarget it afterwards.
            m_effect.GetComponent<Effect>().laser.UpdateTraceTarget(m_skill.GetCastActor().GetNeareastEnemy());
        }
    }

    /// <summary>
    /// Normal end: a fading effect starts its fade, while any other effect is left running and
    /// merely forgotten. DestroySkillEffect destroys such effects instead.
    /// </summary>
    public void End()
    {
        if (m_effect != null && m_effect.m_destroyByFade)
        {
            m_effect.StartFade();
        }
        m_effect = null;
    }

    /// <summary>
    /// 销毁技能特效
    /// </summary>
    void DestroySkillEffect()
    {
        // The null check makes repeat calls harmless. The reference is dropped after either path,
        // so the same effect is never faded or destroyed twice from here.
        if (m_effect != null)
        {
            if (m_effect.m_destroyByFade)
            {
                m_effect.StartFade();
            }
            else
            {
                m_effect.DestroyByOther();
            }
            m_effect = null;
        }
    }

    /// <summary>
    /// 使用
    /// </summary>
    public void Use()
    {
        // Re-arms for a new cast without touching the previous effect. Anything still alive simply
        // drops out of tracking.
        m_effect = null;
        m_isCreate = false;
    }

    #region 创建技能特效
    /// <summary>
    /// 创建技能特效－在屏幕某个位置创建
    /// </summary>
    /// <param name="effectResourceID"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    Effect CreateSkillEffectToPosition(int effectResourceID, Vector3 position)
    {
        // Facing comes from the caster even when the position belongs to a target.
        Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(effectResourceID, m_skill.GetCastActor().GetController().IsRight());
        effect.SetPosition(position);
        return effect;
    }

    /// <summary>
    /// 创建技能特效－在actor身上创建
    /// </summary>
    /// <param name="effectResourceID"></param>
    /// <param name="actor"></param>
    /// <returns></returns>
    Effect CreateSkillEffectToActor(int effectResourceID, ActorBase actor)
    {
        Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(effectResourceID, actor.GetController().IsRight());
        // Always attaches at the Foot point, whichever actor is passed.
        actor.GetController().GetActorRenderer().AddEffect(ActorEffectPos.Foot, effect);
        return effect;
    }

    /// <summary>
    /// 为AOE范围内的每个目标创建技能特效
    /// </summary>
    /// <param name="effectResourceID"></param>
    void CreateSkillEffectPosToCurrentTarget(int effectResourceID)
    {
        // Spawns one effect per fight-available target, but m_effect ends up holding only the last
        // one. Break, End and Fade therefore reach only that effect.
        for (int i = 0, length = m_skill.GetTargets().Count; i < length; i++)
        {
            if (m_skill.GetTargets()[i].IsFightAvailable())
            {
                m_effect = CreateSkillEffectToPosition(effectResourceID, m_skill.GetTargets()[i].GetPosition());
            }
        }
    }

    /// <summary>
    /// 在AOE范围内的中间点
    /// </summary>
    /// <param name="path"></param>
    void CreateSkillEffectPosToTargetsCenter(int path)
    {
        // With no targets nothing spawns and m_effect keeps its previous value.
        if (m_skill.GetTargets().Count == 0)
        {
            return;
        }
        // 范围最大最小值
        float minX = m_skill.GetTargets()[0].GetPosition().x;
        // Only x is spread across targets. Example: targets at x 2, -4 and 6 give min -4 and max
        // 6, so the effect goes at x 1, using the caster's y and z.
        float maxX = minX;
        // 根据范围最大最小得出中间
        for (int i = 1, length = m_skill.GetTargets().Count; i < length; i++)
        {
            if (minX > m_skill.GetTargets()[i].GetPosition().x)
            {
                minX = m_skill.GetTargets()[i].GetPosition().x;
            }

            if (m_skill.GetTargets()[i].GetPosition().x > maxX)
            {
                maxX = m_skill.GetTargets()[i].GetPosition().x;
            }
        }
        // 创建特效在中间
        m_effect = CreateSkillEffectToPosition(path, new Vector3((minX + maxX) / 2, m_skill.GetCastActor().GetPosition().y, m_skill.GetCastActor().GetPosition().z));
    }
    #endregion
    /// <summary>
    /// The new delay persists across casts, because Use does not restore the configured value.
    /// </summary>
    public void SetDelayTime(float time)
    {
        m_delayTime = time;
    }
    public float GetDelayTime()
    {
        return m_delayTime;
    }
    /// <summary>
    /// A negative m_destroyTime counts as looping. With no live effect the result is false, so
    /// ResetEffect may re-arm it.
    /// </summary>
    public bool GetIsLoop()
    {
        if (m_effect == null)
            return false;
        return m_effect.m_destroyTime < 0;
    }
}
/// <summary>
/// 技能特效管理的容器
/// </summary>
public class SkillEffectContainer
{
    /// <summary>
    /// Shared with every SkillEffect built here, which read targets, caster and timing factors from
    /// it.
    /// </summary>
    SkillBase m_skill;
    /// <summary>
    /// Filled in config order. Entries with a non-positive id are skipped, so indices can shift
    /// relative to the SkillEffect config array.
    /// </summary>
    List<SkillEffect> m_actionEffects = new List<SkillEffect>();//行动的技能特效
    /// <summary>
    /// Driven only during the action stage, and reset by SkillUse.
    /// </summary>
    List<SkillCameraEffect> m_actionCameraEffects = new List<SkillCameraEffect>();//行动的技能的镜头特效

    /// <summary>
    /// Stored under MoveOrder.Ready by AddMoveSkillEffect and returned for the same key by
    /// GetMoveEffect.
    /// </summary>
    SkillEffect m_moveBeginEffect;//移动的冲锋特效
    /// <summary>
    /// Stored and read under MoveOrder.Beign.
    /// </summary>
    SkillEffect m_moveEffect;//移动的特效
    /// <summary>
    /// Stored and read under MoveOrder.Arrive.
    /// </summary>
    SkillEffect m_moveArriveEffect;//到达时候的特效
    /// <summary>
    /// Stored and read under MoveOrder.Back.
    /// </summary>
    SkillEffect m_moveBackEffect;//返回的特效
    /// <summary>
    /// Updated only by UpdateInMoveStage.
    /// </summary>
    List<SkillAudio> m_moveAudioes = new List<SkillAudio>();//移动的音效
    List<SkillAudio> m_actionAudioes = new List<SkillAudio>();//行动的音效

    /// <summary>
    /// Updated during onset and stopped by BigEffectEnd.
    /// </summary>
    List<SkillAudio> m_bigAudioes = new List<SkillAudio>();//大招音乐
    /// <summary>
    /// Updated during onset. ResetEffect and ResetEditorEffect can re-arm them mid-skill.
    /// </summary>
    List<SkillEffect> m_bigEffects = new List<SkillEffect>();//大招的特效

    public SkillEffectContainer(SkillBase skill)
    {
        m_skill = skill;
        // Any exception ends loading silently and leaves every later group empty. For example, a
        // delay, pos or shake array shorter than its id array throws an index error.
        try
        {
            // 正常表现特效
            if (m_skill.GetSkillData().SkillEffect != null)
            {
                for (int i = 0; i < m_skill.GetSkillData().SkillEffect.Length; i++)
                {
                    // Delays are config integers divided by calculateBase, so 500 becomes 0.5 in
                    // the same units as stageTime.
                    AddActionSkillEffect(m_skill.GetSkillData().SkillEffect[i], m_skill.GetSkillData().OffEffect[i], m_skill.GetSkillData().SkillEffectDelay[i] / SkillCalculater.calculateBase, m_skill.GetSkillData().SkillEffectPos[i]);
                }
            }

            // 大动作特效
            if (m_skill.GetSkillData().BigEffect != null)
            {
                for (int i = 0; i < m_skill.GetSkillData().BigEffect.Length; i++)
                {
                    // Big effects take their own delay and pos arrays and have no off value.
                    AddBigSkillEffect(m_skill.GetSkillData().BigEffect[i], m_skill.GetSkillData().BigEffectDelay[i] / SkillCalculater.calculateBase, m_skill.GetSkillData().BigEffectPos[i]);
                }
            }

            // 移动特效
            if (m_skill.GetSkillData().MoveEffect != null)
            {
                for (int i = 0; i < m_skill.GetSkillData().MoveEffect.Length; i++)
                {
                    // The array index doubles as the MoveOrder: entry 0 is Ready through entry 3,
                    // Back. Entries beyond index 3 match no case and are dropped.
                    AddMoveSkillEffect(m_skill.GetSkillData().MoveEffect[i], m_skill.GetSkillData().MoveEffectPos[i], i);
                }
            }

            // 镜头特效
            if (m_skill.GetSkillData().CameraEffect != null)
            {
                // 震动次数
                int u = 0;
                // u advances only on shake entries, so the shake strength and vibration arrays are
                // indexed by shake count. For CameraEffect values 2, 1, 1, entries two and three
                // read shake slots 0 and 1.
                for (int i = 0; i < m_skill.GetSkillData().CameraEffect.Length; i++)
                {
                    // 震动强度
                    Vector2 v = Vector2.zero;
                    // 震动频率
                    int t = 0;
                    if (m_skill.GetSkillData().CameraEffect[i] == (int)SkillEnum.CameraEffect.ShakeCamera)
                    {
                        v = m_skill.GetShakeStrengthArr()[u];
                        t = m_skill.GetSkillData().ShakeVirto[u];
                        u++;
                    }
                    // Non-shake entries get a zero strength and a zero frequency.
                    SkillCameraEffect effect = new SkillCameraEffect((SkillEnum.CameraEffect)m_skill.GetSkillData().CameraEffect[i], m_skill.GetSkillData().CameraBegin[i], m_skill.GetSkillData().CameraTime[i], v, t);
                    m_actionCameraEffects.Add(effect);
                }
            }

            // 移动音效
            if (m_skill.GetSkillData().MoveSound != null)
            {
                for (int i = 0; i < m_skill.GetSkillData().MoveSound.Length; i++)
                {
                    // Move and action sounds pass 0 as the third argument, whereas big sounds take
                    // IsBigSoundLoop from config.
                    SkillAudio audio = new SkillAudio(m_skill.GetSkillData().MoveSound[i], m_skill.GetSkillData().MoveSoundDelay[i] / SkillCalculater.calculateBase, 0, 1);
                    m_moveAudioes.Add(audio);
                }
            }

            // 行动音效
            if (m_skill.GetSkillData().SkillSound != null)
            {
                for (int i = 0; i < m_skill.GetSkillData().SkillSound.Length; i++)
                {
                    SkillAudio audio = new SkillAudio(m_skill.GetSkillData().SkillSound[i], m_skill.GetSkillData().SkillSoundDelay[i] / SkillCalculater.calculateBase, 0, 1);
                    m_actionAudioes.Add(audio);
                }
            }

            // 大动作音效
            if (m_skill.GetSkillData().BigSound != null)
            {
                for (int i = 0; i < m_skill.GetSkillData().BigSound.Length; i++)
                {
                    SkillAudio audio = new SkillAudio(m_skill.GetSkillData().BigSound[i], m_skill.GetSkillData().BigSoundDelay[i] / SkillCalculater.calculateBase, m_skill.GetSkillData().IsBigSoundLoop[i], 1);
                    m_bigAudioes.Add(audio);
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// 移动阶段的更新技能特效
    /// </summary>
    /// <param name="stageTime"></param>
    public void UpdateInMoveStage(float stageTime)
    {
        // Only audio runs per frame in the move stage. Move visuals are spawned by the MoveReady,
        // MoveBegin, MoveArrive and MoveBack calls instead.
        foreach (SkillAudio audio in m_moveAudioes)
        {
            audio.UpdateByUseTime(stageTime);
        }
    }

    /// <summary>
    /// 前前摇状态的技能特效更新
    /// </summary>
    /// <param name="stageTime"></param>
    public void UpdateInOnsetState(float stageTime)
    {
        // Big effects and big sounds run during onset. Action effects, sounds and camera effects
        // wait for UpdateInActionStage.
        foreach (SkillEffect effect in m_bigEffects)
        {
            effect.UpdateByUseTime(stageTime);
        }
        foreach (SkillAudio audio in m_bigAudioes)
        {
            audio.UpdateByUseTime(stageTime);
        }
    }

    /// <summary>
    /// 行动的时候 更新技能特效
    /// </summary>
    /// <param name="stageTime"></param>
    public void UpdateInActionStage(float stageTime)
    {
        foreach (SkillEffect effect in m_actionEffects)
        {
            effect.UpdateByUseTime(stageTime);
        }
        foreach (SkillAudio audio in m_actionAudioes)
        {
            audio.UpdateByUseTime(stageTime);
        }
        foreach (SkillCameraEffect effect in m_actionCameraEffects)
        {
            effect.UpdateByUseTime(stageTime);
        }
    }

    /// <summary>
    /// 准备移动
    /// </summary>
    public void MoveReady()
    {
        // Move effects are created immediately with no delay, so they ignore stage time.
        EffectCreate(GetMoveEffect(SkillEnum.MoveOrder.Ready));
    }

    /// <summary>
    /// 开始移动时候触发冲锋的特效
    /// </summary>
    public void MoveBegin()
    {
        EffectCreate(GetMoveEffect(SkillEnum.MoveOrder.Beign));
    }

    /// <summary>
    /// 到达目标地点的特效
    /// </summary>
    public void MoveArrive()
    {
        // 停止冲锋特效
        EffectBreak(GetMoveEffect(SkillEnum.MoveOrder.Beign));
        // The Beign effect is broken before the Arrive effect spawns, so the two are not tracked
        // together.
        EffectCreate(GetMoveEffect(SkillEnum.MoveOrder.Arrive));
    }

    /// <summary>
    /// 返回的时候的特效
    /// </summary>
    public void MoveBack()
    {
        EffectCreate(GetMoveEffect(SkillEnum.MoveOrder.Back));
    }

    /// <summary>
    /// 技能开始使用
    /// </summary>
    public void SkillUse()
    {
        // Resets every group for a new cast. Effects and camera effects use Use, while audio uses
        // Reset.
        foreach (SkillEffect effect in m_bigEffects)
        {
            effect.Use();
        }
        foreach (SkillEffect effect in m_actionEffects)
        {
            effect.Use();
        }
        foreach (SkillCameraEffect effect in m_actionCameraEffects)
        {
            effect.Use();
        }
        foreach (SkillAudio audio in m_actionAudioes)
        {
            audio.Reset();
        }
        foreach (SkillAudio audio in m_bigAudioes)
        {
            audio.Reset();
        }
        foreach (SkillAudio audio in m_moveAudioes)
        {
            audio.Reset();
        }

        // Empty move slots return null, and EffectUse skips them.
        EffectUse(GetMoveEffect(SkillEnum.MoveOrder.Ready));
        EffectUse(GetMoveEffect(SkillEnum.MoveOrder.Beign));
        EffectUse(GetMoveEffect(SkillEnum.MoveOrder.Arrive));
        EffectUse(GetMoveEffect(SkillEnum.MoveOrder.Back));
    }

    /// <summary>
    /// 每回合移动完以后，大动作特效需要重新走
    /// </summary>
    /// <param name="length"></param>
    public void ResetEffect(float length)
    {
        // Re-arms only big effects whose delay is at or beyond length. Example: length 1.2 with
        // delays 0.5 and 1.5 re-arms only the 1.5 effect. A live looping effect is never re-armed.
        foreach (SkillEffect effect in m_bigEffects)
        {
            if (effect.GetDelayTime() >= length && !effect.GetIsLoop())
            {
                effect.Use();
            }
        }
    }
    public void ResetEditorEffect(float length, float stagetime)
    {
        foreach (SkillEffect effect in m_bigEffects)
        {
            if (effect.GetDelayTime() >= length && !effect.GetIsLoop())
            {
                // The shift accumulates because SetDelayTime persists. A delay of 1.5 with
                // stagetime 2 becomes 3.5, and an identical second call makes it 5.5.
                effect.SetDelayTime(effect.GetDelayTime() + stagetime);
                effect.Use();
            }
        }
    }
    /// <summary>
    /// 技能被打断
    /// </summary>
    public void SkillBreak()
    {
        // Camera effects and audio are not touched by a break.
        foreach (SkillEffect effect in m_actionEffects)
        {
            effect.Break();
        }
        foreach (SkillEffect effect in m_bigEffects)
        {
            effect.Break();
        }
        EffectBreak(GetMoveEffect(SkillEnum.MoveOrder.Ready));
        EffectBreak(GetMoveEffect(SkillEnum.MoveOrder.Beign));
        EffectBreak(GetMoveEffect(SkillEnum.MoveOrder.Arrive));
        EffectBreak(GetMoveEffect(SkillEnum.MoveOrder.Back));
    }
    /// <summary>
    /// 技能正常结束
    /// </summary>
    public void SkillEnd()
    {
        // Big effects are left to BigEffectEnd, and break flags play no part here.
        foreach (SkillEffect effect in m_actionEffects)
        {
            effect.End();
        }

        EffectEnd(GetMoveEffect(SkillEnum.MoveOrder.Ready));
        EffectEnd(GetMoveEffect(SkillEnum.MoveOrder.Beign));
        EffectEnd(GetMoveEffect(SkillEnum.MoveOrder.Arrive));
        EffectEnd(GetMoveEffect(SkillEnum.MoveOrder.Back));
    }

    /// <summary>
    /// 获取释放技能时候第几个特效
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public SkillEffect GetSkillActionEffectByIndex(int index)
    {
        // Returns null when index is at or past the count of configured action effects.
        if (index < m_actionEffects.Count)
        {
            return m_actionEffects[index];
        }
        return null;
    }

    void EffectUse(SkillEffect skillEffect)
    {
        if (skillEffect != null)
        {
            skillEffect.Use();
        }
    }

    void EffectEnd(SkillEffect skillEffect)
    {
        if (skillEffect != null)
        {
            skillEffect.End();
        }
    }
    /// <summary>
    /// Fades the big effects but keeps their references, then stops the big audio.
    /// </summary>
    public void BigEffectEnd()
    {
        foreach (SkillEffect effect in m_bigEffects)
        {
            effect.Fade();
        }
        foreach (SkillAudio audio in m_bigAudioes)
        {
            audio.StopAudio();
        }
    }
    void EffectBreak(SkillEffect skillEffect)
    {
        if (skillEffect != null)
        {
            skillEffect.Break();
        }
    }

    void EffectCreate(SkillEffect skillEffect)
    {
        if (skillEffect != null)
        {
            skillEffect.Create();
        }
    }

    void AddActionSkillEffect(int id, int off, float delay, int pos)
    {
        // A non-positive id means nothing is configured. off is not passed on, and every action
        // effect gets isBreak true.
        if (id > 0)
        {
            m_actionEffects.Add(new SkillEffect(m_skill, id, true, delay, pos));
        }
    }

    /// <summary>
    /// 大招特效
    /// </summary>
    /// <param name="id"></param>
    /// <param name="delay"></param>
    /// <param name="pos"></param>
    void AddBigSkillEffect(int id, float delay, int pos)
    {
        // Non-positive ids are skipped, and every big effect gets isBreak true.
        if (id > 0)
        {
            m_bigEffects.Add(new SkillEffect(m_skill, id, true, delay, pos));
        }
    }

    /// <summary>
    /// 添加移动的时候触发的技能特效
    /// </summary>
    /// <param name="id"></param>
    /// <param name="pos"></param>
    /// <param name="order"></param>
    void AddMoveSkillEffect(int id, int pos, int order)
    {
        // Skipping a non-positive id leaves that slot null, and the Effect helpers tolerate a null
        // slot.
        if (id > 0)
        {
            // 移动特效都只触发一次 不延迟
            SkillEffect effect = new SkillEffect(m_skill, id, true, 0, pos);
            switch ((SkillEnum.MoveOrder)order)
            {
                // 冲锋
                case SkillEnum.MoveOrder.Ready:
                    m_moveBeginEffect = effect;
                    break;
                // 普通移动的特效
                case SkillEnum.MoveOrder.Beign:
                    m_moveEffect = effect;
                    break;
                // 到达目标的特效
                case SkillEnum.MoveOrder.Arrive:
                    m_moveArriveEffect = effect;
                    break;
                // 返回的时候的特效
                case SkillEnum.MoveOrder.Back:
                    m_moveBackEffect = effect;
                    break;
            }
        }
    }

    /// <summary>
    /// Pure lookup with no side effects. Unknown orders and unset slots both yield null.
    /// </summary>
    SkillEffect GetMoveEffect(SkillEnum.MoveOrder order)
    {
        SkillEffect skillEffect = null;
        switch (order)
        {
            case SkillEnum.MoveOrder.Ready:
                skillEffect = m_moveBeginEffect;
                break;
            case SkillEnum.MoveOrder.Beign:
                skillEffect = m_moveEffect;
                break;
            case SkillEnum.MoveOrder.Arrive:
                skillEffect = m_moveArriveEffect;
                break;
            case SkillEnum.MoveOrder.Back:
                skillEffect = m_moveBackEffect;
                break;
        }
        return skillEffect;
    }
}
/// <summary>
/// 技能系统的各种枚举
/// </summary>
public class SkillEnum
{
    /// <summary>
    /// 技能连线AOE的中心类型
    /// </summary>
    public enum AOECenterType
    {
        Self = 1,       //自己的位置
        Pointer = 2,    //以九宫格为参考原点
    }
    /// <summary>
    /// AOE的类型，不同的类型决定了不同的范围计算方法
    /// </summary>
    public enum AOEType
    {
        Square = 1, //正方体
        Circle = 2, //圆形
        Sector = 3, //扇形
    }
    /// <summary>
    /// 行动状态机
    /// </summary>
    public enum ActionState
    {
        Start = 0,//开始使用
        Onset = 1, //可以被很多的技能打断的行动
        Blood = 2, //流血动作－不可以别技能打断的行动
    }
    /// <summary>
    /// 镜头特效
    /// </summary>
    public enum CameraEffect
    {
        UnKnown = 0,//没有配
        /// <summary>
        /// The container reads strength and vibration entries only for ShakeCamera entries.
        /// </summary>
        ShakeCamera = 1,//摇摄像机
        HeatDistortion = 2,//热扭曲效果
    }
    /// <summary>
    /// 技能使用条件
    /// </summary>
    public enum CastConditionType
    {
        Default = 0,//空
        CostBuff = 1,//使用buffid消耗
    }
    /// <summary>
    /// 技能的使用方式
    /// </summary>
    public enum CastType
    {
        Single = 1, //单次使用
        Guide = 2, //引导使用
        Passive = 3, //被动－职业使用
        Combo = 4, //连击使用
    }
    public enum DamageType
    {
        Hurt = 1, //伤害技能
        Heal = 2,//捡血技能
        None = 3,//非伤害非捡血技能
        Both = 4,//伤害同时捡血（杀戮效果 // 吸血效果 // 溅射效果
        GetHurt = 5,//受击技能（反伤效果）
        GetHeal = 6,//被捡血技能（获得治疗效果受影响%）
    }
    /// <summary>
    /// 特效的位置
    /// </summary>
    public enum EffectPos
    {
        // 自己的位置
        SelfPos = 1,
        // 左脚
        SelfFoot = 2,
        // 身体
        SelfBody = 3,
        //左手
        SelfLeftHand = 4,
        // 右手
        SelfRightHand = 5,
        // 武器位置
        SelfPrimaryWeapon = 6,
        // 副武器位置
        SelfSceondWeapon = 7,
        // 头部跟随
        SelfHead = 8,
        // 胸部跟随
        SelfPrefabChest = 9,
        // 人物头顶漂浮
        SelfHeadInWorld = 10,
        // 法术发射飞行器模型处
        SelfPrefabHurt = 11,
        // 受击方汇聚处
        SelfWorldHurt = 12,
        // 预设朝向
        SelfPrefabPos = 13,
        // aoe中心
        AoeCenter = 14,
        // 场景中心
        AllCenter = 15,

        // 移动起点特效
        SelfEffectBegin = 50,
        /// <summary>
        /// Create has no case for this value or for FormationCenter, so both fall to its default
        /// branch.
        /// </summary>
        SelfEffectBegin2 = 51,

        // 编队的中间,  后面的编队不在战斗的时候才显示的
        FormationCenter = 99,
        // 以百分百为开始是因为前面是与角色相关的特效
        TargetsCenter = 100, // 跟随攻击范围的中心
        /// <summary>
        /// Create attaches this at the caster's Foot point through CreateSkillEffectToActor.
        /// </summary>
        SelfFollow = 101,// 跟随施法者
        SelfHurtFollow = 102, // 受击位置跟随
        /// <summary>
        /// Create positions this at the fixed FIGHT_CENTER point.
        /// </summary>
        ScreenCenter = 103,// 跟随受击者
        /// <summary>
        /// Create spawns one effect per fight-available target for this value.
        /// </summary>
        CurrentTarget = 104, // 跟随aoe的所有目标
    }
    public enum EffectRotateType
    {
        No = 0,
        Caster = 1,//是自己
        RandomCaster = 2,
        Target = 3,//是目标
    }
    /// <summary>
    /// 飘字的类型
    /// </summary>
    public enum FloatTextType
    {
        Default = 0,//按原来的
        Dot = 1,//持续掉血
        Ass1 = 2,//辅助类
        Ass2 = 3,
        Ass3 = 4,
        Ass4 = 5,
        Ass5 = 6,
    }
    public enum FlyType
    {
        NotFly = 0,//不会飞
        Fly = 1,//会飞
    }

    /// <summary>
    /// 移动技能的动作顺序
    /// </summary>
    public enum MoveOrder
    {
        //冲刺
        Ready = 0,
        //移动开始
        Beign = 1,
        //到达目标
        Arrive = 2,
        //返回原点
        Back = 3,
    }
    /// <summary>
    /// 移动的类型
    /// </summary>
    public enum MoveType
    {
        Speed = 1,//移动的方式
        Flash = 2,//闪现的方式
        NotMove = -1,//强制不移动
    }
    /// <summary>
    /// 编队的顺序
    /// </summary>
    public enum Order
    {
        ZeroNormal = 0,
        OneBig = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Unknown = -1
    }
    /// <summary>
    /// 技能的类型
    /// </summary>
    public enum SkillType
    {
        Physical = 1,
        Magical = 2,
        None = 3,
    }

    /// <summary>
    /// 特殊需求使用的技能ID
    /// </summary>
    public enum SpecialSkillID
    {
        Unknown = -1 //暂时没有这种类型
    }
    public enum Stage
    {
        SelectingTargets = 0,//选择目标阶段
        Move = 1,//移动阶段
        Action = 2,//动作阶段
        Back = 3,//回来阶段
        Unknown = 4,//未知阶段
    }
    public enum TargetAI
    {
        Self = 1,//自己
        All = 2,//全体
        Distance = 3,//按距离
        Pos = 4,//按方位
        Random = 5,//按随机
        LeastBlood = 6,//最少血
        Quntity = 7,//按数量
        SingleSelect = 8,//选择单体
        SelectByID = 9,//选择选定的Npc---战斗场景特定选定的Npc
        DistanceAndAmount = 10,//按距离，+数量限制
    }
    /// <summary>
    /// 技能系统使用的枚举
    /// </summary>
    public enum TargetType
    {
        Enemy = 1,//敌对
        Friend = 2,//友方
        Both = 3,//敌友共存
    }
    public enum Type
    {
        Physical = 1,//物理类型
        Magic = 2,//魔法类型
    }
    /// <summary>
    /// buff的存读档类型（BuffData.SaveType）
    /// </summary>
    public enum BuffSaveType
    {
        NotSave = 0,
        Save = 1,//存档保留
    }
    /// <summary>
    /// 技能的使用状态
    /// </summary>
    public enum UseState
    {
        NotUse = 0,//没有被使用，新创建完成
        Using = 1,//正在使用中
    }
}
/// <summary>
/// 技能因素导致的添加buff的结果类
/// </summary>
public class SkillAddBuffResult
{
    // 目标的式角色基类
    ActorBase m_target;
    // buffid
    int m_buffID;
    // buff等级
    int m_buffLevel;
    /// <summary>
    /// Only the target and buff id are set here.
    /// </summary>
    public SkillAddBuffResult(ActorBase target, int buffID)
    {
        m_target = target;
        m_buffID = buffID;
    }
    public ActorBase GetBuffTarget()
    {
        return m_target;
    }
    public int GetBuffID()
    {
        return m_buffID;
    }
    public int GetBuffLevel()
    {
        return m_buffLevel;
    }
}
/// <summary>
/// 技能伤害计算器
/// </summary>
public class SkillCalculater
{
    public static bool isRealRandom;

    #region Formula Calculations

    // 攻击方、受击方、使用技能的技能属性
    public static float GetBattleDamage(Property attackerProperty, Property defenderProperty, SkillData skill, bool isNormalSkill, bool isCrit, bool isParry)
    {

        // 初始伤害=施法者的攻击力*技能的初始伤害百分比+技能的初始伤害
        float damge = attackerProperty.GetAttributeVal(Property.AttributeType.ATK) * skill.InitialDamagePer + skill.InitialDamage + Mathf.Min(skill.MaxLevel, attackerProperty.Level) * skill.AddDamagePer;
        //精确到2位有效数字
        damge = float.Parse(damge.ToString("#0.00"));

        // 如果殴打伤害的技能
        if (damge != 0)
        {
            // 被攻击者的防御=shuxing防御
            damge = Mathf.Max(damge - defenderProperty.DEF, 1);
        }

        // 如果攻击被架住了
        if (isParry)
        {
            // Parry halves the value after the defense floor of 1. Example: ATK 100,
            // InitialDamagePer 1.5, InitialDamage 20 and level 10 under MaxLevel 20 with
            // AddDamagePer 2 give 190. DEF 40 leaves 150, and a parry makes it 75.
            damge /= 2;
        }

        // 攻击暴击了
        if (isCrit)
        {
            // Continuing the example, CritDamageAdd 1.5 makes it 112.5, and a random factor of 1.0
            // floors the result to 112. A nonzero base below DEF is lifted to 1, while an exact 0
            // stays 0 through every step.
            damge *= attackerProperty.CritDamageAdd;
        }

        //附加随机因素,+-5%
        damge *= GetTargetFloat(0.95f, 1.05f, attackerProperty);

        //取整之后返回
        return Mathf.FloorToInt(damge);
    }

    /// <summary>
    /// 暴击率
    /// </summary>
    /// <param name="attackerProperty"></param>
    /// <param name="defenderProperty"></param>
    /// <param name="skill"></param>
    /// <returns></returns>
    public static float GetBattleDamageCritRate(Property attackerProperty, Property defenderProperty, SkillData skill)
    {
        //Crit 暴击率=attacker.Crit/1000+(attacker.Level-defender.Level)*5%，万分比
        float critrate = attackerProperty.Crit / 1000f + (attackerProperty.GetAttributeVal(Property.AttributeType.Level) - defenderProperty.GetAttributeVal(Property.AttributeType.Level)) * CritSeed / 100f;
        // Example: Crit 200 with the attacker two levels higher and CritSeed 5 gives 0.2 plus 0.1,
        // or 0.3, before skill.Crit is added. The result is not clamped, so it can fall below 0 or
        // exceed 1.
        return critrate + skill.Crit;
    }

    /// <summary>
    /// 战斗的是否命中公式
    /// </summary>
    /// <param name="addOnRate"></param>
    /// <param name="attackerProperty"></param>
    /// <param name="defenderProperty"></param>
    /// <returns></returns>
    public static bool AreHit(float addOnRate, Property attackerProperty, Property defenderProperty)
    {
        // addOnRate scales the level-based rate, and the draw uses the attacker's generator.
        // Example: 0.9 with the attacker two levels higher gives 0.9 times 1.1, or a 0.99 chance.
        return GetTarget(addOnRate * GetBattleHitRate(attackerProperty, defenderProperty), attackerProperty);
    }

    /// <summary>
    /// 命中率=1+(A等级-B等级)*0.05，最少1级差距的命中
    /// </summary>
    /// <param name="attackerProperty"></param>
    /// <param name="defenderProperty"></param>
    /// <returns></returns>
    public static float GetBattleHitRate(Property attackerProperty, Property defenderProperty)
    {
        // The hit rate never drops below 0.5. Equal levels give 1, and a defender 20 levels higher
        // gives max(0, 0.5) = 0.5.
        return Mathf.Max(1 + (attackerProperty.Level - defenderProperty.Level) * 0.05f, 0.5f);
    }

    /// <summary>
    /// 格挡率
    /// </summary>
    /// <param name="attackerProperty"></param>
    /// <param name="defenderProperty"></param>
    /// <returns></returns>
    public static float GetBattleParryRate(Property attackerProperty, Property defenderProperty)
    {
        //parry  格挡率=defender.Parry/1000+(attacker.Level-defender.Level)*5%，万分比
        float parryrate = defenderProperty.GetAttributeVal(Property.AttributeType.Parry) / 1000f + (defenderProperty.GetAttributeVal(Property.AttributeType.Level) - attackerProperty.GetAttributeVal(Property.AttributeType.Level)) * ParrySeed / 100f;
        // The level difference runs defender minus attacker, unlike the crit formula. Parry 100
        // with the defender three levels higher gives 0.1 plus 0.15, or 0.25. The result is not
        // clamped.
        return parryrate;
    }

    /// <summary>
    /// 治疗数值
    /// </summary>
    /// <param name="casterPropery"></param>
    /// <param name="targetProperty"></param>
    /// <param name="skill"></param>
    /// <param name="isCrit"></param>
    /// <returns></returns>
    public static int GetBattleHeal(Property casterPropery, Property targetProperty, SkillData skill, bool isCrit)
    {
        // Level bonus and defense do not apply to heals.
        float heal = casterPropery.GetAttributeVal(Property.AttributeType.ATK) * skill.InitialDamagePer + skill.InitialDamage;
        if (isCrit)
        {
            //暴击加成100%
            heal *= 2;
        }
        // The cast truncates toward zero, and no random factor is applied. Example: ATK 80 with
        // per 1.2 and base 10 gives 106, or 212 on a crit.
        return (int)heal;
    }
    #endregion

    #region Random Getter

    public static bool GetTarget(float rate, Property rateTargetProperty)
    {
        // rate is a fraction compared against a draw scaled to 10000. A rate of 0.3 succeeds when
        // the draw is below 3000, and a rate at or below 0 never succeeds.
        int randomVal = GetRandomValue(rateTargetProperty, 1, 10000);
        // When the draw fails, GetRandomValue returns 0, so any positive rate succeeds.
        return rate * 10000f > randomVal ? true : false;
    }

    public static float GetTargetFloat(float from, float to, Property rateTarget)
    {
        // Bounds are scaled by 10000 and cast to int, so 0.95 and 1.05 become about 9500 and
        // 10500, and a draw of 10120 yields 1.012. A failed draw returns 0, which zeroes any
        // damage scaled by it.
        int randomVal = GetRandomValue(rateTarget, (int)(from * 10000f), (int)(to * 10000f));
        return randomVal / 10000f;
    }

    #endregion

    /// <summary>
    /// Divisor for the configured delays in SkillEffectContainer. Changing it rescales every delay
    /// built afterwards.
    /// </summary>
    public static float calculateBase = 1000;
    public static float otherCalculateBase = 1;
    public static int randomSeed = 1;
    public static int GetRandomValue(Property randomObject, int from, int to)
    {
        try
        {
            // The generator comes from the Property's manager, and the bounds are passed as to,
            // then from.
            return randomObject.Manager.MersenneTwister.Random(to, from);
        }
        catch (System.Exception e)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError(e.ToString());
            }
            // Errors are logged only in debug mode. The 0 returned flows into GetTarget and
            // GetTargetFloat as described there.
            return 0;
        }
    }

    // 技能用来计算的参数配置ID
    public enum ParamConfigIndex
    {
        /// <summary>
        /// Ids are explicit, and the D entries use 23 to 27, so declaration order is not numeric
        /// order.
        /// </summary>
        DodgeParamA = 1,
        DodgeParamB = 2,
        DodgeParamC = 3,

        DodgeParamD = 25,
        ResistCrit = 4,
        CritParamA = 5,
        CritParamB = 6,
        CritParamC = 7,

        CritParamD = 26,
        ResistMagicCrit = 8,
        MagicCritParamA = 9,
        MagicCritParamB = 10,
        MagicCritParamC = 11,

        MagicCritParamD = 27,
        ReduceParamA = 12,
        ReduceParamB = 13,
        ReduceParamC = 14,

        ReduceParamD = 23,
        MagicReduceParamA = 15,
        MagicReduceParamB = 16,
        MagicReduceParamC = 17,

        MagicReduceParamD = 24,
        AtkAdjustParam = 18,
        MagicAdjustParam = 19,
        HealthyParam = 20,

        HealthyCritParam = 21,
        HealthyCritProbabilityParam = 22,
    }

    /// <summary>
    /// Public and mutable, so changing any of these seeds alters every later calculation that uses
    /// it.
    /// </summary>
    public static float ParrySeed = 5;
    public static float HitSeed = 5;
    public static float CritSeed = 5;
    public static float DefSeed = 10;

    #region 伤害修正 = ∑  特有的计算修正
    /// <summary>
    /// 计算受击值修正
    /// </summary>
    public static float HurtValueRecorrect(float Damage, Property target)
    {
        // Multiplies by the target's GetHurtAdd: 200 damage with a factor of 1.1 becomes 220. The
        // result is not rounded.
        float value = Damage;
        // 受击增加
        value *= target.GetHurtAdd;
        return value;
    }

    /// <summary>
    /// 计算治疗修正
    /// </summary>
    public static float HealValueRecorrect(float Heal, Property target)
    {
        // Multiplies by the target's GetHealAdd. The result is not rounded.
        float value = Heal;
        // 获得治疗加成
        value *= target.GetHealAdd;
        return value;
    }
    #endregion

    public static float GetLevelUpgrade(float param, float upgrade, int level)
    {
        // Level 1 returns param unchanged. Example: param 10, upgrade 3 and level 5 give 22, while
        // level 0 gives param minus upgrade.
        return param + (level - 1) * upgrade;
    }

    public static int GetLevelUpgrade(int param, int upgrade, int level)
    {
        // Integer overload with the same formula, where the product can overflow for large level
        // or upgrade values.
        return param + (level - 1) * upgrade;
    }
}
