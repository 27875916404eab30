// Stand-in for the PoolManager asset (Path-o-logical Games), as the project's modified copy in namespace DaldatoGames:
// SpawnPool.prefabs and _prefabPools can be edited, PrefabPool.SelfDestruct and despawnSetPos are public. Real pooling:
// preloading, reuse of despawned instances, despawn under a given parent, culling of despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace DaldatoGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>The SpawnPools by name.</summary>
    public class SpawnPoolsDict : Dictionary<string, SpawnPool>
    {
        /// <summary>Makes a SpawnPool on a new GameObject named poolName + "Pool".</summary>
        public SpawnPool Create(string poolName)
        {
            return new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
        }
    }

    public sealed class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public bool _dontDestroyOnLoad;
        public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        public readonly List<PrefabPool> _prefabPools = new List<PrefabPool>();

        /// <summary>The parent of the pool's instances.</summary>
        public Transform group { get; private set; }

        void Awake()
        {
            if (_dontDestroyOnLoad) DontDestroyOnLoad(gameObject);
            group = transform;
            if (poolName == "")
            {
                poolName = group.name.Replace("(Clone)", "");
                if (poolName.EndsWith("Pool")) poolName = poolName.Substring(0, poolName.Length - 4);
            }
            PoolManager.Pools[poolName] = this;
        }

        void Update()
        {
            foreach (PrefabPool pool in _prefabPools.ToArray()) pool.Cull();
        }

        void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out SpawnPool p) && ReferenceEquals(p, this)) PoolManager.Pools.Remove(poolName);
            foreach (PrefabPool pool in _prefabPools.ToArray()) pool.SelfDestruct();
            _prefabPools.Clear();
            prefabs.Clear();
        }

        /// <summary>Adds the pool (once per prefab) and preloads its instances.</summary>
        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (GetPrefabPool(prefabPool.prefab) == null)
            {
                prefabPool.spawnPool = this;
                _prefabPools.Add(prefabPool);
                prefabs[prefabPool.prefab.name] = prefabPool.prefab;
            }
            prefabPool.PreloadInstances();
        }

        PrefabPool GetPrefabPool(Transform prefab)
        {
            foreach (PrefabPool pool in _prefabPools)
                if (pool.prefab == prefab) return pool;
            return null;
        }

        /// <summary>Spawns an instance of the prefab registered under that name (KeyNotFoundException if none).</summary>
        public Transform Spawn(string prefabName)
        {
            return Spawn(prefabs[prefabName], Vector3.zero, Quaternion.identity, null);
        }

        /// <summary>Reuses a despawned instance or makes a new one (making the prefab's pool if it has none), under parent or the pool.</summary>
        Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            PrefabPool pool = GetPrefabPool(prefab);
            if (pool == null)
            {
                pool = new PrefabPool(prefab);
                CreatePrefabPool(pool);
            }
            Transform inst = pool.SpawnInstance(pos, rot);
            if (inst == null) return null;
            inst.SetParent(parent != null ? parent : group);
            return inst;
        }

        /// <summary>Puts the instance under parent, then despawns it.</summary>
        public void Despawn(Transform instance, Transform parent)
        {
            instance.SetParent(parent);
            Despawn(instance);
        }

        /// <summary>Deactivates a spawned instance and keeps it for reuse.</summary>
        void Despawn(Transform instance)
        {
            foreach (PrefabPool pool in _prefabPools)
            {
                if (pool.spawned.Contains(instance))
                {
                    pool.DespawnInstance(instance);
                    return;
                }
                if (pool.despawned.Contains(instance))
                {
                    Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " has already been despawned.");
                    return;
                }
            }
            Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " was not spawned by this pool.");
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public SpawnPool spawnPool;
        public int preloadAmount = 1;
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;
        public int cullMaxPerPass = 5;
        /// <summary>Whether a despawned instance is moved to the pool's position.</summary>
        public bool despawnSetPos = true;

        public readonly List<Transform> spawned = new List<Transform>();
        public readonly List<Transform> despawned = new List<Transform>();

        bool m_preloaded;
        float m_cullTime = -1f;

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        int totalCount { get { return spawned.Count + despawned.Count; } }

        internal void PreloadInstances()
        {
            if (m_preloaded) return;
            m_preloaded = true;
            while (totalCount < preloadAmount) DespawnInstance(SpawnNew());
        }

        internal Transform SpawnInstance(Vector3 pos, Quaternion rot)
        {
            if (despawned.Count == 0) return SpawnNew(pos, rot);
            Transform inst = despawned[0];
            despawned.RemoveAt(0);
            spawned.Add(inst);
            inst.position = pos;
            inst.rotation = rot;
            inst.gameObject.SetActive(true);
            return inst;
        }

        public Transform SpawnNew()
        {
            return SpawnNew(Vector3.zero, Quaternion.identity);
        }

        /// <summary>Instantiates a new instance under the pool, counted as spawned.</summary>
        Transform SpawnNew(Vector3 pos, Quaternion rot)
        {
            if (pos == Vector3.zero) pos = spawnPool.group.position;
            if (rot == Quaternion.identity) rot = spawnPool.group.rotation;
            Transform inst = Object.Instantiate(prefab.gameObject, pos, rot).transform;
            inst.name = prefab.name + (totalCount + 1).ToString("#000");
            inst.SetParent(spawnPool.group);
            spawned.Add(inst);
            return inst;
        }

        internal void DespawnInstance(Transform inst)
        {
            spawned.Remove(inst);
            despawned.Add(inst);
            if (despawnSetPos) inst.position = spawnPool.group.position;
            inst.gameObject.SetActive(false);
            if (cullDespawned && m_cullTime < 0f && despawned.Count > cullAbove) m_cullTime = Time.time + cullDelay;
        }

        /// <summary>Each cullDelay seconds after a despawn goes over cullAbove, destroys up to cullMaxPerPass of the oldest despawned instances.</summary>
        internal void Cull()
        {
            if (m_cullTime < 0f || Time.time < m_cullTime) return;
            for (int i = 0; i < cullMaxPerPass && despawned.Count > cullAbove; i++)
            {
                Transform inst = despawned[0];
                despawned.RemoveAt(0);
                if (inst != null) Object.Destroy(inst.gameObject);
            }
            m_cullTime = cullDespawned && despawned.Count > cullAbove ? Time.time + cullDelay : -1f;
        }

        /// <summary>Destroys every instance of this pool and lets go of the prefab.</summary>
        public void SelfDestruct()
        {
            foreach (Transform inst in despawned) if (inst != null) Object.Destroy(inst.gameObject);
            foreach (Transform inst in spawned) if (inst != null) Object.Destroy(inst.gameObject);
            despawned.Clear();
            spawned.Clear();
            prefab = null;
            spawnPool = null;
        }
    }
}
