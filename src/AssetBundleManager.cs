/*
 * Loads asset bundles by name together with their dependencies, either synchronously or through
 * queued callbacks, and records each loaded bundle with a reference count. Dependency lists come
 * from the platform manifest read in InitManifest. Callback loads requested before the manifest is
 * read wait in m_loadRequests, and InitManifest starts them. Each lookup of an already loaded
 * bundle adds one reference to it and to its dependencies, and UnloadAssetBundle takes those
 * references back. Bundles are not unloaded at once: after more than 60 seconds of frame time,
 * Update drops those at zero references that are not on the keep list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class AssetBundleManager : CSingletonMonoBehaviour<AssetBundleManager>
{
    readonly bool m_isDebug = false;
    AssetBundleManifest m_manifest;
    float m_updateTime = 0f;
    /// <summary>
    /// Seconds of accumulated frame time between sweeps in Update.
    /// </summary>
    const float E_CLEAR_TIME = 60f;
    readonly List<string> m_debugFileNames = new List<string>();
    /// <summary>
    /// Loaded bundles keyed by normalized file name (see GetFileName), each with its reference
    /// count.
    /// </summary>
    readonly Dictionary<string, LoadedAssetBundle> m_loadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
    /// <summary>
    /// Callback loads still waiting, keyed like m_loadedAssetBundles; an entry is removed once its
    /// bundle has been recorded as loaded.
    /// </summary>
    readonly Dictionary<string, LoadRequest> m_loadRequests = new Dictionary<string, LoadRequest>();

    /// <summary>
    /// Compared against the stored normalized file names, so entries must already be lowercase and
    /// end in ".assetbundle" to protect a bundle from clearing.
    /// </summary>
    readonly List<string> m_dontClearName = new List<string>();

    public void InitManifest()
    {
        // In resource-editor mode no manifest is read, yet IsInit still reports true.
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            return;
        }

        ResInfo info = CSingletonMonoBehaviour<DownloadManager>.Instance.GetResInfo(CSharpUtils.GetPlatformStr());
        if (info != null)
        {
            AssetBundle b = info.LoadAssetBundle() ;
            m_manifest = b.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            // Unload(false) frees the manifest bundle but keeps the manifest object already loaded
            // from it.
            b.Unload(false);
            if (m_isDebug)
            {
            }

            // Iterates a copy because starting a request can finish it at once, which removes it
            // from m_loadRequests, or can add dependency requests while the loop runs.
            foreach (LoadRequest loadRequest in new List<LoadRequest>(m_loadRequests.Values))
            {
                loadRequest.Load();
            }
        }
    }

    private void Update()
    {
        m_updateTime += Time.deltaTime;
        // Example: at a steady 60 fps the sweep runs after a little over 3600 frames, then the
        // timer restarts from zero.
        if (m_updateTime > E_CLEAR_TIME)
        {
            ClearLoadedAssetBundles();
            m_updateTime = 0;
        }
    }

    public void ClearLoadedAssetBundles()
    {
        // Copies the keys because entries are removed inside the loop.
        foreach (string name in new List<string>(m_loadedAssetBundles.Keys))
        {
            LoadedAssetBundle loadedAssetBundle = m_loadedAssetBundles[name];
            if (loadedAssetBundle.CanClear())
            {
                // Unload(false) releases the bundle but leaves objects already loaded from it
                // alive.
                loadedAssetBundle.AssetBundle.Unload(false);
                loadedAssetBundle.AssetBundle = null;
                m_loadedAssetBundles.Remove(name);
            }
        }
    }



    public bool IsInit()
    {
        // Either condition allows loading, but dependency lookups work only once the manifest is
        // set.
        return m_manifest != null || CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor();
    }

    public void AddDontClearName(string name)
    {
        m_dontClearName.Add(name);
    }

    public List<string> GetDontClearName()
    {
        return m_dontClearName;
    }

    /// <summary>
    /// Reads the manifest directly, so it must not run before InitManifest has set it.
    /// </summary>
    string[] GetAllDependencies(string fileName)
    {
        return m_manifest.GetAllDependencies(fileName);
    }

    /// <summary>
    /// Appends ".assetbundle" when missing, then lowercases, e.g. "UI/Main" becomes
    /// "ui/main.assetbundle". The suffix check is case-sensitive and runs before lowercasing, so
    /// "Main.AssetBundle" becomes "main.assetbundle.assetbundle".
    /// </summary>
    public string GetFileName(string name)
    {
        if (!name.EndsWith(".assetbundle"))
        {
            name = name + ".assetbundle";
        }
        return name.ToLower();
    }

    /// <summary>
    /// Synchronous load: returns a recorded bundle (adding references), or null before
    /// initialization or when DownloadManager has no ResInfo for the name.
    /// </summary>
    public AssetBundle LoadAssetBundle(string name)
    {
        if (!IsInit())
        {
            return null;
        }
        string fileName = GetFileName(name);
        AssetBundle ab = GetLoadedAssetBundle(fileName);
        if (ab != null)
        {
            return ab;
        }
        if (IsDebug(fileName))
        {
           
        }

        ResInfo info = CSingletonMonoBehaviour<DownloadManager>.Instance.GetResInfo(fileName);
        if (info == null)
        {
            return null;
        }

        // Each dependency is loaded or referenced first. Example: A needs B and C, and B needs C.
        // Loading A fresh gives C a count of 2 (once through B, once directly), B 1 and A 1;
        // UnloadAssetBundle("A") walks the same paths and brings all three back to 0.
        string[] dps = GetAllDependencies(fileName);
        foreach (string dp in dps)
        {
            LoadAssetBundle(dp);
        }
       

        AssetBundle assetBundle;
        if (IsDebug(fileName))
        {
            float startTime = Time.realtimeSinceStartup;
            assetBundle = info.LoadAssetBundle();
        }
        else
        {
            assetBundle = info.LoadAssetBundle();
        }

        // A fresh synchronous load starts at one reference; if the name is already recorded, the
        // existing entry is kept as it is.
        AddLoadedAssetBundle(fileName, assetBundle, 1);
        return assetBundle;
    }

    /// <summary>
    /// Callback load: calls back at once with a recorded bundle, otherwise joins or creates the
    /// pending request for that name. Before initialization a new request only waits, and
    /// InitManifest starts it.
    /// </summary>
    public void LoadAssetBundle(string name, Action<AssetBundle> loaded)
    {
        string fileName = GetFileName(name);
        AssetBundle ab = GetLoadedAssetBundle(fileName);
        if (ab != null)
        {
            loaded(ab);
            return;
        }

        if (IsDebug(fileName))
        {
           
        }

        LoadRequest request;
        if (m_loadRequests.ContainsKey(fileName))
        {
            request = m_loadRequests[fileName];
            request.AddLoadedAction(loaded);
        }
        else
        {
            request = new LoadRequest(fileName);
            request.AddLoadedAction(loaded);
            m_loadRequests.Add(fileName, request);

            if (IsInit())
            {
                request.Load();
            }
        }
    }

    private bool IsDebug(string fileName)
    {
        // Tracing covers every file when the filter list is empty, otherwise only the listed
        // names, and nothing while m_isDebug is false.
        return m_isDebug && (m_debugFileNames.Count <= 0 || m_debugFileNames.Contains(fileName));
    }

    /// <summary>
    /// Returns null for names not recorded and changes no counts. A hit adds one reference to the
    /// bundle and, recursively, to each dependency that is itself recorded; unrecorded dependencies
    /// are skipped.
    /// </summary>
    private AssetBundle GetLoadedAssetBundle(string fileName)
    {
        if (!m_loadedAssetBundles.ContainsKey(fileName))
        {
            return null;
        }
        LoadedAssetBundle loadedAssetBundle = m_loadedAssetBundles[fileName];
        loadedAssetBundle.ReferencedCount += 1;
        string[] dps = GetAllDependencies(fileName);
        foreach (string dp in dps)
        {
            GetLoadedAssetBundle(dp);
        }

        if (IsDebug(fileName))
        {
            
        }
        return loadedAssetBundle.AssetBundle;
    }

    /// <summary>
    /// Releases the references a load took: this bundle and, recursively, its dependencies are
    /// decremented, and names not recorded are ignored. The actual unload happens later in
    /// ClearLoadedAssetBundles once a count reaches zero.
    /// </summary>
    public void UnloadAssetBundle(string name)
    {
        string fileName = GetFileName(name);
        string[] dps = GetAllDependencies(fileName);
        foreach (string dp in dps)
        {
            UnloadAssetBundle(dp);
        }

        if (m_loadedAssetBundles.ContainsKey(fileName))
        {
            LoadedAssetBundle loadedAssetBundle = m_loadedAssetBundles[fileName];
            loadedAssetBundle.ReferencedCount -= 1;
            if (IsDebug(fileName))
            {
                
            }
        }
        else
        {
            if (IsDebug(fileName))
            {
               
            }
        }
    }

    private void AddLoadedAssetBundle(string fileName, AssetBundle ab, int count)
    {
        // If the name is already recorded, the new bundle and count are discarded; the pending
        // request is removed either way.
        if (!m_loadedAssetBundles.ContainsKey(fileName))
        {
            m_loadedAssetBundles.Add(fileName, new LoadedAssetBundle(fileName, ab, count));
        }
        m_loadRequests.Remove(fileName);
    }

    /// <summary>
    /// Bookkeeping for one loaded bundle; Name is the normalized file name.
    /// </summary>
    private class LoadedAssetBundle
    {
        public LoadedAssetBundle(string name, AssetBundle assetBundle,int count)
        {
            Name = name;
            AssetBundle = assetBundle;
            ReferencedCount = count;
        }

        public string Name { get; private set; }

        public AssetBundle AssetBundle { get; set; }

        public int ReferencedCount { get; set; }

        public bool CanClear()
        {
            if (CSingletonMonoBehaviour<AssetBundleManager>.Instance.IsDebug(Name))
            {
               
            }
            // A bundle may be unloaded only at exactly zero references and when its name is not on
            // the keep list.
            return !CSingletonMonoBehaviour<AssetBundleManager>.Instance.GetDontClearName().Contains(Name) &&  ReferencedCount == 0;
        }
    }

    /// <summary>
    /// One pending callback load: collects callbacks for a file name, loads its dependencies
    /// through the manager, then the bundle itself, and hands the result to every callback.
    /// </summary>
    private class LoadRequest
    {
        readonly string m_fileName;
        float m_loadStartTime = 0;
        readonly List<Action<AssetBundle>> m_loadedActions = new List<Action<AssetBundle>>(); 

        internal LoadRequest(string name)
        {
            m_fileName = name;
        }

        public void AddLoadedAction(Action<AssetBundle> action)
        {
            m_loadedActions.Add(action);
        }

        public void Load()
        {
            string[] dps = CSingletonMonoBehaviour<AssetBundleManager>.Instance.GetAllDependencies(m_fileName);
            if (dps == null || dps.Length == 0)
            {
                LoadMain();
            }
            else
            {
                // loadedCount is shared by all dependency callbacks through the closure, and the
                // callback that brings it to dps.Length starts the main load; with three
                // dependencies, the third callback does. Callbacks for dependencies that are
                // already loaded run inside this loop.
                int loadedCount = 0;
                for (int i = 0; i < dps.Length; i++)
                {
                    CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(dps[i], delegate (AssetBundle bundle)
                    {
                        loadedCount += 1;
                        if (loadedCount == dps.Length)
                        {
                            LoadMain();
                        }
                    });
                }
            }
        }

        void LoadMain()
        {
            // Without a ResInfo the callbacks still run, with a null bundle.
            ResInfo info = CSingletonMonoBehaviour<DownloadManager>.Instance.GetResInfo(m_fileName);
            if (info == null)
            {
                Loaded(null);
                return;
            }

            if (CSingletonMonoBehaviour<AssetBundleManager>.Instance.IsDebug(m_fileName))
            {
                m_loadStartTime = Time.realtimeSinceStartup;
              
            }

            AssetBundle assetBundle = info.LoadAssetBundle();
            Loaded(assetBundle);
        }

        void Loaded(AssetBundle ab)
        {
            // The bundle is recorded with one reference per waiting callback; the callbacks then
            // run in order and the list is emptied.
            CSingletonMonoBehaviour<AssetBundleManager>.Instance.AddLoadedAssetBundle(m_fileName, ab, m_loadedActions.Count);
            for (int i = 0; i < m_loadedActions.Count; i++)
            {
                m_loadedActions[i](ab);
            }
            m_loadedActions.Clear();
        }
    }

    public void ShowAssetDepends(string assetFile)
    {
        string[] strArrays = GetAllDependencies(assetFile);
        foreach (string strs in strArrays)
        {
            
        }
    }
}
