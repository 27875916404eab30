/*
 * Each time the buff takes effect, it scans every actor in the fight scene for the character ID in
 * FunctionParam2, on the side that FunctionParam1 selects relative to the target. It then adds
 * FunctionParam3 if such an actor is found, or FunctionParam4 if not; a chosen ID of 0 adds
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckCharacterOnFightBuff : BuffBase
{
    protected int m_existCharacterID;

    protected int m_notExistBuff;

    protected int m_existBuff;

    protected SkillEnum.TargetType m_targetType = SkillEnum.TargetType.Enemy;

    public CheckCharacterOnFightBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_targetType = (SkillEnum.TargetType)data.FunctionParam1;
        m_existCharacterID = data.FunctionParam2;
        m_existBuff = data.FunctionParam3;
        m_notExistBuff = data.FunctionParam4;
    }

    protected override void StartAction()
    {
        base.StartAction();
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();
        // The scan runs on each effect, so the chosen buff can change as actors join or leave the
        // scene.
        int num = ExistCharacter(FightManager.GetInstance(this).FightSceneMgr.GetAll()) ? m_existBuff : m_notExistBuff;
        if (num == 0)
        {
            return;
        }
        BuffData data = GameDataManager.GetInstance().GetBuffDataByID(num);
        BuffContainer.BuffAddOnLogic(data, m_castActor, m_targetActor, null, m_skillLevel, m_skillMaxLevel);
    }

    /// <summary>
    /// Both matches either side. Enemy matches an attacker flag that differs from the target's, and
    /// Friend matches one that equals it, which includes the target itself. Any other TargetType
    /// never matches, so FunctionParam4 is chosen.
    /// </summary>
    protected bool ExistCharacter(List<ActorBase> actorList)
    {
        foreach (ActorBase item in actorList)
        {
            if (item.GetConfigData().GetID() == m_existCharacterID)
            {
                if (m_targetType == SkillEnum.TargetType.Both)
                {
                    return true;
                }

                // For example, if the target is an attacker and a defender has the ID, Enemy
                // returns true.
                if (m_targetType == SkillEnum.TargetType.Enemy && item.IsAttacker() != m_targetActor.IsAttacker())
                {
                    return true;
                }

                if (m_targetType == SkillEnum.TargetType.Friend && item.IsAttacker() == m_targetActor.IsAttacker())
                {
                    return true;
                }
            }
        }
        return false;
    }
}
