/*
 * Runs a timed zombie attack: StartAttack opens a window of attackTime seconds in which Spawn
 * repeats, and the gatling effect shows while any spawned zombie is counted alive. Update advances
 * the window and calls ZombiesSpawnControl every frame, which starts or cancels the repeating
 * Spawn invoke only on a change. Spawn places a pooled zombie at a random spawn point and hands it
 * distance, speed and a reference back here, so it can lower currentZombiesCount when it dies.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public partial class ZombieSpawn : MonoBehaviour
{
    public bool IsSpawningZombie
    {
        get
        {
            return this.isSpawningZombie;
        }
        set
        {
            this.isSpawningZombie = value;
        }
    }

    /// <summary>
    /// Looks the instance up in the scene only while the cached one is null.
    /// </summary>
    public static ZombieSpawn GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = GameObject.FindObjectOfType<ZombieSpawn>();
        }
        return m_instance;
    }

    // Use this for initialization
    void Start()
    {
        // Spawn points are the children of this object's first child; with no children the list
        // stays empty and Spawn does nothing.
        if (transform.childCount > 0)
        {
            spawnPostion = transform.GetChild(0).gameObject;
        }
        if (spawnPostion && spawnPostion.transform.childCount > 0)
        {
            for (int i = 0; i < spawnPostion.transform.childCount; i++)
            {
                spawnPosList.Add(spawnPostion.transform.GetChild(i));
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Once elapsed time passes attackTime, or spawning was turned off, the flag is cleared and
        // stays off until StartAttack.
        if (IsSpawningZombie && nowAttackTime <= attackTime)
        {
            nowAttackTime += Time.deltaTime;
        }
        else
        {
            IsSpawningZombie = false;
        }
        ZombiesSpawnControl(IsSpawningZombie);
    }

    public void StartAttack()
    {
        IsSpawningZombie = true;
        nowAttackTime = 0.0f;
    }

    public void ZombiesSpawnControl(bool spawnZombie)
    {
        if (spawnZombie)
        {
            // Spawning Zombies and Gatling FX
            if (isInvokeSpawn)
            {
                // isInvokeSpawn is true while no repeating invoke runs: the first spawn comes 0.5
                // s after start, then one every 1.2 s.
                InvokeRepeating("Spawn", 0.5f, 1.2f);
                isInvokeSpawn = false;  
            }
        }
        else
        {
            if (!isInvokeSpawn)
            {
                CancelInvoke("Spawn");
                isInvokeSpawn = true;
            }
        }

        // Show or hide gatling laser FX
        if (currentZombiesCount > 0)
        {
            if (showGatlingFx)
            {
                gatlingFx.SetActive(true);
                showGatlingFx = false;
            }
        }
        else
        {
            if (!showGatlingFx)
            {
                gatlingFx.SetActive(false);
                showGatlingFx = true;
            }
        }
    }

    private void Spawn()
    {
        if (spawnPosList.Count > 0)
        {
            int randomIndex = Random.Range(0, spawnPosList.Count);
            Transform spawnPosTransform = spawnPosList[randomIndex];
            // A point already holding 5 children is skipped, so that tick spawns nothing.
            if (spawnPosTransform.childCount < 5)
            {
                //Get validate zombieID
                if (zombieIds.Length > 0)
                {
                    int id = zombieIds[Random.Range(0, zombieIds.Length)];
                    //Get zombies from resource pool
                    var zombie = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(id);
                    zombie.transform.parent = spawnPosTransform;
                    zombie.transform.localPosition = Vector3.zero;
                    zombie.transform.eulerAngles = new Vector3(0, -50, 0);
                    zombieAttack = zombie.GetComponent<ZombieAttack>();
                    if (zombieAttack)
                    {
                        zombieAttack.ZombieSpawn = this;
                        // The int overload excludes its maximum, so the distance is 11 or 12;
                        // speed is a float from 0.6 to 0.8.
                        float moveDistance = Random.Range(11, 13);
                        float moveSpeed = Random.Range(0.6f, 0.8f);
                        zombieAttack.InitZombieMoveValue(moveDistance, moveSpeed);
                        zombieAttack.Init();
                        // Counted only when the spawned object has a ZombieAttack, since only that
                        // component lowers the count again.
                        this.currentZombiesCount++;
                    }
                }
            }
        }
    }
}
