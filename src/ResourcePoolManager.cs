/*
 * Spawns, pools, preloads and frees prefab instances listed by name and ID in a resource table
 * read from Lua. GetInstance lazily builds the singleton together with its SpawnPool and a hidden,
 * inactive parent; Initialize must then be called to subscribe to preload events, join the updater
 * and load the table, and until then ID lookups find nothing. Each resource name gets one
 * GameResource, created on first use and cached, which does the actual spawning, preloading and
 * clearing. UpdateByTime drives periodic GameResource updates and a 30-second clear cycle.
 * RESOURCE_PRELOAD_START and END events keep a counter that sends RESOURCE_PRELOAD_COMPLETE when
 * it returns to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaldatoGames;
using UnityEngine;
using SLua;

/// <summary>
/// 对象池管理类
/// </summary>
/// <remarks>
/// 用于对象池的创建以及对象实例化，对象回收操作
/// 预加载时，PreloadCount 加 1
/// 预加载完成，PreloadCount 减 1
/// </remarks>
[CustomLuaClass]
public class ResourcePoolManager : MonoBehaviour, IEventReceiver, IUpdator
{
    private const bool ParentActiveFalse = true;
    private const string ParentActiveFalseName = "ParentActiveFalse";
    private const string ResourcePoolName = "ResourcePool";
    private const string ResourcePoolManagerName = "ResourcePoolManager";

    /// <summary>
    /// Seconds of accumulated UpdateByTime time between TryToClear passes.
    /// </summary>
    private const float ClearTimeSecond = 30f;

    private static ResourcePoolManager _mInstance;
    private static SpawnPool _mSpawnPool;

    /// <summary>
    /// Inactive holder under the pool, passed as the parent for synchronously spawned and despawned
    /// objects; being under it keeps them inactive in the hierarchy.
    /// </summary>
    private static Transform _mSpawnPoolTransformCatch;

    /// <summary>
    /// Number of preloads started but not yet ended, driven by OnEvent and never kept below zero.
    /// </summary>
    private int m_preloadCount = 0;
    
    private int m_updateCount = 0;
    /// <summary>
    /// UpdateByTime updates every GameResource once per 121 calls: the counter reaches 121, exceeds
    /// 120 and resets to 0.
    /// </summary>
    private const int UpdateCount = 120;

    /// <summary>
    /// One GameResource per resource name, filled lazily by GetGameResource.
    /// </summary>
    private readonly Dictionary<string, GameResource> m_resources = new Dictionary<string, GameResource>();

    private bool AllowResouceNotInData = true;

    /// <summary>
    /// Rows of the Lua resource table, searched linearly by ID and by name.
    /// </summary>
    private List<ResourceData> m_resourcesData = new List<ResourceData>();

    /// <summary>
    /// An END that would drop the counter below zero is clamped to 0 and does not send COMPLETE.
    /// COMPLETE is sent only when the count lands exactly on 0.
    /// </summary>
    public void OnEvent(GameEvent e)
    {
        switch (e.GetEventType())
        {
            case GameEventKeys.RESOURCE_PRELOAD_START:
                {
                    m_preloadCount++;
                }
                break;
            case GameEventKeys.RESOURCE_PRELOAD_END:
                {
                    m_preloadCount--;
                    if (m_preloadCount == 0)
                        FightManager.GetInstance().EventMgr.SendEvent(GameEventKeys.RESOURCE_PRELOAD_COMPLETE);
                    else if (m_preloadCount < 0)
                        m_preloadCount = 0;
                }
                break;
        }
    }

    /// <summary>
    /// 资源管理类的心跳包
    /// 已释放超时资源
    /// </summary>
    /// <param name="time"></param>
    public void UpdateByTime(float time)
    {
        m_updateCount ++;
        if (m_updateCount > UpdateCount)
        {
            m_updateCount = 0;
            foreach (var resource in m_resources)
            {
                resource.Value.Update();
            }
        }

        // While m_isClearTime is true, time accumulates until it passes ClearTimeSecond, and
        // TryToClear then zeroes it. Turning the flag off pauses the sum without resetting it.
        if (m_isClearTime)
        {
            m_clearTime += time;
            if (m_clearTime > ClearTimeSecond)
                TryToClear();
        }
    }

    private float m_clearTime;
    private float m_gcTime;

    /// <summary>
    /// Public and also settable through SetIsClearTime; defaults to true.
    /// </summary>
    public bool m_isClearTime = true;
    public void SetIsClearTime(bool val)
    {
        m_isClearTime = val;
    }

    /// <summary>
    /// 资源管理类的单例模式
    /// </summary>
    /// <returns></returns>
    public static ResourcePoolManager GetInstance()
    {
        // The first call creates the pool, renames its GameObject to ResourcePoolManager, adds
        // this component to it and builds the inactive holder. It does not call Initialize.
        if (_mInstance == null)
        {
            _mSpawnPool = PoolManager.Pools.Create(ResourcePoolName);
            _mSpawnPool._dontDestroyOnLoad = true;
            var poolGameObject = _mSpawnPool.gameObject;
            poolGameObject.name = ResourcePoolManagerName;
            _mInstance = poolGameObject.AddComponent(typeof(ResourcePoolManager)) as ResourcePoolManager;

            var parentActiveFalseGo = new GameObject(ParentActiveFalseName);
            parentActiveFalseGo.SetActive(false);
            _mSpawnPoolTransformCatch = parentActiveFalseGo.transform;
            _mSpawnPoolTransformCatch.SetParent(_mSpawnPool.transform);
            // Keeps the pool and its holder alive across scene loads.
            DontDestroyOnLoad(poolGameObject);
        }

        return _mInstance;
    }

    public void Initialize()
    {
        // These registrations are undone in OnDestroy.
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, GameEventKeys.RESOURCE_PRELOAD_START);
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, GameEventKeys.RESOURCE_PRELOAD_END);

        UpdatorManager.GetInstance().AddUpdator(this);
        // Replaces the whole resource table, but the GameResource cache is not rebuilt, so entries
        // created earlier keep their old data.
        m_resourcesData = CSharpReadLuaTable.GetLuaTable<ResourceData>("app/config/L_PeldavexResourcesData");
    }

    public string GetNameByIDp(int id)
    {
        return GetNameByID(id);
    }

    private int GetIDByName(string name)
    {
        // An unknown name gives ID 0, which preloads as no resource.
        var resourceData = GetResourceByName(name);
        return resourceData != null ? resourceData.ID : 0;
    }

    /// <summary>
    /// For an unknown ID, GetResourceByID returns null and reading .Name throws. The exception is
    /// caught, logged and turned into a null name, which GetGameResource and the spawn methods
    /// treat as not found.
    /// </summary>
    private string GetNameByID(int id)
    {
        try
        {
            return GetResourceByID(id).Name;
        }
        catch (Exception exception)
        {
            GlobalValue.DebugError("ID :" + id + "    " + exception);
            return null;
        }
    }

    private GameResource GetGameResource(int resourceId)
    {
        return GetGameResource(GetNameByID(resourceId));
    }

    private GameResource GetGameResource(string name)
    {
        // A GameResource is made once per name and kept until the manager goes away; names not in
        // the data get no entry, nor does the null name of an unknown ID.
        if (name == null)
        {
            return null;
        }
        if (!m_resources.ContainsKey(name))
        {
            var resourceData = GetResourceByName(name);
            if (resourceData == null)
            {
                return null;
            }

            var gameResource = new GameResource(resourceData);
            m_resources.Add(name, gameResource);
        }

        return m_resources[name];
    }

    public void CreatePrefabPool(PrefabPool prefabPool)
    {
        _mSpawnPool.CreatePrefabPool(prefabPool);
    }

    /// <summary>
    /// Bypasses the pool: loads through Resources.Load using the data's Path plus Name and
    /// instantiates a fresh copy on each call.
    /// </summary>
    public GameObject LoadResourceNoPool(string name)
    {
        var resourceData = GetResourceByName(name);
        return LoadResourceNoPoolByPath(resourceData.Path + resourceData.Name);
    }

    public GameObject LoadResourceNoPool(int resourceId)
    {
        return LoadResourceNoPool(GetNameByID(resourceId));
    }

    public GameObject LoadResourceNoPoolByPath(string path)
    {
        var asset = Resources.Load(path);
        return Instantiate(asset) as GameObject;
    }

    /// <summary>
    /// 同步加载资源
    /// </summary>
    /// <param name="resourceId"></param>
    /// <returns></returns>
    public GameObject SpawnResourceSynchronous(int resourceId)
    {
        return SpawnSynchronous(GetNameByID(resourceId));
    }

    /// <summary>
    /// 同步加载资源
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject SpawnSynchronous(string name)
    {
        // A pooled instance is returned with unit local scale and parented under the inactive
        // holder, so the caller must reparent it before it can show. Null means the name is
        // unknown or the spawn failed.
        GameObject go = null;
        GameResource gameResource = GetGameResource(name);
        if (gameResource != null && (go = gameResource.SpawnSynchronous()) != null)
        {
            go.transform.localScale = Vector3.one;
            go.transform.SetParent(_mSpawnPoolTransformCatch);
        }

        return go;
    }

    public SpawnPool GetSpawnPool()
    {
        return _mSpawnPool;
    }

    void OnDestroy()
    {
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, GameEventKeys.RESOURCE_PRELOAD_START);
        FightManager.GetInstance().EventMgr.UnRegisterEventReceiver(this, GameEventKeys.RESOURCE_PRELOAD_END);
    }

    //预加载
    public void PreloadResource(List<string> resourceNames, Action preloadComplete = null)
    {
        // Resource-editor mode skips preloading and completes at once.
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            if (preloadComplete != null)
                preloadComplete();
            return;
        }

        // Unknown names become ID 0, which the per-ID preload finishes immediately.
        var resourceIds = new List<int>();
        foreach (var resourceName in resourceNames)
        {
            resourceIds.Add(GetIDByName(resourceName));
        }

        PreloadResource(resourceIds, preloadComplete);
    }

    //预加载
    public void PreloadResource(List<int> resourceIds, Action preloadComplete = null)
    {
        // Each call has its own flag, so its callback runs once, whatever other preloads are
        // running.
        bool m_loadComplete = false;
        try
        {
            // The bundle file names of the requested resources are passed to
            // DownloadManager.CheckAddRes, and preloading starts only in the callback given to it.
            var resourceNames = GetResInfoNamesForAdd(resourceIds);
            CSingletonMonoBehaviour<DownloadManager>.Instance.CheckAddRes(resourceNames,
                       () =>
                       {
                           // For example, IDs [5, 5, 7] give newList [5, 7]. Each finished preload
                           // raises loadCompleteCount, and when it reaches 2 preloadComplete runs
                           // once. An empty list completes at once.
                           var newList = resourceIds.Distinct().ToList();
                           int loadCompleteCount = 0;
                           if (newList.Count <= 0)
                           {
                               if (preloadComplete != null && !m_loadComplete)
                               {
                                   m_loadComplete = true;
                                   preloadComplete();
                               }
                               return;
                           }

                           for (int i = 0; i < newList.Count; i++)
                           {
                               var id = newList[i];
                               PreloadResource(id, () =>
                               {
                                   ++loadCompleteCount;
                                   if (loadCompleteCount == newList.Count && preloadComplete != null && !m_loadComplete)
                                   {
                                       m_loadComplete = true;
                                       preloadComplete();
                                   }
                               });
                           }
                       });
        }
        catch (Exception error)
        {
            // An exception thrown before or during the hand-off to CheckAddRes is logged, and the
            // caller still gets its completion exactly once.
            Debug.LogError("PreloadResource error = " + error);
            if (preloadComplete != null && !m_loadComplete)
            {
                m_loadComplete = true;
                preloadComplete();
            }

        }
    }

    /// <summary>
    /// Collects each resource's bundle file name once, in order of first appearance, skipping
    /// unknown IDs and resources with no bundle.
    /// </summary>
    List<string> GetResInfoNamesForAdd(List<int> resourceIds)
    {
        List<string> list = new List<string>();
        foreach (var resourceId in resourceIds)
        {
            var resourceData = GetResourceByID(resourceId);
            // A resource read through Resources has no bundle (its empty AbName reads as null).
            if (resourceData == null || string.IsNullOrEmpty(resourceData.AbName)) continue;

            string abName = CSingletonMonoBehaviour<AssetBundleManager>.Instance.GetFileName(resourceData.AbName);

            if (!list.Contains(abName))
                list.Add(abName);
        }
        return list;
    }

    /// <summary>
    /// 预加载
    /// </summary>
    /// <param name="resourceId"></param>
    /// <param name="preloadComplete">预加载完成</param>
    void PreloadResource(int resourceId, Action preloadComplete = null)
    {
        // ID 0 completes without loading. preloadComplete is called without a null check; its
        // caller in PreloadResource(List<int>) always passes one.
        if (resourceId == 0)
        {
            preloadComplete();
            return;
        }
        PreloadResource(GetNameByID(resourceId), preloadComplete);
    }

    /// <summary>
    /// 预加载
    /// </summary>
    /// <param name="resourceId"></param>
    /// <param name="callback">预加载完成</param>
    void PreloadResource(string resourceId, Action callback = null)
    {
        // A name with no resource data still calls back, so the batch counter in the list overload
        // still reaches its total.
        var resource = GetGameResource(resourceId);
        if (resource != null)
            resource.Preload(callback);
        else
        { 
            callback();
        }

    }

    /// <summary>
    /// 获取预加载计数
    /// </summary>
    /// <returns></returns>
    public int GetPreloadCount()
    {
        return m_preloadCount;
    }

    public void DespawnResource(Transform instance)
    {
        // Returns the instance to the pool and parks it under the inactive holder.
        _mSpawnPool.Despawn(instance, _mSpawnPoolTransformCatch);
    }

    /// <summary>
    /// Calls Clear(true) on every cached GameResource, then unloads unused assets and forces a
    /// garbage collection.
    /// </summary>
    public void ClearAll()
    {
        foreach (var resource in m_resources.Values)
        {
            resource.Clear(true);
        }
        Gc();
    }

    public void Clear(int resourceId)
    {
        Clear(GetNameByID(resourceId));
    }

    public void Clear(string name)
    {
        // Goes through GetGameResource, so clearing a name that is not yet cached creates its
        // GameResource first.
        var resource = GetGameResource(name);
        if (resource != null)
            resource.Clear(true);
    }

    private void TryToClear()
    {
        // The timer restarts before the pass.
        m_clearTime = 0f;
        foreach (var resource in m_resources)
        {
            resource.Value.TryToClear();
        }
    }

    public void Gc()
    {
        m_gcTime = 0f;
        // Unity runs UnloadUnusedAssets asynchronously, so GC.Collect here does not wait for it.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public bool IsPreloading()
    {
        // True while at least one started preload has not ended.
        return m_preloadCount > 0;
    }

    public void SpawnResourceAsynchronous(int resourceId, Action<GameObject> asynchronousComplete)
    {
        SpawnASynchronous(GetNameByID(resourceId), asynchronousComplete);
    }

    //异步加载
    public void SpawnASynchronous(string name, Action<GameObject> asynchronousComplete)
    {
        // With a null callback nothing is spawned; only a warning is logged.
        if (asynchronousComplete == null)
        {
            GlobalValue.DebugWarning("AsynchronousComplete is null!");
            return;
        }

        var gameResource = GetGameResource(name);
        if (gameResource == null)
        {
            // Unknown names call back with null straight away.
            asynchronousComplete(null);
            return;
        }

        // When the resource already has a pool, the instance is spawned synchronously and the
        // callback runs before this method returns. Unlike SpawnSynchronous, the scale and parent
        // are left as GameResource sets them.
        if (gameResource.HasPool())
        {
            asynchronousComplete(gameResource.SpawnSynchronous());
        }
        else
        {
            gameResource.SpawnAsynchronous(asynchronousComplete);
        }
    }

    public ResourceData GetResourceByID(int id)
    {
        // Returns the first row with that ID, or logs an error and returns null.
        var result = m_resourcesData.Find(s => s.ID == id);
        if (result == null)
        {
            GlobalValue.DebugError("has no resource id: " + id);
        }

        return result;
    }

    public ResourceData GetResourceByName(string name)
    {
        ResourceData result = null;
        // Takes the first row whose Name equals the argument exactly; the comparison is
        // case-sensitive.
        foreach (var temp in m_resourcesData)
        {
            if (name.Equals(temp.Name))
            {
                result = temp;
                break;
            }
        }
        if (null == result)
        {
            // In resource-editor mode, a missing name gets a bare ResourceData with only Name set
            // when LoadPrefabFromEditor returns a prefab; that early return skips the error log.
            if (AllowResouceNotInData && CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
            {
                var prefab = AssetManager.LoadPrefabFromEditor(name);
                if (prefab != null)
                {
                    var v = new ResourceData();
                    v.Name = name;
                    return v;
                }
            }
            GlobalValue.DebugError("has no resource name: " + name);
        }

        return result;
    }
}
