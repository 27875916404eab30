/*
 * Replays a recorded battle by stepping through server frame reports at a fixed 0.033 s per frame
 * and applying each frame's events to the matching VideoPlayActor objects. VideoReportInit stores
 * the report and indexes the actors by ServerID. StartVideo turns playback on, and each
 * UpdateByTime call then advances time, fires queued hit effects and runs PlayFrame once per whole
 * server frame. PlayFrame applies one frame's summons, movement, target changes, skills, HP and MP
 * changes, buffs and deaths in a fixed order, looking ahead in the report to find when a move ends
 * and which results belong to a cast. Hit effects pass through a coroutine into m_effectDelay and
 * are fired later by UpdateByTime while playback is on.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//看战斗录像管理类
public class FightVideoPlayManager : IUpdator
{
    public const int E_SERVER_POS_X_TO_CLIENT = 15;	//战斗视频服务器坐标转换客户端坐标需要除以该值
    /// <summary>
    /// At 0.033 s per server frame, 300 frames is a look-ahead window of about 9.9 s after the
    /// casting frame.
    /// </summary>
    private const int E_MAX_SEARCH_COUNT = 300;	    //技能多目标查询时，最大查询帧数

    /// <summary>
    /// Both the playback step and the conversion of frame gaps to seconds use this value, so a move
    /// from frame 10 to frame 40 lasts 30 × 0.033 = 0.99 s.
    /// </summary>
    private const float E_SERVER_FRAME_TIME = 0.033f;	//战斗逻辑服务器帧间隔时间
    private const int E_SERVER_MOVE_REPORT_STATE_MOVE = 0;	//服务器逆向移动战报移动状态
    private const int E_SERVER_CHANGE_BUFF_REPORT_TYPE_ADD = 1;	//服务器变化Buff战报为添加
    private const int E_SERVER_CHANGE_BUFF_REPORT_TYPE_REMOVE = 2;	//服务器变化Buff战报为移除
    private const int E_SERVER_SKILL_MOVE_START = 0;	//服务器位移技能技能开始
    private const int E_SERVER_SKILL_MOVE_ARRIVE = 1;	//服务器位移技能技能到达
    private const int E_SERVER_SKILL_MOVE_BACK = 2;	//服务器位移技能技能返回
    private const int E_SERVER_CHANGE_ACTOR_NEW = 1;	//从服务器换人战报增加
    private const int E_SERVER_CHANGE_ACTOR_DEAD = 2;	//从服务器换人战报死亡

    /// <summary>
    /// The single shared instance, created on the first GetInstance call; the private constructor
    /// leaves no other way to make one.
    /// </summary>
    private static FightVideoPlayManager m_instance = null;

    /// <summary>
    /// Set by StartVideo and cleared by Clear, by EndVideo, or when UpdateByTime runs out of
    /// reports; UpdateByTime does nothing while it is false.
    /// </summary>
    private bool m_isPlaying = false;
    /// <summary>
    /// Elapsed time not yet consumed by whole server frames; the remainder carries into the next
    /// UpdateByTime call.
    /// </summary>
    private float m_playTime = 0.0f;
    private float m_frameTime = 0.0f;
    /// <summary>
    /// Server frame number that the next PlayFrame call looks for; it rises by one on every call,
    /// whether or not a report exists for that frame.
    /// </summary>
    private int m_frameIndex = 0;
    /// <summary>
    /// Counts frames that had a report. The look-ahead loops in PlayFrame start at m_realIndex + 1,
    /// treating it as the position of the current report, which holds when FrameReportDatas is
    /// ordered by FrameCount with at most one entry per frame.
    /// </summary>
    private int m_realIndex = 0;
    private bool m_isReplay = false;
    private tutorial.BattleReportNew m_battleReport = null;
    /// <summary>
    /// Holds only actors that are VideoPlayActor, keyed by ServerID; report entries whose ID is not
    /// here are skipped.
    /// </summary>
    private Dictionary<uint, VideoPlayActor> m_videoPlayActors = new Dictionary<uint, VideoPlayActor>();
    private bool m_test = true;
    /// <summary>
    /// Hit effects waiting out their delay; UpdateByTime ages and fires them, and Clear discards
    /// them.
    /// </summary>
    protected List<EffectDelay> m_effectDelay = new List<EffectDelay>();

    private FightVideoPlayManager()
    {

    }

    public static FightVideoPlayManager GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = new FightVideoPlayManager();
        }
        return m_instance;
    }

    //帧更新
    public void UpdateByTime(float time)
    {
        if (m_isPlaying == true)
        {
            // Delays advance only while playing. When an entry fires it is removed and i is
            // stepped back, so the element that slid into its slot is not skipped.
            for (int i = 0; i < m_effectDelay.Count; i++)
            {
                EffectDelay e = m_effectDelay[i];
                e.m_time += time;
                if (e.m_time >= e.m_delayTime)
                {
                    if (e.m_action != null)
                    {
                        e.m_action();
                    }
                    m_effectDelay.Remove(e);
                    i--;
                }
            }
            // Once every report has been played, playback stops on the next update.
            if (m_realIndex > m_battleReport.FrameReportDatas.Count - 1)
            {
                m_isPlaying = false;
                return;
            }
            m_playTime += time;
            m_frameTime = m_battleReport.FrameReportDatas[m_realIndex].FrameCount * E_SERVER_FRAME_TIME;
            // Runs one PlayFrame per whole 0.033 s of accumulated time, so a long update catches
            // up several frames; for example 0.1 s gives three frames and leaves 0.001 s for the
            // next call.
            while (m_playTime >= E_SERVER_FRAME_TIME)
            {
                bool play = PlayFrame();
                // m_realIndex moves only on frames that had a report, which keeps it aligned with
                // the report list.
                if (play == true)
                {
                    m_realIndex += 1;
                }
                m_playTime -= E_SERVER_FRAME_TIME;
            }
        }
    }

    //战斗录像初始化,传入战斗录像后就可以开始解析战报
    public void VideoReportInit(tutorial.BattleReportNew bp, List<ActorBase> attacker, List<ActorBase> defenders, bool isReplay = false)
    {
        // Clear resets the frame counters, the actor map and pending effects before the new report
        // is stored.
        Clear();
        foreach (var actor in attacker)
        {
            if (actor is VideoPlayActor)
            {
                // Dictionary.Add throws if two actors share a ServerID, including one attacker and
                // one defender with the same ID.
                m_videoPlayActors.Add(actor.ServerID, actor as VideoPlayActor);
            }
        }
        foreach (var actor in defenders)
        {
            if (actor is VideoPlayActor)
            {
                m_videoPlayActors.Add(actor.ServerID, actor as VideoPlayActor);
            }
        }
        m_isReplay = isReplay;
        // The report is only stored here. StartVideo must come afterwards, never first, since
        // UpdateByTime reads m_battleReport as soon as playing is on.
        m_battleReport = bp;
    }

    // only can set when VideoReportInit
    public bool IsReplay()
    {
        return m_isReplay;
    }

    //清理数据
    public void Clear()
    {
        // m_battleReport and m_isReplay are not reset here; only VideoReportInit replaces them.
        m_isPlaying = false;
        m_playTime = 0.0f;
        m_frameIndex = 0;
        m_realIndex = 0;
        m_videoPlayActors.Clear();
        m_effectDelay.Clear();
    }

    //开始播放战斗录像
    public void StartVideo()
    {
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugLog("StartVideo");
        }
        // Only sets the flag and leaves the counters alone, so calling it after EndVideo resumes
        // from the current frame.
        m_isPlaying = true;
    }

    //播放帧战报
    private bool PlayFrame()
    {
        //查找当前帧是否有战报数据
        tutorial.FrameReportData frameData = null;
        // Scans the whole report list on every step; if several entries share the frame number,
        // the last one wins.
        foreach (var data in m_battleReport.FrameReportDatas)
        {
            if (data.FrameCount == m_frameIndex)
            {
                frameData = data;
            }
        }
        //如果没有战报则继续等待判断下一帧
        if (frameData == null)
        {
            // With no report for this frame, only the frame counter moves on, and false tells
            // UpdateByTime not to advance m_realIndex.
            m_frameIndex += 1;
            return false;
        }
        float offset = m_playTime - m_frameTime;
        VideoPlayActor actor = null;
        // Summoned actors are placed at the report's x/z position on the ground plane and made
        // visible.
        foreach (var summonData in frameData.SummonObjApearList)
        {
            actor = GetVideoPlayActorByServerID(summonData.PlayerUID);
            if (actor == null)
            {
                continue;
            }
            actor.SetGamePosition(new Vector3((float)summonData.Apear_x, 0.0f, (float)summonData.Apear_z));
            actor.GetController().ShowBody();
        }

        // Move ends are handled before move starts, so an actor that stops and starts again in the
        // same frame is left on the new Move rather than a Stand.
        foreach (var movedata in frameData.FrameMoveEndInfoList)
        {
            actor = GetVideoPlayActorByServerID(movedata.PlayerUID);
            if (actor == null)
            {
                continue;
            }
            actor.Stand();
        }

        foreach (var movedata in frameData.FrameMoveStartInfoList)
        {
            actor = GetVideoPlayActorByServerID(movedata.PlayerUID);
            if (actor == null)
            {
                continue;
            }
            tutorial.MoveEndInfo endInfo = null;
            float frameCount = 0;
            // Looks ahead for the first later report that holds a move end for the same player;
            // frameCount stays 0 until one is found and then breaks the outer loop.
            for (int i = m_realIndex + 1; i < m_battleReport.FrameReportDatas.Count; i++)
            {
                if (frameCount != 0)
                {
                    break;
                }
                foreach (var move in m_battleReport.FrameReportDatas[i].FrameMoveEndInfoList)
                {
                    if (move.PlayerUID == movedata.PlayerUID)
                    {
                        endInfo = move;
                        frameCount = m_battleReport.FrameReportDatas[i].FrameCount;
                        break;
                    }
                }
            }
            float finalOffset = 0;
            float totalTime = (frameCount - frameData.FrameCount) * E_SERVER_FRAME_TIME;
            // Without a matching end the actor gets no Move call and stays where it is.
            if (null == endInfo)
            {
                continue;
            }
            Vector3 startPos = new Vector3(movedata.Start_x, 0.0f, movedata.Start_z);
            Vector3 endPos = new Vector3(endInfo.End_x, 0.0f, endInfo.End_z);
            finalOffset = Vector3.Distance(startPos, endPos) / totalTime;
            actor.Move(endPos, (float)totalTime, movedata.MoveType == 1);
        }
        foreach (var movedata in frameData.FrameMoveTarChangedList)
        {
            actor = GetVideoPlayActorByServerID(movedata.PlayerUID);
            if (actor == null)
            {
                continue;
            }
            // The new target is null when its ID is not among the known actors; the call is still
            // made.
            actor.ChangeCurTarget(GetVideoPlayActorByServerID(movedata.TarPlayerUID));
        }
        {
            long addTime = 0;
            //硬播放施放技能
            foreach (var releaseInfo in frameData.SkillReleaseInfoList)
            {
                actor = GetVideoPlayActorByServerID(releaseInfo.PlayerUID);
                if (actor == null)
                {
                    continue;
                }
                SkillData curSkillData = GameDataManager.GetInstance().GetSkillDataByID((int)releaseInfo.SkillID);
                List<tutorial.SkillResultInfo> skillResult = new List<tutorial.SkillResultInfo>();
                // Collects results for this cast from later reports by SkillUniqueID. A
                // single-target skill stops at the first match, and any skill stops once a report
                // lies more than E_MAX_SEARCH_COUNT frames after the cast frame.
                for (int i = m_realIndex + 1; i < m_battleReport.FrameReportDatas.Count; i++)
                {
                    if ((!IsMultiTargetSkill(curSkillData) && skillResult.Count > 0) || m_battleReport.FrameReportDatas[i].FrameCount - frameData.FrameCount > E_MAX_SEARCH_COUNT)
                    {
                        break;
                    }
                    foreach (var skill in m_battleReport.FrameReportDatas[i].SkillResultInfoList)
                    {
                        if (skill.SkillUniqueID == releaseInfo.SkillUniqueID)
                        {
                            skillResult.Add(skill);
                            if (!IsMultiTargetSkill(curSkillData))
                            {//如果不是多目标技能
                                break;
                            }
                        }
                    }
                }
                tutorial.SkillResultInfo singleSkillResult = null;
                // When no result is found, UseSkill receives null.
                if (skillResult.Count > 0)
                {
                    if (!IsMultiTargetSkill(curSkillData))
                    {
                        singleSkillResult = skillResult[0];
                    }
                    else
                    { //如果是多目标技能则把找到的技能结果整合到一起
                        // Multi-target results from several frames are merged into one new
                        // SkillResultInfo whose SkillResults list is their concatenation in frame
                        // order, with IDs taken from the first match.
                        singleSkillResult = new tutorial.SkillResultInfo();
                        singleSkillResult.PlayerUID = skillResult[0].PlayerUID;
                        singleSkillResult.SkillID = skillResult[0].SkillID;
                        singleSkillResult.SkillUniqueID = skillResult[0].SkillUniqueID;
                        foreach (var skill in skillResult)
                        {
                            singleSkillResult.SkillResults.AddRange(skill.SkillResults);
                        }
                    }
                }
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                actor.UseSkill((int)releaseInfo.SkillID, singleSkillResult);
                stopWatch.Stop();
                addTime += stopWatch.ElapsedMilliseconds;
            }

            // Results listed in this frame apply their HP changes now, separately from the
            // look-ahead results handed to UseSkill when the skill was cast.
            foreach (var skillResult in frameData.SkillResultInfoList)
            {
                actor = GetVideoPlayActorByServerID(skillResult.PlayerUID);
                if (actor == null)
                {
                    continue;
                }
                SkillData curSkillData = GameDataManager.GetInstance().GetSkillDataByID((int)skillResult.SkillID);
                foreach (var result in skillResult.SkillResults)
                {
                    VideoPlayActor attackedActor = GetVideoPlayActorByServerID(result.AttackedPlayerUID);
                    if (attackedActor == null)
                    {
                        continue;
                    }
                    // A zero change gets no hurt reaction, text, HP change or hit effect.
                    if (result.HpChange == 0)
                    {
                        continue;
                    }
                    attackedActor.Hurt();
                    // Negative HpChange is damage and positive is healing; the number shown is the
                    // magnitude. For example, -120 with IsCrit shows 120 as CritHurt and lowers
                    // HP by 120.
                    FightHUDText.Type hudType = (result.HpChange <= 0) ? (result.IsCrit ? FightHUDText.Type.CritHurt : FightHUDText.Type.NormalHurt) :
                        (result.IsCrit ? FightHUDText.Type.CritHeal : FightHUDText.Type.NormalHeal);
                    attackedActor.AddHUDText(Mathf.Abs(result.HpChange), hudType);
                    attackedActor.ChangeHP(result.HpChange);

                    // The coroutine waits one frame before queuing, so hit effects start a frame
                    // later and then wait their own delay in m_effectDelay.
                    MyTimeTool.GetInstance().StartCoroutine(CreateHitEffect(curSkillData, attackedActor, actor));
                }
            }

            //怒气变化
            foreach (var angryinfo in frameData.AngryInfoList)
            {
                actor = GetVideoPlayActorByServerID(angryinfo.TarPlayerUID);
                if (actor == null)
                {
                    continue;
                }
                actor.ChangeMP(angryinfo.AngryChangeValue, false);
            }

            //buff施放
            foreach (var buffInfo in frameData.BufferReleaseInfoList)
            {
                VideoPlayActor attacker = GetVideoPlayActorByServerID(buffInfo.PlayerUID);
                if (attacker == null)
                {
                    continue;
                }
                VideoPlayActor buffOwner = GetVideoPlayActorByServerID(buffInfo.TarPlayerUID);
                if (buffOwner == null)
                {
                    continue;
                }

                // A buff is added only when both the caster and the target are known actors.
                buffOwner.AddBuff((int)buffInfo.BufferID, attacker, 1, 1);
            }

            //buff生效
            foreach (var buffInfo in frameData.SingleBuffResult)
            {
                actor = GetVideoPlayActorByServerID(buffInfo.BufferedPlayerUID);
                if (actor == null)
                {
                    continue;
                }

                // Entries whose BufferID has no BuffData are skipped for every buff type, though
                // only the injury case reads it.
                BuffData buffData = GameDataManager.GetInstance().GetBuffDataByID(buffInfo.BufferID);
                if (null == buffData)
                {
                    continue;
                }
                //根据不同的Buff结果操作不同的操作
                switch (buffInfo.BufferType)
                {
                    case E_Buff_Type.E_BUFFER_TYPE_INJURY:
                        actor.ChangeHP(buffInfo.BufferValue);
                        // The HP change is applied even when it is zero; only the text is left out
                        // then.
                        if (buffInfo.BufferValue != 0)
                        {
                            // DamageNumType selects a text type counted onward from Dot.
                            actor.AddHUDText(buffInfo.BufferValue, buffInfo.BufferValue <= 0 ? FightHUDText.Type.Dot + buffData.DamageNumType : FightHUDText.Type.NormalHeal);
                        }
                        break;
                    case E_Buff_Type.E_BUFFER_TYPE_MP:
                        actor.ChangeMP(buffInfo.BufferValue, false);
                        break;
                    case E_Buff_Type.E_BUFFER_TYPE_SHIELD:
                        // SHIELD raises both the current and the maximum shield by the value and
                        // then redraws the bar from the shield percentage; SHIELD_CHANGE below
                        // moves only the current value.
                        actor.GetActorProperty().ChangeAttribute(Property.AttributeType.ShieldValue, buffInfo.BufferValue);
                        actor.GetActorProperty().ChangeAttribute(Property.AttributeType.ShieldValueMax, buffInfo.BufferValue);
                        actor.GetController().SetBloodBarCurrent(actor.GetActorProperty().GetCurrentShieldPercent(), false);
                        break;
                    case E_Buff_Type.E_BUFFER_TYPE_SHIELD_CHANGE:
                        actor.GetActorProperty().ChangeAttribute(Property.AttributeType.ShieldValue, buffInfo.BufferValue);
                        actor.GetController().SetBloodBarCurrent(actor.GetActorProperty().GetCurrentShieldPercent(), false);
                        if (buffInfo.BufferValue != 0)
                        {
                            // Shield hits show their magnitude, so a value of -50 shows 50 as
                            // DamageToShield.
                            actor.AddHUDText(Mathf.Abs(buffInfo.BufferValue), FightHUDText.Type.DamageToShield);
                        }
                        break;
                    default:
                        break;
                }
            }

            //删除buff
            foreach (var buffInfo in frameData.BufferResultInfoList)
            {
                actor = GetVideoPlayActorByServerID(buffInfo.PlayerUID);
                if (actor == null)
                {
                    continue;
                }
                // The buff is looked up by BufferID on this actor only; an ID with no live buff is
                // ignored.
                BuffBase buffBase = actor.GetBuffContainer().GetBuffByID((int)buffInfo.BufferID);
                //如果没有找到对应的buff则忽略
                if (buffBase != null)
                {
                    actor.GetBuffContainer().BuffEnd(buffBase);
                }

            }

            //人物死亡
            foreach (var buffInfo in frameData.DieInfoList)
            {
                actor = GetVideoPlayActorByServerID(buffInfo.DiePlayerUID);
                if (actor == null)
                {
                    continue;
                }
                // Deaths come last in the frame, so this frame's HP changes and buffs are applied
                // first; an actor whose HP is not exactly 0 gets the extra HP change before Dead
                // runs.
                if (actor.GetActorProperty().GetCurrentHP() != 0.0f)
                {
                    actor.ChangeHP(-9999);
                }
                actor.Dead();
            }
            // A frame with a report also advances m_frameIndex, and true makes UpdateByTime step
            // m_realIndex.
            m_frameIndex += 1;
            return true;
        }
    }

    public void EndVideo()
    {
        // Only stops playback; the report, actors and pending effects stay until Clear or
        // VideoReportInit.
        m_isPlaying = false;
    }

    //根据服务器ID查找对应的游戏角色
    public VideoPlayActor GetVideoPlayActorByServerID(uint id)
    {
        // Returns null for unknown IDs; callers in PlayFrame either skip such entries or pass the
        // null on.
        if (m_videoPlayActors.ContainsKey(id) == true)
        {
            return m_videoPlayActors[id];
        }
        return null;
    }

    /// <summary>
    /// Linear search of the report's attacker list, returning null if no PlayerID matches;
    /// VideoReportInit must have stored a report first.
    /// </summary>
    public tutorial.PlayerInfo GetAttackerPlayerInfo(uint Id)
    {
        tutorial.PlayerInfo info = null;
        foreach (var details in m_battleReport.PlayerInfoDatas.AttackerList)
        {
            if (details.PlayerID == Id)
            {
                info = details;
                break;
            }
        }
        return info;
    }

    /// <summary>
    /// Same search as above over the defender list.
    /// </summary>
    public tutorial.PlayerInfo GetDeffenderPlayerInfo(uint Id)
    {
        tutorial.PlayerInfo info = null;
        foreach (var details in m_battleReport.PlayerInfoDatas.DefenderList)
        {
            if (details.PlayerID == Id)
            {
                info = details;
                break;
            }
        }
        return info;
    }

    private bool IsMultiTargetSkill(SkillData data)
    {
        // && binds tighter than ||, so TargetAI 3, 5 or 6 count as multi-target only with
        // TargetAIParam above 1, while TargetAI 4 always does.
        return (data.TargetAI == 3 && data.TargetAIParam > 1 ||
                data.TargetAI == 5 && data.TargetAIParam > 1 ||
                data.TargetAI == 6 && data.TargetAIParam > 1 ||
                data.TargetAI == 4);
       
    }

    /// <summary>
    /// Queues one delayed effect on the hit actor per HitEffect entry. HitEffectPos,
    /// HitEffectRotateType and HitEffectRotateValue are read with the same index, so each must be
    /// at least as long as HitEffect.
    /// </summary>
    private IEnumerator CreateHitEffect(SkillData data, ActorBase playActor, ActorBase castActor)
    {
        yield return 0;
        if (data.HitEffect != null)
        {
            for (int i = 0; i < data.HitEffect.Length; i++)
            {
                if (data.HitEffect == null)
                {
                    continue;
                }
                int effectID = data.HitEffect[i];
                int hitPos = data.HitEffectPos[i];
                Vector3 rotation = Vector3.zero;
                bool isChange = false;
                // Rotate type 1 adds HitEffectRotateValue to the caster's yaw. Type 2 does the
                // same with the offset scaled by a random 0.95 to 1.05, so 90 gives 85.5 to 94.5.
                // Any type other than 1, 2 or 3 keeps a zero rotation with isChange false.
                if (data.HitEffectRotateType[i] == 1)
                {
                    isChange = true;
                    Vector3 temp = castActor.GetRotation();
                    rotation = new Vector3(temp.x,
                    temp.y + data.HitEffectRotateValue[i], temp.z);
                }
                else if (data.HitEffectRotateType[i] == 2)
                {
                    isChange = true;
                    Vector3 temp = castActor.GetRotation();
                    rotation = new Vector3(temp.x,
                    temp.y + data.HitEffectRotateValue[i] * UnityEngine.Random.Range(0.95f, 1.05f), temp.z);
                }
                else if (data.HitEffectRotateType[i] == 3)
                {
                    isChange = true;
                    float x = 0;
                    // Type 3 turns by the angle between the caster's forward and the direction to
                    // the hit actor, signed by the y of the cross product, then adds the caster's
                    // yaw and the offset; x and z stay zero.
                    float y = Vector3.Cross((castActor.GetPosition() - playActor.GetPosition()).normalized, castActor.GetTransform().forward).y >= 0 ? 1 : -1;
                    y *= Vector3.Angle((playActor.GetPosition() - castActor.GetPosition()).normalized, castActor.GetTransform().forward);
                    Vector3 temp = castActor.GetRotation();
                    rotation = new Vector3(x, y + temp.y + data.HitEffectRotateValue[i], 0);
                }

                EffectDelay e = new EffectDelay();
                // The delay is HitEffectDelay[i] divided by SkillCalculater.calculateBase, or 0
                // when there is no delay array.
                e.m_delayTime = data.HitEffectDelay != null ? (data.HitEffectDelay[i] / SkillCalculater.calculateBase) : 0;
                // The lambda captures locals declared inside the loop, so each queued effect keeps
                // its own ID, position and rotation.
                e.m_action = () =>
                {
                    playActor.CreateEffect(effectID, hitPos, rotation, isChange);
                };
                m_effectDelay.Add(e);
            }
        }
    }
}
