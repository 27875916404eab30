using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene loading, language and the Arabic mirroring, timers and the scene look, as the game's Lua scripts and
/// scenes use them.
/// </summary>
public class ResourcesTests : IDisposable
{
    readonly LuaState m_lua;
    /// <summary>
    /// These fields are captured when the instance is built, so Dispose can put the process-wide
    /// Application settings back.
    /// </summary>
    readonly RuntimePlatform m_platform = Application.platform;
    readonly string m_dataPath = Application.dataPath;
    readonly string m_persistent = Application.persistentDataPath;
    /// <summary>
    /// A unique folder per test instance. Only some tests create it, hence the Exists check in
    /// Dispose.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "resources-" + Guid.NewGuid().ToString("N"));

    public ResourcesTests()
    {
        // The loop is reset before InitEngine, so the engine starts on an empty loop. The Lua
        // state is then taken from that engine.
        EngineLoop.Reset();
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();
        m_lua = AppEngine.Instance.GetLuaState();
    }

    public void Dispose()
    {
        CSharpUtils.SetDeviceSysLanguage((int)SystemLanguage.Unknown);
        EngineLoop.Reset();
        Application.platform = m_platform;
        Application.dataPath = m_dataPath;
        Application.persistentDataPath = m_persistent;
        if (Directory.Exists(m_dir))
        {
            Directory.Delete(m_dir, true);
        }
    }

    /// <summary>Runs as the editor does: Lua and data from the repository's Assets/AbRes, views from Assets/Resources.</summary>
    static void EditorMode()
    {
        // The player directory comes from assembly metadata keyed PlayerDir, and First throws if
        // that key is absent. Assets is taken as its sibling, PlayerDir/../Assets.
        string player = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PlayerDir").Value;
        Application.dataPath = Path.GetFullPath(Path.Combine(player, "..", "Assets"));
        Application.platform = RuntimePlatform.LinuxEditor;
    }

