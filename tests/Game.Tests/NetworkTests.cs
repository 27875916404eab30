using System;
using Xunit;

/// <summary>
/// The network area: protobuf messages through Serilizer.
/// </summary>
public class NetworkTests : IDisposable
{
    public void Dispose()
    {
        UnityEngine.EngineLoop.Reset();
    }

    [Fact]
    public void ABattleReportRoundTripsThroughSerilizer()
    {
        tutorial.BattleReportNew report = new tutorial.BattleReportNew();
        tutorial.FrameReportData frame = new tutorial.FrameReportData();
        frame.FrameCount = 42;
        frame.SkillReleaseInfoList.Add(new tutorial.SkillReleaseInfo { PlayerUID = 7, SkillID = 1001, SkillUniqueID = 3 });
        report.FrameReportDatas.Add(frame);

        tutorial.BattleReportNew back = Serilizer.Deserialize<tutorial.BattleReportNew>(Serilizer.Serialize(report));

        Assert.Equal(42u, back.FrameReportDatas[0].FrameCount);
        tutorial.SkillReleaseInfo skill = back.FrameReportDatas[0].SkillReleaseInfoList[0];
        Assert.Equal(new uint[] { 7, 1001, 3 }, new[] { skill.PlayerUID, skill.SkillID, skill.SkillUniqueID });
    }
}
