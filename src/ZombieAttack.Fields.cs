using UnityEngine;

/// <summary>
/// One zombie's walk, death and dissolve state; Init resets it for each life of a pooled zombie.
/// </summary>
public partial class ZombieAttack : MonoBehaviour
{
    ZombieSpawn zombieSpawn;
    Material mMaterial;
    public GameObject easyShadow;
    float curDistance;
    float moveDistance;
    float moveSpeed;
    // Time spent in the death pose, and the _DissolveValue that falls to 0 after it.
    float dissolveTimer;
    float dissolve = 2f;
    bool isSpawnDeadFx;
    bool m_isDestoryed;
}
