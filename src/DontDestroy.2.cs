/*
 * Keeps this object from being destroyed when a new scene loads.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class DontDestroy : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
	}
}
