/*
 * Manages every buff on one actor and decides which actors a configured buff goes to. Buffs enter
 * only through AddBuff, which applies the avoid, immunity and hit rolls, then either stacks onto a
 * live buff with the same ID or builds a new one through CreateBuff. Each frame Update ticks every
 * buff and ends those that report completion. The static BuffAddOnLogic resolves a buff's
 * TargetType into concrete actors and calls each one's AddBuff, with the holder as the caster.
 * BuffEnd and RemoveAllBuff always call End before taking a buff out of m_buffList.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// Buff容器(类似于ActorBuffContainer)
/// </summary>
public class BuffContainer : InstanceObject
{
    /// <summary>
    /// The owning actor. Each new buff targets it through Start, its BuffAvoid property drives the
    /// avoid roll, and its side is compared with the caster's before the hit roll.
    /// </summary>
    protected ActorBase m_actor;

    /// <summary>
    /// Live buffs in the order they were added. Only AddBuff adds to it, and only BuffEnd and
    /// RemoveAllBuff remove from it.
    /// </summary>
    protected List<BuffBase> m_buffList;

    public BuffContainer(ActorBase actor ,FightManager manager):base(manager)
    {
        m_actor = actor;
        m_buffList = new List<BuffBase>();
    }

    /// <summary>
    /// Ticks each buff once with the frame time and ends any buff whose Update returns true. The
    /// buff is removed in the same pass, so it is not ticked on later frames.
    /// </summary>
    public virtual void Update(float time)
    {
        BuffBase buff = null;
        try
        {
            // Walking from the end lets BuffEnd remove the current entry without shifting the
            // entries that are still to be visited.
            for (int i = m_buffList.Count - 1; i >= 0; --i)
            {
                // If the list has shrunk below i during this pass, the rest of the frame's update
                // is abandoned rather than indexing past the end.
                if (i > m_buffList.Count - 1 || i < 0)
                {
                    return;
                }
                buff = m_buffList[i];

                // A true result means the buff has finished. The continue only skips to the next,
                // lower index.
                if (buff.Update(time))
                {
                    BuffEnd(buff);
                    continue;
                }
            }
        }
        catch (Exception exception)
        {
            // Any exception stops this frame's pass, so buffs at lower indexes are not ticked this
            // frame. It is logged only in debug builds and is otherwise swallowed.
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError (exception.ToString ());
            }
        }
    }
    
    /// <summary>
    /// Returns the internal list itself, not a copy. Adding to it or removing from it bypasses
    /// AddBuff and BuffEnd.
    /// </summary>
    public List<BuffBase> GetBuffList()
    {
        return m_buffList;
    }
    /// <summary>
    /// Buff结束(类似于ActorBuffContainer的EndBuff)
    /// </summary>
    /// <param name="buff"></param>
    public void BuffEnd(BuffBase buff)
    {
        // End runs while the buff is still in the list, so code reached from End can still find it
        // in the container.
        buff.End();
        m_buffList.Remove(buff);
    }

    /// <summary>
    /// Turns one BuffData into buff instances according to its TargetType and returns what each
    /// target's AddBuff gave back. Entries can be null where a target avoided, was immune or was
    /// missed. A null return means the data was null or the target type was rejected. The holder is
    /// always passed as the caster of the new buffs.
    /// </summary>
    public static List<BuffBase> BuffAddOnLogic(BuffData addBuffData, ActorBase caster, ActorBase holder, List<ActorBase> ListenTargetList = null, int level = 1, int skillMaxLevel = 1)
    {
        if (addBuffData == null)
        {
            return null;
        }

        // Target type 1 is refused here and returns null. Callers must choose another target type
        // for buffs that buffs add.
        if (addBuffData.TargetType == (int)BuffEnum.TargetType.SkillTarget)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("Buff:" + addBuffData.ID + ",在Buff挂载Buff的逻辑中使用了<继承技能目标>,请检查TargetType字段");
            }
            return null;
        }

        // Requires a non-empty ListenTargetList. Each listed actor receives the buff once, so an
        // actor listed twice gets two AddBuff calls and may stack.
        if (addBuffData.TargetType == (int)BuffEnum.TargetType.ListenTarget)
        {
            if (ListenTargetList == null || ListenTargetList.Count == 0)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugError("Buff:" + addBuffData + ",在被监听触发时传入了空的监听对象进行挂载Buff");
                }
                return null;
            }
            List<BuffBase> AddedBuff = new List<BuffBase>();
            foreach (ActorBase temp in ListenTargetList)
            {
                AddedBuff.Add(temp.AddBuff(addBuffData, holder, level, skillMaxLevel));
            }
            return AddedBuff;
        }

        // The caster receives the buff, but the holder is still passed as its caster.
        if (addBuffData.TargetType == (int)BuffEnum.TargetType.Caster)
        {
            List<BuffBase> AddedBuff = new List<BuffBase>();
            AddedBuff.Add(caster.AddBuff(addBuffData, holder, level, skillMaxLevel));
            return AddedBuff;
        }

        // The holder adds the buff to itself, so the side check in AddBuff always finds a friendly
        // buff and skips the hit roll.
        if (addBuffData.TargetType == (int)BuffEnum.TargetType.Holder)
        {
            List<BuffBase> AddedBuff = new List<BuffBase>();
            AddedBuff.Add(holder.AddBuff(addBuffData, holder, level, skillMaxLevel));
            return AddedBuff;
        }

        // Picks targets by the stored AI value. Area selection filters actors by TargetChoiceType
        // through a shape. Any other AI value is passed to FightTargetSelector along with
        // TargetAIParam.
        if (addBuffData.TargetType == (int)BuffEnum.TargetType.Selecter)
        {
            List<BuffBase> AddedBuff = new List<BuffBase>();
            // The table stores the AI one below the enum value. For example, a stored 3 becomes 3
            // + 1 = 4, which equals TargetAI.Pos and selects the area path.
            if (addBuffData.TargetAI + 1 == (int)BuffEnum.TargetAI.Pos)
            {
                // The shape comes from TargetAIParam and is placed at the holder's position and
                // rotation. It is built once and then tested against each candidate's current
                // position.
                AOEInfo aoeInfo = GetAoe(addBuffData, holder);
                List<ActorBase> actorList1 = FightTargetSelector.GetActorsByTargetType(holder, addBuffData.TargetChoiceType);
                List<ActorBase> actorList = new List<ActorBase>();
                foreach (ActorBase actorTemp in actorList1)
                {
                    if (aoeInfo.InsideOfMe(actorTemp.GetPosition()))
                    {
                        actorList.Add(actorTemp);
                    }
                }
                foreach (ActorBase actor in actorList)
                {
                    AddedBuff.Add(actor.AddBuff(addBuffData, holder, level, skillMaxLevel));
                }
            }
            else
            {
                List<ActorBase> actorList = FightTargetSelector.GetSelectActors(holder, addBuffData.TargetChoiceType, addBuffData.TargetAI + 1, addBuffData.TargetAIParam, null);
                foreach (ActorBase actor in actorList)
                {
                    AddedBuff.Add(actor.AddBuff(addBuffData, holder, level, skillMaxLevel));
                }
            }
            return AddedBuff;
        }
        // Like Selecter, but first drops every candidate that already carries the buff whose ID is
        // TargetTypeParam.
        if (addBuffData.TargetType == (int)BuffEnum.TargetType.UnBuffedTarget)
        {
            List<BuffBase> AddedBuff = new List<BuffBase>();
            List<ActorBase> actorList1 = FightTargetSelector.GetActorsByTargetType(holder, addBuffData.TargetChoiceType);
            List<ActorBase> actorList2 = new List<ActorBase>();
            for (int i = 0; i < actorList1.Count; i++)
            {
                ActorBase actor = actorList1[i];
                // A candidate passes only when its container has no buff with that ID. The ID
                // checked is TargetTypeParam, not the ID of the buff being added.
                if (actor.GetBuffContainer().GetBuffByID(addBuffData.TargetTypeParam) == null)
                {
                    actorList2.Add(actor);
                }
            }
            if (addBuffData.TargetAI + 1 == (int)BuffEnum.TargetAI.Pos)
            {
                AOEInfo aoeInfo = GetAoe(addBuffData, holder);
                List<ActorBase> actorList = new List<ActorBase>();
                foreach (ActorBase actorTemp in actorList2)
                {
                    if (aoeInfo.InsideOfMe(actorTemp.GetPosition()))
                    {
                        actorList.Add(actorTemp);
                    }
                }
                foreach (ActorBase actor in actorList)
                {
                    AddedBuff.Add(actor.AddBuff(addBuffData, holder, level, skillMaxLevel));
                }
            }
            else
            {
                // This overload takes the filtered candidate list directly instead of a
                // TargetChoiceType.
                List<ActorBase> actorList = FightTargetSelector.GetSelectActors(holder, actorList2, addBuffData.TargetAI + 1, addBuffData.TargetAIParam, null);
                foreach (ActorBase actor in actorList)
                {
                    AddedBuff.Add(actor.AddBuff(addBuffData, holder, level, skillMaxLevel));
                }
            }
            return AddedBuff;
        }

        // Reached only when TargetType matches none of the six handled values.
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugError("Buff:" + addBuffData.ID + ",使用了并不存在的选择方式,怕不是活在梦里?");
        }       
        return null;
    }

    /// <summary>
    /// 添加Buff(类似于ActorBuffContainer的AddBuff)
    /// </summary>
    /// <param name="data"></param>
    /// <param name="castActor"></param>
    /// <returns></returns>
    public virtual BuffBase AddBuff(BuffData addBuffData, ActorBase castActor, int level, int skillMaxLevel)
    {
        //概率buff的免疫计算
        if (addBuffData.BuffType == 2)
        {
            // Only buffs with BuffType 2 get this roll, which uses the target's own BuffAvoid. A
            // true result rejects the buff before any other check.
            if (SkillCalculater.GetTarget(m_actor.GetActorProperty().BuffAvoid, m_actor.GetActorProperty()))
            {
                return null;
            }
        }
        // Each immune buff is asked about the incoming FunctionType. One match is enough to
        // reject.
        if (HasBuff(BuffEnum.FuncType.Immune))
        {
            foreach (BuffBase immuneBuff in GetBuffListByType(BuffEnum.FuncType.Immune))
            {
                if ((immuneBuff as ImmuneBuff).IsImmuned(addBuffData.FunctionType))
                {
                    return null;
                }
            }
        }
        //如果不是友方的Buff就进行正中计算
        if (castActor.IsAttacker() != m_actor.IsAttacker())
        {
            // Only runs when the caster and the target are on different sides. The base
            // Probability is grown by the level through GetLevelUpgrade, then rolled with both
            // actors' properties.
            if (!SkillCalculater.AreHit(SkillCalculater.GetLevelUpgrade(addBuffData.Probability, addBuffData.ProbabilityGrow, level), castActor.GetActorProperty(), m_actor.GetActorProperty()))
            {
                return null;
            }
        }
        //叠加BUFF的逻辑
        foreach (BuffBase buff in m_buffList)
        {
            // A buff with the same ID is never duplicated. The first match is stacked and returned
            // instead, and the caster, level and skillMaxLevel of this call are not applied to it.
            if (buff != null && buff.GetID() == addBuffData.GetID())
            {
                buff.Stack();
                //这部分为了好寻找做的统计
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
                {
                    if (GlobalValue.IsDebug)
                    {
                        GlobalValue.DebugLog(
                            "Frame:"
                            + this.Manager.Handler.FrameCount
                            + ",角色:"
                            + castActor.ServerID
                            + ",对角色:"
                            + (this.m_actor).ServerID
                            + ",叠加了BUFF"
                            + GameDataManager.GetInstance().GetLanguageDescriptionContent(buff.GetBuffData().Name)
                            + ",BuffID为"
                            + buff.GetBuffData().ID);
                    }
                    // Reports the stack under the existing buff's ServerID. No new unique ID is
                    // drawn here.
                    tutorial.BufferReleaseInfo info = new tutorial.BufferReleaseInfo();
                    info.PlayerUID = castActor.ServerID;
                    info.BufferUniqueID = buff.ServerID;
                    info.BufferID = (uint)addBuffData.ID;
                    info.TarPlayerUID = m_actor.ServerID;
                    this.Manager.FightDataSerilizer.AddBufferReleaseInfo(this.Manager.Handler.FrameCount, info);
                }

                // Sent on both the stack path and the new-buff path with the same parameters: buff
                // ID, caster, then target.
                GameEvent gameEvent = new GameEvent();
                gameEvent.SetEventType(20048);
                gameEvent.AddParamData(addBuffData.ID);
                gameEvent.AddParamData(castActor);
                gameEvent.AddParamData(m_actor);
                FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_BUFFENABLED, gameEvent);
                return buff;
            }
        }
        //加入新的BUFF
        BuffBase buffInfo = CreateBuff(addBuffData, level, skillMaxLevel);
        // CreateBuff returns null when FunctionType is not in its switch. Such a buff is not added
        // and null is returned.
        if (buffInfo != null)
        {
            // The buff is added before Start, so during Start the buff can already be found
            // through this container.
            m_buffList.Add(buffInfo);
            buffInfo.Start(castActor, m_actor);
            //这部分也是为了好寻找目标做的记录
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                if (GlobalValue.IsDebug)
                {
                    GlobalValue.DebugLog(
                        "Frame:"
                        + this.Manager.Handler.FrameCount
                        + ",角色:"
                        + castActor.ServerID
                        + ",对角色:"
                        + (this.m_actor).ServerID
                        + ",添加了BUFF"
                        + GameDataManager.GetInstance().GetLanguageDescriptionContent(buffInfo.GetBuffData().Name)
                        + ",BuffID为"
                        + buffInfo.GetBuffData().ID);
                }
                tutorial.BufferReleaseInfo info = new tutorial.BufferReleaseInfo();
                info.PlayerUID = castActor.ServerID;
                // The unique ID comes from a fight-wide counter incremented before use. If the
                // counter was 7, this buff gets 8. The ID is assigned only in OnCalculate report
                // mode, so in other modes the buff's ServerID is not set here.
                info.BufferUniqueID = ++FightManager.GetInstance(this).FightSceneMgr.ServerBUFFCount;
                info.BufferID = (uint)addBuffData.ID;
                info.TarPlayerUID = m_actor.ServerID;
                buffInfo.ServerID = info.BufferUniqueID;
                this.Manager.FightDataSerilizer.AddBufferReleaseInfo(this.Manager.Handler.FrameCount, info);
            }
            GameEvent gameEvent = new GameEvent();
            gameEvent.SetEventType(20048);
            gameEvent.AddParamData(addBuffData.ID);
            gameEvent.AddParamData(castActor);
            gameEvent.AddParamData(m_actor);
            FightManager.GetInstance(this).EventMgr.SendEvent(E_GAME_EVENT.FIGHT_ACTOR_BUFFENABLED, gameEvent);
        }
        else
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugLog("buff id is wrong!");
            }
        }
        return buffInfo;
    }

    //判定是否为眩晕或者是沉默
    public static bool IsStunSilenceBuff(int functionType)
    {
        // True only for the two function types Stun and Silence.
        return functionType == (int)BuffEnum.FuncType.Stun || functionType == (int)BuffEnum.FuncType.Silence;
    }

    public static bool IsDeBuff(int Bufftype)
    {
        // True only when the type equals Bad, which is 2 in BuffEnum.Type.
        return Bufftype == (int)BuffEnum.Type.Bad;
    }

    public static bool IsControlBuff(int functionType)
    {
        // The six function types that this code treats as control: stun, change side, silence,
        // can't move, body change and beat back.
        return functionType == (int)BuffEnum.FuncType.Stun ||
               functionType == (int)BuffEnum.FuncType.ChangeSide ||
               functionType == (int)BuffEnum.FuncType.Silence ||
               functionType == (int)BuffEnum.FuncType.CantMove ||
               functionType == (int)BuffEnum.FuncType.BodyChange ||
               functionType == (int)BuffEnum.FuncType.BeatBack;
    }

    //判定是否拥有特殊功能类型的BUFF
    public bool HasBuff(BuffEnum.FuncType buffFucType)
    {
        // Stops at the first buff that reports the function type. An empty list gives false.
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (m_buffList[i].IsFunctionType(buffFucType) == true)
            {
                return true;
            }
        }
        return false;
    }
    
    //得到BUFF列表
    public List<BuffBase> GetBuffListByType(BuffEnum.FuncType buffFucType)
    {
        // Always returns a new list, which is empty when nothing matches. Removing from it does
        // not change the container.
        List<BuffBase> buffList = new List<BuffBase>();
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (m_buffList[i].IsFunctionType(buffFucType) == true)
            {
                buffList.Add(m_buffList[i]);
            }
        }
        return buffList;
    }

    public bool HasBuffGroup(int groupID)
    {
        // Builds the full matching list just to test whether it is non-empty.
        List<BuffBase> bufflist = GetBuffListByGroupID(groupID);
        return bufflist.Count > 0;
    }

    public List<BuffBase> GetBuffListByGroupID(int groupID)
    {
        List<BuffBase> buffList = new List<BuffBase>();
        foreach (BuffBase buffBase in m_buffList)
        {
            if (buffBase.GetBuffGroup() == groupID)
            {
                buffList.Add(buffBase);
            }
        }
        return buffList;
    }

    public BuffBase GetBuffByID(int buffID)
    {
        // Returns the first buff in add order with that ID, or null. AddBuff stacks instead of
        // duplicating, so at most one live buff normally has a given ID.
        BuffBase buffTemp = null;
        foreach (BuffBase buffBase in m_buffList)
        {
            if (buffBase.GetID() == buffID)
            {
                buffTemp = buffBase;
                break;
            }
        }

        return buffTemp;
    }

    public void RemoveAllBuff(bool isSmallFightEnd)
    {
        BuffBase buffBase = null;
        // Iterates backward so removals do not skip entries, and calls End before each removal, as
        // BuffEnd does.
        for (int i = m_buffList.Count - 1; i >= 0; --i)
        {
            buffBase = m_buffList[i];
            // With false, every buff ends. With true, buffs whose IsSave() is true are kept.
            if (isSmallFightEnd == false || (isSmallFightEnd == true && buffBase.IsSave() == false))
            {
                buffBase.End();
                m_buffList.Remove(buffBase);
            }
        }
    }

    /// <summary>
    /// Maps the data's FunctionType to a buff subclass. Null data or an unlisted type gives null.
    /// Only a created buff gets the manager, and also a listener unless needListener is false.
    /// </summary>
    public BuffBase CreateBuff(BuffData data, int level, int skillMaxLevel, bool needListener = true)
    {
        BuffBase buffBase = null;
        if (data != null)
        {
            BuffEnum.FuncType funcType = (BuffEnum.FuncType)data.FunctionType;
            switch (funcType)
            {
                case BuffEnum.FuncType.Clone:
                    buffBase = new CloneBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Hide:
                    buffBase = new HideBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CheckSelf:
                    buffBase = new CheckSelfBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Sand:
                    buffBase = new SandBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Parry:
                    buffBase = new ParryBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.BodyChange:
                    buffBase = new BodyChangeBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CheckBuffGroup:
                    buffBase = new CheckBuffGroupBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Relive:
                    buffBase = new ReliveBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Morph:
                    buffBase = new MorphBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Purge:
                    buffBase = new PurgeBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.BuffToBuff:
                    buffBase = new BuffToBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.StackToBuff:
                    buffBase = new StackToBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CheckCarryBuffToBuff:
                    buffBase = new CheckCarryBuffToBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CheckCharacterOnFightBuff:
                    buffBase = new CheckCharacterOnFightBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.RandomEffect:
                    buffBase = new RandomEffectBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CountToCount:
                    buffBase = new CountToCountBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Summon:
                    // Summon is the only buff built with extra input from the owner, namely its
                    // DirectInfo.
                    buffBase = new SummonBuff(data, level, skillMaxLevel, m_actor.DirectInfo);
                    break;
                case BuffEnum.FuncType.ChangeSide:
                    buffBase = new ChangeSideBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.BeatBack:
                    buffBase = new BeatBackBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Immune:
                    buffBase = new ImmuneBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.HeroNeverDie:
                    buffBase = new HeroNeverDieBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CantMove:
                    buffBase = new CantMoveBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.God:
                    buffBase = new GodBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Stun:
                    buffBase = new StunBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Silence:
                    buffBase = new SilenceBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.ChangeBlood:
                    // Health and anger share one class. The last argument is true for health
                    // (ChangeBlood) and false for anger (ChangeAnger).
                    buffBase = new ChangeHPOrMPBuff(data, level, skillMaxLevel, true);
                    break;
                case BuffEnum.FuncType.ChangeAnger:
                    buffBase = new ChangeHPOrMPBuff(data, level, skillMaxLevel, false);
                    break;
                case BuffEnum.FuncType.Property:
                    buffBase = new PropertyBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.CDControll:
                    buffBase = new CDBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Shield:
                    buffBase = new ShieldBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Halo:
                    buffBase = new HaloBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.Aoe:
                    buffBase = new AoeBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.YinYang:
                    buffBase = new YinYangBuff(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.InstantlyKill:
                    buffBase = new InstantlyKill(data, level, skillMaxLevel);
                    break;
                case BuffEnum.FuncType.None:
                    buffBase = new BuffBase(data, level, skillMaxLevel);
                    break;
                default:
                    break;
            }

            if (buffBase == null)
            {
                return null;
            }
            
            // Set before the listener is attached and before AddBuff calls Start.
            buffBase.SetManager(this.Manager);

            if (needListener == true)
            {
                // The listener type comes from the data's MonitorType. CreateBuffListener never
                // returns null.
                buffBase.SetBuffListener(BuffContainer.CreateBuffListener((BuffEnum.BuffListenerType)data.MonitorType));
            }
        }

        return buffBase;
    }
    
    /// <summary>
    /// Maps a listener type to its class. Any type not listed, including values outside the enum,
    /// gets a BLNone instance, so the result is never null.
    /// </summary>
    public static BuffListener CreateBuffListener(BuffEnum.BuffListenerType buffListenerType)
	{
		BuffListener buffListener = null;
		switch (buffListenerType)
		{
		case BuffEnum.BuffListenerType.SkillAttack:
			buffListener = new BLSkillAttack();
			break;
		case BuffEnum.BuffListenerType.SkillHurt:
			buffListener = new BLSkillHurt();
			break;
		case BuffEnum.BuffListenerType.SkillAttackCrit:
			buffListener = new BLSkillAttackCrit();
			break;
		case BuffEnum.BuffListenerType.SkillHurtCrit:
			buffListener = new BLSkillHurtCrit();
			break;
		case BuffEnum.BuffListenerType.HurtCount:
			buffListener = new BLHurtCount();
			break;
		case BuffEnum.BuffListenerType.AttackCount:
			buffListener = new BLAttackCount();
			break;
		case BuffEnum.BuffListenerType.NormalSkillAttack:
			// NormalSkillAttack maps to the specific-skill listener, and SkillAttackCount maps to
			// the specific-skill counting listener.
			buffListener = new BLSpecificSkillAttack();
			break;
		case BuffEnum.BuffListenerType.Miss:
			buffListener = new BLSkillMiss();
			break;
		case BuffEnum.BuffListenerType.SkillAttackCount:
			buffListener = new BLSpecificSkillAttackCount();
			break;
		case BuffEnum.BuffListenerType.ActorDead:
			buffListener = new BLActorDead();
			break;
		case BuffEnum.BuffListenerType.ActorBeControlled:
			buffListener = new BLActorBeControlled();
			break;
		case BuffEnum.BuffListenerType.GuideSkillBreakAfterEffect:
			buffListener = new BLGuideSkillBreakAfterEffect();
			break;
		case BuffEnum.BuffListenerType.BuffEnabled:
			buffListener = new BLBuffEnabled();
			break;
		case BuffEnum.BuffListenerType.PropertyValueChanged:
			buffListener = new BLPropertyChange();
             break;
        case BuffEnum.BuffListenerType.EffectCount:
            buffListener = new BLEffectCount();
            break;
        default:
			buffListener = new BLNone();
			break;
		}

		return buffListener;
	}

	/// <summary>
	/// TargetAIParam selects the shape: 1 rectangle, 2 circle, 3 sector, and null for anything
	/// else. AoeParam is read by position, so its length must cover the indexes the chosen shape
	/// uses.
	/// </summary>
	private static AOEInfo GetAoe(BuffData buffdata, ActorBase actor)
	{
		//圆
		if (buffdata.TargetAIParam == 2)
		{
			AOECircleInfo aoeInfo = new AOECircleInfo();
			// Circle: AoeParam[0] is the radius, [1] and [2] are the offset's x and y, and [3] is
			// the rotation offset.
			aoeInfo.radius = buffdata.AoeParam[0];
			aoeInfo.centerOffset = new UnityEngine.Vector3(buffdata.AoeParam[1], buffdata.AoeParam[2]);
			aoeInfo.rotationOffset = buffdata.AoeParam[3];

			aoeInfo.center = actor.GetPosition();
			aoeInfo.rotation = actor.GetRotation();
			return aoeInfo;
		}
		//扇形
		if (buffdata.TargetAIParam == 3)
		{
			// Sector: the same layout as the circle, with the angle inserted at [1], which moves
			// the offset to [2] and [3] and the rotation to [4].
			AOESectorInfo aoeInfo = new AOESectorInfo();
			aoeInfo.radius = buffdata.AoeParam[0];
			aoeInfo.angle = buffdata.AoeParam[1];
			aoeInfo.centerOffset = new UnityEngine.Vector3(buffdata.AoeParam[2], buffdata.AoeParam[3]);
			aoeInfo.rotationOffset = buffdata.AoeParam[4];

			aoeInfo.center = actor.GetPosition();
			aoeInfo.rotation = actor.GetRotation();
			return aoeInfo;
		}

		//长方形
		if (buffdata.TargetAIParam == 1)
		{
			AOESquareInfo aoeInfo = new AOESquareInfo();
			// Rectangle: [0] and [1] are length and width. The offset uses [2] as x and [3] as z,
			// with y at 0, unlike the circle and sector, which fill x and y. The rotation offset
			// is [4].
			aoeInfo.Length_Width = new UnityEngine.Vector2(buffdata.AoeParam[0], buffdata.AoeParam[1]);
			aoeInfo.CenterOffset = new UnityEngine.Vector3(buffdata.AoeParam[2], 0, buffdata.AoeParam[3]);
			aoeInfo.rotationOffset = buffdata.AoeParam[4];

			aoeInfo.center = actor.GetPosition();
			aoeInfo.rotation = actor.GetRotation();
			return aoeInfo;
		}
		return null;
	}
}
