/*
 * Keeps an area aura around the caster. Each TakeEffect collects live actors of the configured
 * side, gives the add-on buffs once to every actor within m_effectDistance of the caster that is
 * not yet tracked, and then drops a stack of those buffs from tracked actors that died or left the
 * range. m_effectedActors is the state shared by TakeEffect and EndAction. EndAction drops one
 * stack from every actor still tracked and then empties the list.
 */
using System.Collections.Generic;

public class HaloBuff : BuffBase
{
    List<ActorBase> m_effectedActors = new List<ActorBase>();
    SkillEnum.TargetType m_targetType = SkillEnum.TargetType.Enemy;
    float m_effectDistance;
    List<int> m_buffID;
    List<BuffData> m_addonBuff;

    public HaloBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        m_buffID = new List<int>();
        // FunctionParam1 selects Friend, Enemy or Both. It replaces the Enemy default set on the
        // field.
        m_targetType = (SkillEnum.TargetType)m_buffData.FunctionParam1;
        // The four ID slots are kept even when zero. Zero slots are skipped at load time and in
        // EndAction.
        m_buffID.Add(data.FunctionParam2);
        m_buffID.Add(data.FunctionParam3);
        m_buffID.Add(data.FunctionParam4);
        m_buffID.Add(data.FunctionParam5);
        m_effectDistance = data.FunctionParam6;

        m_addonBuff = new List<BuffData>();
        foreach (int id in m_buffID)
        {
            if (id == 0) continue;
            m_addonBuff.Add(GameDataManager.GetInstance().GetBuffDataByID(id));
        }
        m_effectedActors.Clear();
    }

    protected override void TakeEffect()
    {
        base.TakeEffect();

        List<ActorBase> actorlist = new List<ActorBase>();
        if (m_targetType == SkillEnum.TargetType.Friend)
        {
            actorlist.AddRange(Manager.FightSceneMgr.GetSideInfo(m_castActor.IsAttacker()).GetAliveActorList());
        }
        else if (m_targetType == SkillEnum.TargetType.Enemy)
        {
            actorlist.AddRange(Manager.FightSceneMgr.GetSideInfo(!m_castActor.IsAttacker()).GetAliveActorList());
        }
        else if (m_targetType == SkillEnum.TargetType.Both)
        {
            actorlist.AddRange(Manager.FightSceneMgr.GetAll());
        }

        foreach (ActorBase actor in actorlist)
        {
            if (actor.IsDead()) continue;
            // The range test is inclusive. With a radius of 5, an actor exactly 5 away is
            // affected. The Contains check stops an actor that stays in range from receiving the
            // add-ons again on every tick.
            if (actor.GetController().Get3DDistance(m_castActor.GetPosition()) <= m_effectDistance && !m_effectedActors.Contains(actor))
            {
                //应用buff
                for (int i = 0; i < m_addonBuff.Count; i++)
                {
                    // Add-ons are always applied at level 1 with max level 1, whatever this halo's
                    // own skill level is.
                    BuffContainer.BuffAddOnLogic(m_addonBuff[i], m_castActor, actor, null, 1, 1);
                }

                m_effectedActors.Add(actor);
            }
        }

        actorlist.Clear();
        actorlist.AddRange(m_effectedActors);
        foreach (ActorBase actor in actorlist)
        {
            if (actor.IsDead() || actor.GetController().Get3DDistance(m_castActor.GetPosition()) > m_effectDistance)
            {
                //删除buff
                for (int i = 0; i < m_buffID.Count; i++)
                {
                    // If the add-on has already left the actor, GetBuffByID finds nothing and that
                    // ID is skipped.
                    BuffBase buff = actor.GetBuffContainer().GetBuffByID(m_buffID[i]);
                    if (buff != null)
                    {
                        buff.DecreaseCount(1);
                    }
                }

                m_effectedActors.Remove(actor);
            }
        }
    }

    protected override void EndAction()
    {
        base.EndAction();

        foreach (ActorBase actor in m_effectedActors)
        {
            for (int i = 0; i < m_buffID.Count; i++)
            {
                if (m_buffID[i] == 0) continue;
                BuffBase buff = actor.GetBuffContainer().GetBuffByID(m_buffID[i]);
                if (buff != null)
                {
                    buff.DecreaseCount(1);
                }
            }
        }
        m_effectedActors.Clear();
    }
}
