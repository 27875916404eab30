/*
 * Replays a server battle report on the client, frame by frame. The singleton registers itself
 * with UpdatorManager when built. InitFight caches the attacking and defending formations and the
 * wall by ServerID and resets playback. StartFight, Pause and Resume toggle IsPlaying, and
 * ClearFight drops the report and the actors. UpdateByTime turns elapsed time into server frames
 * of E_SERVER_FRAME_TIME seconds. PlayFrame then applies the report entry for the current frame in
 * a fixed order: moves, target changes, skill casts, skill results, deaths.
 */
using System.Collections.Generic;
using tutorial;

public class VideoLordManager : IUpdator
{
    public const int E_SERVER_POS_X_TO_CLIENT = 15;
    private const int E_MAX_SEARCH_COUNT = 300;
    /// <summary>
    /// The length of one server frame in seconds; report frame counts are turned into time with it.
    /// </summary>
    private const float E_SERVER_FRAME_TIME = 0.033f;

    private const int E_SERVER_MOVE_REPORT_STATE_MOVE = 0;

    private const int E_SERVER_CHANGE_BUFF_REPORT_TYPE_ADD = 1;

    private const int E_SERVER_CHANGE_BUFF_REPORT_TYPE_REMOVE = 2;

    private const int E_SERVER_SKILL_MOVE_START = 0;
    private const int E_SERVER_SKILL_MOVE_ARRIVE = 1;
    private const int E_SERVER_SKILL_MOVE_BACK = 2;

    private const int E_SERVER_CHANGE_ACTOR_NEW = 1;
    private const int E_SERVER_CHANGE_ACTOR_DEAD = 2;


    private static VideoLordManager m_instance;

    private bool m_isPlaying;
    private float m_playTime;
    private float m_frameTime;
    /// <summary>
    /// Counts server frames played and advances on every tick, while m_realIndex advances only when
    /// a report entry exists for that frame.
    /// </summary>
    private int m_frameIndex;
    /// <summary>
    /// 当前播放的帧数据的索引
    /// </summary>
    private int m_realIndex;
    public bool IsPlaying
    {
        get { return m_isPlaying; }
        set { m_isPlaying = value; }
    }

    public int FrameIndex
    {
        get { return m_frameIndex; }
        set { m_frameIndex = value; }
    }

    private bool m_isReplay;


    /// <summary>
    /// Maps a ServerID to a formation or the wall. Values are typed as object, so each use checks
    /// or casts the type.
    /// </summary>
    private Dictionary<uint, object> m_videoPlayActors = new Dictionary<uint, object>();

    private BattleReportNew m_battleReport;

    private bool m_test = true;
    public VideoLordManager()
    {
        UpdatorManager.GetInstance().AddUpdator(this);
    }
    public static VideoLordManager GetInstance()
    {
        return m_instance ?? (m_instance = new VideoLordManager());
    }

    public void InitFight(BattleReportNew report, List<FormationBase> attackerList, List<FormationBase> defenderList, CityWall wall)
    {
        m_battleReport = report;

        m_realIndex = 0;
        m_frameIndex = 0;
        m_playTime = 0;

        //将参与计算的对象进行缓存
        m_videoPlayActors.Clear();
        // Dictionary.Add throws if two actors share a ServerID, the wall included.
        for (int i = 0; i < attackerList.Count; i++)
        {
            m_videoPlayActors.Add(attackerList[i].ServerID, attackerList[i]);
        }

        for (int i = 0; i < defenderList.Count; i++)
        {
            m_videoPlayActors.Add(defenderList[i].ServerID, defenderList[i]);
        }
        m_videoPlayActors.Add(wall.ServerID, wall);


    }

    public void ClearFight()
    {
        m_isPlaying = false;
        m_videoPlayActors.Clear();
        m_battleReport = null;
    }

