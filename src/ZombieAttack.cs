/*
 * Moves one pooled zombie forward a set distance, then plays its death: dead animation, one dead
 * effect, a dissolve, and return to the pool. ZombieSpawn sets distance and speed through
 * InitZombieMoveValue and resets state through Init on each spawn, and this class lowers the
 * spawner's live count when the death starts.
 */
using FSG.MeshAnimator;
using UnityEngine;

public partial class ZombieAttack : MonoBehaviour
{
    public ZombieSpawn ZombieSpawn
    {
        get
        {
            return this.zombieSpawn;
        }
        set
        {
            this.zombieSpawn = value;
        }
    }
    /// <summary>
    /// Returns the first MeshAnimator found under this object, or null; the search repeats on every
    /// access.
    /// </summary>
    MeshAnimator RoleMeshAnimator
    {
        get
        {
            MeshAnimator temp = null;
            var MeshAnimators = this.transform.GetComponentsInChildren<MeshAnimator>();
            foreach (MeshAnimator meshAnimator in MeshAnimators)
            {
                temp = meshAnimator;
                break;
            }
            return temp;
        }
    }

    Renderer RoleRender
    {
        get
        {
            Renderer temp = null;
            var render = this.transform.GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in render)
            {
                temp = renderer;
                break;
            }
            return temp;
        }
    }

    void Start()
    {
        mMaterial = RoleRender.material;
        if (easyShadow)
        {
            easyShadow.SetActive(true);
        }
    }

    /// <summary>
    /// Walking advances curDistance by speed times frame time and moves along local z by the same
    /// amount: 12 units at 0.7 per second takes about 17 seconds.
    /// </summary>
    void Update()
    {
        if (curDistance < moveDistance)
        {
            if (RoleMeshAnimator)
            {
                RoleMeshAnimator.Play("Move");
            }
            curDistance += Time.deltaTime * moveSpeed;
            transform.Translate(0, 0, Time.deltaTime * moveSpeed);
        }
        else
        {
            // Play dead animation
            if (RoleMeshAnimator)
            {
                RoleMeshAnimator.Play("Dead");
            }

            // The dissolve waits 0.8 s, then dissolve falls from 2 by frame time, so about 2.8 s
            // pass before despawning; the shadow is hidden once dissolving starts.
            if (dissolveTimer < 0.8f)
            {
                dissolveTimer += Time.deltaTime;
            }
            else
            {
                dissolve -= Time.deltaTime;
                if (mMaterial && mMaterial.HasProperty("_DissolveValue"))
                {
                    mMaterial.SetFloat("_DissolveValue", dissolve);
                }

                if (easyShadow)
                {
                    easyShadow.SetActive(false);
                }
            }

            // Spawn dead FX
            if (!isSpawnDeadFx)
            {
                // Spawned once per death; the spawner's count drops here rather than at despawn,
                // so it stops counting this zombie while it dissolves.
                var curDeadFxGo = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(919503070);
                // The pool hands it out under its hidden cache node.
                curDeadFxGo.transform.SetParent(null);
                curDeadFxGo.transform.position = this.transform.position;
                curDeadFxGo.transform.rotation = this.transform.rotation;
                if (zombieSpawn)
                {
                    zombieSpawn.currentZombiesCount--;
                }
                isSpawnDeadFx = true;
            }

            // Despawn zombie
            if (dissolve <= 0f && !m_isDestoryed)
            {
                // m_isDestoryed keeps this to a single DespawnResource call even if Update runs
                // again.
                ResourcePoolManager.GetInstance().DespawnResource(transform);
                m_isDestoryed = true;
            }
        }
    }

    /// <summary>
    /// Must run on every reuse from the pool, since all progress flags, distances and the dissolve
    /// live in fields. The material write is skipped while mMaterial is not yet set; Start fills it
    /// in.
    /// </summary>
    public void Init()
    {
        if (mMaterial && mMaterial.HasProperty("_DissolveValue"))
        {
            mMaterial.SetFloat("_DissolveValue", 2f);
        }
        if (easyShadow)
        {
            easyShadow.SetActive(true);
        }
        m_isDestoryed = false;
        isSpawnDeadFx = false;
        curDistance = 0;
        dissolveTimer = 0;
        dissolve = 2f;
    }

    /// <summary>
    /// Init move distance apart from origin position
    /// </summary>
    /// <param name="distance"></param>
    public void InitZombieMoveValue(float distance, float speed)
    {
        moveDistance = distance;
        moveSpeed = speed;
    }
}
