using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The flying part of a fly skill. At onset it launches one projectile at each target of the skill; the
/// hit on that target is worked out and applied when its projectile arrives, and reported under the cast
/// it came from. A drawn fight flies an Effect (Effect.FlyToPosition calls FlyArrived on arrival); a
/// calculated fight moves an EffectTramsform, which FightSceneManager steps with the actors.
/// </summary>
public class FlyComponent : SkillComponentBase
{
    public enum FlyStyle
    {
        Straight,
        RandomParabola,
        Parabola2,
    }

    /// <summary>
    /// Moves a projectile by hand in a straight line at its speed, and calls back once when it gets there.
    /// </summary>
    public class EffectTramsform
    {
        private Vector3 m_position;
        private Vector3 m_target;
        private float m_speed;
        private bool m_isPause;
        private System.Action m_onArrive;

        public EffectTramsform(Vector3 from, Vector3 target, float speed, System.Action onArrive)
        {
            m_position = from;
            m_target = target;
            m_speed = speed;
            m_onArrive = onArrive;
        }

        public bool IsArrived { get; private set; }

        public void Update(float deltaTime)
        {
            if (m_isPause || IsArrived)
            {
                return;
            }
            float left = Vector3.Distance(m_position, m_target);
            float step = m_speed * deltaTime;
            if (step < left)
            {
                m_position += (m_target - m_position) * (step / left);
                return;
            }
            m_position = m_target;
            IsArrived = true;
            m_onArrive();
        }

        public void PauseMove()
        {
            m_isPause = true;
        }

        public void ResumeMove()
        {
            m_isPause = false;
        }
    }

    protected Dictionary<Effect, ActorBase> m_effectTargetTable = new Dictionary<Effect, ActorBase>();
    protected List<Effect> m_flyEffects = new List<Effect>();
    protected bool m_isFlying;
    private Dictionary<Effect, uint> m_effectCastTable = new Dictionary<Effect, uint>();
    private List<EffectTramsform> m_transforms = new List<EffectTramsform>();
    private float m_flySpeed;

    public FlyComponent(SkillBase skill) : base(skill)
    {
        InitDatas();
    }

    public SkillData GetSkillData()
    {
        return m_skill.GetSkillData();
    }

    /// <summary>
    /// Reads the flight's data for a new cast; projectiles of earlier casts fly on.
    /// </summary>
    public void InitDatas()
    {
        m_flySpeed = GetSkillData().FlySpeed / SkillCalculater.otherCalculateBase;
    }

    public override void Update(float deltaTime)
    {
        for (int i = m_transforms.Count - 1; i >= 0; i--)
        {
            if (m_transforms[i].IsArrived)
            {
                FightManager.GetInstance(m_skill).FightSceneMgr.m_effectTransformList.Remove(m_transforms[i]);
                m_transforms.RemoveAt(i);
            }
        }
        m_isFlying = m_flyEffects.Count > 0 || m_transforms.Count > 0;
    }

    public override void Onset()
    {
        m_skill.CheckBuffs(BuffEnum.AddTime.BeforeBloodTime);
        m_skill.SendUseHurtSkill();
        foreach (ActorSkillTarget target in m_skill.GetTargetSelector().GetActionSkillTargets())
        {
            FlyEffect(GetHurtPosition(target.GetTargetActor()), target.GetTargetActor());
        }
        m_isFlying = true;
    }

    protected virtual void FlyEffect(Vector3 target, ActorBase targetActor)
    {
        uint castID = m_skill.ServerID;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            EffectTramsform flight = new EffectTramsform(GetFlyBeginPosition(), target, m_flySpeed, () => Hit(targetActor, castID));
            m_transforms.Add(flight);
            FightManager.GetInstance(m_skill).FightSceneMgr.m_effectTransformList.Add(flight);
            return;
        }
        Effect effect = FightGameObjectCreator.CreateEffectInFightGroup(GetSkillData().FlyEffect, m_skill.GetCastActor().GetController().IsRight());
        if (effect == null)
        {
            return;
        }
        m_effectTargetTable.Add(effect, targetActor);
        m_effectCastTable.Add(effect, castID);
        effect.BindSkill(this);
        effect.SetPosition(GetFlyBeginPosition());
        m_flyEffects.Add(effect);
        UpdateFlyRoutine(target, effect);
    }

    protected void UpdateFlyRoutine(Vector3 target, Effect effect)
    {
        effect.FlyToPosition(target, m_flySpeed);
    }

    public virtual void FlyArrived(Effect effect)
    {
        ActorBase target;
        uint castID;
        if (m_effectTargetTable.TryGetValue(effect, out target) && m_effectCastTable.TryGetValue(effect, out castID))
        {
            Hit(target, castID);
        }
        DestoryFlyEffect(effect);
    }

    protected void DestoryFlyEffect(Effect effect)
    {
        m_effectTargetTable.Remove(effect);
        m_effectCastTable.Remove(effect);
        m_flyEffects.Remove(effect);
        effect.DestroyByOther();
    }

    /// <summary>
    /// The skill's blood work for the one target the projectile reached.
    /// </summary>
    private void Hit(ActorBase target, uint castID)
    {
        m_skill.ClearSkillResult();
        m_skill.CalculateSkillDamageResult(new ActorSkillTarget(ActorSkillTarget.TargetActorType.Main, target));
        m_skill.SendSkillEvent(true);
        m_skill.ChangeAllResultHP(castID);
        m_skill.SendSkillEvent(false);
        m_skill.CheckBuffs(BuffEnum.AddTime.AfterBloodTime);
    }

    protected Vector3 GetFlyBeginPosition()
    {
        ActorRendererBase renderer = m_skill.GetCastActor().GetController().GetActorRenderer();
        return renderer != null ? renderer.GetFlyEffectBeginPosition() : m_skill.GetCastActor().GetPosition();
    }

    private static Vector3 GetHurtPosition(ActorBase actor)
    {
        ActorRendererBase renderer = actor.GetController().GetActorRenderer();
        return renderer != null ? renderer.GetHurtPosition() : actor.GetPosition();
    }
}
