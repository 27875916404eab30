/*
 * Exercises the game's networking from both C# and Lua. Each test drives NetCenter,
 * HttpClientManager, NetChecker, PingTool, EventRecordManager or the SDK interface, then polls
 * with WaitUntil or FramesUntil until the expected result appears or ten seconds pass. The
 * GameServer field records every frame it receives in its Received list, which the socket tests
 * read under a lock to see exactly what NetCenter sent. Dispose disconnects the singleton
 * NetCenter, clears its login flow, drains its queued messages and resets the engine loop, so the
 * next test starts from a disconnected NetCenter with an empty queue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// The network area: protobuf messages through Serilizer, the game socket against the server stand-in, HTTP
/// against a local listener, the network checks, the SDK login and the analytics recorders.
/// </summary>
public class NetworkTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for every test, so each test gets its own server, port and
    /// Received list, and Dispose releases them.
    /// </summary>
    readonly GameServer m_server = new GameServer();

    public void Dispose()
    {
        // NetCenter is one singleton shared by all tests, so its connection, login flow and
        // message queue must be reset here or they carry into the next test.
        NetCenter net = Singleton<NetCenter>.Instance;
        net.Disconnect();
        net.loginFlow = LoginFlow.None;
        // PopMessage returns false once the queue is empty; the loop throws away any answers a
        // test never read.
        while (net.PopMessage(out _)) { }
        m_server.Dispose();
        EngineLoop.Reset();
    }

    /// <summary>An HTTP listener on this machine answering "METHOD /path body" (404 for /missing); gives its address.</summary>
    static HttpListener Listen(int port, out string url)
    {
        HttpListener http = new HttpListener();
        url = "http://localhost:" + port + "/";
        // The wildcard prefix binds every host name on the port, so requests to the localhost
        // address returned in url match it.
        http.Prefixes.Add("http://*:" + port + "/");
        http.Start();
        // The accept loop runs on a thread-pool task. Stopping or disposing the listener ends it,
        // either because IsListening turns false or because GetContextAsync throws one of the two
        // exceptions caught below.
        System.Threading.Tasks.Task.Run(async () =>
        {
            while (http.IsListening)
            {
                HttpListenerContext c;
                try { c = await http.GetContextAsync(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                // The echo joins method, raw URL and body with single spaces. A bodiless GET to
                // /list?x=1 therefore answers "GET /list?x=1 " with a trailing space, which the
                // HTTP tests expect.
                byte[] answer = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + c.Request.RawUrl + " " + body);
                // Only the exact raw URL /missing gets 404; every other path, including /missing
                // with a query, answers 200.
                c.Response.StatusCode = c.Request.RawUrl == "/missing" ? 404 : 200;
                c.Response.OutputStream.Write(answer, 0, answer.Length);
                c.Response.Close();
            }
        });
        return http;
    }

    static int FreePort()
    {
        // Binding port 0 lets the OS choose an unused loopback port. Stopping the listener
        // releases it, so nothing is listening there when the caller uses it.
        System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>A Lua function that stores its argument in the global of that name.</summary>
    static LuaFunction Store(string global)
    {
        // doString returns the chunk's result, here the anonymous function. The global name is
        // pasted into the Lua source, so it must be a valid Lua identifier.
        return (LuaFunction)LuaSvr.mainState.doString("return function(b) " + global + " = b end");
    }

    internal static void FramesUntil(Func<bool> done)
    {
        // Unlike a bare WaitUntil, each poll runs one engine frame first, so the Lua callbacks
        // these tests wait on get a frame to fire in.
        WaitUntil(() =>
        {
            EngineLoop.Frame();
            return done();
        });
    }

    static void WaitUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            // done is checked before the first sleep, so a condition that is already true returns
            // at once. Otherwise the test fails once ten seconds pass.
            Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
            System.Threading.Thread.Sleep(10);
        }
    }

    /// <summary>
    /// As the game's Lua scripts do: logs in to a server stand-in, sends it the body of a message that ships with the
    /// game (Assets/AbRes/PB), hands on the body that comes back with NetCenter's handOn function and disconnects.
    /// </summary>
    internal static void HandOn(LuaState lua, string file, string handOn)
    {
        // Chooses which NetCenter static the handOn function should replace: PVEHeroInfoCD for
        // SetPVEHeroInfo, and m_battleReport for any other name.
        Func<object> handedOn = () => handOn == nameof(NetCenter.SetPVEHeroInfo) ? NetCenter.PVEHeroInfoCD : NetCenter.m_battleReport;
        // Captured before the exchange, so the final NotSame shows the handOn call stored a new
        // object instead of keeping the old one.
        object before = handedOn();
        using (GameServer server = new GameServer())
        {
            lua["host"] = AppEngine.GetDomain();
            lua["port"] = server.Port;
            // Loginflow 1 makes the connect send a login. The echoed message with command 4353 is
            // answered with the shipped protocol file, and the next message goes to the handOn
            // function before the script disconnects and sets handedOn.
            lua.doString(@"
                local net = NetCenter.LuaInstance()
                net.loginFlow, net.account, net.svr = 1, 'acc1', 3
                function CallNetReceive(msg)
                    if msg.Cmd == 4353 then
                        local out = CommandMessage()
                        out:WriteProtobuf(AssetManager.GetNetPBFromABFile('" + file + @"'))
                        net:SendCMDMessage(out)
                    else
                        NetCenter." + handOn + @"(msg:ReadProtobuf())
                        net:Disconnect()
                        handedOn = true
                    end
                end
                net:Connect(host, port)");
            // The server stays up until Lua sets handedOn from a frame callback; it is disposed on
            // leaving the using block.
            FramesUntil(() => lua["handedOn"] != null);
        }
        Assert.NotSame(before, handedOn());
    }

    int ServerFrames()
    {
        // Received is filled from the server's side, so reads lock on the list itself.
        lock (m_server.Received) return m_server.Received.Count;
    }

    /// <summary>Connects NetCenter to the server stand-in (the account server's host setting) as account "acc1".</summary>
    NetCenter ConnectAndLogin()
    {
        NetCenter net = Singleton<NetCenter>.Instance;
        // With loginFlow LoginPB the connect is followed by a login frame, and waiting for the
        // first received frame confirms both the socket and the login.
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

        // The round trip goes through raw bytes, so the nested repeated lists must survive as well
        // as the top-level fields.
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
        // Frame layout: a length that counts the 12-byte header plus the body, then the command
        // 4353 and action 1, each written as BitConverter writes an int in the machine's byte
        // order, then the body. For example, a 20-byte body gives a length of 32.
        byte[] expected = BitConverter.GetBytes(12 + body.Length).Concat(BitConverter.GetBytes(4353))
            .Concat(BitConverter.GetBytes(1)).Concat(body).ToArray();
        Assert.Equal(expected, m_server.Received[0]);

        CommandMessage answer = new CommandMessage();
        // The server sends the login back. PopMessage fills answer only when a message is queued,
        // hence the polling.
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
        // The login's echo is drained first, so the next PopMessage returns the answer to the
        // command sent below.
        WaitUntil(() => net.PopMessage(out answer));

        CommandMessage empty = new CommandMessage();
        empty.PutCmd(7);
        empty.PutAction(2);
        // No protobuf is written, so this is a header-only 12-byte frame, and the answer must come
        // back with a body length of 0.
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

        // loginFlow is still set from ConnectAndLogin, so the second connect sends the same login
        // again; the two frames are compared byte for byte below.
        net.Connect(AppEngine.GetDomain(), m_server.Port);

        WaitUntil(() => ServerFrames() == 2);
        Assert.True(net.IsConnected);
        Assert.Equal(m_server.Received[0], m_server.Received[1]);
    }

    [Fact]
    public void APeerThatClosesInTheMiddleOfAPacketIsADisconnect()
    {
        // A raw TcpListener instead of GameServer lets the test write a truncated packet by hand.
        System.Net.Sockets.TcpListener peer = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        NetCenter net = Singleton<NetCenter>.Instance;
        net.Connect(AppEngine.GetDomain(), ((IPEndPoint)peer.LocalEndpoint).Port);
        using (System.Net.Sockets.TcpClient client = peer.AcceptTcpClient())
        {
            WaitUntil(() => net.IsConnected);
            // The header of a 40-byte packet (command 7, action 2) and 4 bytes of its body, then the peer closes.
            byte[] part = BitConverter.GetBytes(40).Concat(BitConverter.GetBytes(7)).Concat(BitConverter.GetBytes(2)).Concat(new byte[4]).ToArray();
            client.GetStream().Write(part, 0, part.Length);
        }
        peer.Stop();

        // Closing the client and stopping the listener ends the stream mid-packet, and NetCenter
        // must report the disconnect instead of waiting for the rest.
        WaitUntil(() => !net.IsConnected);
    }

    [Fact]
    public void LuaHearsOfTheConnectAfterTheLoginIsSentAndMayDisconnectThereAtOnce()
    {
        List<string> faults = new List<string>();
        // Every log entry other than a plain Log, such as a warning, error or exception, counts as
        // a fault during the reconnects.
        Application.LogCallback log = (text, trace, type) => { if (type != LogType.Log) faults.Add(text); };
        Application.logMessageReceived += log;
        new LuaSvr().init(null, null);
        LuaSvr.mainState["host"] = AppEngine.GetDomain();
        LuaSvr.mainState["port"] = m_server.Port;
        // Three connections dropped as soon as Lua hears of them, then a request sent on the fourth.
        LuaSvr.mainState.doString(@"
            local net = NetCenter.LuaInstance()
            net.loginFlow, net.account, net.svr = 1, 'acc1', 3
            dropped = 0
            function CallNetConnected()
                if dropped < 3 then
                    dropped = dropped + 1
                    net:Disconnect()
                    net:Connect(host, port)
                else
                    local out = CommandMessage()
                    out:PutCmd(7301)
                    net:SendCMDMessage(out)
                end
            end
            function CallNetReceive(msg) if msg.Cmd == 7301 then answered = true end end
            net:Connect(host, port)");

        FramesUntil(() => LuaSvr.mainState["answered"] != null);
        Application.logMessageReceived -= log;

        int[] commands;
        // Bytes 4 to 7 of each frame are the command field, which follows the 4-byte length.
        lock (m_server.Received) commands = m_server.Received.Select(f => BitConverter.ToInt32(f, 4)).ToArray();
        // Only the last two frames are compared, because this test does not fix how many frames
        // the dropped connections delivered. The fourth connection must send its login and then
        // 7301.
        Assert.Equal(new[] { 4353, 7301 }, commands.Skip(commands.Length - 2));
        Assert.Empty(faults);
    }

    [Fact]
    public void AConnectToAClosedPortIsToldToLuaAsADisconnect()
    {
        new LuaSvr().init(null, null);
        // FreePort returns a port nothing listens on, so the connect is refused.
        LuaSvr.mainState["port"] = FreePort();
        LuaSvr.mainState.doString(@"
            function CallNetConnected() connected = true end
            function CallNetDisconnected() disconnected = true end
            NetCenter.LuaInstance():Connect('" + AppEngine.GetDomain() + @"', port)");

        FramesUntil(() => LuaSvr.mainState["disconnected"] != null);

        // A refused connect must reach Lua only through CallNetDisconnected; connected stays nil.
        Assert.Null(LuaSvr.mainState["connected"]);
        Assert.False(Singleton<NetCenter>.Instance.IsConnected);
    }

    [Fact]
    public void HttpGetAndPostHandTheBodyToTheLuaCallback()
    {
        new LuaSvr();
        string url;
        using (HttpListener http = Listen(FreePort(), out url))
        {
            HttpClientManager.LuaInstance().HttpGetDataRequest(url + "list?x=1", Store("got"), Store("failed"));
            HttpClientManager.LuaInstance().PostData(url + "save", "a=1", Store("posted"), Store("failed"));
            FramesUntil(() => LuaSvr.mainState["got"] != null && LuaSvr.mainState["posted"] != null);
        }

        // The GET has no body, so its echo ends in a space; the POST body a=1 arrives as it was
        // sent.
        Assert.Equal("GET /list?x=1 ", LuaSvr.mainState["got"]);
        Assert.Equal("POST /save a=1", LuaSvr.mainState["posted"]);
        Assert.Null(LuaSvr.mainState["failed"]);
    }

    [Fact]
    public void AnHttpErrorGoesToTheFailureCallback()
    {
        new LuaSvr();
        string url;
        using (HttpListener http = Listen(FreePort(), out url))
        {
            HttpClientManager.LuaInstance().HttpGetDataRequest(url + "missing", Store("got"), Store("failed"));
            FramesUntil(() => LuaSvr.mainState["failed"] != null);
        }

        // The failure callback gets a string that begins with the HTTP status code.
        Assert.StartsWith("404", (string)LuaSvr.mainState["failed"]);
        Assert.Null(LuaSvr.mainState["got"]);
    }

    [Fact]
    public void NetCheckerReportsTheServerHostOnThisMachine()
    {
        Assert.True(NetChecker.instance.HasNet());
        Assert.Equal(NetChecker.Reachable, NetChecker.instance.NetStatus());
        Assert.Equal("127.0.0.1", NetChecker.instance.GetLocalIP());
    }

    [Fact]
    public void PingToolReportsTheRoundTripToThisMachineAndGoesAway()
    {
        // -2 means no result yet, because the callback overwrites it and the loop below waits for
        // a change.
        int result = -2;
        PingTool ping = PingTool.CreatePing("127.0.0.1", ms => result = ms);
        ping.StartCheckPing();

        FramesUntil(() => result != -2);

        Assert.InRange(result, 0, 1000);
        // One more frame lets the tool remove its own GameObject after it reports.
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("PingTool"));
    }

    [Fact]
    public void ACustomEventGoesToEveryRecorderOnceWithItsKeys()
    {
        EventRecordManager.GetInstance().Init();
        EngineLoop.Reset();
        // Init runs again after the loop reset. The single-entry assertions below then show that
        // the event reaches each recorder once, not once per Init.
        EventRecordManager.GetInstance().Init();
        AppsFlyer.Calls.Clear();
        AndroidJavaObject.Calls.Clear();

        // The empty last argument appears as an empty extStr1 value in the recorded call.
        EventRecordManager.GetInstance().CSRecordDLogCostumEvent((int)DlogUrlType.ClickLaunchAccount, "Type", "2", string.Empty);

        Assert.Equal(new[] { "trackRichEvent 1 EventParam=Type,EventParamValue=2,extStr1=" }, AppsFlyer.Calls);
        Assert.Equal(new[] { "com.main.support.DLogManager.instance.CustomEventFlow" }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void AGoogleLoginWithNoSignInGoesOnAsAGuestThroughTheAccountServer()
    {
        new LuaSvr();
        EventRecordManager.GetInstance().Init();
        AppsFlyer.Calls.Clear();
        SDKInterface sdk = new GameObject("SDKMgr", typeof(SDKInterfaceGoogle)).GetComponent<SDKInterfaceGoogle>();
        sdk.SetLoginType((int)GameConst.LoginType.Third);
        string url;
        // The fixed port 18080 is where the login's account request goes in this setup. The echoed
        // request line becomes the argument of the account callback.
        using (HttpListener http = Listen(18080, out url))
        {
            sdk.Login(Store("account"));
            FramesUntil(() => LuaSvr.mainState["account"] != null);
        }

        string request = (string)LuaSvr.mainState["account"];
        // With no sign-in the platformid is empty, and the login type falls back to Default
        // afterwards.
        Assert.StartsWith("GET /GetGarbedorUserID_DW.php?platformid=&adid=", request);
        Assert.EndsWith("&plattype= ", request);
        Assert.Equal((int)GameConst.LoginType.Default, sdk.GetLoginType());
        Assert.Contains("trackRichEvent 1 EventParam=Type,EventParamValue=0,extStr1=", AppsFlyer.Calls);
    }
}