    static byte[] Zip(params (string entry, string text)[] entries)
    {
        MemoryStream ms = new MemoryStream();
        // The true argument leaves the MemoryStream open, so ToArray after the archive is disposed
        // returns the finished zip including its central directory.
        using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
        {
            foreach (var e in entries)
            {
                // Each entry writer is disposed before the next entry is created, because a
                // ZipArchive in Create mode allows only one open entry at a time.
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(e.entry).Open()))
                {
                    w.Write(e.text);
                }
            }
        }
        return ms.ToArray();
    }

    /// <summary>
    /// Runs as a built game: the files go on a resource folder with their list, the launch's DownloadManager
    /// fetches them and the bundle manifest (listing the bundles) is read, as StartGameLogic does.
    /// </summary>
    void DownloadBundles(string manifest, params (string name, byte[] data)[] files)
    {
        string res = Path.Combine(m_dir, "res");
        Directory.CreateDirectory(res);
        // The list starts with version and client lines, then has one name|size||start line per
        // file. The size is the written byte length, so a 150-byte bundle gives a line such as
        // name|150||start.
        StringBuilder list = new StringBuilder("version=1\nclient=0\n");
        // The manifest is added as a zip named standalone, whose AssetBundleManifest entry holds
        // the given text with one "name:" line per bundle.
        foreach (var f in files.Append((name: "standalone", data: Zip(("AssetBundleManifest", manifest)))))
        {
            File.WriteAllBytes(Path.Combine(res, f.name), f.data);
            list.Append(f.name + "|" + f.data.Length + "||start\n");
        }
        File.WriteAllText(Path.Combine(res, "resinfo.txt"), list.ToString());
        // A player platform, with dataPath, persistentDataPath and ResoureUrl all under the temp
        // folder, makes the download read from res and write under m_dir.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.dataPath = m_dir;
        Application.persistentDataPath = Path.Combine(m_dir, "persistent");
        AppEngine.Instance.ResoureUrl = "file://" + res;
        bool done = false;
        DownloadManager.Instance.DownloadStartRes(() => done = true, null);
        // At most 100 frames are run; the assert below fails if the completion callback has not
        // fired by then.
        for (int i = 0; i < 100 && !done; i++)
        {
            EngineLoop.Frame();
        }
        Assert.True(done);
        // The manifest is read only after the download, once the standalone file is in place.
        AssetBundleManager.Instance.InitManifest();
    }

    [Fact]
    public void InTheEditorAssetManagerReadsLuaScriptsAndProtocolFilesFromAbRes()
    {
        Directory.CreateDirectory(Path.Combine(m_dir, "AbRes", "Lua", "app", "script"));
        Directory.CreateDirectory(Path.Combine(m_dir, "AbRes", "PB"));
        File.WriteAllText(Path.Combine(m_dir, "AbRes", "Lua", "app", "script", "greet.lua"), "return 'hello'");
        File.WriteAllText(Path.Combine(m_dir, "AbRes", "PB", "login.pb"), "message Login {}");
        // An editor platform with dataPath at the temp folder sends both reads to AbRes. The
        // module app.script.greet maps to Lua/app/script/greet.lua, and login.pb maps to
        // PB/login.pb.
        Application.dataPath = m_dir;
        Application.platform = RuntimePlatform.LinuxEditor;

        // Two return values make doString give an object array, and the protocol file comes back
        // as a ByteArray.
        object[] r = (object[])m_lua.doString("return require('app.script.greet'), AssetManager.GetNetPBFromABFile('login.pb')");

        Assert.Equal("hello", r[0]);
        Assert.Equal("message Login {}", Encoding.UTF8.GetString(((ByteArray)r[1]).GetData()));
    }

    [Fact]
    public void InABuiltGameAssetManagerReadsLuaScriptsAndProtocolFilesFromBundles()
    {
        // Each script gets its own bundle named after its lowercased file name plus .assetbundle,
        // while protocol files share the netpb bundle.
        DownloadBundles("greet.lua.assetbundle:\nnetpb.assetbundle:\n",
            ("greet.lua.assetbundle", Zip(("greet.lua", "return 'hello'"))),
            ("netpb.assetbundle", Zip(("login.pb", "message Login {}"))));

        object[] r = (object[])m_lua.doString("return require('app.script.greet'), AssetManager.GetNetPBFromABFile('login.pb')");

        Assert.Equal("hello", r[0]);
        Assert.Equal("message Login {}", Encoding.UTF8.GetString(((ByteArray)r[1]).GetData()));
    }

    [Fact]
    public void MissingResourcesStillCompleteTheirPreloadsAndSpawnNothing()
    {
        // The table puts IDs 1 and 2 on bundle fx, but fx holds only spark.prefab, so ID 2 (smoke)
        // has nothing to load. ID 3 is absent from the table altogether.
        DownloadBundles("l_peldavexresourcesdata.lua.assetbundle:\nfx.assetbundle:\n",
            ("l_peldavexresourcesdata.lua.assetbundle", Zip(("L_PeldavexResourcesData.lua",
                "return { { ID = 1, Name = 'spark', AbName = 'fx', LoadType = 2 }, { ID = 2, Name = 'smoke', AbName = 'fx', LoadType = 2 } }"))),
            ("fx.assetbundle", Zip(("spark.prefab", "spark"))));
        // Runs before the script so that the pool knows the table's IDs.
        AppEngine.Instance.StartGameLogic();

        // The asserts follow with no extra frames, so every callback must have run by the time
        // doString returns. Missing resources give nil instead of an error, and the name preload
        // still completes although 'fog' does not exist.
        m_lua.doString(@"
            local pool = ResourcePoolManager.GetInstance()
            pool:PreloadResource({ 1, 2 }, function() preloaded = true end)
            pool:SpawnResourceAsynchronous(1, function(go) spark = go.name end)
            pool:SpawnResourceAsynchronous(2, function(go) smoke = go == nil end)
            AssetManager.PreloadResource({ 'spark', 'fog' }, function() byName = true end)
            unknown = pool:SpawnResourceSynchronous(3) == nil
            smokeNow = pool:SpawnResourceSynchronous(2) == nil");

        Assert.Equal(true, m_lua["preloaded"]);
        // Instances are named after the resource with a three-digit count, so the first spark is
        // spark001.
        Assert.Equal("spark001", m_lua["spark"]);
        Assert.Equal(true, m_lua["smoke"]);
        Assert.Equal(true, m_lua["byName"]);
        Assert.Equal(true, m_lua["unknown"]);
        Assert.Equal(true, m_lua["smokeNow"]);
    }

    [Fact]
    public void LuaPreloadsResourcesOfTheTableThenSpawnsAndDespawnsThemWithReuse()
    {
        EditorMode();
        AppEngine.Instance.StartGameLogic();

        // Although the ID is listed twice, the callback counts one completion. Preloading already
        // leaves effect_arrow002 under the pool, so a and b take 001 and 002. After a is
        // despawned, c reuses effect_arrow001, which is why a reads as active again.
        object[] r = (object[])m_lua.doString(@"
            local pool = ResourcePoolManager.GetInstance()
            pool:PreloadResource({ 910000001, 910000001 }, function() preloaded = (preloaded or 0) + 1 end)
            local ready = pool.transform:Find('effect_arrow002') ~= nil
            local a = pool:SpawnResourceSynchronous(910000001)
            local b = pool:SpawnResourceSynchronous(910000001)
            pool:DespawnResource(a.transform)
            local c = pool:SpawnResourceSynchronous(910000001)
            return preloaded, ready, a.name, b.name, c.name, a.activeSelf, pool:GetResourceByID(910000001).Path");

        // Lua numbers arrive as double, so the single completion compares as 1.0.
        Assert.Equal(new object[] { 1.0, true, "effect_arrow001", "effect_arrow002", "effect_arrow001", true, "prefabs/fight/effect_arrow.prefab" }, r);

        // A Lua asynchronous load by name hears back in the editor too.
        m_lua.doString("AssetManager.LoadPrefabASyn('effect/effect_arrow', function(go) loaded = go.name end)");
        // With 001 and 002 both taken, the next instance is numbered 003.
        Assert.Equal("effect_arrow003", m_lua["loaded"]);
    }

    /// <summary>A scene script that counts its starts where Lua can read them.</summary>
    class Started : MonoBehaviour
    {
        /// <summary>
        /// Lua numbers reach C# as double, so the count is read as double, with nil starting it at
        /// 0, then incremented and written back.
        /// </summary>
        void Start() { LuaSvr.mainState["started"] = (int)(double)(LuaSvr.mainState["started"] ?? 0.0) + 1; }
    }

    [Fact]
    public void LuaLoadsANamedSceneAndHearsBackOnceItsScriptsStarted()
    {
        SceneManager.AddScene("Battle", () => new GameObject("BattleRoot").AddComponent<Started>());
        // The three frames that follow give the load and its object's Start time to run before the
        // next load begins.
        m_lua.doString("loaded = {} SceneLoader.LuaInstance():SyncLoadScene('Battle', function() loaded[#loaded + 1] = started end)");
        EngineLoop.RunFrames(3);
        m_lua.doString("SceneLoader.LuaInstance():AsyncLoadScene('Battle', function() loaded[#loaded + 1] = started end)");
        EngineLoop.RunFrames(3);

        LuaTable loaded = (LuaTable)m_lua["loaded"];
        Assert.Equal(2, loaded.length());
        // The first callback saw started as 1 and the second saw 2, so each callback runs after
        // that load's Start.
        Assert.Equal(1.0, loaded[1]);
        Assert.Equal(2.0, loaded[2]);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
    }

    static Text LeftText(string name, Transform parent)
    {
        // Each text starts left-aligned, so a later right alignment shows that the mirroring
        // reached it.
        Text text = new GameObject(name, typeof(RectTransform)).AddComponent<Text>();
        text.transform.SetParent(parent, false);
        text.alignment = TextAnchor.MiddleLeft;
        return text;
    }

    [Fact]
    public void InArabicThePanelIsMirroredAndItsTextsReadRightToLeft()
    {
        Singleton<LanguageMgr>.Instance.SetGameLanguage((int)Language.Arabic);
        GameObject panel = new GameObject("Panel", typeof(RectTransform));
        Text title = LeftText("Title", panel.transform);
        ArabReverse arab = panel.AddComponent<ArabReverse>();

        // One frame lets ArabReverse act on the children it already has. The text added afterwards
        // is mirrored only because RefreshChildren is called for it.
        EngineLoop.Frame();
        Text added = LeftText("Added", panel.transform);
        arab.RefreshChildren(added.gameObject);
        // The range check below requires the set text to consist of Arabic presentation forms,
        // U+FE70 to U+FEFF.
        CSharpUtils.SetArabicUIText(added, "سلام", 0);

        Assert.Equal(Language.Arabic, Singleton<LanguageMgr>.Instance.GetGameLanguage());
        Assert.Equal("btn_arab", Singleton<LanguageMgr>.Instance.GetImageName("btn"));
        // In Arabic the panel and each child flip to a scale of -1, and image names gain an _arab
        // suffix.
        Assert.Equal(-1f, panel.transform.localScale.x);
        Assert.Equal(TextAnchor.MiddleRight, title.alignment);
        Assert.Equal(-1f, title.transform.localScale.x);
        Assert.Equal(TextAnchor.MiddleRight, added.alignment);
        Assert.All(added.text.ToCharArray(), c => Assert.InRange(c, '\uFE70', '\uFEFF'));
    }

    [Fact]
    public void SwitchingTheLanguageTellsTheImagesWhichTakeThePictureOfTheNewLanguage()
    {
        DownloadBundles("ui.assetbundle:\n",
            ("texturesAltas.txt", Encoding.UTF8.GetBytes("btn_en|ui\nbtn_arab|ui")),
            ("ui.assetbundle", Zip(("btn_en.png", ""), ("btn_arab.png", ""))));
        Singleton<LanguageMgr>.Instance.SetGameLanguage((int)Language.English);
        // The sprite map is read as TextureManage starts.
        _ = CSingletonMonoBehaviour<TextureManage>.Instance;
        // Three frames let the newly created TextureManage start and read the sprite map.
        EngineLoop.RunFrames(3);
        i18nImage image = new GameObject("Btn").AddComponent<i18nImage>();
        image.ChangeTag("btn");
        Assert.Equal("btn_en", image.GetComponent<Image>().sprite.name);
        // As the image's OnEnable does when images follow the language.
        EventManager.GetInstance().RegisterEventReceiver(image, GameEventKeys.OnLanguageChanged);
        try
        {
            Singleton<LanguageMgr>.Instance.SetGameLanguage((int)Language.Arabic);
            // The sprite changes only on the next frame, not inside SetGameLanguage, so the
            // language event is handled on the loop.
            Assert.Equal("btn_en", image.GetComponent<Image>().sprite.name);
            EngineLoop.Frame();

            Assert.Equal("btn_arab", image.GetComponent<Image>().sprite.name);
        }
        finally
        {
            // Unregistering in finally keeps the EventManager singleton from holding this image
            // after a failed assertion.
            EventManager.GetInstance().UnRegisterEventReceiver(image, GameEventKeys.OnLanguageChanged);
        }
    }

    [Fact]
    public void InOtherLanguagesThePanelStaysAsItIs()
    {
        Singleton<LanguageMgr>.Instance.SetGameLanguage((int)Language.English);
        GameObject panel = new GameObject("Panel", typeof(RectTransform));
        Text title = LeftText("Title", panel.transform);
        panel.AddComponent<ArabReverse>();

        EngineLoop.Frame();

        Assert.Equal("btn_en", Singleton<LanguageMgr>.Instance.GetImageName("btn"));
        Assert.Equal(1f, panel.transform.localScale.x);
        Assert.Equal(TextAnchor.MiddleLeft, title.alignment);
    }

    [Fact]
    public void LuaRunsADelayedCallAndAPerFrameCallback()
    {
        m_lua.doString(@"ticks = 0
            local timer = MyTimeTool.GetInstance()
            timer:LuaDelayToExcute(function() delayedAt = ticks end, 0.5)
            timer:LuaUpdateAdd('tick', function() ticks = ticks + 1 end)");

        // The 14-to-16 range for delayedAt assumes each frame advances time by about 1/30 s, so
        // the 0.5 s delay fires near frame 15.
        EngineLoop.RunFrames(20);
        m_lua.doString("MyTimeTool.GetInstance():LuaFunctionRemove('tick')");
        EngineLoop.RunFrames(5);

        // The result must be exactly 20: the tick runs once in each of the 20 frames and not at
        // all in the 5 frames after removal.
        Assert.Equal(20.0, m_lua["ticks"]);
        Assert.InRange((double)m_lua["delayedAt"], 14.0, 16.0);
    }

    [Fact]
    public void TheSceneLookGoesToRenderSettingsAndTheMainCameraWithTheBloomOfTheQuality()
    {
        // Middle quality is expected to leave FasterBloom enabled and FastBloom disabled on the
        // main camera.
        CSharpUtils.SetQualitySettings(GameQualitySetting.Middle);
        GameObject camera = new GameObject("MainCamera", typeof(Camera)) { tag = "MainCamera" };
        EnvironmentSetting look = new GameObject("Map").AddComponent<EnvironmentSetting>();
        look.fogEnable = true;
        look.fogEnd = 120f;
        look.fieldView = 35f;

        // One frame lets EnvironmentSetting apply the fog, the fog end and the field of view, and
        // add the camera components.
        EngineLoop.Frame();

        Assert.True(RenderSettings.fog);
        Assert.Equal(120f, RenderSettings.fogEndDistance);
        Assert.Equal(35f, camera.GetComponent<Camera>().fieldOfView);
        Assert.NotNull(camera.GetComponent<CameraStateSetting>());
        Assert.False(camera.GetComponent<FastBloom>().enabled);
        Assert.True(camera.GetComponent<FasterBloom>().enabled);
    }

    [Fact]
    public void LuaPlaysAndStopsSoundsAndSetsVolumesThatReadBack()
    {
        // The audio controller of the game's first scene.
        Scenes.Audio();

        object[] r = (object[])m_lua.doString(@"
            local audio = AudioMgr.LuaInstance()
            audio:SetBGMVolume(0.4)
            audio:PlayAudio('sounds_ui_click.mp3', 'UISFX')
            audio:PlayBGMusic('WarBGM')
            return audio:GetBGMVolume(), audio:GetSFXVolume()");
        // Counted before StopAllAudio: the UI click and the battle music make two.
        int playing = AudioController.GetPlayingAudioObjects().Length;
        CSingletonMonoBehaviour<AudioMgr>.Instance.StopAllAudio();
        EngineLoop.Frame();

        // The BGM volume passes through a float, so it is compared to four decimals. SFX keeps its
        // default of 1.0, and the Music category holds the same 0.4.
        Assert.Equal(0.4, (double)r[0], 4);
        Assert.Equal(1.0, r[1]);
        Assert.Equal(2, playing);
        Assert.Empty(AudioController.GetPlayingAudioObjects());
        Assert.Equal(0.4f, AudioController.GetCategoryVolume("Music"), 4);
    }

    [Fact]
    public void AReusedEffectEndsItsFullTimeAfterEachShowing()
    {
        GameObject fx = new GameObject("Fx");
        AutoDestruction auto = fx.AddComponent<AutoDestruction>();
        auto.delayTime = 0.5f;
        m_lua["auto"] = auto;
        m_lua.doString("ended = 0 auto:SetFinishLuaFunc(function() ended = ended + 1 end)");

        // Disabling and then enabling the object shows the effect again, as a reused effect would
        // be.
        fx.SetActive(false);
        fx.SetActive(true);
        EngineLoop.RunFrames(10);
        fx.SetActive(false);
        fx.SetActive(true);
        EngineLoop.RunFrames(10);
        // At about 1/30 s per frame, 10 frames are only about 0.33 s, and showing the effect again
        // restarts its 0.5 s timer, so nothing has ended yet.
        Assert.Equal(0.0, m_lua["ended"]);
        EngineLoop.RunFrames(6);

        // Six more frames make 16 since the last showing, about 0.53 s, so the finish function
        // runs once for that showing.
        Assert.Equal(1.0, m_lua["ended"]);
    }
}
