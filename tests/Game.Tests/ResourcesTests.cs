using System;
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

    public ResourcesTests()
    {
        EngineLoop.Reset();
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();
        m_lua = AppEngine.Instance.GetLuaState();
    }

    public void Dispose()
    {
        CSharpUtils.SetDeviceSysLanguage((int)SystemLanguage.Unknown);
        EngineLoop.Reset();
    }

    /// <summary>A scene script that counts its starts where Lua can read them.</summary>
    class Started : MonoBehaviour
    {
        void Start() { LuaSvr.mainState["started"] = (int)(double)(LuaSvr.mainState["started"] ?? 0.0) + 1; }
    }

    [Fact]
    public void LuaLoadsANamedSceneAndHearsBackOnceItsScriptsStarted()
    {
        SceneManager.AddScene("Battle", () => new GameObject("BattleRoot").AddComponent<Started>());
        m_lua.doString("loaded = {} SceneLoader.LuaInstance():SyncLoadScene('Battle', function() loaded[#loaded + 1] = started end)");
        EngineLoop.RunFrames(3);
        m_lua.doString("SceneLoader.LuaInstance():AsyncLoadScene('Battle', function() loaded[#loaded + 1] = started end)");
        EngineLoop.RunFrames(3);

        LuaTable loaded = (LuaTable)m_lua["loaded"];
        Assert.Equal(2, loaded.length());
        Assert.Equal(1.0, loaded[1]);
        Assert.Equal(2.0, loaded[2]);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
    }

    static Text LeftText(string name, Transform parent)
    {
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

        EngineLoop.Frame();
        Text added = LeftText("Added", panel.transform);
        arab.RefreshChildren(added.gameObject);
        CSharpUtils.SetArabicUIText(added, "سلام", 0);

        Assert.Equal(Language.Arabic, Singleton<LanguageMgr>.Instance.GetGameLanguage());
        Assert.Equal("btn_arab", Singleton<LanguageMgr>.Instance.GetImageName("btn"));
        Assert.Equal(-1f, panel.transform.localScale.x);
        Assert.Equal(TextAnchor.MiddleRight, title.alignment);
        Assert.Equal(-1f, title.transform.localScale.x);
        Assert.Equal(TextAnchor.MiddleRight, added.alignment);
        Assert.All(added.text.ToCharArray(), c => Assert.InRange(c, '\uFE70', '\uFEFF'));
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

        EngineLoop.RunFrames(20);
        m_lua.doString("MyTimeTool.GetInstance():LuaFunctionRemove('tick')");
        EngineLoop.RunFrames(5);

        Assert.Equal(20.0, m_lua["ticks"]);
        Assert.InRange((double)m_lua["delayedAt"], 14.0, 16.0);
    }

    [Fact]
    public void TheSceneLookGoesToRenderSettingsAndTheMainCameraWithTheBloomOfTheQuality()
    {
        CSharpUtils.SetQualitySettings(GameQualitySetting.Middle);
        GameObject camera = new GameObject("MainCamera", typeof(Camera)) { tag = "MainCamera" };
        EnvironmentSetting look = new GameObject("Map").AddComponent<EnvironmentSetting>();
        look.fogEnable = true;
        look.fogEnd = 120f;
        look.fieldView = 35f;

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
        // The audio categories and sounds the game's first scene gives the toolkit's controller (ids are name=loops).
        AudioController.Instance.AudioCategories = Array.ConvertAll(new[] { "Music", "UISFX", "Hero", "Fight", "Ambience" }, n => new AudioCategory { Name = n });
        AudioController.AddToCategory(AudioController.GetCategory("UISFX"), new AudioItem { Name = "click=1", subItems = new[] { new AudioSubItem { Clip = new AudioClip() } } });
        AudioController.AddToCategory(AudioController.GetCategory("Music"), new AudioItem { Name = "theme=-1", subItems = new[] { new AudioSubItem { Clip = new AudioClip() } } });

        object[] r = (object[])m_lua.doString(@"
            local audio = AudioMgr.LuaInstance()
            audio:SetBGMVolume(0.4)
            audio:PlayAudio('click', 'UISFX')
            audio:PlayBGMusic('theme')
            return audio:GetBGMVolume(), audio:GetSFXVolume()");
        int playing = AudioController.GetPlayingAudioObjects().Length;
        CSingletonMonoBehaviour<AudioMgr>.Instance.StopAllAudio();
        EngineLoop.Frame();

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

        fx.SetActive(false);
        fx.SetActive(true);
        EngineLoop.RunFrames(10);
        fx.SetActive(false);
        fx.SetActive(true);
        EngineLoop.RunFrames(10);
        Assert.Equal(0.0, m_lua["ended"]);
        EngineLoop.RunFrames(6);

        Assert.Equal(1.0, m_lua["ended"]);
    }
}
