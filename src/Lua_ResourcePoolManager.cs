/*
 * Exposes a ResourcePoolManager component to Lua through SLua. Each static wrapper reads the
 * target instance from stack slot 1 with checkSelf and its arguments from slot 2 onward, calls the
 * matching C# method, then pushes a true status flag followed by any result. The returned int
 * tells Lua how many values were pushed: 1 for calls with no result, 2 for calls with a result or
 * a failed overload match. Each wrapper catches exceptions and hands them to error. reg fills the
 * type table with the wrappers and the m_isClearTime property, then builds the metatable with
 * MonoBehaviour as the base.
 */
using System;
using System.Collections.Generic;
using SLua;
using DaldatoGames;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Preserve keeps this class from being stripped by Unity's managed code stripping, because its
/// methods are reached only through the registrations in reg, not through direct C# calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_ResourcePoolManager : LuaObject
{
    /// <summary>
    /// MonoPInvokeCallback marks the method as callable from native Lua code in AOT builds; the
    /// same pair of attributes sits on every wrapper below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int OnEvent(IntPtr l)
    {
        try
        {
            // checkSelf reads slot 1, which is the object a colon call like pool:OnEvent(e)
            // passes; if that object is not a ResourcePoolManager, the cast throws and the catch
            // below reports it to Lua.
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // Slot 2 must hold a value that SLua can convert to GameEvent.
            GameEvent a1;checkType<GameEvent>(l, 2, out a1);
            self.OnEvent(a1);
            // The leading true is the status flag that every successful wrapper pushes first;
            // returning 1 counts only that flag because OnEvent yields nothing.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            // error turns the exception into a Lua-side error, and its return value is passed back
            // unchanged as the result count.
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int UpdateByTime(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // The Lua number in slot 2 is read as a float time value.
            float a1;checkType(l, 2, out a1);
            self.UpdateByTime(a1);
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
    static public int SetIsClearTime(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // Slot 2 is read as a Lua boolean.
            bool a1;checkType(l, 2, out a1);
            self.SetIsClearTime(a1);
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
    static public int Initialize(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // Initialize takes no arguments, so only slot 1 is read.
            self.Initialize();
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
    static public int GetNameByIDp(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            int a1;checkType(l, 2, out a1);
            var ret = self.GetNameByIDp(a1);
            pushValue(l, true);
            // The result is pushed after the status flag, so Lua receives it as the second value
            // and the count is 2.
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int CreatePrefabPool(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // The argument must be a PrefabPool userdata that was already created on the C# side.
            PrefabPool a1;checkType<PrefabPool>(l, 2, out a1);
            self.CreatePrefabPool(a1);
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
    static public int LoadResourceNoPool(IntPtr l)
    {
        try
        {
            // argc is the full stack size including self; pool:LoadResourceNoPool(12) gives argc
            // 2, with 12 in slot 2.
            int argc = LuaDLL.lua_gettop(l);

            // matchType compares the slots from 2 onward with the listed types; the int overload
            // is tried first, so a numeric argument such as 12 goes here and a string argument
            // falls through to the next branch.
            if (matchType(l, argc, 2, typeof(int)))
            {
                ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
                int a1; checkType(l, 2, out a1);
                var ret = self.LoadResourceNoPool(a1);
                pushValue(l, true);
                pushValue(l, ret);
                return 2;
            }
            else if (matchType(l, argc, 2, typeof(string)))
            {
                ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
                string a1; checkType(l, 2, out a1);
                var ret = self.LoadResourceNoPool(a1);
                pushValue(l, true);
                pushValue(l, ret);
                return 2;
            }
            // When no overload fits, the wrapper pushes false and a message instead of raising an
            // error, so Lua receives two values it must check itself.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function LoadResourceNoPool to call");
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int LoadResourceNoPoolByPath(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // Slot 2 is read as a path string and passed on unchanged.
            string path; checkType(l, 2, out path);

            var ret = self.LoadResourceNoPoolByPath(path);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SpawnResourceSynchronous(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            int resourceID; checkType(l, 2, out resourceID);
            // The returned GameObject is pushed to Lua as userdata.
            GameObject ret = self.SpawnResourceSynchronous(resourceID);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SpawnSynchronous(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            string path; checkType(l, 2, out path);
            GameObject ret = self.SpawnSynchronous(path);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetSpawnPool(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // The pool object is handed to Lua, so scripts can work with it directly.
            var ret = self.GetSpawnPool();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int PreloadResource(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);

            // Both overloads take two arguments; slot 2 is tested as List<int> first and then as
            // List<string>, and slot 3 must be a function in either case.
            if (matchType(l, argc, 2, typeof(List<int>), typeof(Action)))
            {
                ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
                List<int> resourceIDs; checkType(l, 2, out resourceIDs);
                // checkDelegate wraps the Lua function in slot 3 as a C# Action, so the preload
                // callback can call back into Lua.
                Action preCallBack; checkDelegate(l, 3, out preCallBack);

                self.PreloadResource(resourceIDs, preCallBack);
                pushValue(l, true);
                return 1;
            }
            else if (matchType(l, argc, 2, typeof(List<string>), typeof(Action)))
            {
                ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
                List<string> paths; checkType(l, 2, out paths);
                Action preCallBack; checkDelegate(l, 3, out preCallBack);

                // This branch mirrors the ID branch above but passes path strings instead of IDs.
                self.PreloadResource(paths, preCallBack);
                pushValue(l, true);
                return 1;
            }
            // This fallback mirrors LoadResourceNoPool: false plus a message when neither list
            // type matches.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function PreloadResource to call");
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetPreloadCount(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);

            // The count is returned as the second value after the status flag.
            var ret = self.GetPreloadCount();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int DespawnResource(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // The caller passes the spawned object's Transform, not the GameObject itself.
            Transform instance; checkType(l, 2, out instance);
            self.DespawnResource(instance);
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
    static public int ClearAll(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // ClearAll takes no arguments and returns only the status flag.
            self.ClearAll();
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
    static public int Clear(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            // Clear tests string before int, the reverse of the order used by LoadResourceNoPool.
            if (matchType(l, argc, 2, typeof(string)))
            {
                ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
                string path; checkType(l, 2, out path);
                self.Clear(path);
                pushValue(l, true);
                return 1;
            }
            else if (matchType(l, argc, 2, typeof(int)))
            {
                ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
                int a1; checkType(l, 2, out a1);
                self.Clear(a1);
                pushValue(l, true);
                return 1;
            }
            // Like the other overloaded wrappers, an unmatched argument type returns false and a
            // message rather than throwing.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function Clear to call");
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int Gc(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // Gc takes no arguments and returns only the status flag.
            self.Gc();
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
    static public int IsPreloading(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            // The preload state is returned as the second value.
            var ret = self.IsPreloading();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SpawnResourceAsynchronous(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            int resourceID; checkType(l, 2, out resourceID);
            // The Lua function in slot 3 becomes an Action<GameObject>; the wrapper returns only
            // the status flag, so the spawned object reaches Lua through this callback and not as
            // a result.
            Action<GameObject> callback; checkDelegate(l, 3, out callback);
            self.SpawnResourceAsynchronous(resourceID, callback);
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
    static public int SpawnASynchronous(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            string path; checkType(l, 2, out path);
            // As in SpawnResourceAsynchronous, the object arrives later through the callback; this
            // variant takes a path instead of an ID.
            Action<GameObject> callback; checkDelegate(l, 3, out callback);
            self.SpawnASynchronous(path, callback);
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
    static public int GetResourceByID(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            int resourceID; checkType(l, 2, out resourceID);
            // The lookup result for the numeric ID is returned as the second value.
            var ret = self.GetResourceByID(resourceID);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetResourceByName(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            string name; checkType(l, 2, out name);
            // The lookup result for the name is returned as the second value.
            var ret = self.GetResourceByName(name);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetInstance_s(IntPtr l)
    {
        try
        {
            // This wrapper never calls checkSelf, so slot 1 is not read; it calls the static
            // GetInstance on the class.
            var ret = ResourcePoolManager.GetInstance();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_m_isClearTime(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);

            pushValue(l, true);
            // The getter pushes the field's current value after the status flag.
            pushValue(l, self.m_isClearTime);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_m_isClearTime(IntPtr l)
    {
        try
        {
            ResourcePoolManager self = (ResourcePoolManager)checkSelf(l);
            bool v; checkType(l, 2, out v);
            // The setter writes the field directly and does not go through SetIsClearTime, so Lua
            // can change the value in two ways.
            self.m_isClearTime = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [UnityEngine.Scripting.Preserve]
    static public void reg(IntPtr l)
    {
        // getTypeTable opens the table that Lua scripts see under the name ResourcePoolManager;
        // the addMember calls below fill it.
        getTypeTable(l, "ResourcePoolManager");


        // Each wrapper is registered under its own method name, so the Lua name is exactly the C#
        // method name listed here.
        addMember(l, OnEvent);
        addMember(l, UpdateByTime);
        addMember(l, SetIsClearTime);
        addMember(l, Initialize);
        addMember(l, GetNameByIDp);
        addMember(l, CreatePrefabPool);
        addMember(l, LoadResourceNoPool);
        addMember(l, LoadResourceNoPoolByPath);
        addMember(l, SpawnResourceSynchronous);
        addMember(l, SpawnSynchronous);
        addMember(l, GetSpawnPool);
        addMember(l, PreloadResource);
        addMember(l, GetPreloadCount);
        addMember(l, DespawnResource);
        addMember(l, ClearAll);
        addMember(l, Clear);
        addMember(l, Gc);
        addMember(l, IsPreloading);
        addMember(l, SpawnResourceAsynchronous);
        addMember(l, SpawnASynchronous);
        addMember(l, GetResourceByID);
        addMember(l, GetResourceByName);
        addMember(l, GetInstance_s);
        // The field is registered as a property with its getter and setter; the final true
        // registers it as an instance member rather than a static one.
        addMember(l, "m_isClearTime", get_m_isClearTime, set_m_isClearTime, true);
        // null is passed where a constructor would go, so no Lua constructor is registered;
        // MonoBehaviour as the base type lets inherited members be looked up through the parent
        // metatable.
        createTypeMetatable(l, null, typeof(ResourcePoolManager), typeof(UnityEngine.MonoBehaviour));
    }
}
