/*
 * Watches the child particle systems found at Start, and in each frame where all are stopped calls
 * the Lua callback if one is set, otherwise hides the object when isHide is true or unloads it as
 * a prefab.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public partial class ParticleAutoDestruction : MonoBehaviour
{
	public void SetFinishLuaFunc(LuaFunction callback)
	{
		finishLua = callback;
	}

	private void Start()
	{
		particleSystems = GetComponentsInChildren<ParticleSystem>();
	}

	private void Update()
	{
		// With no particle systems, allStopped stays true and the finish step runs on the first
		// Update.
		bool allStopped = true;
		ParticleSystem[] systems = particleSystems;
		foreach (ParticleSystem particleSystem in systems)
		{
			if (!particleSystem.isStopped)
			{
				allStopped = false;
			}
		}
		if (allStopped)
		{
			if (finishLua != null)
			{
				finishLua.call();
			}
			else if (isHide)
			{
				base.gameObject.SetActive(value: false);
			}
			else
			{
				AssetManager.UnloadPrefab(base.gameObject, false);
			}
		}
	}
}
