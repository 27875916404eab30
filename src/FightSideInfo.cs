/*
 * Holds the actors of one fight side, attacker or defender, and passes per-frame updates,
 * auto-battle flags and pause flags on to each of them. Actors enter through AddActorAndInit,
 * which initializes them with the side flag and also records heroes in a separate hero list;
 * RemoveActor and the list-only helpers change just the actor list. SetActorToStartPos lays out
 * live heroes and monsters, using fixed slot tables for attackers and for PVP or editor defenders,
 * and monster formation data for normal-mode defenders. GetAliveActorList rebuilds one shared list
 * on each call, so its result is valid only until the next call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FightSideInfo: InstanceObject
{
    /// <summary>
    /// Attacker slots, indexed by how many actors have already been placed; the table has five
    /// entries, so at most five attackers get a slot.
    /// </summary>
    private static Vector3[] E_ATTACKER_START_POS =
    {
        new Vector3(-0,  0, -2f),
        new Vector3(-1.5f, 0, -4f),
        new Vector3(1.5f, 0, -4f),
        new Vector3(-3f, 0, -6f),
        new Vector3(3f, 0, -6f)
    };

    /// <summary>
    /// Defender slots for PVP and editor fights, indexed the same way as the attacker table.
    /// </summary>
    private static Vector3[] E_DEFENDER_START_POS =
    {
        new Vector3(0, 0, 10),
        new Vector3(-1.5f, 0, 12),
        new Vector3(-3f, 0, 14),
        new Vector3(1.5f, 0, 12),
        new Vector3(3f, 0, 12)
    };

    public static Vector2 E_ANIMAL_START_POS = new Vector2(-2f, -0.2f);
    private const float E_Start_POS_Z_0 = 15f;
    private const float E_START_POS_Y_1 = -2f;
    private const float E_START_POS_Y_2 = -4f;
    private const float E_START_POS_X_1 = 0f;
    private const float E_START_POS_X_2 = -1.5f;
    private const float E_START_POS_X_3 = -3f;
    private const float E_START_POS_X_4 = 1.5f;
    private const float E_START_POS_X_5 = 3f;
    /// <summary>
    /// Starts true, but the constructor overwrites it: the attacker side begins manual (false) and
    /// the defender side auto (true).
    /// </summary>
    private bool m_isAuto = true;
    List<ActorBase> m_actorList = new List<ActorBase>();
    /// <summary>
    /// Buffer returned by GetAliveActorList; its contents are replaced on every call.
    /// </summary>
    List<ActorBase> m_aliveList = new List<ActorBase>();
    /// <summary>
    /// Holds only heroes added through AddActorAndInit; RemoveActor and the list-only helpers leave
    /// it unchanged.
    /// </summary>
    List<Hero> m_heroList = new List<Hero>();
    private bool m_isAttacker;
    /// <summary>
    /// Reset to 0 by Clear and by ResetAnimalWaitTime.
    /// </summary>
    private float m_animalCurrentWaitTime;


    public FightSideInfo(bool isAttacker, FightManager manager = null) : base(manager)
    {
        m_isAttacker = isAttacker;
        // Runs after m_isAttacker is set, because SetDefaultAuto reads it.
        SetDefaultAuto();
    }

    public int GetHeroCount()
    {
        return m_heroList.Count;
    }

    /// <summary>
    /// A normal request changes only the attacker side; compel is needed to change the defender
    /// side. The new flag is pushed to every actor already listed, and AddActorAndInit applies it
    /// to actors added later.
    /// </summary>
    public void SetIsAuto(bool val, bool compel)
    {
        if (m_isAttacker || compel)
        {
            m_isAuto = val;
            foreach (ActorBase actor in m_actorList)
            {
                actor.SetIsAuto(m_isAuto);
            }
        }
    }

    public bool GetIsAuto()
    {
        return m_isAuto;
    }

    /// <summary>
    /// Destroys each actor's controller, then empties the actor and hero lists and resets the
    /// animal wait time; m_aliveList is rebuilt on its next request.
    /// </summary>
    public void Clear()
    {
        foreach (ActorBase actor in m_actorList)
        {
            actor.GetController().Destroy();
        }
        m_actorList.Clear();
        m_heroList.Clear();
        ResetAnimalWaitTime();
    }

    public List<ActorBase> GetActorList()
    {
        return m_actorList;
    }
    /// <summary>
    /// Skips null and dead actors, video-type summons and summons that cannot be targeted. Unlike
    /// GetLiveCount, it filters out these summons, and it returns the same list instance every
    /// time.
    /// </summary>
    public List<ActorBase> GetAliveActorList()
    {
        m_aliveList.Clear();
        foreach (ActorBase actor in m_actorList)
        {
            if (actor == null)
            {
                continue;
            }
            if (actor.IsDead())
            {
                continue;
            }
            if (actor.IsVideoType(ActorType.Summon) ||
                (actor.IsActorType(ActorType.Summon) && !(actor as Summon).CanBeTarget())) continue;
            m_aliveList.Add(actor);
        }
        return m_aliveList;
    }

    /// <summary>
    /// Compares references over the full actor list, dead actors included.
    /// </summary>
    public bool IsActorIn(ActorBase actor)
    {
        bool result = false;
        foreach (ActorBase a in GetActorList())
        {
            if (a == actor)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    public List<Hero> GetHeroList()
    {
        return m_heroList;
    }

    /// <summary>
    /// Returns the first hero whose config ID matches, or null.
    /// </summary>
    public Hero GetHeroByID(int id)
    {
        Hero result = null;
        foreach (Hero hero in m_heroList)
        {
            if (hero.GetConfigData().GetID() == id)
            {
                result = hero;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns null when order is at or past the hero count; order is expected to be non-negative.
    /// </summary>
    public Hero GetHeroByOrder(int order)
    {
        Hero result = null;
        if (m_heroList.Count > order)
        {
            result = m_heroList[order];
        }
        return result;
    }

    /// <summary>
    /// True if any actor, alive or dead, is of type Animal.
    /// </summary>
    public bool IsFightingAnimal()
    {
        foreach (ActorBase actor in m_actorList)
        {
            if (actor.IsActorType(ActorType.Animal))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 添加角色
    /// </summary>
    /// <param name="actorList"></param>
    public void AddActorAndInit(List<ActorBase> actorList)
    {
        // Null entries are skipped by the single-actor overload and get no Stand state; every
        // other actor is switched straight to Stand after it is added.
        foreach (ActorBase actor in actorList)
        {
            AddActorAndInit(actor);
            if (actor != null)
            {
                actor.GetController().ChangeStateImmediately(ActionState.Stand);
            }
        }
    }

    /// <summary>
    /// 添加角色
    /// </summary>
    /// <param name="actor"></param>
    public void AddActorAndInit(ActorBase actor)
    {
        if (actor == null)
        {
            return;
        }

        // Init receives the side flag before the actor is listed, and the side's current auto flag
        // is applied last so that late joiners match the side.
        actor.Init(m_isAttacker);
        m_actorList.Add(actor);
        if (actor.IsActorType(ActorType.Hero))
        {
            m_heroList.Add(actor as Hero);
        }

        actor.SetIsAuto(m_isAuto);
    }

    /// <summary>
    /// 移除角色
    /// </summary>
    /// <param name="actorBase"></param>
    public void RemoveActor(ActorBase actorBase)
    {
        // Destroys the controller and drops the actor from the actor list; a hero stays in
        // m_heroList and is still counted by GetHeroCount.
        actorBase.GetController().Destroy();
        m_actorList.Remove(actorBase);
    }
    /// <summary>
    /// 将角色从角色列表中移除
    /// </summary>
    /// <param name="actorBase"></param>
    public void RemoveActorInList(ActorBase actorBase)
    {
        // Detaches the actor without destroying its controller or touching the hero list;
        // AddActorInList puts an actor back without calling Init.
        m_actorList.Remove(actorBase);
    }
    public void AddActorInList(ActorBase actorBase)
    {
        m_actorList.Add(actorBase);
    }

    /// <summary>
    /// 获取还存活的角色数量
    /// </summary>
    public int GetLiveCount()
    {
        // Counts every actor that is not dead, summons included, unlike GetAliveActorList.
        int count = 0;
        foreach (ActorBase actor in m_actorList)
        {
            if (!actor.IsDead())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// live counts placed actors and indexes the slot tables; data, data1 and data2 are filled only
    /// for normal-mode, non-PVP defenders.
    /// </summary>
    public void SetActorToStartPos()
    {
        int live = 0;
        MonsterFormationData data = null;
        int data1 = 0;
        int data2 = 0;
        // Normal-mode defenders outside PVP are sorted by monster position weight, so lower
        // weights claim formation slots first. Monsters are then counted by type, 1 into data1 and
        // 0 into data2, to choose a formation.
        if (GlobalValue.GameMode == GameEnum.GameType.Normal &&
            !m_isAttacker && FightManager.GetInstance(this).FightSceneMgr.GetFightType() !=
            FightController.FightType.PVP)
        {
            m_actorList.Sort((x, y) =>
                x.GetConfigData().GetMonsterPositionWeight().CompareTo(y.GetConfigData().GetMonsterPositionWeight()));
            for (int i = 0; i < m_actorList.Count; i++)
            {
                if (m_actorList[i].IsActorType(ActorType.Monster))
                {
                    if (((MonsterConfigData) m_actorList[i].GetConfigData()).GetMonsterType() == 1)
                    {
                        data1++;
                    }
                    else if (((MonsterConfigData) m_actorList[i].GetConfigData()).GetMonsterType() == 0)
                    {
                        data2++;
                    }
                }
            }

            // The counters are reset so the placement loop can reuse them as next-free indices
            // into data.Ad and data.Ap. For example, with two type-1 and three type-0 monsters,
            // the formation for (2, 3) is loaded; the first sorted type-1 monster takes Ad[0] and
            // the second Ad[1], while the type-0 monsters take Ap[0] to Ap[2].
            data = GameDataManager.GetInstance().GetMonsterFormationDataByMold(data1, data2);
            data1 = 0;
            data2 = 0;
        }

        for (int i = 0; i < m_actorList.Count; i++)
        {
            ActorBase actor = m_actorList[i];
            // Only live heroes and monsters are placed and turned; other live actors fall through
            // to the off-stage position below, and actors that are not live stay where they are.
            if (actor.IsLifeState(LifeState.Live))
            {
                if (actor.IsActorType(ActorType.Hero) || actor.IsActorType(ActorType.Monster))
                {
                    actor.GetController().ChangeStateImmediately(ActionState.Stand);
                    if (actor.IsAttacker())
                    {
                        // In PVP, video-type summons do not use a slot: they go to (0, -3, 0),
                        // their body is hidden, and live-- cancels the live++ below. Outside PVP
                        // every attacker takes the next slot.
                        if (FightManager.GetInstance(this).FightSceneMgr.GetFightType() ==
                            FightController.FightType.PVP)
                        {
                            if (!actor.IsVideoType(ActorType.Summon))
                            {
                                actor.SetGamePosition(E_ATTACKER_START_POS[live]);
                                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate &&
                                    GlobalValue.IsDebug)
                                {
                                    GlobalValue.DebugError("角色" + actor.ServerID + "初始化位置" + actor.GetPosition());
                                }
                            }
                            else
                            {
                                actor.SetGamePosition(new Vector3(0, -3, 0));
                                actor.GetController().HideBody();
                                live--;
                            }
                        }
                        else
                        {
                            actor.SetGamePosition(E_ATTACKER_START_POS[live]);
                        }
                    }
                    else
                    {
                        // Editor mode uses the PVP layout for defenders.
                        if (FightManager.GetInstance(this).FightSceneMgr.GetFightType() ==
                            FightController.FightType.PVP||
                            GlobalValue.GameMode==GameEnum.GameType.Editor)
                        {
                            if (!actor.IsVideoType(ActorType.Summon))
                            {
                                actor.SetGamePosition(E_DEFENDER_START_POS[live]);
                                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate &&
                                    GlobalValue.IsDebug)
                                {
                                    GlobalValue.DebugError("角色" + actor.ServerID + "初始化位置？" + actor.GetPosition());
                                }
                            }
                            else
                            {
                                actor.SetGamePosition(new Vector3(0, -3, 0));
                                actor.GetController().HideBody();
                                live--;
                            }
                        }
                        else if (GlobalValue.GameMode == GameEnum.GameType.Normal)
                        {
	                        // Normal-mode video summons are skipped with continue, so they get no
	                        // position, no rotation and no slot.
	                        if (actor.IsVideoType(ActorType.Summon))
	                        {
		                        continue;
	                        }
                            // Reached only under the same conditions that loaded data above. Type
                            // 1 reads the next Ad entry and type 0 the next Ap entry; Position[0]
                            // becomes x and Position[1] becomes z. Any other type keeps the zero
                            // vector.
                            int type = (m_actorList[i].GetConfigData() as MonsterConfigData).GetMonsterType();
                            Vector3 pos = Vector3.zero;
                            if (type == 1)
                            {
                                MonsterPositionData data3 = GameDataManager.GetInstance().GetMonsterPosition(data.Ad[data1]);
                                data1++;
                                pos = new Vector3(data3.Position[0], 0, data3.Position[1]);
                            }
                            else if (type == 0)
                            {
                                MonsterPositionData data3 = GameDataManager.GetInstance().GetMonsterPosition(data.Ap[data2]);
                                data2++;
                                pos = new Vector3(data3.Position[0], 0, data3.Position[1]);
                            }
                            // Adds up to 0.25 of random jitter on x and z; for example, (2, 0, 12)
                            // may become (2.1, 0, 11.8).
                            pos = new Vector3(pos.x+UnityEngine.Random.Range(-0.25f,0.25f),0,pos.z+UnityEngine.Random.Range(-0.25f,0.25f));
                            actor.SetGamePosition(pos);
                        }
                        else
                        {
                            // Other modes take the scene's defender position by list index i, not
                            // by live, so skipped actors still use up an index.
                            actor.SetGamePosition(FightManager.GetInstance(this).FightSceneMgr.DefenderPos[i]);
                        }
                    }

                    // Defenders face the attackers by turning 180 degrees around y.
                    actor.SetRotation(!actor.IsAttacker() ? new Vector3(0, 180, 0) : new Vector3(0, 0, 0));
                    live++;
                    continue;
                }
            }
            // Live actors that are neither hero nor monster are parked far off stage at (999, 999,
            // 999).
            if (actor.IsLifeState(LifeState.Live))
            {
                actor.SetGamePosition(new Vector3(999, 999, 999));
            }
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime, bool fightDoing)
    {
        // The indexed loop reads Count on each pass, so an actor added to the list during an
        // update is also updated in the same frame.
        for (int i = 0; i < m_actorList.Count; i++)
        {
            ActorBase actor = m_actorList[i];
            actor.Update(deltaTime, fightDoing);
        }
    }

    public void DeadUpdate(float deltaTime)
    {
        for (int i = 0; i < m_actorList.Count; i++)
        {
            ActorBase actor = m_actorList[i];
            actor.DeadUpdate(deltaTime);
        }
    }

    /// <summary>
    /// 设置黑白屏
    /// </summary>
    /// <param name="pause"></param>
    public void SetPause(bool pause)
    {
        // Sets the black-pause flag on every actor, dead or alive.
        foreach (ActorBase a in m_actorList)
        {
            a.GetController().SetIsBlackPause(pause);
        }
    }

    /// <summary>
    /// On pause, living actors other than the caster get the black pause, and the caster gets the
    /// skill pause even if it is dead; other dead actors are untouched. On resume, only living
    /// actors have both flags cleared, so an actor that died during the pause keeps its flags.
    /// </summary>
    public void SetSkillPause(bool pause, ActorBase skillactor)
    {
        foreach (ActorBase a in m_actorList)
        {
            if (pause)
            {
                if (!a.IsDead() && !a.Equals(skillactor))
                {
                    a.GetController().SetIsBlackPause(pause);
                }
                else if (a.Equals(skillactor))
                {
                    a.GetController().SetIsSkillPause(pause);
                }
            }
            else
            {
                if (!a.IsDead())
                {
                    a.GetController().SetIsBlackPause(pause);
                    a.GetController().SetIsSkillPause(pause);
                }
            }
        }
    }

    private void SetDefaultAuto()
    {
        // compel is passed so that the defender side can be set too.
        SetIsAuto(!m_isAttacker, true);
    }

    public void ResetAnimalWaitTime()
    {
        m_animalCurrentWaitTime = 0f;
    }
}
