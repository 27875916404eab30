using System;
using UnityEngine;

/// <summary>
/// One soldier, or the hero, of a legion formation on screen: the renderer's controller plus the
/// pawn's skills (the normal one, and the big one of a hero), its life state, and its death and
/// victory poses, each played after its own (negative) delay has run out.
/// </summary>
public class PawnBase : ActorRendererController
{
    public enum PawnState
    {
        Live,
        Dead,
    }

    private FormationController m_formation;
    private PawnSkillBase[] m_skills;
    private PawnState m_state = PawnState.Live;
    private bool m_isDeadShown;

    /// <summary>Counts up from a negative delay after death; the death pose plays at 0.</summary>
    public float m_deadTime;
    /// <summary>The pawn is to strike its victory pose once m_winTime, counting up, reaches 0.</summary>
    public bool m_isWin;
    public float m_winTime;

    public bool IsHero { get; set; }

    /// <summary>
    /// isMelee tells whether the pawn fights hand to hand (not an archer or a siege engine).
    /// </summary>
    public PawnBase(ActorRendererBase renderer, FormationController formation, bool isAttacker, PawnSkillBase.PawnSkillData[] skillDatas, bool isMelee = false, bool isHero = false)
        : base(renderer, isAttacker)
    {
        m_formation = formation;
        IsHero = isHero;
        m_skills = new PawnSkillBase[skillDatas.Length];
        for (int i = 0; i < skillDatas.Length; i++)
        {
            m_skills[i] = new PawnSkillBase(skillDatas[i], this);
        }
    }

    public ActorRendererBase Pawn
    {
        get { return GetActorRenderer(); }
    }

    public Vector3 Postion
    {
        get { return GetPosition(); }
    }

    public FormationController GetFormation()
    {
        return m_formation;
    }

    public PawnState GetState()
    {
        return m_state;
    }

    public void SetState(PawnState state)
    {
        m_state = state;
    }

    public void UpdateByTime(float deltaTime)
    {
        if (IsDestroy)
        {
            return;
        }
        if (m_state == PawnState.Dead)
        {
            m_deadTime += deltaTime;
            if (!m_isDeadShown && m_deadTime >= 0)
            {
                m_isDeadShown = true;
                foreach (PawnSkillBase skill in m_skills)
                {
                    skill.BreakSkillEnd();
                }
                PawnStopMove();
                ChangeStateImmediately(ActionState.Dead);
            }
            return;
        }
        foreach (PawnSkillBase skill in m_skills)
        {
            skill.UpdateByTime(deltaTime);
        }
        if (m_isWin)
        {
            m_winTime += deltaTime;
            if (m_winTime >= 0)
            {
                m_isWin = false;
                ChangeStateImmediately(ActionState.Win);
            }
        }
    }

    /// <summary>
    /// Plays the normal skill on target when it is ready and no skill is playing.
    /// </summary>
    public void UseSkill(PawnBase target = null)
    {
        if (!isPlayingSkill() && m_skills[0].CanPlay())
        {
            m_skills[0].PlaySkill(target);
        }
    }

    /// <summary>
    /// Plays the hero's big skill on target, breaking off whatever it was doing.
    /// </summary>
    public void UseBig(PawnBase target = null)
    {
        if (m_skills.Length > 1 && m_skills[1].CanPlay())
        {
            StopSkill();
            m_skills[1].PlaySkill(target);
        }
    }

    public bool isPlayingSkill()
    {
        return Array.Exists(m_skills, skill => skill.InPlaying());
    }

    public void StopSkill()
    {
        foreach (PawnSkillBase skill in m_skills)
        {
            skill.StopSkill();
        }
    }

    /// <summary>
    /// The action runs once the skill playing now has ended.
    /// </summary>
    public void SetOnEndAction(Action action)
    {
        foreach (PawnSkillBase skill in m_skills)
        {
            skill.SetOnEnd(action);
        }
    }

    public void SetSkillCDRaduce(float t)
    {
        foreach (PawnSkillBase skill in m_skills)
        {
            skill.ResetXReduce(t);
        }
    }

    public override void Destroy()
    {
        foreach (PawnSkillBase skill in m_skills)
        {
            skill.ClearEffect();
        }
        base.Destroy();
    }
}
