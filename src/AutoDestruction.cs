using SLua;
using UnityEngine;

[CustomLuaClass]
public partial class AutoDestruction : MonoBehaviour
{
	public void SetFinishLuaFunc(LuaFunction callback)
	{
		finishLua = callback;
	}

	/// <summary>
	/// The first enable is skipped; the timer starts only from the second enable, once the pooled
	/// object is reused.
	/// </summary>
	private void OnEnable()
	{
		initCount++;
		if (initCount > 1)
		{
			AutoDestory();
		}
	}

	public void AutoDestory()
	{
		// A DelayFunc still pending from the object's last use is dropped, so a reused object gets its full time.
		CancelInvoke("DelayFunc");
		Invoke("DelayFunc", delayTime);
	}

	private void DelayFunc()
	{
		// A Lua callback, when set, replaces the unload entirely.
		if (finishLua != null)
		{
			finishLua.call();
		}
		else
		{
			AssetManager.UnloadPrefab(base.gameObject, false);
		}
	}
}
