/*
 * Replays a recorded skill cast: Use stores the recorded result in End before the base cast runs,
 * and the empty target-selection hooks leave targets to that result. Fly components are the replay
 * variant, and IsBreak never breaks the skill, so VideoPlayActor.BreakSkill breaks it explicitly.
 */
using UnityEngine;
using tutorial;

public class VideoPlaySkill : SkillBase
{
    private int m_index;
    private float m_moveTime;
    private tutorial.SkillResultInfo m_end;

    public VideoPlaySkill(FightManager manager, SkillData data, ActorBase cast, SkillEnum.Order order, bool isDirect)
        : base(manager, data, cast, order, isDirect)
    {
        // Only single cast type skills get a SingleController here; other cast types are left to
        // the base constructor.
        if (m_skillData.CastType == (int)SkillEnum.CastType.Single)
        {
            m_controller = new SingleController(this);
        }
    }
    public tutorial.SkillResultInfo End
    {
        get { return m_end; }
        set { m_end = value; }
    }

    public int GetIndex()
    {
        return m_index;
    }
    public override void CheckNeedRealMove()
    {
    }

    protected override void AddFlyComponent()
    {
        m_components.Add(new VideoPlayFlyComponent(this));
    }

    protected override bool IsBreak()
    {
        return false;
    }

    public void SetVideoPlaySkillResult(VideoPlaySkillResult result)
    {
        m_skillResult = result;
    }

    public VideoPlaySkillResult GetVideoPlaySkillResult()
    {
        return m_skillResult as VideoPlaySkillResult;
    }

    public override void Blood()
    {

    }

    /// <summary>
    /// End is stored before base.Use, so components that read End during the cast see this result.
    /// The index is the recorded cast's unique id, which BreakSkill matches.
    /// </summary>
    public void Use(tutorial.SkillResultInfo endinfo)
    {
        m_end = endinfo;
        m_index = endinfo != null ? (int)endinfo.SkillUniqueID : 0;
        base.Use();
    }

    /// <summary>
    /// Calls Onset on every component in list order; the fly component launches its effects there.
    /// </summary>
    public override void OnSet()
    {
        foreach (SkillComponentBase component in m_components)
        {
            component.Onset();
        }
    }

    public override void SelectTargetWhenSkillStart() { }

    public override void SelectTargetWhenSkillMove() { }

    public override void SelectTargetWhenSkillOnset() { }

    public override void BlackEventStart()
    {
        base.BlackEventStart();

        // With no recorded result only the base runs; otherwise each target found by
        // AttackedPlayerUID is reset to its original color.
        if (m_end == null)
            return;
        for (int i = 0; i < m_end.SkillResults.Count; i++)
        {
            VideoPlayActor va = FightVideoPlayManager.GetInstance().GetVideoPlayActorByServerID(m_end.SkillResults[i].AttackedPlayerUID);

            if (va != null)
                va.GetController().GetActorRenderer().ChangeToOriginalColor();
        }
    }
}
