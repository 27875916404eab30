/*
 * Each test builds a fake resource folder (files plus a resinfo.txt list) in its own temp
 * directory and runs Program.Main for 40 frames, with that folder as the resource source and a
 * sibling folder as the persistent store. Serve and ServeDefault set what the server offers, and
 * Run does one start and returns what it printed. The asserts check the persisted files,
 * DownloadManager states, AppEngine init and UI texts looked up by object name. Tests in this
 * assembly run one at a time because Console.SetOut redirects output for the whole process and the
 * tests read shared singletons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start as the Player runs it: Launcher, AppEngine, the resource check against a resource folder, the
/// downloads and StartGameLogic.
/// </summary>
public class StartTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so every test gets its own res and
    /// persistent folders.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    string Res { get { return Path.Combine(m_dir, "res"); } }
    string Persistent { get { return Path.Combine(m_dir, "persistent"); } }

    public StartTests()
    {
        // Only the resource folder is created, so the first Run starts with no downloaded files.
        Directory.CreateDirectory(Res);
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        // The recursive delete removes the served files and everything the Player downloaded.
        Directory.Delete(m_dir, true);
    }

    /// <summary>
    /// Builds an in-memory zip holding one text entry.
    /// </summary>
    static byte[] Bundle(string entry, string text)
    {
        MemoryStream ms = new MemoryStream();
        // leaveOpen keeps the MemoryStream usable. Disposing the archive before ToArray writes the
        // zip's central directory; without that the bytes are not a complete zip.
        using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open()))
            w.Write(text);
        return ms.ToArray();
    }

    /// <summary>Puts the files on the resource server with their list; a null md5 is computed.</summary>
    void Serve(int version, string client, params (string name, byte[] data, string group, string md5)[] files)
    {
        // The list has two header lines, then one line per file as name|size|md5|group. For
        // example, b.txt holding "b" with no group becomes "b.txt|1|<md5>|".
        StringBuilder list = new StringBuilder("version=" + version + "\nclient=" + client + "\n");
        foreach (var f in files)
        {
            File.WriteAllBytes(Path.Combine(Res, f.name), f.data);
            // A given md5 such as "0123" can never match the 32-digit hex digest, which is how the
            // md5 tests force a mismatch.
            string md5 = f.md5 ?? Convert.ToHexString(MD5.HashData(f.data)).ToLowerInvariant();
            list.Append(f.name + "|" + f.data.Length + "|" + md5 + "|" + f.group + "\n");
        }
        File.WriteAllText(Path.Combine(Res, "resinfo.txt"), list.ToString());
    }

    void ServeDefault(int version = 3, string client = "1.0.0", string aText = "a")
    {
        // The tests expect the "start" group and the ungrouped b.txt to be fetched at start, and
        // the "add" bundle to stay remote until asked for. aText changes a.txt's content and so
        // its md5.
        Serve(version, client,
            ("standalone", Bundle("AssetBundleManifest", "ui.assetbundle:\n"), "start", null),
            ("l_peldavexresourcesdata.lua.assetbundle", Bundle("L_PeldavexResourcesData.lua", "return { { ID = 7, Name = \"hero_7\" } }"), "start", null),
            ("main.lua.assetbundle", Bundle("main.lua", "function main() started = 'yes' end"), "start", null),
            ("a.txt", Encoding.UTF8.GetBytes(aText), "start", null),
            ("b.txt", Encoding.UTF8.GetBytes("b"), "", null),
            ("ui.assetbundle", Bundle("bg.txt", "bg"), "add", null));
    }

    /// <summary>A fresh process running the Player for some frames; gives what it printed.</summary>
    string Run(string res = null)
    {
        // The reset makes each call act like a fresh process, even when one test runs twice.
        EngineLoop.Reset();
        StringWriter log = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(log);
        try
        {
            // Main must return 0 even in the tests where the download fails.
            Assert.Equal(0, Program.Main(new[] { "--frames", "40", "--res", res ?? Res, "--persistent", Persistent }));
        }
        finally
        {
            // Restoring in finally keeps a failed assert from leaving the console redirected.
            Console.SetOut(old);
        }
        return log.ToString();
    }

    static string TextOf(string name)
    {
        GameObject go = GameObject.Find(name);
        // Returns null when no object has that name; a found object is assumed to carry a Text.
        return go != null ? go.GetComponent<Text>().text : null;
    }

    [Fact]
    public void FirstStartDownloadsTheStartGroupsAndStartsTheGameLogic()
    {
        ServeDefault();
        string log = Run();

        Assert.True(File.Exists(Path.Combine(Persistent, "a.txt")));
        Assert.True(File.Exists(Path.Combine(Persistent, "b.txt")));
        Assert.False(File.Exists(Path.Combine(Persistent, "ui.assetbundle")));
        Assert.Equal(ResState.ResState_UseRemote, DownloadManager.Instance.GetResInfo("ui.assetbundle").State);
        Assert.True(AppEngine.Instance.m_hasInit);
        Assert.True(AssetBundleManager.Instance.IsInit());
        Assert.Equal("hero_7", ResourcePoolManager.GetInstance().GetResourceByID(7).Name);
        Assert.Equal("yes", AppEngine.Instance.GetLuaState()["started"]);
        Assert.Equal("Res:3", TextOf("ResVerText"));
        Assert.Equal("Client:" + SDKInterface.Instance.GetClientVersion(), TextOf("ClientVerText"));
        Assert.Contains("Game logic started", log);
    }

    [Fact]
    public void SecondStartDownloadsNothingAndStillStartsTheGameLogic()
    {
        ServeDefault();
        Run();
        // The second run uses the same persistent folder and the same served version.
        string log = Run();

        Assert.Contains("nothing to download", log);
        Assert.DoesNotContain("Downloaded", log);
        Assert.True(AppEngine.Instance.m_hasInit);
        Assert.Equal("Res:3", TextOf("ResVerText"));
    }

    [Fact]
    public void AChangedFileIsDownloadedAgain()
    {
        ServeDefault();
        Run();
        // Version 4 with "a2" changes only a.txt's md5, so a.txt is the only file fetched again.
        ServeDefault(4, "1.0.0", "a2");
        string log = Run();

        Assert.Contains("Downloaded a.txt", log);
        Assert.DoesNotContain("Downloaded b.txt", log);
        Assert.Equal("a2", File.ReadAllText(Path.Combine(Persistent, "a.txt")));
        Assert.Equal("Res:4", TextOf("ResVerText"));
    }

    [Fact]
    public void AnUnreachableResourceServerEndsInTheDownloadError()
    {
        // The missing folder has no resinfo.txt, so the very first check fails.
        string log = Run(Path.Combine(m_dir, "missing"));

        Assert.Contains("Download failed", log);
        Assert.Contains(DownException.FileNotFound.ToString(), log);
        Assert.False(AppEngine.Instance.m_hasInit);
        Assert.Equal("Checking resources...", TextOf("TipText"));
    }

    [Fact]
    public void AFileNotMatchingItsListIsNotKept()
    {
        Serve(3, "1.0.0", ("a.txt", Encoding.UTF8.GetBytes("a"), "start", "0123"));
        string log = Run();

        Assert.Contains("md5 differs", log);
        Assert.False(File.Exists(Path.Combine(Persistent, "a.txt")));
        Assert.False(AppEngine.Instance.m_hasInit);
    }

    [Fact]
    public void AnOlderClientIsSentToTheStore()
    {
        // The served client version is higher than the one the Player reports.
        ServeDefault(3, "99.0");
        Run();

        Assert.Equal("A new version of the game is out. Please update it from the store.", TextOf("lab_desc"));
        Assert.Equal(SDKInterface.Instance.GetStoreLink(), Application.lastOpenedURL);
        Assert.False(File.Exists(Path.Combine(Persistent, "a.txt")));
        Assert.False(AppEngine.Instance.m_hasInit);
    }

    [Fact]
    public void AnAddGroupBundleIsDownloadedWhenFirstNeeded()
    {
        ServeDefault();
        Run();
        bool done = false;
        // The add download runs over the following frames; the callback records that it finished.
        DownloadManager.Instance.CheckAddRes(new List<string> { "ui.assetbundle" }, () => done = true);
        EngineLoop.RunFrames(5);

        Assert.True(done);
        Assert.Equal(ResState.ResState_UseDownloaded, DownloadManager.Instance.GetResInfo("ui.assetbundle").State);
        Assert.NotNull(DownloadManager.Instance.GetResInfo("ui.assetbundle").LoadAssetBundle().LoadAsset<TextAsset>("bg"));
    }

    [Fact]
    public void AfterTheAddGroupsDownloadTheLoginSceneShowsTheFinishEvenWhenAFileFailsItsMd5()
    {
        // main.lua loads LoginScene and then starts the add download; fx's wrong md5 makes that
        // one file fail.
        Serve(3, "1.0.0", ("standalone", Bundle("AssetBundleManifest", ""), "start", null),
            ("main.lua.assetbundle", Bundle("main.lua", "function main() SceneLoader.LuaInstance():SyncLoadScene('LoginScene', function() DownloadManager.Instance:DownloadAddRes() end) end"), "start", null),
            ("ui.assetbundle", Bundle("bg.txt", "bg"), "add", null),
            ("fx.assetbundle", Bundle("fx.txt", "fx"), "add", "0123"));
        string log = Run();

        Assert.Contains("fx.assetbundle (FileNotFound): md5 differs", log);
        Assert.False(File.Exists(Path.Combine(Persistent, "fx.assetbundle")));
        Assert.Equal("恭喜你，下载完成，请开始享受游戏", TextOf("TipText"));
    }

    [Fact]
    public void ARequestStallingPastItsOwnTimeoutIsFlagged()
    {
        // Port 0 takes a free port. The listener never accepts, so the request gets no reply.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            WWWEX www = new WWWEX("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/x", 5);
            // With a timeout of 5, five checks leave the request unflagged and the sixth flags it.
            for (int i = 0; i < 5; i++) www.CheckTimeOut();
            Assert.False(www.isTimeOut);
            www.CheckTimeOut();
            Assert.True(www.isTimeOut);
        }
        finally
        {
            silent.Stop();
        }
    }
}
