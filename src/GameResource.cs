/*
 * Manages the prefab for one ResourceData entry: it loads the prefab from Resources or an asset
 * bundle, registers a PrefabPool for it with ResourcePoolManager, spawns instances from that pool,
 * and later tears the pool down and releases the bundle. State moves from UnLoad through Loading
 * to LoadComplete or LoadFail, then to Used at the first spawn. Callbacks queued by preloads run
 * when LoadComplete or LoadFail is reached, and Update retries a failed download on every call.
 * TryToClear counts idle attempts and calls Clear after ClearNum of them. Clear goes ahead only
 * when no instance is alive and the last spawn is more than five seconds old.
 */
using System;
using System.Collections.Generic;
using DaldatoGames;
using UnityEngine;

public class GameResource
{
    public enum ResType
    {
        Actor = 1,
        Effect = 2,
        Audio = 3,
        Map = 4,
        Ui = 5,
    }
    public enum LoadType
    {
        UnityResouce = 1,
        DownLoad = 2,
    }
    private enum  State
    {
        UnLoad = 1,
        Loading = 2,
        LoadFail = 3,
        LoadComplete = 4,
        Used = 5,
}
    readonly ResourceData m_resourceData;
    /// <summary>
    /// Clear attempts since the last spawn or clear, compared with ClearNum in TryToClear.
    /// </summary>
    int m_clearTimeCount = 0;
    /// <summary>
    /// Real time of the last spawn, checked by the five-second rule in CanClear.
    /// </summary>
    float m_lastUseTime;
    PrefabPool m_pool;
    /// <summary>
    /// Callbacks waiting for the current preload; run and emptied in CheckActionPreloadComplete.
    /// </summary>
    readonly List<Action> m_preloadCompleteActionList = new List<Action>();
    State m_state = State.UnLoad;
    public GameResource(ResourceData data)
    {
        m_resourceData = data;
    }

    public void Update()
    {
        // Retries on each call while the state is LoadFail, without the begin event; only
        // downloads set LoadFail.
        if (m_state == State.LoadFail)
        {
            PreloadDownLoad(null, false,true);
        }
    }

    public void Preload(Action preloadComplete)
    {
        switch (m_resourceData.LoadType)
        {
            // Resources loads are synchronous: the callback is queued, the pool is built, and
            // LoadComplete runs the callback at once, even when the prefab was not found and no
            // pool exists. Any LoadType other than these two does nothing and drops the callback.
            case (int)LoadType.UnityResouce:
                {
                    if (preloadComplete != null)
                    {
                        m_preloadCompleteActionList.Add(preloadComplete);
                    }
                    PreloadUnityResource();
                    ChangeState(State.LoadComplete);
                }
                break;
            case (int)LoadType.DownLoad:
                {
                    PreloadDownLoad(preloadComplete);
                }
                break;
        }
    }

    private void ChangeState(State state)
    {
        m_state = state;
        // Only these two end states release waiting callbacks, so a failed load calls them too,
        // with no pool.
        if (m_state == State.LoadComplete || m_state == State.LoadFail)
        {
            CheckActionPreloadComplete();
        }
    }


    //预载
    private void CheckActionPreloadComplete()
    {
        // Count is read on every pass, so callbacks queued while these run also run before the
        // list is emptied.
        for (int i = 0; i < m_preloadCompleteActionList.Count; i++)
        {
            Action action = m_preloadCompleteActionList[i];
            action();
        }
        m_preloadCompleteActionList.Clear();
    }

    private void PreloadDownLoad(Action preloadComplete, bool sendBeginEvent = true, bool sendCompleteEvent=true)
    {
        if (preloadComplete != null)
        {
            m_preloadCompleteActionList.Add(preloadComplete);
        }

        if (m_pool == null)
        {
            // The Loading state makes later callers only queue their callback, so one download
            // serves them all. It is set before the load starts because the load callback may come
            // back at once.
            if (m_state != State.Loading)
            {
                ChangeState(State.Loading);
                if (sendBeginEvent)
                {
                    FightManager.GetInstance().EventMgr.SendEvent(E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_BEGIN);
                }
                GetTransformDownload(delegate (Transform transform)
                {
                    if (transform != null)
                    {
                        CreatePrefabPool(transform);
                        ChangeState(State.LoadComplete);
                        if (sendCompleteEvent)
                        {
                            FightManager.GetInstance().EventMgr.PostEvent(E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_COMPLETE);
                        }
                    }
                    else
                    {
                        // Entering LoadFail runs the queued callbacks and lets Update retry.
                        ChangeState(State.LoadFail);
                    }
                });
            }
        }
        else
        {
            // With a pool in place, one more instance is made through SpawnNew and handed straight
            // back before the callbacks run.
            Transform ret = m_pool.SpawnNew();
            if (ret != null)
            {
                ResourcePoolManager.GetInstance().DespawnResource(ret);
            }
            CheckActionPreloadComplete();
        }

    }

