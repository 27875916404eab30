using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

/// <summary>
/// The network area: protobuf messages through Serilizer, the game socket against the server stand-in.
/// </summary>
public class NetworkTests : IDisposable
{
    readonly GameServer m_server = new GameServer();

    public void Dispose()
    {
        NetCenter net = Singleton<NetCenter>.Instance;
        net.Disconnect();
        net.loginFlow = LoginFlow.None;
        while (net.PopMessage(out _)) { }
        m_server.Dispose();
        UnityEngine.EngineLoop.Reset();
    }

    static void WaitUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
            System.Threading.Thread.Sleep(10);
        }
    }

    int ServerFrames()
    {
        lock (m_server.Received) return m_server.Received.Count;
    }

    /// <summary>Connects NetCenter to the server stand-in (the account server's host setting) as account "acc1".</summary>
    NetCenter ConnectAndLogin()
    {
        NetCenter net = Singleton<NetCenter>.Instance;
        net.loginFlow = LoginFlow.LoginPB;
        net.account = "acc1";
        net.svr = 3;
        net.Connect(AppEngine.GetDomain(), m_server.Port);
        WaitUntil(() => ServerFrames() > 0);
        return net;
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

    [Fact]
    public void ALoginPBReachesTheServerFramedAndItsAnswerComesBackToNetCenter()
    {
        NetCenter net = ConnectAndLogin();

        byte[] body = Serilizer.Serialize(new LorleLio.LoginPB { accountid = "acc1", thissvrzoneid = 3 });
        byte[] expected = BitConverter.GetBytes(12 + body.Length).Concat(BitConverter.GetBytes(4353))
            .Concat(BitConverter.GetBytes(1)).Concat(body).ToArray();
        Assert.Equal(expected, m_server.Received[0]);

        CommandMessage answer = new CommandMessage();
        WaitUntil(() => net.PopMessage(out answer));
        Assert.Equal(4353, answer.Cmd);
        Assert.Equal("acc1", Serilizer.Deserialize<LorleLio.LoginPB>(answer.ReadProtobuf().GetData()).accountid);
        Assert.True(net.IsConnected);
    }

    [Fact]
    public void APacketThatArrivesWholeWithItsHeaderIsDelivered()
    {
        NetCenter net = ConnectAndLogin();
        CommandMessage answer = new CommandMessage();
        WaitUntil(() => net.PopMessage(out answer));

        CommandMessage empty = new CommandMessage();
        empty.PutCmd(7);
        empty.PutAction(2);
        net.SendCMDMessage(ref empty);

        WaitUntil(() => net.PopMessage(out answer));
        Assert.Equal(new[] { 7, 2, 0 }, new[] { answer.Cmd, answer.Action, answer.ReadProtobuf().Length });
    }

    [Fact]
    public void AfterTheServerDropsTheConnectionNetCenterConnectsAgain()
    {
        NetCenter net = ConnectAndLogin();
        m_server.DropClients();
        WaitUntil(() => !net.IsConnected);

        net.Connect(AppEngine.GetDomain(), m_server.Port);

        WaitUntil(() => ServerFrames() == 2);
        Assert.True(net.IsConnected);
        Assert.Equal(m_server.Received[0], m_server.Received[1]);
    }
}
