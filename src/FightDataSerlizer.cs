/*
 * Builds one report per fight: the player setup goes into the attacker and defender lists of
 * PlayerInfoDatas, and each Store or Add event method goes through GetFrame to pick its frame
 * entry, then appends to that entry's list for its kind of event. All these calls share the one
 * report until FightEndHandle swaps in a fresh one, and defenders can be changed after they are
 * added, found by their ID.
 */
using System.Collections.Generic;
using tutorial;

/// <summary>
/// Records a computed fight into a BattleReportNew: the two sides' players, then every event under the
/// frame it happened in (one FrameReportData a frame that has events, in frame order), for the replay.
/// </summary>
public class FightDataSerlizer
{
    public FightManager _manager;

    /// <summary>
    /// Created with the serializer, so events can be stored before any call to FightEndHandle.
    /// </summary>
    private BattleReportNew m_report = NewReport();

    private static BattleReportNew NewReport()
    {
        BattleReportNew report = new BattleReportNew();
        report.PlayerInfoDatas = new PlayerInfoList();
        return report;
    }

    public BattleReportNew GetBattleReport()
    {
        return m_report;
    }

    /// <summary>
    /// The report handed out stays as it is; the next fight is recorded into a new one.
    /// </summary>
    public void FightEndHandle()
    {
        m_report = NewReport();
    }

    public void AddAttackerInfo(PlayerInfo info)
    {
        m_report.PlayerInfoDatas.AttackerList.Add(info);
    }

    public void AddDefenderInfo(PlayerInfo info)
    {
        m_report.PlayerInfoDatas.DefenderList.Add(info);
    }

    public void EditDefenderMaxHp(uint playerID, uint maxHp)
    {
        PlayerInfo info = GetDefender(playerID);
        if (info != null)
        {
            info.PlayerHP = maxHp;
        }
    }

    public void EditDefenderSummonTag(uint playerID, uint summoned)
    {
        PlayerInfo info = GetDefender(playerID);
        if (info != null)
        {
            info.PlayerSummoned = summoned;
        }
    }

    private PlayerInfo GetDefender(uint playerID)
    {
        // Returns the first defender with that ID, or null when none has it, in which case the
        // edit methods change nothing.
        return m_report.PlayerInfoDatas.DefenderList.Find(p => p.PlayerID == playerID);
    }

    private FrameReportData GetFrame(uint frame)
    {
        List<FrameReportData> frames = m_report.FrameReportDatas;
        // Only the last frame entry is reused: with entries for frames 3 and 5, an event for frame
        // 5 joins the 5 entry, while one for frame 4 adds a third entry after it, so events share
        // an entry per frame only when they arrive in frame order.
        if (frames.Count > 0 && frames[frames.Count - 1].FrameCount == frame)
        {
            return frames[frames.Count - 1];
        }
        FrameReportData data = new FrameReportData();
        data.FrameCount = frame;
        frames.Add(data);
        return data;
    }

    public void StoreMoveSatrtInfo(uint frame, MoveStartInfo info)
    {
        GetFrame(frame).FrameMoveStartInfoList.Add(info);
    }

    public void StoreMoveEndInfo(uint frame, MoveEndInfo info)
    {
        GetFrame(frame).FrameMoveEndInfoList.Add(info);
    }

    public void StoreMoveTarChangedInfo(uint frame, MoveTarChanged info)
    {
        GetFrame(frame).FrameMoveTarChangedList.Add(info);
    }

    public void AddSkillReleaseInfo(uint frame, SkillReleaseInfo info)
    {
        GetFrame(frame).SkillReleaseInfoList.Add(info);
    }

    public void AddSkillResultInfo(uint frame, SkillResultInfo info)
    {
        GetFrame(frame).SkillResultInfoList.Add(info);
    }

    public void AddBufferReleaseInfo(uint frame, BufferReleaseInfo info)
    {
        GetFrame(frame).BufferReleaseInfoList.Add(info);
    }

    public void AddSingleBuffResult(uint frame, OneBufferResultInfo info)
    {
        GetFrame(frame).SingleBuffResult.Add(info);
    }

    public void AddBufferResultInfo(uint frame, BufferResultInfo info)
    {
        GetFrame(frame).BufferResultInfoList.Add(info);
    }

    public void AddDieInfo(uint frame, DieInfo info)
    {
        GetFrame(frame).DieInfoList.Add(info);
    }

    public void StoreAngryInfoInfo(uint frame, AngryInfo info)
    {
        GetFrame(frame).AngryInfoList.Add(info);
    }

    public void AddSummonApearInfo(uint frame, SummonObjApear info)
    {
        GetFrame(frame).SummonObjApearList.Add(info);
    }
}
