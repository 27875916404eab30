/*
 * Picks the targets of an area skill. At skill start it builds the skill's area once, centring it
 * on the caster or on a selected actor, and stores the area on both the skill and this selector.
 * At onset it hits every actor that FightTargetSelector finds inside that stored area, each as a
 * main target.
 */
using UnityEngine;
using System.Collections.Generic;

public class PosSkillTargetSelector : SkillTargetSelector 
{
	public PosSkillTargetSelector(SkillBase skillBase) : base(skillBase)
	{
	}

	public override bool IsLockTarget()
	{
		return false;
	}

	public override void SelectTargetWhenSkillOnset()
	{
		m_targetActors.Clear();

        // This reads the area that was stored by SelectTargetWhenSkillStart, so start must run
        // before onset.
        List<ActorBase> tempActors = FightTargetSelector.GetAreaTargets(m_skill.GetCastActor(), GetAoeInfo(), GetSkillData());
        foreach (ActorBase actor in tempActors)
		{
            m_targetActors.Add(new ActorSkillTarget(ActorSkillTarget.TargetActorType.Main,actor));
		}
	}

    public override void SelectTargetWhenSkillStart()
    {
        base.SelectTargetWhenSkillStart();

        // The area is built only while the skill has none yet. Later starts keep the area that was
        // first set.
        if (m_skill.GetAOEInfo()==null)
        {
            AOEInfo aoe = m_skill.GetBaseAoeInfo();
            // With AoeCenter set to 1, the area is centred on the caster and sector or square
            // shapes take the caster's rotation.
            if (m_skill.GetSkillData().AoeCenter == 1)
            {
                aoe.center = m_skill.GetCastActor().GetPosition();
                if (aoe is AOESectorInfo)
                    (aoe as AOESectorInfo).rotation = m_skill.GetCastActor().GetRotation();
                else if (aoe is AOESquareInfo)
                    (aoe as AOESquareInfo).rotation = m_skill.GetCastActor().GetRotation();
            }
            else
            {
                // With no actor to sit on, the area keeps its base centre.
                List<ActorBase> centers = FightTargetSelector.GetSelectActors(m_skill.GetCastActor(), m_skill.GetSkillData().TargetType, 3, (int)m_skill.GetSkillCastDistance(), null);
                ActorBase center = centers.Count > 0 ? centers[0] : null;
                if (center != null)
                {
                    aoe.center = center.GetPosition();
                    aoe.rotation = m_skill.GetCastActor().GetRotation();
                }
            }

            m_skill.SetAOEInfo(aoe);
            this.SetAOEInfo(aoe);
            // For OneBig skills the caster also keeps the area in DirectInfo.
            if (m_skill.GetOrder() == SkillEnum.Order.OneBig)
            {
                m_skill.GetCastActor().DirectInfo = aoe;
            }

        }

    }

    
}
