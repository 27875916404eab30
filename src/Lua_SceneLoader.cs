/*
 * Binds SceneLoader to Lua through SLua: two instance methods that each take a scene name and a
 * Lua function, plus one static accessor. Instance calls read self from slot 1 and their arguments
 * from slots 2 and 3, and every path leads with a true success flag.
 */
using SLua;
using System;
using UnityEngine;

[UnityEngine.Scripting.Preserve]
public class Lua_SceneLoader : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int AsyncLoadScene(IntPtr l)
    {
        try
        {
            var self = (SceneLoader)checkSelf(l);
            string a1;
            checkType(l, 2, out a1);
            LuaFunction a2;
            // The third argument is captured as a LuaFunction reference and passed straight to
            // SceneLoader; when or whether it runs is decided there.
            checkType(l, 3, out a2);
            self.AsyncLoadScene(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SyncLoadScene(IntPtr l)
    {
        try
        {
            var self = (SceneLoader)checkSelf(l);
            string a1;
            checkType(l, 2, out a1);
            LuaFunction a2;
            checkType(l, 3, out a2);
            self.SyncLoadScene(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int LuaInstance_s(IntPtr l)
    {
        try
        {
            // No checkSelf here because the call is static, so no instance is expected in slot 1;
            // the result follows the success flag, giving a count of 2.
            var ret=SceneLoader.LuaInstance();
            pushValue(l,true);
            pushValue(l,ret);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [UnityEngine.Scripting.Preserve]
    static public void reg(IntPtr l) {
		getTypeTable(l,"SceneLoader");
		addMember(l,AsyncLoadScene);
		addMember(l,SyncLoadScene);
		addMember(l,LuaInstance_s);
        // The base type given is CSingletonMonoBehaviour<SceneLoader>, so unmatched lookups fall
        // back to that type's binding.
        createTypeMetatable(l, null, typeof(SceneLoader),typeof(CSingletonMonoBehaviour<SceneLoader>));
    }
}
