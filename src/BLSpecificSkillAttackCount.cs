/*
 * Counts consecutive attacks by the buff's target on the same first hit actor, after damage, and
 * fires the trigger when the count reaches MonitorParam1, aiming it at that actor. Switching to a
 * different first target restarts the count at 1 and at once applies the buff given by
 * MonitorParam2 from the caster to the buff's target. OnActorAttack keeps m_lastAttackedActor and
 * attackCount in step, and GetTargets returns the last attacked actor.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特定技能攻击listener 需要另外攻击次数
/// </summary>
public class BLSpecificSkillAttackCount : BLSkillBase
{
    private enum SpecificListener
    {
        Unknown = -1,
        Order = 0,//按照order 如多目主技能和追加技能
        ID = 1, //特定ID
    }

    private int id;
    private int attackCount;
    private int m_totalCount;
    private ActorBase m_lastAttackedActor;
    private int m_changeTargetID;
    private SkillEnum.Order orderType = SkillEnum.Order.Unknown;
    private SpecificListener m_nowListener = SpecificListener.Unknown;
    private SkillEnum.TargetAI m_target = SkillEnum.TargetAI.Self;
    private bool m_isClear = true;

    /// <summary>
    /// The base setup registers the event; its listen type, target type and health threshold are
    /// not used here.
    /// </summary>
    public override void Start(BuffBase buff)
    {
        base.Start(buff);
        // Parameter 1 is the hit count needed, 2 the buff added on switching target, 3 whether the
        // count resets, 4 the skill ID (0 means any skill).
        m_totalCount = buff.GetBuffData().MonitorParam1;
        m_changeTargetID = buff.GetBuffData().MonitorParam2;
        m_isClear = buff.GetBuffData().MonitorParam3 == 1;
        id = buff.GetBuffData().MonitorParam4;
        if (id != 0)
        {
            m_nowListener = SpecificListener.ID;
            return;
        }

    }

    /// <summary>
    /// Always the after-damage event, regardless of m_listenTime.
    /// </summary>
    protected override void RegisterEvent()
    {
        FightManager.GetInstance(this).EventMgr.RegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_AFTER_DAMAGE);
    }

    protected override void UnRegisterEvent()
    {
        FightManager.GetInstance(this).EventMgr.UnRegisterEventReceiver(this, E_GAME_EVENT.FIGHT_ACTOR_ATTACK_AFTER_DAMAGE);
    }


    public override void OnEvent(GameEvent e)
    {
        int eventType = e.GetEventType();
        if (eventType == 20027 || eventType == 20028)
        {
            OnActorAttack(e.GetParamDataByIndex(0) as ActorBase, e.GetParamDataByIndex(1) as List<ActorBase>, e.GetParamDataByIndex(2) as SkillBase);
        }
    }

    protected void OnActorAttack(ActorBase self, List<ActorBase> targetActors, SkillBase skill)
    {

        if (self != m_buff.GetTargetActor())
        {
            return;
        }
        if (m_nowListener == SpecificListener.ID && skill.GetID() != id)
        {
            return;
        }

        // Only the first hit actor in the list is tracked; other actors in a multi-target attack
        // do not affect the count.
        if (m_lastAttackedActor != null)
        {
            if (targetActors[0] == m_lastAttackedActor)
            {
                this.attackCount += 1;
            }
            else if (targetActors[0] != m_lastAttackedActor)
            {
                m_lastAttackedActor = targetActors[0];
                this.attackCount = 1;
                // Applied with this buff's level and skill max level; the very first attack takes
                // the other branch and applies nothing.
                BuffData buffData = GameDataManager.GetInstance().GetBuffDataByID(m_changeTargetID);
                BuffContainer.BuffAddOnLogic(buffData, m_buff.GetCastActor(), m_buff.GetTargetActor(), null, m_buff.GetLevel(), m_buff.GetSkillMaxLevel());

            }
        }
        else if (m_lastAttackedActor == null)
        {

            m_lastAttackedActor = targetActors[0];
            this.attackCount = 1;
        }

        // E.g. with MonitorParam1 at 3 and resetting on, attacks on A, A, A trigger on the third,
        // while A, A, B restarts at 1 on B; with resetting off the count stays at 3 or more, so
        // every further attack on A triggers again.
        if (attackCount >= m_totalCount)
        {
            TriggerEvent();
            if (m_isClear)
            {
                // Reset to 0, not 1, while the tracked actor is kept, so the next hit on that same
                // actor counts as 1.
                attackCount = 0;
            }
        }
    }

    protected override List<ActorBase> GetTargets()
    {
        List<ActorBase> actors = new List<ActorBase>();
        actors.Add(m_lastAttackedActor);
        return actors;
    }

}