    private void PreloadUnityResource()
    {
        if (m_pool == null)
        {
            // A missing prefab leaves m_pool null, so the next call tries again.
            CreatePrefabPool(GetTransformResource());
        }
        else
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_pool.SpawnNew());
        }
    }

    private void PreloadAssetBundle()
    {
        if (m_pool == null)
        {
            CreatePrefabPool(GetTransformResource());
        }
        else
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_pool.SpawnNew());
        }
    }
    //2 回收（角色模块（加载加入对象池）） 
    public bool Despawn(Transform instance)
    {
        // Returns true only when the instance is in this pool's spawned list; otherwise nothing is
        // done.
        bool ret = false;
        if (m_pool != null)
        {
            if (m_pool.spawned.Contains(instance))
            {
                ResourcePoolManager.GetInstance().DespawnResource(instance);
                ret = true;
            }
          
        }
        return ret;

    }


    GameObject Spawn()
    {
        // Spawning marks the resource Used and stamps the time that CanClear checks.
        ChangeState(State.Used);
        m_lastUseTime = Time.realtimeSinceStartup;
        string name = CSharpUtils.RemoveRelativePathAndExtension(m_resourceData.Name);
        GameObject ret = ResourcePoolManager.GetInstance().GetSpawnPool().Spawn(name).gameObject;
        AssetManager.ResetShader(ret);
        return ret;
    }

   
    //3  模型创建（走加载流程）
    public void SpawnAsynchronous(Action<GameObject> spawnComplete)
    {

        // Each spawn request resets the idle count, so TryToClear starts again from zero.
        ClearTimeCountToZero();
        if (m_pool == null)
        {
            // With no pool and a Resources entry, nothing is loaded here and spawnComplete is not
            // called.
            if (m_resourceData.LoadType == (int)LoadType.DownLoad)
            {
                // Preloads without sending either preload event.
                PreloadDownLoad(delegate ()
                {
                    // A failed load has no pool to spawn from, so the caller gets nothing.
                    spawnComplete(m_pool != null ? Spawn() : null);
                },false,false);
            }
        }
        else
        {
            spawnComplete(Spawn());
        }
    }

 
    public GameObject SpawnSynchronous()
    {

        ClearTimeCountToZero();
        GameObject ret = null;
        if (m_pool == null)
        {
            // Builds the pool synchronously: from Resources, through GetTransformEditor in
            // resource-editor mode, or otherwise from a synchronous bundle load whose references
            // Clear gives back.
            if (m_resourceData.LoadType == (int)LoadType.UnityResouce)
            {
                PreloadUnityResource();
            }
            else
            {
                Transform transform = null; 
                if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
                {
                    transform = GetTransformEditor();
                }
                else
                {
                    AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(m_resourceData.AbName);
                    transform = GetTransformAssetBundle(ab);
                }
                CreatePrefabPool(transform);
            }
        }

        // A prefab that cannot be found makes no pool, so the caller gets nothing.
        ret = m_pool != null ? Spawn() : null;
        return ret;
    }

    public bool HasPool()
    {
        // Resources entries count as pooled because SpawnSynchronous can build their pool on the
        // spot.
        return m_pool != null || m_resourceData.LoadType == (int)LoadType.UnityResouce;
    }

    private Transform GetTransformResource()
    {
        Transform transform = null;
        try
        {
            // Resources.Load takes a path without extension; any exception leaves the result null.
            string path = CSharpUtils.RemoveExtension(m_resourceData.Path);
            transform = Resources.Load<Transform>(path);

        }
        catch (Exception)
        {

        }

        if (transform == null)
        {
  
        }
        return transform;
    }


    private void CreatePrefabPool(Transform transform)
    {
        if (transform == null) return;
        // A PreloadAmount below 1 is raised to 1, so 0 gives 1. Kept resources have culling of
        // despawned instances turned off.
        m_pool = new PrefabPool(transform) { preloadAmount = Mathf.Max(1, m_resourceData.PreloadAmount) };
        m_pool.cullDespawned = !IsNeedKeep();
        m_pool.cullAbove = 30;
        m_pool.cullDelay = 30;
        m_pool.cullMaxPerPass = 100;
        m_pool.despawnSetPos = false;
        ResourcePoolManager.GetInstance().CreatePrefabPool(m_pool);
    }
    public void TryToClear()
    {
        // Kept resources are never counted toward clearing here.
        if (IsNeedKeep())
        {
            return;
        }

        m_clearTimeCount++;
        // Example: with ClearNum 3 and no spawns in between, the third call reaches Clear. If
        // Clear refuses, the count is not reset, so each later call tries again. A ClearNum of 0
        // or less tries on every call.
        if (m_clearTimeCount >= GetClearNum())
        {
            Clear();
        }
    }

    private bool CanClear()
    {
        // Used means a spawn has happened or Clear has promoted a loaded resource. Clearing also
        // needs no live instances, culling caught up and more than five seconds since the last
        // spawn.
        return HasNoSpawned() && IsCullDespawnedComplete() && m_state== State.Used && Time.realtimeSinceStartup - m_lastUseTime > 5;
    }

    private bool HasNoSpawned()
    {
        if (m_pool == null)
            return false;
        int nullCount = 0;
        if (m_pool.spawned.Count > 0)
        {
            foreach (Transform transform in m_pool.spawned)
            {
                // Destroyed instances compare equal to null in Unity and are not counted as alive;
                // three entries with two destroyed leave one alive, so the result is false.
                if (transform == null)
                {
                    nullCount++;
                }
            }
        }
        if (nullCount > 0)
        {
        }
        return (m_pool.spawned.Count - nullCount) == 0;
    }

    private bool IsCullDespawnedComplete()
    {
        if (m_pool == null)
            return false;
        // With culling on, clearing waits until the despawned count is down to cullAbove (30).
        return !m_pool.cullDespawned || !(m_pool.despawned.Count > m_pool.cullAbove);
    }

    public void Clear(bool compile=false)
    {
        // compile set to true skips the checks. A refused Clear moves LoadComplete to Used, so a
        // preloaded but never spawned resource can be cleared on a later attempt.
        if(!compile && !CanClear())
        {
            if (m_state == State.LoadComplete)
            {
                ChangeState(State.Used);
            }
            return;
        }
        if (m_pool == null)
        {
            // Without a pool, only the state, the queued callbacks and the bundle reference are
            // reset; queued callbacks are dropped without being called.
            ChangeState(State.UnLoad);
            m_preloadCompleteActionList.Clear();
            if (!CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
            {
                CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(m_resourceData.AbName);
            }
            return;
        }

        ClearTimeCountToZero();
        if (m_pool.spawned != null)
        {
            // The pool is detached from its spawn pool's lists before SelfDestruct.
            m_pool.spawned.Clear();
            if (m_pool.spawnPool != null)
            {
                m_pool.spawnPool._prefabPools.Remove(m_pool);
                m_pool.spawnPool.prefabs.Remove(m_pool.prefab.name);
            }
        }
       
        m_pool.SelfDestruct();
        m_pool = null;
        ChangeState(State.UnLoad);
        m_preloadCompleteActionList.Clear();
        if (!CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            // Gives back bundle references; AssetBundleManager unloads the bundle later, once its
            // count is zero.
            CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(m_resourceData.AbName);
        }

    }

    void ClearTimeCountToZero()
    {
        m_clearTimeCount = 0;
    }

    bool IsNeedKeep()
    {
        // Only the value 1 marks a resource as kept.
        return m_resourceData.IsKeep == 1;
    }

    int GetClearNum()
    {
        return m_resourceData.ClearNum;
    }

    private void GetTransformDownload(Action<Transform> loadComplete)
    {
   
        // In resource-editor mode the transform is produced synchronously.
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            Transform transform = GetTransformEditor();
            loadComplete(transform);
        }
        else
        {
            CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(m_resourceData.AbName, delegate (AssetBundle ab)
            {
                // A bundle without the asset fails the load too, so the waiting preloads still finish.
                loadComplete(GetTransformAssetBundle(ab));
            });
        }
    }

    private Transform GetTransformAssetBundle(AssetBundle ab)
    {
        if (ab == null)
        {
            return null;
        }
        // The asset is looked up by Name, and anything that is not a GameObject gives null. Its
        // shader is reset before the prefab is pooled.
        GameObject go = ab.LoadAsset(m_resourceData.Name) as GameObject;
        if (go == null)
        {
            return null;
        }
        AssetManager.ResetShader(go);
        return go.transform;
    }


    private Transform GetTransformEditor()
    {
        return null;
    }


    public  bool isNameContaine(string str)
    {
        // Case-sensitive substring match on either Name or AbName.
        return m_resourceData.Name.Contains(str) || m_resourceData.AbName.Contains(str);
    }



}
