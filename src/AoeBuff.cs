/*
 * Builds an area shape around the caster from the buff's AoeType and AoeParam values. It then
 * keeps only those actors picked by TriBuffTargetType whose position lies inside the shape, and
 * adds every TriggerBuff entry to each of them. Finally it reports how many actors the area took
 * in, along with the target actor and the buff ID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AOE加身的BUFF
/// </summary>
public class AoeBuff : BuffBase
{
    public AoeBuff(BuffData data, int skillLevel, int skillMaxLevel)
        : base(data, skillLevel, skillMaxLevel)
    {
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();
        AOEInfo aoeInfo = GetAoe();
        // Candidates are chosen relative to the caster, not the target; the shape test below
        // narrows them.
        List<ActorBase> list = FightTargetSelector.GetActorsByTargetType(m_castActor, m_buffData.TriBuffTargetType);
        List<ActorBase> list2 = new List<ActorBase>();
        foreach (ActorBase actorBase in list)
        {
            if (aoeInfo.InsideOfMe(actorBase.GetPosition()))
            {
                list2.Add(actorBase);
            }
        }
        // The outer loop runs over the trigger IDs and the inner loop over the actors, so each
        // actor gets every trigger buff; for example, 2 IDs and 3 actors make 6 AddBuff calls.
        for (int i = 0; i < m_buffData.TriggerBuff.Length; i++)
        {
            BuffData buffData = GameDataManager.GetInstance().GetBuffDataByID(m_buffData.TriggerBuff[i]);
            foreach (ActorBase actorBase2 in list2)
            {
                // m_targetActor is passed as the source, and the last two arguments are fixed at 1
                // rather than taken from this buff's levels.
                actorBase2.AddBuff(buffData, m_targetActor, 1, 1);
            }
        }
        // Tells the effect-count listeners how many actors this area took in.
        GameEvent countEvent = new GameEvent();
        countEvent.AddParamData(m_targetActor);
        countEvent.AddParamData(m_buffData.ID);
        countEvent.AddParamData(list2.Count);
        FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_AOE_EFFECT_ON_COUNT, countEvent);
    }

    /// <summary>
    /// AoeType 1 gives a square: length and width come from params 0 and 1, and the x and z offset
    /// from params 2 and 3. Type 2 gives a circle with radius param 0. Type 3 gives a sector with
    /// radius param 0 and angle param 1. Every shape is centred on the caster with zero rotation,
    /// and any other type returns null.
    /// </summary>
    protected AOEInfo GetAoe()
    {
        if (m_buffData.AoeType == 2)
        {
            AOECircleInfo aoecircleInfo = new AOECircleInfo();
            aoecircleInfo.radius = m_buffData.AoeParam[0];
            aoecircleInfo.center = m_castActor.GetPosition();
            aoecircleInfo.rotation = Vector3.zero;
            return aoecircleInfo;
        }
        if (m_buffData.AoeType == 3)
        {
            AOESectorInfo aosectorInfo = new AOESectorInfo();
            aosectorInfo.radius = m_buffData.AoeParam[0];
            aosectorInfo.angle = m_buffData.AoeParam[1];
            aosectorInfo.center = m_castActor.GetPosition();
            aosectorInfo.rotation = Vector3.zero;
            return aosectorInfo;
        }
        if (m_buffData.AoeType == 1)
        {
            AOESquareInfo aosquareInfo = new AOESquareInfo();
            aosquareInfo.Length_Width = new Vector2(m_buffData.AoeParam[0], m_buffData.AoeParam[1]);
            aosquareInfo.CenterOffset = new Vector3(m_buffData.AoeParam[2], 0f, m_buffData.AoeParam[3]);
            aosquareInfo.center = m_castActor.GetPosition();
            aosquareInfo.rotation = Vector3.zero;
            return aosquareInfo;
        }
        return null;
    }
}
