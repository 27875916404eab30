/*
 * Singleton that owns a persistent spawn pool and maps resource IDs and names to GameResource
 * wrappers, using a config table read from Lua. Spawning, preloading and clearing all go through
 * the wrappers cached in m_resources. Batch preloading turns IDs into asset bundle file names,
 * lets DownloadManager fetch any that are missing, then preloads each distinct ID and counts the
 * completions. Preload begin and complete events drive a counter that broadcasts all-complete when
 * it reaches zero. As an updator it ticks every resource periodically and can time automatic
 * clearing.
 */
using UnityEngine;
using DaldatoGames;
using SLua;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.AccessControl;


[CustomLuaClass]
public partial class ResourcePoolManager : MonoBehaviour,IEventReceiver,IUpdator
{
    public static ResourcePoolManager GetInstance()
    {
        // On first use it creates the pool and keeps it across scene loads. The pool transform is
        // cached as the despawn parent. The manager is added to the pool's own GameObject, so both
        // share one lifetime.
        if (_mInstance == null)
        {
            _mSpawnPool = PoolManager.Pools.Create(ResourcePoolName);
            _mSpawnPool._dontDestroyOnLoad = true;
            _mSpawnPoolTransformCatch = _mSpawnPool.transform;

            GameObject go = _mSpawnPool.gameObject;
            go.name = ResourcePoolManagerName;
            _mInstance = go.AddComponent(typeof(ResourcePoolManager)) as ResourcePoolManager;
            GameObject.DontDestroyOnLoad(go);
        }
        return _mInstance;
    }
	
	public void OnEvent(GameEvent e) 
	{
		switch(e.GetEventType())
		{
			case GameEventType.Event_Preload_Begin:
			{
				// Example: two Begin events set the count to 2, and two Complete events bring it
				// to 0, which sends Event_Preload_All_Complete once.
				m_preloadCount++;
				break;
			}
			case GameEventType.Event_Preload_Complete:
			{
				m_preloadCount--;
				if(m_preloadCount == 0)
				{
					FightManager.GetInstance().EventMgr.SendEvent(GameEventType.Event_Preload_All_Complete);
				}
				else if(m_preloadCount < 0)
				{
					// A Complete event with no matching Begin would push the count below zero; it
					// is held at 0 instead.
					m_preloadCount = 0;
				}
				break;
			}
		}
	}
    
    public void UpdateByTime(float time)
    {
        m_updateCount++;
        // Resources update only when the counter passes UpdateCount. Example: with UpdateCount 2,
        // calls 1 and 2 skip, and call 3 updates and resets the counter.
        if (m_updateCount > UpdateCount)
        {
            m_updateCount = 0;
            foreach (KeyValuePair<string, GameResource> resource in m_resources)
            {
                resource.Value.Update();
            }
        }

        if (m_isClearTime)
        {
            // Clearing time accumulates only while SetIsClearTime(true) is in effect. TryToClear
            // sets it back to zero.
            m_clearTime += time;
            if (m_clearTime > ClearTimeSecond)
            {
                TryToClear();
            }
        }
    }
    
    public void SetIsClearTime(bool val) 
    {
        m_isClearTime = val;
    }

