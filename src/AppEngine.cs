using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using SLua;

/// <summary>
/// The game's root object: it owns the Lua state, knows where resources come from and starts the game logic
/// once the launcher's resource check is done.
/// </summary>
public partial class AppEngine : CSingletonMonoBehaviour<AppEngine>
{
    /// <summary>
    /// The account server's host name; a setting, pointed at this machine unless the player sets another.
    /// </summary>
    public static string Domain = "localhost";
    private static string s_userCenterIP;

    /// <summary>
    /// Set once the game logic has started; a launcher scene entered again then skips the start-up.
    /// </summary>
    public bool m_hasInit = false;
    public bool m_isTestFight = false;

    private const string LuaMainScript = "main";

    private LuaSvr m_luaSvr;
    private FpsWatcher m_fpsWatcher;

    public string ResoureUrl { get; set; }

    public Launcher Launcher { get; set; }

    public static string GetDomain()
    {
        return Domain;
    }

    /// <summary>
    /// The account server's address as IPConvert resolved it, or the host name before that.
    /// </summary>
    public static string GetUserCenterIP()
    {
        return string.IsNullOrEmpty(s_userCenterIP) ? Domain : s_userCenterIP;
    }

    /// <summary>
    /// Resources are read from the project's AbRes folders in the editor, and from bundles in a built game.
    /// </summary>
    public bool IsResEidtor()
    {
        return Application.isEditor;
    }

    public LuaState GetLuaState()
    {
        return LuaSvr.mainState;
    }

    public void InitEngine()
    {
        m_luaSvr = new LuaSvr();
        LuaState.loaderDelegate = CSingletonMonoBehaviour<AssetManager>.Instance.LoadLuaScriptForSingleAB;
        LuaState.errorDelegate = CSingletonMonoBehaviour<AssetManager>.Instance.LuaScriptErrorReport;
        UpdatorManager.GetInstance().Initialize();
        m_luaSvr.init(null, () => Debug.Log("Lua state ready"));

        m_fpsWatcher = new FpsWatcher();
        if (Launcher != null)
        {
            Launcher.BuglyInit();
        }
        CSingletonMonoBehaviour<AppsflyerMgr>.Instance.Initialize();
        EventRecordManager.GetInstance().Init();
    }

    /// <summary>
    /// Resolves the account server's host to an address (IPv4 first, then IPv6), then calls done.
    /// </summary>
    public void IPConvert(Action done)
    {
        try
        {
            IPAddress[] addresses = Dns.GetHostAddresses(Domain);
            IPAddress chosen = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork);
            if (chosen == null && addresses.Length > 0)
            {
                chosen = addresses[0];
            }
            s_userCenterIP = chosen != null ? chosen.ToString() : null;
        }
        catch (SocketException e)
        {
            Debug.LogWarning("IPConvert: " + Domain + " not resolved: " + e.Message);
            s_userCenterIP = null;
        }
        Debug.Log("IPConvert: " + Domain + " -> " + GetUserCenterIP());
        if (done != null)
        {
            done();
        }
    }

    public void StartGameLogic()
    {
        m_hasInit = true;
        // The launcher hands on its test-fight mode: the test scene's debug buttons (loger) show.
        GlobalValue.IsSceneTest = m_isTestFight;
        CSingletonMonoBehaviour<AssetBundleManager>.Instance.InitManifest();
        Debug.Log("Game logic started (bundle manifest " + (CSingletonMonoBehaviour<AssetBundleManager>.Instance.IsInit() ? "loaded" : "not found") + ")");
        AssetManager.LoadAllShader();
        ResourcePoolManager.GetInstance().Initialize();

        // The game's Lua scripts are not in this repository (README.md says where they go); main.lua and its
        // global main run when they are there.
        byte[] mainScript = null;
        try
        {
            mainScript = CSingletonMonoBehaviour<AssetManager>.Instance.LoadLuaScriptForSingleAB(LuaMainScript);
        }
        catch (System.IO.IOException)
        {
        }
        if (mainScript == null)
        {
            Debug.Log("No Lua entry script (" + LuaMainScript + ".lua)");
            return;
        }
        m_luaSvr.start(LuaMainScript);
    }

    private void Update()
    {
        if (m_fpsWatcher != null)
        {
            m_fpsWatcher.OnUIUpdate();
        }
    }
}
