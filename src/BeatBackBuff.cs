/*
 * Knocks the target back when the buff starts. It interrupts the target's current skill and picks
 * a landing point, either along the caster-to-target line or along the target's facing. It clamps
 * that point to the map edge, then moves the target there along a 50-point arc while putting it
 * into the Hurt state.
 */
using UnityEngine;

public class BeatBackBuff : BuffBase
{
    private const int JUDGE_BY_DISTANCE = 1;

    private const int JUDGE_BY_FORWARD = 2;

    private int m_buffJudgeWay;

    private float m_buffDistance;

    private float m_yOffect;

    private float m_backTime;

    public BeatBackBuff(BuffData data, int skillLevel, int skillMaxLevel)
        : base(data, skillLevel, skillMaxLevel)
    {
        m_buffJudgeWay = m_buffData.FunctionParam1;
        m_buffDistance = m_buffData.FunctionParam6;
        m_yOffect = m_buffData.FunctionParam7;
        // FunctionParam8 is divided by SkillCalculater.calculateBase to give the move time passed
        // to MovePathByTime.
        m_backTime = m_buffData.FunctionParam8 * 1f / SkillCalculater.calculateBase;
    }

    protected override void StartAction()
    {
        base.StartAction();

        SkillBase currentSkill = m_targetActor.GetUsingSkill();
        if (currentSkill != null)
        {
            currentSkill.MustBreak(false);
        }

        Vector3 value;

        // Way 1 uses the caster-to-target line and way 2 uses the target's facing.
        if (m_buffJudgeWay == 1)
        {
            bool positiveValue = m_castActor.GetPosition().x - m_targetActor.GetPosition().x < 0;

            value = GetBeatBackPos(positiveValue, m_buffDistance);
        }
        else if (m_buffJudgeWay == 2)
        {
            value = GetBeatBackPosByFoward(m_targetActor.GetController().GetTransform().forward, m_buffDistance);
        }
        else
        {
            // Any other judge way ends here, so the target's skill is broken but the target does
            // not move.
            return;
        }

        BeatBactTarget(value, m_backTime);
    }

    private Vector3 GetYOffectPos(Vector3 startPos, Vector3 endPos)
    {
        return new Vector3(startPos.x + (endPos.x - startPos.x) / 2, startPos.y + m_yOffect, (startPos.z + endPos.z) / 2);
    }

    private Vector3 GetBeatBackPosByFoward(Vector3 forward, float increment)
    {
        // A positive distance moves the target against its facing (backwards), and a negative one
        // moves it forwards, by the absolute distance.
        Vector3 normalize = (increment > 0) ? -forward : forward;
        Vector3 pos = new Vector3(m_targetActor.GetPosition().x + (normalize * Mathf.Abs(increment)).x, m_targetActor.GetPosition().y, m_targetActor.GetPosition().z + (normalize * Mathf.Abs(increment)).z);
        return FightSceneManager.MapEdgeDetect(pos);
    }

    private Vector3 GetBeatBackPos(bool positiveValue, float increment)
    {
        // A positive increment pushes the target away from the caster and a negative one pulls it
        // toward the caster, while y stays at the target's height. For example, a caster at
        // (0,0,0), a target at (3,0,4) and an increment of 2 give (4.2,0,5.6) before edge
        // detection.
        Vector3 normalize = (increment > 0) ? (m_targetActor.GetPosition() - m_castActor.GetPosition()).normalized : (m_castActor.GetPosition() - m_targetActor.GetPosition()).normalized;
        Vector3 pos = new Vector3(m_targetActor.GetPosition().x + (normalize * Mathf.Abs(increment)).x, m_targetActor.GetPosition().y, m_targetActor.GetPosition().z + (normalize * Mathf.Abs(increment)).z);
        return FightSceneManager.MapEdgeDetect(pos);
    }
    private void BeatBactTarget(Vector3 end, float time)
    {
        Vector3[] path = new Vector3[50];
        Vector3 start = m_targetActor.GetPosition();

        for (int i = 0; i < path.Length; ++i)
        {
            Vector3 middle = (start + end) * 0.5f;

            // The arc centre lies below the chord's midpoint by half the distance over
            // tan(m_yOffect°). For a distance of 4 at 45°, the centre is 2 below, the arc spans
            // 90° and it peaks about 0.83 above the chord.
            middle -= new Vector3(0, Vector3.Distance(start, end) / 2 / Mathf.Tan(m_yOffect * Mathf.Deg2Rad), 0);

            Vector3 firstRelativeMiddle = start - middle;
            Vector3 secondRelativeMiddle = end - middle;

            // Samples are taken at i/50, so the last point sits at 49/50 of the arc; the next step
            // then sets only that point's height to 0.
            Vector3 interpolated = Vector3.Slerp(firstRelativeMiddle, secondRelativeMiddle, i * 1.0f / path.Length);
            interpolated += middle;

            path[i] = interpolated;
        }
        path[path.Length - 1] = new Vector3(path[path.Length - 1].x, 0, path[path.Length - 1].z);
        m_targetActor.GetController().ChangeStateImmediately(ActionState.Hurt, true, string.Empty);
        m_targetActor.MovePathByTime(path, time, true, true);
    }

    private void curveMake()
    {
    }
}