    public void StartFight()
    {
        IsPlaying = true;
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    public void Resume()
    {
        IsPlaying = true;
    }

    public void UpdateByTime(float deltaTime)
    {
        if (IsPlaying)
        {
            if (m_battleReport == null || m_battleReport.FrameReportDatas == null)
            {
                m_isPlaying = false;
                return;
            }

            // Playback stops once every report entry has been played.
            if (m_realIndex > m_battleReport.FrameReportDatas.Count - 1)
            {
                IsPlaying = false;
                return;
            }

            m_playTime += deltaTime;

            //当前播放的帧的总时间
            m_frameTime = m_battleReport.FrameReportDatas[m_realIndex].FrameCount * E_SERVER_FRAME_TIME;

            // Several frames can run in one call. Example: with entries at frames 0, 3 and 5 and a
            // deltaTime of 0.1 s, the loop runs three times. Frame 0 plays and m_realIndex becomes
            // 1, frames 1 and 2 have no entry, and about 0.001 s carries over.
            while (m_playTime >= E_SERVER_FRAME_TIME)
            {
                //执行帧
                bool playSuccess = PlayFrame();
                if (playSuccess)
                {
                    m_realIndex++;
                }
                m_playTime -= E_SERVER_FRAME_TIME;
            }
        }
    }

    /// <summary>
    /// 播放动作表现
    /// </summary>
    public bool PlayFrame()
    {

        FrameReportData reportFrameData = null;
        // A linear search for the first entry whose FrameCount equals m_frameIndex.
        for (int i = 0; i < m_battleReport.FrameReportDatas.Count; i++)
        {
            reportFrameData = m_battleReport.FrameReportDatas[i];
            if (reportFrameData.FrameCount == (uint)m_frameIndex)
                break;
            else
                reportFrameData = null;
        }

        //找不到帧数据就直接返回
        if (reportFrameData == null)
        {
            // On an empty frame only the frame counter moves, and returning false keeps
            // m_realIndex where it is.
            m_frameIndex += 1;
            return false;
        }


        float extraTime = m_playTime - m_frameTime;

        object actor = null;

        //移动结束的判断,由move start判断结束就好了
        MoveEndInfo moveEndInfo = null;
        for (int i = 0; i < reportFrameData.FrameMoveEndInfoList.Count; i++)
        {
            moveEndInfo = reportFrameData.FrameMoveEndInfoList[i];
            actor = GetVideoPlayActor(moveEndInfo.PlayerUID);
        }

        MoveStartInfo moveStartInfo = null;
        for (int i = 0; i < reportFrameData.FrameMoveStartInfoList.Count; i++)
        {
            moveStartInfo = reportFrameData.FrameMoveStartInfoList[i];
            actor = GetVideoPlayActor(moveStartInfo.PlayerUID);

            //找到下一个移动结束的帧
            MoveEndInfo moveEndTemp = null;
            float uiFrameIndexEndMove = 0;
            // Looks ahead, starting after m_realIndex, for the first later entry that holds a move
            // end for the same player. A nonzero uiFrameIndexEndMove stops the search once one is
            // found.
            for (int j = m_realIndex + 1; j < m_battleReport.FrameReportDatas.Count; j++)
            {
                if (uiFrameIndexEndMove != 0) break;
                foreach (MoveEndInfo moveEndInfoTemp in m_battleReport.FrameReportDatas[j].FrameMoveEndInfoList)
                {
                    if (moveEndInfoTemp.PlayerUID == moveStartInfo.PlayerUID)
                    {
                        moveEndTemp = moveEndInfoTemp;
                        uiFrameIndexEndMove = m_battleReport.FrameReportDatas[j].FrameCount;
                        break;
                    }
                }
            }


            TransformType transformType = TransformType.Run;

            float speedScale = 0;
            // Example: a start at frame 10 and an end at frame 40 give 30 × 0.033 = 0.99 s. With
            // no matching end, the actor heads for the start coordinates at its base speed
            // instead, and the time is distance over speed.
            float totalTimeToMove = (uiFrameIndexEndMove - reportFrameData.FrameCount) * E_SERVER_FRAME_TIME;
            if (moveEndTemp == null) totalTimeToMove = UnityEngine.Vector3.Distance((actor as VideoFormationBase).GetDirectorPosition(),
                new UnityEngine.Vector3(moveStartInfo.Start_x, 0, moveStartInfo.Start_z)) / (actor as VideoFormationBase).GetData().Speed;

            UnityEngine.Vector3 posCurrent = (actor as VideoFormationBase).GetDirectorPosition();
            UnityEngine.Vector3 posDst = moveEndTemp == null? new UnityEngine.Vector3(moveStartInfo.Start_x, 0, moveStartInfo.Start_z)
                : new UnityEngine.Vector3(moveEndTemp.End_x, 0, moveEndTemp.End_z);
            // Example: 6 units in 0.99 s give about 6.06; with a base speed of 2, the clamp below
            // lowers this to 4.
            speedScale = moveEndTemp == null ? (actor as VideoFormationBase).GetData().Speed
                : UnityEngine.Vector3.Distance(posCurrent, posDst) / totalTimeToMove;
            // speedScale is clamped to twice the base speed.
            speedScale = UnityEngine.Mathf.Clamp(speedScale, 0, (actor as VideoFormationBase).GetData().Speed * 2);

            // MoveType 1 walks back; any other value runs.
            transformType = moveStartInfo.MoveType == 1 ? TransformType.WalkBack : TransformType.Run;
            bool isRun =  transformType == TransformType.Run ;

            (actor as VideoFormationBase).FormationMoveTo(posDst,
                 UnityEngine.Vector3.Distance(posCurrent, posDst),
                 speedScale,isRun);

        }


        //移动目标的改变
        MoveTarChanged moveTarChanged = null;
        for (int i = 0; i < reportFrameData.FrameMoveTarChangedList.Count; i++)
        {
            moveTarChanged = reportFrameData.FrameMoveTarChangedList[i];
            actor = GetVideoPlayActor(moveTarChanged.PlayerUID);
            // Walls retarget through ChangeTarget and formations through SetTarget. The target is
            // looked up by its own ID and is null if it is not a FormationBase.
            if (actor is VideoPartCityWall)
                (actor as VideoPartCityWall).ChangeTarget(GetVideoPlayActor(moveTarChanged.TarPlayerUID) as FormationBase);
            else
                (actor as VideoFormationBase).SetTarget(GetVideoPlayActor(moveTarChanged.TarPlayerUID) as FormationBase);

        }

        //释放技能
        SkillReleaseInfo skillReleaseInfo = null;
        for (int i = 0; i < reportFrameData.SkillReleaseInfoList.Count; i++)
        {
            skillReleaseInfo = reportFrameData.SkillReleaseInfoList[i];
            actor = GetVideoPlayActor(skillReleaseInfo.PlayerUID);

            // Formations also get a flag that is true only when SkillUniqueID is 1.
            if (actor is VideoPartCityWall)
                (actor as VideoPartCityWall).FormationUseSkill((int)skillReleaseInfo.SkillID);
            else
                (actor as VideoFormationBase).FormationUseSkill((int)skillReleaseInfo.SkillID, skillReleaseInfo.SkillUniqueID == 1);
        }

        //技能结果
        SkillResultInfo skillResultInfo = null;
        OneSkillResultInfo oneSkillReslult = null;
        for (int i = 0; i < reportFrameData.SkillResultInfoList.Count; i++)
        {
            skillResultInfo = reportFrameData.SkillResultInfoList[i];
            for (int j = 0; j < skillResultInfo.SkillResults.Count; j++)
            {
                oneSkillReslult = skillResultInfo.SkillResults[j];
                actor = GetVideoPlayActor(oneSkillReslult.AttackedPlayerUID);
                // Formations show the HP change and crits, and a CityWall uses ChangeHPReal. Other
                // actor types are ignored.
                if (actor is VideoFormationBase)
                {
                    (actor as VideoFormationBase).ChangeHp(oneSkillReslult.HpChange, oneSkillReslult.IsCrit);
                    // A negative HpChange means HP was lost, and only that case shows the hit
                    // effect.
                    if (oneSkillReslult.HpChange < 0) //掉血
                        (actor as VideoFormationBase).GetController().EnableAttackedEffect();
                }
                else if (actor is CityWall)
                    (actor as CityWall).ChangeHPReal(oneSkillReslult.HpChange);
            }
        }

        //排除死掉的
        DieInfo dieInfo = null;
        for (int i = 0; i < reportFrameData.DieInfoList.Count; i++)
        {
            dieInfo = reportFrameData.DieInfoList[i];
            actor = GetVideoPlayActor(dieInfo.DiePlayerUID);
            // Unknown IDs are skipped. A CityWall that is already dead is not killed again, and a
            // VideoPartCityWall gets no death handling.
            if (actor != null)
            {
                if (actor is CityWall)
                {
                    if(!(actor as CityWall).isDead())
                        (actor as CityWall).AllTowerDead();
                }else if(actor is VideoPartCityWall)
                {}
                else
                    (actor as VideoFormationBase).Dead();
            }

        }

        m_frameIndex += 1;

        return true;
    }

    /// <summary>
    /// Returns null for an unknown ServerID and logs the ID only when debug is on.
    /// </summary>
    private object GetVideoPlayActor(uint ServerId)
    {
        if (m_videoPlayActors.ContainsKey(ServerId))
            return m_videoPlayActors[ServerId];

        if (GlobalValue.IsDebug)
            GlobalValue.DebugError("没有找到对象:" + ServerId);

        return null;
    }
}
