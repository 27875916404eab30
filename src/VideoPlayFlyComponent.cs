/*
 * Launches flight effects for a replayed skill at the targets listed in the skill's recorded
 * result; arrival only destroys the effect.
 */
using UnityEngine;
using System.Collections.Generic;
using tutorial;

/// <summary>
/// 视频飞行特效
/// </summary>
public class VideoPlayFlyComponent : FlyComponent
{

    public VideoPlayFlyComponent(SkillBase skill)
        : base(skill)
    {

    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
    }

    public override void FlyArrived(Effect effect)
    {
        DestoryFlyEffect(effect);
    }

    public override void Onset()
    {
		List<VideoPlayActor> target = new List<VideoPlayActor>();
        // With no recorded result nothing is launched and m_isFlying stays unchanged.
        if ((m_skill as VideoPlaySkill).End == null)
            return;
        for (int i = 0; i < (m_skill as VideoPlaySkill).End.SkillResults.Count; i++)
        {
            // Targets are found by AttackedPlayerUID; entries that resolve to null are skipped
            // below, and a repeated id gets one effect per entry.
            target.Add(FightVideoPlayManager.GetInstance().GetVideoPlayActorByServerID((m_skill as VideoPlaySkill).End.SkillResults[i].AttackedPlayerUID));
        }
        foreach (VideoPlayActor va in target)
        {
            if (va != null)
                FlyEffect(va.GetController().GetActorRenderer().GetHurtPosition(), va);
        }
        m_isFlying = true;
    }

    protected override void FlyEffect(Vector3 target, ActorBase targetActor)
    {
        // The effect is created with the caster's IsRight flag; a null effect returns before being
        // registered.
        Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(GetSkillData().FlyEffect, m_skill.GetCastActor().GetController().IsRight());
        if (effect == null)
        {
            return;
        }
        m_effectTargetTable.Add(effect, targetActor);
        if (effect != null)
        {
            effect.BindSkill(this);
            effect.SetPosition(GetFlyBeginPosition());
            m_flyEffects.Add(effect);
            UpdateFlyRoutine(target, effect);
        }
    }
}
