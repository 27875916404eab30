/*
 * Picks the actors a skill acts on. GetActorsByTargetType gathers candidates from one or both
 * sides of the caster's fight. GetSelectActors then narrows them by a target AI: all, nth nearest,
 * self, random, lowest HP percent, manual single select, config ID, or nearest N; GetSkillTargets
 * wraps the result as Main ActorSkillTarget entries. GetRangeTargets and GetAreaTargets instead
 * filter candidates by an x window or an AOE shape. Several helpers return static lists that are
 * cleared on their next call, and some branches remove from or reorder the candidate list they are
 * given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FightTargetSelector
{
    public FightTargetSelector()
    {
    }

    /// <summary>
    /// Candidates come from GetActorsByTargetType, which returns the shared resultT list, so the
    /// branches that remove or sort edit that list directly.
    /// </summary>
    public static List<ActorBase> GetSelectActors(ActorBase castActor, int targetType, int targetAI,
        int targetAIParam, SkillData data = null)
    {
        List<ActorBase> result = new List<ActorBase>();
        List<ActorBase> selectableTargets = GetActorsByTargetType(castActor, targetType);
        SkillEnum.TargetAI type = (SkillEnum.TargetAI) targetAI;
        switch (type)
        {
            case SkillEnum.TargetAI.All:
                foreach (ActorBase actor in selectableTargets)
                {
                    // A targetAIParam of 1 leaves the caster out; any other value keeps the caster
                    // if it is present.
                    if (targetAIParam == 1 && actor == castActor)
                        continue;

                    result.Add(actor);
                }

                break;
            case SkillEnum.TargetAI.Distance:
                result = GetTargetsByDistance(castActor, selectableTargets, targetAIParam);
                break;
            case SkillEnum.TargetAI.Self:
                result.Add(castActor);
                break;
            case SkillEnum.TargetAI.Random:
                int count = 0;
                // Allows one pick fewer than there are candidates, but never fewer than one: 4
                // candidates allow 3 picks, 2 allow 1, and 1 allows 1.
                int maxCount = Mathf.Max(selectableTargets.Count - 1, 1);
                while (count < maxCount && result.Count < targetAIParam &&
                       selectableTargets.Count > 0)
                {
                    // The index is clamped to the last entry when the random value is past the
                    // end.
                    int index = SkillCalculater.GetRandomValue(castActor.GetActorProperty(), 0,
                        selectableTargets.Count - 1);
                    if (selectableTargets.Count == 0)
                    {
                        break;
                    }

                    if (selectableTargets.Count - 1 < index)
                    {
                        index = selectableTargets.Count - 1;
                        if (index == -1)
                            break;
                    }

                    // Drawing the caster does not count: with others left it draws again,
                    // otherwise the loop ends.
                    if (selectableTargets[index] == castActor)
                    {
                        if (selectableTargets.Count > 1)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }

                    count++;
                    result.Add(selectableTargets[index]);
                    // Each picked actor is removed, so no actor is chosen twice.
                    selectableTargets.RemoveAt(index);
                }

                break;
            case SkillEnum.TargetAI.LeastBlood:
                // Repeats targetAIParam times, each time taking the lowest HP percent left; once
                // the list is empty nothing more is added.
                for (int i = 0; i < targetAIParam; i++)
                {
                    ActorBase actor = GetLeastBlood(selectableTargets);
                    if (actor != null)
                    {
                        selectableTargets.Remove(actor);
                        result.Add(actor);
                    }
                }
                break;
            case SkillEnum.TargetAI.SingleSelect:
                // In auto mode, or when no manual target is set, the skill picks for itself;
                // otherwise it uses the manual target, and a dead manual target yields an empty
                // list.
                if (castActor.GetIsAuto() || castActor.SelecteTarget == null)
                {
                    // For non-enemy target types, this takes the lowest HP percent in the caster's
                    // own alive list and adds null when that list is empty.
                    if (targetType != (int) SkillEnum.TargetType.Enemy)
                    {
                        ActorBase target = GetLeastBlood(castActor.Manager.FightSceneMgr.GetSideInfo(castActor.IsAttacker())
                            .GetAliveActorList());
                        result.Add(target);
                    }
                    else
                    {
                        // The nested call rebuilds the shared resultT, which is also
                        // selectableTargets here; this branch does not read selectableTargets
                        // afterwards. Only candidates within data.Length by 3D distance are kept,
                        // so data must not be null here.
                        List<ActorBase> aliveActors =
                            GetSelectActors(castActor, targetType, 3, 1); //所有的存活角色(不包含自己)
                        foreach (ActorBase actor in aliveActors)
                        {
                            if (castActor.GetController().Get3DDistance(actor) <= data.Length && actor != castActor)
                            {
                                result.Add(actor);
                            }
                        }

                        if (result.Count > 0)
                        {
                            // The caster turns to face the first kept target.
                            castActor.GetController().FaceToPosition(result[0].GetPosition());
                        }
                    }
                }
                else if (castActor.SelecteTarget != null && !castActor.SelecteTarget.IsDead())
                {
                    result.Add(castActor.SelecteTarget);
                }

                break;
            case SkillEnum.TargetAI.SelectByID:
                foreach (ActorBase actor in selectableTargets)
                {
                    // Matches on config ID, so several actors that share a config can all be
                    // returned.
                    if (actor.GetConfigData().GetID() == targetAIParam)
                    {
                        result.Add(actor);
                    }
                }

                break;
            case SkillEnum.TargetAI.DistanceAndAmount:
                // Sorts nearest first and keeps the first targetAIParam actors, or all of them
                // when there are fewer: a param of 3 with 2 candidates gives 2.
                selectableTargets.Sort(delegate(ActorBase a, ActorBase b)
                {
                    float distanceA = a.GetController().Get3DDistance(castActor.GetPosition());
                    float distanceB = b.GetController().Get3DDistance(castActor.GetPosition());
                    return distanceA.CompareTo(distanceB);
                });
                result.AddRange(selectableTargets.GetRange(0,
                    targetAIParam <= selectableTargets.Count ? targetAIParam : selectableTargets.Count));
                break;
        }

        return result;
    }

    /// <summary>
    /// Does the same selection over a list the caller supplies, but has no SingleSelect case, which
    /// returns an empty list here. The Random, LeastBlood, Distance and DistanceAndAmount branches
    /// edit the caller's list.
    /// </summary>
    public static List<ActorBase> GetSelectActors(ActorBase castActor, List<ActorBase> selectableTargets, int targetAI,
        int targetAIParam, SkillData data = null)
    {
        List<ActorBase> result = new List<ActorBase>();
        SkillEnum.TargetAI type = (SkillEnum.TargetAI) targetAI;
        switch (type)
        {
            case SkillEnum.TargetAI.All:
                foreach (ActorBase actor in selectableTargets)
                {
                    if (targetAIParam == 1 && actor == castActor)
                        continue;

                    result.Add(actor);
                }

                break;
            case SkillEnum.TargetAI.Distance:
                result = GetTargetsByDistance(castActor, selectableTargets, targetAIParam);
                break;
            case SkillEnum.TargetAI.Self:
                result.Add(castActor);
                break;
            case SkillEnum.TargetAI.Random:
                int count = 0;
                // The bound is re-read as the list shrinks, so 1 candidate gives 1 pick, 2 give 2,
                // 3 give 2 and 4 give 3. With 4 candidates, picks happen at counts 0, 1 and 2
                // while count <= 4, 3 and 2, and then 3 <= 1 fails. targetAIParam can cap the
                // picks lower.
                while (count <= Mathf.Max(selectableTargets.Count, 1) && result.Count < targetAIParam &&
                       selectableTargets.Count > 0)
                {
                    int index = SkillCalculater.GetRandomValue(castActor.GetActorProperty(), 0,
                        selectableTargets.Count - 1);
                    if (selectableTargets.Count == 0)
                    {
                        break;
                    }

                    if (selectableTargets.Count - 1 < index)
                    {
                        index = selectableTargets.Count - 1;
                        if (index == -1)
                            break;
                    }

                    if (selectableTargets[index] == castActor)
                    {
                        if (selectableTargets.Count > 1)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }

                    count++;
                    result.Add(selectableTargets[index]);
                    selectableTargets.RemoveAt(index);
                }

                break;
            case SkillEnum.TargetAI.LeastBlood:
                for (int i = 0; i < targetAIParam; i++)
                {
                    ActorBase actor = GetLeastBlood(selectableTargets);
                    if (actor != null)
                    {
                        selectableTargets.Remove(actor);
                        result.Add(actor);
                    }
                }
                break;
            case SkillEnum.TargetAI.SelectByID:
                foreach (ActorBase actor in selectableTargets)
                {
                    if (actor.GetConfigData().GetID() == targetAIParam)
                    {
                        result.Add(actor);
                    }
                }
                break;
            case SkillEnum.TargetAI.DistanceAndAmount:
                selectableTargets.Sort(delegate(ActorBase a, ActorBase b)
                {
                    float distanceA = a.GetController().Get3DDistance(castActor.GetPosition());
                    float distanceB = b.GetController().Get3DDistance(castActor.GetPosition());
                    return distanceA.CompareTo(distanceB);
                });
                result.AddRange(selectableTargets.GetRange(0,
                    targetAIParam <= selectableTargets.Count ? targetAIParam : selectableTargets.Count));
                break;
        }

        return result;
    }

    public static List<ActorSkillTarget> GetSkillTargets(ActorBase castActor, int targetType, int targetAI,
        int targetAIParam, SkillData data = null)
    {
        // Selects through the target-type overload and wraps each result as a Main skill target.
        List<ActorBase> actors = GetSelectActors(castActor, targetType, targetAI, targetAIParam, data);
        return CreateSkillTargets(actors, ActorSkillTarget.TargetActorType.Main);
    }

    /// <summary>
    /// Wraps the one given actor as a single-entry Main target list.
    /// </summary>
    public static List<ActorSkillTarget> GetSkillTarget(ActorBase actor)
    {
        List<ActorBase> actors = new List<ActorBase>();
        actors.Add(actor);
        return CreateSkillTargets(actors, ActorSkillTarget.TargetActorType.Main);
    }

    private static List<ActorSkillTarget> CreateSkillTargets(List<ActorBase> actors, ActorSkillTarget.TargetActorType type)
    {
        List<ActorSkillTarget> list = new List<ActorSkillTarget>();
        foreach (ActorBase actor in actors)
        {
            list.Add(new ActorSkillTarget(type, actor));
        }

        return list;
    }

    /// <summary>
    /// Shared buffers for GetActorsByTargetType; the list it returns is resultT itself and is
    /// cleared by the next call.
    /// </summary>
    private static List<ActorBase> resultT = new List<ActorBase>();
    private static List<ActorBase> selectableTargetsT = new List<ActorBase>();

    public static List<ActorBase> GetRangeTargets(ActorBase castActor, float centerTarget,
        SkillData skillData)
    {
        List<ActorBase> result = new List<ActorBase>();
        List<ActorBase> array = GetActorsByTargetType(castActor, skillData.TargetType);

        float xCenterPos = centerTarget;
        // When TargetAI is 1, the window center moves by skillData.Center: toward +x if
        // GetDirection returns 2, otherwise toward -x.
        if (skillData.TargetAI == 1)
        {
            if (castActor.GetController().GetDirection() == 2)
            {
                xCenterPos = centerTarget + skillData.Center;
            }
            else
            {
                xCenterPos = centerTarget - skillData.Center;
            }
        }

        // Both bounds are exclusive: with center 2 and Range 3, only actors with x strictly
        // between -1 and 5 are hit.
        float right = xCenterPos + skillData.Range;
        float left = xCenterPos - skillData.Range;

        foreach (ActorBase actor in array)
        {
            // Only live actors whose controller reports them in the fight are considered; y and z
            // are ignored.
            if (actor.IsLifeState(LifeState.Live) && actor.GetController().IsInFight())
            {
                Vector3 pos = actor.GetPosition();
                if (pos.x < right)
                    if (actor.GetPosition().x > left)
                        result.Add(actor);
            }
        }

        return result;
    }

    public static List<ActorBase> GetRangeTargets(ActorBase castActor, ActorSkillTarget centerTarget,
        SkillData skillData)
    {
        // Uses the target's start x as the window center.
        return GetRangeTargets(castActor, centerTarget.GetTargetStartPosX(), skillData);
    }

    public static List<ActorBase> GetAreaTargets(ActorBase castActor, AOEInfo aoeInfo, SkillData skillData)
    {
        List<ActorBase> result = new List<ActorBase>();
        List<ActorBase> array = GetActorsByTargetType(castActor, skillData.TargetType);

        foreach (ActorBase actor in array)
        {
            // Membership depends on the AOE shape alone; life state is not checked beyond the
            // filtering that GetActorsByTargetType does.
            if (aoeInfo.InsideOfMe(actor.GetPosition()))
            {
                result.Add(actor);
            }
        }

        return result;
    }

    public static List<ActorBase> GetActorsByTargetType(ActorBase castActor, int targetType)
    {
        resultT.Clear();
        selectableTargetsT.Clear();
        // Both takes the caster's side first, then the opposing side; Friend takes only the
        // caster's side and Enemy only the other side; any other value leaves no candidates.
        if (targetType == (int) SkillEnum.TargetType.Both)
        {
            for (int i = 0;
                i < FightManager.GetInstance(castActor).FightSceneMgr.GetSideInfo(castActor.IsAttacker()).GetActorList()
                .Count;
                i++)
            {
                selectableTargetsT.Add(FightManager.GetInstance(castActor).FightSceneMgr
                    .GetSideInfo(castActor.IsAttacker()).GetActorList()[i]);
            }

            for (int i = 0;
                i < FightManager.GetInstance(castActor).FightSceneMgr.GetSideInfo(!castActor.IsAttacker()).GetActorList()
                .Count;
                i++)
            {
                selectableTargetsT.Add(FightManager.GetInstance(castActor).FightSceneMgr
                    .GetSideInfo(!castActor.IsAttacker()).GetActorList()[i]);
            }
        }
        else if (targetType == (int) SkillEnum.TargetType.Enemy)
        {
            for (int i = 0;
                i < FightManager.GetInstance(castActor).FightSceneMgr.GetSideInfo(!castActor.IsAttacker()).GetActorList()
                .Count;
                i++)
            {
                selectableTargetsT.Add(FightManager.GetInstance(castActor).FightSceneMgr
                    .GetSideInfo(!castActor.IsAttacker()).GetActorList()[i]);
            }
        }
        else if (targetType == (int) SkillEnum.TargetType.Friend)
        {
            for (int i = 0;
                i < FightManager.GetInstance(castActor).FightSceneMgr.GetSideInfo(castActor.IsAttacker()).GetActorList()
                .Count;
                i++)
            {
                selectableTargetsT.Add(FightManager.GetInstance(castActor).FightSceneMgr
                    .GetSideInfo(castActor.IsAttacker()).GetActorList()[i]);
            }
        }

        if (selectableTargetsT != null)
        {
            foreach (ActorBase actor in selectableTargetsT)
            {
                // The caster is skipped only for Enemy, so Friend and Both can include it.
                if (actor == castActor && targetType == (int) SkillEnum.TargetType.Enemy)
                {
                    continue;
                }

                if (actor is Summon && !(actor as Summon).CanBeTarget())
                {
                    continue;
                }

                // An actor must also pass IsFightAvailable to stay.
                if (actor.IsFightAvailable())
                    resultT.Add(actor);
            }
        }

        return resultT;
    }

    /// <summary>
    /// Shared buffers; the returned list is resultD itself and changes on the next call.
    /// </summary>
    private static List<ActorBase> resultD = new List<ActorBase>();
    private static List<ActorBase> tempListD = new List<ActorBase>();

    /// <summary>
    /// Selection-sorts the candidates by 3D distance to the caster, giving ties to the lower config
    /// sequence, and moves each one from selectableTargets into tempListD, so the caller's list
    /// loses every non-caster actor. It returns a one-entry list holding the targetAIParam-th
    /// nearest (counting from 1), or the farthest when the param is larger. The list is empty for a
    /// param of 0 or less or when there are no candidates. For example, distances 3, 1 and 5 with
    /// param 2 give the actor at distance 3.
    /// </summary>
    private static List<ActorBase> GetTargetsByDistance(ActorBase castActor, List<ActorBase> selectableTargets,
        int targetAIParam)
    {
        resultD.Clear();
        tempListD.Clear();
        for (int i = 0, c = selectableTargets.Count; i < c; i++)
        {
            ActorBase needed = null;
            for (int j = 0, d = selectableTargets.Count; j < d; j++)
            {
                if (castActor == selectableTargets[j])
                {
                    continue;
                }

                if (needed == null)
                {
                    needed = selectableTargets[j];
                }
                else if (selectableTargets[j].GetController().Get3DDistance(castActor) <
                         needed.GetController().Get3DDistance(castActor))
                {
                    needed = selectableTargets[j];
                }
                else if (selectableTargets[j].GetController().Get3DDistance(castActor) ==
                         needed.GetController().Get3DDistance(castActor) &&
                         selectableTargets[j].GetConfigData().GetSequence() < needed.GetConfigData().GetSequence())
                {
                    needed = selectableTargets[j];
                }
            }

            if (needed != null)
            {
                selectableTargets.Remove(needed);
                tempListD.Add(needed);
            }
        }

        if (tempListD.Count > 0 && targetAIParam > 0)
        {
            resultD.Add(targetAIParam <= tempListD.Count ? tempListD[targetAIParam - 1] : tempListD[tempListD.Count - 1]);
        }

        return resultD;
    }

    /// <summary>
    /// Returns the actor with the lowest current HP percent, keeping the earlier actor on ties, or
    /// null for an empty list.
    /// </summary>
    private static ActorBase GetLeastBlood(List<ActorBase> selectableTargets)
    {
        ActorBase needed = null;
        for (int i = 0, c = selectableTargets.Count; i < c; i++)
        {
            if (needed == null)
            {
                needed = selectableTargets[i];
            }
            else if (selectableTargets[i].GetActorProperty().GetCurrentHPPercent() <
                     needed.GetActorProperty().GetCurrentHPPercent())
            {
                needed = selectableTargets[i];
            }
        }

        return needed;
    }
}
