/*
 * Collects the ParticleSystems on this object and its children on Start and, in every Update where
 * all of them are stopped, calls the Lua callback if one is set, otherwise deactivates the object
 * when isHide is true or hands it to AssetManager.UnloadPrefab. With no particle systems it counts
 * as finished at the first Update.
 */
using UnityEngine;
using SLua;
[CustomLuaClass]
public class ParticleAutoDestruction : MonoBehaviour {
    ParticleSystem[] particleSystems;
    LuaFunction finishLua = null;
    public bool isHide = false;
    /// <summary>
    /// 设置粒子完成播放后的回调
    /// </summary>
    public void SetFinishLuaFunc(LuaFunction callback)
    {
        finishLua = callback;
    }

	// Use this for initialization
	void Start ()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();

	}
	
	// Update is called once per frame
    void Update() {
        bool isOver = true;
        foreach (var particleSys in particleSystems)
        {
            if (!particleSys.isStopped)
            {
                isOver = false;
            }
        }
        if (isOver)
        {
            if (finishLua != null)
            {
                finishLua.call();
            }
            else
            {
                if (isHide)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    AssetManager.UnloadPrefab(gameObject,false);
                }
            }
        }
    }
}
