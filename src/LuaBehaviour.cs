/*
 * Forwards Unity's Update, FixedUpdate, LateUpdate and OnDestroy to the Lua functions assigned to
 * its public fields, calling each with no arguments and skipping any that is null, so hooks can be
 * set or cleared from Lua at any time.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class LuaBehaviour : MonoBehaviour {
    public LuaFunction luaOnDestroy;
    public LuaFunction luaFixedUpdate;
    public LuaFunction luaUpdate;
    public LuaFunction luaLateUpdate;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(luaUpdate != null){
            luaUpdate.call();
        }
	}

    void FixedUpdate()
    {
        if (luaFixedUpdate != null) {
            luaFixedUpdate.call();
        }
    }

    void OnDestroy()
    {
        if(luaOnDestroy != null)
        {
            luaOnDestroy.call();
        }
    }

    void LateUpdate()
    {
        if (luaLateUpdate != null)
        {
            luaLateUpdate.call();
        }
    }
}
