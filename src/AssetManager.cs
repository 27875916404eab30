/*
 * Loads game assets for both C# and Lua callers. Prefabs go through ResourcePoolManager's pool,
 * while materials, audio clips, protobuf data and shaders are read straight from asset bundles
 * through AssetBundleManager, and Lua script bytes come from per-script bundles. Most loaders
 * branch on AppEngine.IsResEidtor, where they read project files under Application.dataPath or
 * return null instead of touching bundles. The shared state is the static shader cache:
 * LoadAllShader fills it, and GetCachedShader, FindShader and Reset use it to move materials onto
 * bundled shaders, so LoadAllShader should run before materials are loaded. Lua receives prefabs
 * as integer handles kept in ObjectIndexManager and learns of completion through LuaFunction
 * callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DaldatoGames;
using SLua;
using System.IO;
using System.Reflection;
using System.Linq;

// 资源管理器，使用单例模式
[CustomLuaClass]
public class AssetManager : CSingletonMonoBehaviour<AssetManager>
{
    /// <summary>
    /// Caches Lua script bytes under the key from GetLuaAbName (last name segment plus ".lua") for
    /// the life of this instance. Scripts whose paths end in the same segment share one entry, so
    /// whichever loads first is returned for both.
    /// </summary>
    private Dictionary<string, byte[]> m_luaDict = new Dictionary<string, byte[]>();

    /// <summary>
    /// Static and shared by every caller. While it is null, GetCachedShader falls back to
    /// Shader.Find; once it is set, a name that is not in it yields null with no fallback.
    /// </summary>
    private static Shader[] m_shaderCache;

    /// <summary>
    /// Gives Lua the singleton, which it needs to call the instance methods such as
    /// LoadLuaScriptForSingleAB.
    /// </summary>
    public static AssetManager LuaInstance()
    {
        return CSingletonMonoBehaviour<AssetManager>.Instance;
    }

    /// <summary>
    /// Loads every asset in the "shader" bundle and warms all shaders before the bundle is
    /// unloaded; it does not fill m_shaderCache.
    /// </summary>
    public static void LoadShader()
    {
        AssetBundle shaderAb = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle("shader");
        shaderAb.LoadAllAssets();
        Shader.WarmupAllShaders();
        CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle("shader");
    }

    public static Shader GetCachedShader(string shaderName)
    {
        // m_shaderCache is filled only by LoadAllShader, from the shader bundle. In resource-editor
        // mode it is never filled: the editor finds the project's shaders by name.
        if (m_shaderCache == null)
        {
            return Shader.Find(shaderName);
        }
        // Linear search by exact, case-sensitive name; the first match wins.
        foreach (Shader sd in m_shaderCache)
        {
            if (sd.name == shaderName)
            {
                return sd;
            }
        }
        return null;
    }

    public static void Reset(Material mats)
    {
        // Unity's bool test on mats also treats a destroyed material as absent.
        if (mats && mats.shader != null)
        {
            // The material's shader is swapped for the cached shader of the same name; with no
            // match it keeps its own.
            Shader shader = FindShader(mats.shader.name);
            if (shader != null)
            {
                mats.shader = shader;
            }
        }
    }

    /// <summary>
    /// Scans _go and all its descendants, inactive ones included, for components of type T and
    /// points each one's material at the cached shader of the same name.
    /// </summary>
    public static void FindScriptInChilds<T>(GameObject _go) where T : Component
    {
        if (_go == null)
        {
            return;
        }

        List<T> al = new List<T>();
        T script;

        // 获取子节点组件
        T[] chidScriptList = _go.GetComponentsInChildren<T>(true);
        for (int i = 0, imax = chidScriptList.GetLength(0); i < imax; ++i)
        {
            script = chidScriptList[i];
            al.Add(script);
        }

        foreach (T each in al)
        {
            Type type = each.GetType();
            // The properties are found by reflection, so any component type with a sharedMaterial
            // or material property is handled. sharedMaterial is tried first because reading
            // Renderer.material creates a per-renderer copy of the material.
            PropertyInfo pinfoR = type.GetProperty("sharedMaterial");
            PropertyInfo pinfoW = type.GetProperty("material");
            Material mats = null;
            if (pinfoR != null)
            {
                // A property value that is not a Material becomes null here, and Reset skips null.
                mats = pinfoR.GetValue(each, null) as Material;
            }
            else if (pinfoW != null)
            {
                mats = pinfoW.GetValue(each, null) as Material;
            }

            Reset(mats);
        }
    }

    public static void ResetShader(GameObject gobj)
    {
    }

    // 寻找指定的shader
    public static Shader FindShader(string shaderName)
    {
        Shader new_shader = null;
        new_shader = GetCachedShader(shaderName);
        return new_shader;
    }

	/// <summary>
	/// In resource-editor mode the file is read from Assets/AbRes/PB by its full file name.
	/// Otherwise the same name is used as the asset name inside the "netpb" bundle.
	/// </summary>
	public static ByteArray GetNetPBFromABFile(string filename)
    {
        // lua加载pb文件使用
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            string filePath = Application.dataPath + "/AbRes/PB/" + filename;
            byte[] buf = File.ReadAllBytes(filePath);
            ByteArray bf = new ByteArray(buf);
            return bf;
        }

        string abName = "netpb";
        AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(abName);
        var ta = ab.LoadAsset(filename, typeof(TextAsset)) as TextAsset;
        // A missing asset is logged and null is returned, so Lua callers must check the result.
        if (null == ta)
        {
            CSharpUtils.LogError("GetNetPBFromABFile failed" + filename);
            return null;
        }

        byte[] buffer = ta.bytes;
        ByteArray b = new ByteArray(buffer);
        return b;
    }

    /// <summary>
    /// Resolves the ID to its data name, spawns that prefab from the pool and returns the
    /// ObjectIndexManager handle that Lua uses for it.
    /// </summary>
    public static int LoadPrefabIndexByID(int id)
    {
        string name = ResourcePoolManager.GetInstance().GetResourceByID(id).Name;
        GameObject go = LoadPrefab(name);
        return Singleton<ObjectIndexManager>.Instance.PushGameObject(go);
    }

    public static int LoadPrefabIndex(string assetName)
    {
        GameObject obj = LoadPrefab(assetName);
        // Returns -1 to tell Lua the spawn failed; valid handles come from PushGameObject.
        if (obj == null)
        {
            return -1;
        }
        return Singleton<ObjectIndexManager>.Instance.PushGameObject(obj);
    }

    /// <summary>
    /// The Lua callback receives the handle, not the GameObject.
    /// </summary>
    public static void LoadPrefabIndexASyn(string assetName, LuaFunction callback)
    {
        LoadPrefabASyn(assetName, null, (GameObject obj) =>
        {
            int entityIndex = Singleton<ObjectIndexManager>.Instance.PushGameObject(obj);
            callback.call(entityIndex);
        });
    }

    /// <summary>
    /// The object is looked up first, while its handle is still registered. It is then despawned or
    /// destroyed, and only after that are its child handles and its own handle released in
    /// ObjectIndexManager.
    /// </summary>
    public static void UnloadPrefabIndex(int gameObject, bool destory = false)
    {
        GameObject obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(gameObject);
        UnloadPrefab(obj, destory);
        Singleton<ObjectIndexManager>.Instance.ClearChilds(gameObject);
        Singleton<ObjectIndexManager>.Instance.UnloadGameObject(gameObject);
        Singleton<ObjectIndexManager>.Instance.LogGameObjectCount();
    }

    public static void ClearChildIndexNodes(int gameObject)
    {
        Singleton<ObjectIndexManager>.Instance.ClearChilds(gameObject);
    }

    public static GameObject LoadPrefab(string assetName)
    {
        // The name is passed through RemoveRelativePathAndExtension and lowercased, so the
        // resource data must list the prefab under that lowercase name for the pool to find it.
        assetName = CSharpUtils.RemoveRelativePathAndExtension(assetName).ToLower();
        return ResourcePoolManager.GetInstance().SpawnSynchronous(assetName);
    }

    public static void LoadPrefabASyn(string resName, LuaFunction func = null, Action<GameObject> action = null)
    {
        // Wraps the optional Lua function so the pool always gets a non-null callback.
        // SpawnASynchronous drops requests whose callback is null, so even with neither callback
        // given the prefab is still spawned.
        Action<GameObject> tempAction = delegate (GameObject obj)
        {
            if (func != null)
            {
                func.call(obj);
            }
        };

        // In resource-editor mode too the pool spawns it, reading the prefab from the editor's assets.
        resName = CSharpUtils.RemoveRelativePath(resName);
        // When a C# action is given it takes precedence and func is never called. Unlike
        // LoadPrefab, the name here is neither lowercased nor stripped of its extension.
        if(action!= null)
        {
            ResourcePoolManager.GetInstance().SpawnASynchronous(resName, action);
        }
        else
        {
            ResourcePoolManager.GetInstance().SpawnASynchronous(resName, tempAction);
        }
    }


    public static GameObject LoadFromEditor(string assetName)
    {
        return null;
    }

    public static GameObject LoadPrefabFromEditor(string assetName)
    {
        return null;
    }

    /// <summary>
    /// If destory is true the object is destroyed outright; otherwise it goes back to the pool for
    /// reuse. Null is ignored.
    /// </summary>
    public static void UnloadPrefab(GameObject gameObject, bool destory = false)
    {
        if (null != gameObject)
        {
            if (destory)
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                ResourcePoolManager.GetInstance().DespawnResource(gameObject.transform);
            }
        }
    }

    /// <summary>
    /// Outside resource-editor mode, loads every Shader in the bundle into m_shaderCache and then
    /// unloads the bundle. A missing bundle leaves the cache as it was.
    /// </summary>
    public static void LoadAllShader()
    {
        if (!CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle("shaders.assetbundle");
            if (null == ab)
            {
                return;
            }
            m_shaderCache = ab.LoadAllAssets<Shader>();
            CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle("shaders.assetbundle");
        }
    }

    /// <summary>
    /// Returns null in resource-editor mode. Otherwise the bundle name comes from the resource
    /// data, the material is loaded under its lowercased name, and Reset points it at the cached
    /// shader before the bundle is unloaded.
    /// </summary>
    public static Material LoadMaterial(string assetName)
    {
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            return null;
        }
        string abName = AssetManager.GetAssetbundleName(assetName);
        assetName = CSharpUtils.RemoveRelativePath(assetName);
        AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(abName);
        if (ab == null)
        {
            return null;
        }

        Material ta = ab.LoadAsset(assetName.ToLower(), typeof(Material)) as Material;
        Reset(ta);
        CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(abName);
        return ta;
    }

    public static AudioClip LoadAudioClip(string assetName)
    {
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            return null;
        }

        // An asset with no resource data has an empty bundle name, so null is returned before any
        // bundle is touched.
        string abName = GetAssetbundleName(assetName);
        if (string.IsNullOrEmpty(abName))
        {
            return null;
        }
        assetName = CSharpUtils.RemoveRelativePathAndExtension(assetName);
        AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(abName);
        if (ab == null)
        {
            return null;
        }
        AudioClip ta = ab.LoadAsset(assetName.ToLower(), typeof(AudioClip)) as AudioClip;
        CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(abName);
        return ta;
    }

    /// <summary>
    /// Looks up the normalised, lowercased name in ResourcePoolManager's data. An unknown name
    /// yields string.Empty, which LoadAudioClip tests for.
    /// </summary>
    public static string GetAssetbundleName(string assetName)
    {
        assetName = CSharpUtils.RemoveRelativePathAndExtension(assetName).ToLower();

        ResourceData t = ResourcePoolManager.GetInstance().GetResourceByName(assetName);
        if (t != null)
        {
            return t.AbName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the bytes of a Lua script, or null when it cannot be found. The first request for a
    /// key loads and caches it; later requests for that key are served from m_luaDict without
    /// reading again.
    /// </summary>
    public byte[] LoadLuaScriptForSingleAB(string fn)
    {
        string abName = GetLuaAbName(fn);
        if (!m_luaDict.ContainsKey(abName))
        {

            if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
            {
                // Editor mode reads the file by the full dotted path but caches it under the short
                // key. A missing file makes File.ReadAllBytes throw before anything is cached.
                m_luaDict.Add(abName, LoadLuaScriptForEditor(fn));
            }
            else
            {
                AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(abName);
                // A script with no bundle is not cached, so null is returned below and the script
                // loader goes on to its other searchers.
                if (ab != null)
                {
                    // The TextAsset is loaded under the same name as its bundle.
                    TextAsset ta = ab.LoadAsset<TextAsset>(abName);
                    m_luaDict.Add(abName, ta.bytes);
                    CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(abName);
                }
            }
        }

        if (!m_luaDict.ContainsKey(abName))
        {
            return null;
        }
        return m_luaDict[abName];
    }

    public void LuaScriptErrorReport(string error)
    {
        // Passes the error text to the Lua global __G__TRACKBACK__ when that function is defined;
        // otherwise the error is dropped.
        LuaFunction errorHandle = LuaState.main.getFunction("__G__TRACKBACK__");
        if (errorHandle != null)
            errorHandle.call(error);
    }

    /// <summary>
    ///  根据路径获取lua文件名
    /// </summary>
    /// <param name="path">"app.script.login.App0303"</param>
    /// <returns>字符内容以.分割</returns>
    private string GetLuaAbName(string path)
    {
        // A slash takes precedence over dots. For example, "a.b/c" gives "c.lua",
        // "app.script.login.App0303" gives "App0303.lua", and a name with neither character gives
        // itself plus ".lua".
        int ins = path.LastIndexOf("/");
        ins = (ins == -1) ? path.LastIndexOf(".") : ins;
        string luafn;
        if (ins != -1)
        {
            luafn = path.Substring(ins + 1) + ".lua";
        }
        else
        {
            luafn = path + ".lua";
        }

        return luafn;
    }

    private byte[] LoadLuaScriptForEditor(string path)
    {
        string strPath = Application.dataPath;
        // Dots become folders, so "app.script.x" reads Assets/AbRes/Lua/app/script/x.lua.
        strPath = strPath + "/AbRes/Lua/" + path.Replace(".", "/");
        strPath = strPath + ".lua";
        return File.ReadAllBytes(strPath);
    }

    //预加载
    public static void PreloadResource(string[] resourceIds, LuaFunction luaCallback = null, Action preloadComplete = null)
    {
        // Runs the Lua callback before the C# one.
        var callback = new Action(() =>
        {
            if (luaCallback != null)
            {
                luaCallback.call();
            }
            if (preloadComplete != null)
            {
                preloadComplete();
            }
        });
        // Duplicate names are removed before the pool resolves them to IDs.
        ResourcePoolManager.GetInstance().PreloadResource(resourceIds.Distinct().ToList(), callback);
    }

    /// <summary>
    /// Takes IDs instead of names; duplicates are removed inside ResourcePoolManager's list-of-IDs
    /// overload.
    /// </summary>
    public static void CDPreloadResource(int[] resourceIds, LuaFunction luaCallback = null, Action preloadComplete = null)
    {
        var callback = new Action(() =>
        {
            // The debug message is logged only once the whole batch finishes.
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("Preloading Complete");
            }
            if (luaCallback != null)
            {
                luaCallback.call();
            }
            if (preloadComplete != null)
            {
                preloadComplete();
            }
        });
        ResourcePoolManager.GetInstance().PreloadResource(resourceIds.ToList(), callback);
    }
}
