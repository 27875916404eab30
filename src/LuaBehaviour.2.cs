/*
 * Forwards Unity's Update, FixedUpdate, LateUpdate and OnDestroy calls to Lua functions, skipping
 * any hook left null, so an unset hook costs only a null check.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public partial class LuaBehaviour : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        if (luaUpdate != null)
            luaUpdate.call();
    }

    void FixedUpdate()
    {
        if (luaFixedUpdate != null)
            luaFixedUpdate.call();
    }

    void OnDestroy()
    {
        if (luaOnDestroy != null)
            luaOnDestroy.call();
    }

    void LateUpdate()
    {
        if (luaLateUpdate != null)
            luaLateUpdate.call();
    }
}