    /// <summary>
    /// Must run before any lookup, because m_resourcesData is loaded only here. It also subscribes
    /// to preload events and per-frame updates.
    /// </summary>
    public void Initialize()
    {
        FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, GameEventType.Event_Preload_Begin);
    	FightManager.GetInstance().EventMgr.RegisterEventReceiver(this, GameEventType.Event_Preload_Complete );
    	UpdatorManager.GetInstance().AddUpdator(this);
        m_resourcesData = CSharpReadLuaTable.GetLuaTable<ResourceData>("app/config/L_PeldavexResourcesData");
    }

	public string GetNameByIDp(int id)
	{
		return GetNameByID(id);
	}

    private int GetIDByName(string name)
    {
        // An unknown name makes GetResourceByName return null, so reading ID here throws instead
        // of returning a value.
        return GetResourceByName(name).ID;
    }

    private string GetNameByID(int id)
    {
        try
        {
            // For an unknown ID, GetResourceByID returns null and reading Name throws. The catch
            // logs it and returns null, so callers receive a null name.
            return GetResourceByID(id).Name;
        }
        catch (Exception e)
        {
            GlobalValue.DebugError("ID :" + id + "    " + e.ToString());
            return null;
        }
    }

    private GameResource GetGameResource(int resourceId)
    {
        return GetGameResource(GetNameByID(resourceId));
    }

    private GameResource GetGameResource(string name)
    {

        // GameResource wrappers are created lazily per name and cached for the life of the
        // manager; the null name of an unknown ID gets none.
        if (name == null)
        {
            return null;
        }
        if (!m_resources.ContainsKey(name))
        {
            // In editor mode with AllowResouceNotInData, this can be a built record holding only a
            // Name. It is cached like any other.
            ResourceData resourceData = GetResourceByName(name);
            if (resourceData == null)
            {
                return null;
            }                

            GameResource gameResource = new GameResource(resourceData);
            m_resources.Add(name, gameResource);
        }
        return m_resources[name];
    }

    public void CreatePrefabPool(PrefabPool prefabPool)
    {
        _mSpawnPool.CreatePrefabPool(prefabPool);
    }
    
    public GameObject LoadResourceNoPool(string name)
    {
       ResourceData resourceData = GetResourceByName(name);
       // The load path joins Path and Name directly. The instance bypasses the pool, so
       // DespawnResource does not apply to it.
       return LoadResourceNoPoolByPath(resourceData.Path + resourceData.Name);
    }
	
	public GameObject LoadResourceNoPool(int resourceId)
    {
        return LoadResourceNoPool(GetNameByID(resourceId));
    }

	public GameObject LoadResourceNoPoolByPath(string path)
	{
        return Instantiate(Resources.Load(path)) as GameObject;
	}
	
    public GameObject SpawnResourceSynchronous(int resourceId)
    {
        return SpawnSynchronous(GetNameByID(resourceId));
    }

    public GameObject SpawnSynchronous(string name)
    {
        GameObject go = null;
        GameResource gameResource = GetGameResource(name);
        // Returns null when the name is unknown or the spawn yields nothing. Any instance that is
        // returned has its scale reset to one.
        if (gameResource != null && (go = gameResource.SpawnSynchronous()) != null)
        {
            go.transform.localScale = Vector3.one;
        }

        return go;
    }

    public SpawnPool GetSpawnPool()
    {
        return _mSpawnPool;
    }

    public void PreloadResource(List<string> resourceNames, Action preloadComplete = null)
    {
        // In resource-editor mode nothing is preloaded and the callback runs at once.
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            if (preloadComplete != null)
            {
                preloadComplete();
            }
            return;
        }

        List<int> resourceIdList = new List<int>();
        foreach (string name in resourceNames)
        {
            resourceIdList.Add(GetIDByName(name));
        }

        PreloadResource(resourceIdList, preloadComplete);
    }

    public void PreloadResource(List<int> resourceIds, Action preloadComplete = null)
    {
        try
        {
            List<string> resInfoNames=GetResInfoNamesForAdd(resourceIds);
            // Missing bundle files are fetched first. Only in the callback are the resources
            // preloaded.
            CSingletonMonoBehaviour<DownloadManager>.Instance.CheckAddRes(resInfoNames, () => 
            {
                // Duplicate IDs are dropped so the completion count matches. Example: [5, 5, 7]
                // becomes [5, 7], and preloadComplete fires after the second callback.
                List<int> newList = resourceIds.Distinct().ToList();
                int loadCompleteCount = 0;
                if (newList.Count <= 0)
				{
                    if (preloadComplete != null)
                    {
                    	preloadComplete();
                    }
					return;
				}

                for (int index = 0; index < newList.Count; index++)
                {
                    PreloadResource(newList[index], () =>
                    {
                        loadCompleteCount++;
                        if (loadCompleteCount == newList.Count && preloadComplete != null)
                        {
                            preloadComplete();
                        }
                    });
                }
            });
        }
        catch (Exception e)
        {
            // When building the names or starting the check fails, the error is logged and
            // preloadComplete still runs, so the caller is not left waiting.
            GlobalValue.DebugError(e.ToString());
            if (preloadComplete != null)
            {
                preloadComplete();
            }
        }
    }

    private List<string> GetResInfoNamesForAdd(List<int> resourceIds)
    {
        List<string> resInfoNameList = new List<string>();
        foreach (int v in resourceIds)
        {
            ResourceData resourceData = GetResourceByID(v);
            if (resourceData == null)
                continue;

            // Several resources can share one bundle file, so each file name is added only once.
            // Unknown IDs are skipped; GetResourceByID has already logged them.
            string t = CSingletonMonoBehaviour<AssetBundleManager>.Instance.GetFileName(resourceData.Name);
            if (!resInfoNameList.Contains(t))
                resInfoNameList.Add(t);
        }
        return resInfoNameList;
    }

    private void PreloadResource(int resourceId, Action preloadComplete = null)
    {
        // ID 0 counts as no resource and completes at once, which still advances the batch
        // counter.
        if(resourceId == 0)
        {
            preloadComplete();
            return;
        }
        PreloadResource(GetNameByID(resourceId), preloadComplete);
    }

    private void PreloadResource(string resourceId, Action callback = null)
    {
        GameResource gameResource = GetGameResource(resourceId);
        if (gameResource != null)
        {
            gameResource.Preload(callback);
        }
        else
        {
            // An unknown name still calls back, so the batch total is reached.
            callback();
        }
    }

    public int GetPreloadCount()
    {
        return m_preloadCount;
    }

    public void DespawnResource(Transform instance)
    {
        // The instance goes back to the pool under the cached pool transform.
        _mSpawnPool.Despawn(instance, _mSpawnPoolTransformCatch);
    }
    
    /// <summary>
    /// Resources.UnloadUnusedAsset需要GC引用设置为空，否则就一直不会被释放
    /// </summary>
    public void ClearAll()
    {
        // Every cached resource is cleared with the flag true, then Gc unloads assets and runs a
        // collection.
        foreach (GameResource resource in m_resources.Values)
        { 
            resource.Clear(true);
        }
        Gc();
    }

	public void Clear(int resourceId)
	{
		Clear (GetNameByID(resourceId));
	}

	public void Clear(string name)
	{
		GameResource resource = GetGameResource(name);
		if(resource!=null)
			resource.Clear(true);
	}

    private void TryToClear()
    {
        // The timer resets before the pass, so the next automatic pass comes ClearTimeSecond
        // later. Each resource decides for itself what to release.
        m_clearTime = 0;
        foreach (KeyValuePair<string, GameResource> resource in m_resources)
        {
            resource.Value.TryToClear();
        }
    }

    public void Gc()
    {
        m_gcTime = 0;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }


    public bool IsPreloading() 
    {
        // True while Begin events outnumber Complete events.
        return m_preloadCount>0;
    }

    public void SpawnResourceAsynchronous(int resourceId, Action<GameObject> asynchronousComplete)
    {
        SpawnASynchronous(GetNameByID(resourceId), asynchronousComplete);
    }
    
    public void SpawnASynchronous(string name, Action<GameObject> asynchronousComplete)
    {
        if(asynchronousComplete == null)
        {
            // With no callback there is nobody to receive the result, so nothing is spawned.
            GlobalValue.DebugWarning("AsynchronousComplete is null!");
            return;
        }

        GameResource resource = GetGameResource(name);
        if(resource == null)
        {
            asynchronousComplete(null);
            return;
        }

        // A resource that already has a pool is spawned at once and handed to the callback before
        // this method returns. Otherwise it loads asynchronously.
        if (resource.HasPool())
        {
            asynchronousComplete(resource.SpawnSynchronous());
        }
        else
        {
            resource.SpawnAsynchronous(asynchronousComplete);
        }
    }
    
    public ResourceData GetResourceByID(int id)
    {
        // Linear search that returns the first record with a matching ID. A miss is logged and
        // returns null.
        ResourceData resourceData = m_resourcesData.Find(s => s.ID == id);
        if (resourceData == null)
        {
            GlobalValue.DebugError("has no resource id: " + id);
        }
        return resourceData;
    }

    public ResourceData GetResourceByName(string name)
    {
        ResourceData resourceData = null;
        foreach (ResourceData data in m_resourcesData)
        {
            if (name.Equals(data.Name))
            {
                resourceData = data;
                break;
            }
        }

        if (resourceData == null)
        {
            // Only in resource-editor mode, and only when AllowResouceNotInData is set, can a
            // prefab loaded from the editor stand in. It gets a record with just Name set.
            if (AllowResouceNotInData && CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
            {
                GameObject presourceGameObj = AssetManager.LoadPrefabFromEditor(name);
                if (presourceGameObj != null)
                {
                    ResourceData resData = new ResourceData();
                    resData.Name = name;
                    return resData;
                }
            }

            GlobalValue.DebugError("has no resource name: " + name);
        }
        return resourceData;
    }
}
