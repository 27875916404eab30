using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The zombie attack's state: the spawn points, the attack window, the pooled zombie ids and the
/// gatling effect shown while zombies are alive.
/// </summary>
public partial class ZombieSpawn : MonoBehaviour
{
    bool isSpawningZombie;
    static ZombieSpawn m_instance;
    // The first child, whose children are the spawn points.
    GameObject spawnPostion;
    List<Transform> spawnPosList = new List<Transform>();
    // Seconds since StartAttack, and how long an attack spawns zombies.
    float nowAttackTime;
    public float attackTime;
    // The repeating spawn can be started (it is not running).
    bool isInvokeSpawn = true;
    // The gatling effect is hidden and shows with the first live zombie.
    bool showGatlingFx = true;
    public int currentZombiesCount;
    public GameObject gatlingFx;
    // Resource ids of the zombies the pool spawns.
    public int[] zombieIds;
    ZombieAttack zombieAttack;
}
