using System.IO;
using SLua;
using UnityEngine;

/// <summary>
/// AppEngine's part that stands on the asset, pool and fight code: the Lua script loader and error hook, the
/// per-frame dispatcher of the event managers, then at game logic start the shaders, the resource pool and
/// the Lua entry script.
/// </summary>
public partial class AppEngine
{
    partial void InitEngineHooks()
    {
        LuaState.loaderDelegate = AssetManager.Instance.LoadLuaScriptForSingleAB;
        LuaState.errorDelegate = AssetManager.Instance.LuaScriptErrorReport;
        UpdatorManager.GetInstance().Initialize();
    }

    partial void StartGameLogicHooks()
    {
        AssetManager.LoadAllShader();
        ResourcePoolManager.GetInstance().Initialize();

        // The game's Lua scripts are not always there (README.md says where they go); main.lua and its
        // global main run when they are.
        byte[] mainScript = null;
        try
        {
            mainScript = AssetManager.Instance.LoadLuaScriptForSingleAB("main");
        }
        catch (IOException)
        {
        }
        if (mainScript == null)
        {
            Debug.Log("No Lua entry script (main.lua)");
            return;
        }
        m_luaSvr.start("main");
    }
}
