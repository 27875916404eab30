/*
 * Exposes NetChecker to Lua under the type name "NetChecker". reg builds the type table, attaches
 * each wrapper and then creates the metatable with a constructor, so Lua can both create new
 * objects and read the shared instance. Every wrapper follows one protocol: fetch the target, call
 * the C# member, push true as a success flag followed by any result, and return how many values
 * were pushed. Any exception is caught and passed to error, so it never crosses into native Lua
 * code. reg has to run against the Lua state before Lua code touches NetChecker.
 */
using SLua;
using UnityEngine.Scripting;

/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class and its members.
/// </summary>
[Preserve]
public class Lua_NetChecker : SLua.LuaObject
{
    [UnityEngine.Scripting.Preserve]
    static public void reg(System.IntPtr l)
    {
        SLua.LuaObject.getTypeTable(l, "NetChecker");
        SLua.LuaObject.addMember(l, HasNet);
        SLua.LuaObject.addMember(l, GetLocalIP);
        SLua.LuaObject.addMember(l, CheckNetStatus);
        SLua.LuaObject.addMember(l, NetStatus);
        SLua.LuaObject.addMember(l, GetNetStatus);
        // instance is registered as a static member because of the false flag, and the null setter
        // makes it read-only from Lua.
        SLua.LuaObject.addMember(l, "instance", get_instance, null, false);
        // Passing constructor here is what lets Lua create a NetChecker directly; the
        // MonoBehaviour bindings pass null instead.
        SLua.LuaObject.createTypeMetatable(l, constructor, typeof(NetChecker));
    }

    /// <summary>
    /// MonoPInvokeCallback lets AOT platforms such as IL2CPP hand this static method to native Lua
    /// as a callback.
    /// </summary>
    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int constructor(System.IntPtr l)
    {
        try
        {
            NetChecker o = new NetChecker();
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int HasNet(System.IntPtr l)
    {
        try
        {
            // The receiver sits in the first stack slot; the cast throws if it is not a
            // NetChecker, and the catch reports that to Lua.
            NetChecker self = (NetChecker)checkSelf(l);
            System.Boolean ret = self.HasNet();
            pushValue(l, true);
            pushValue(l, ret);
            // The count of 2 covers the success flag plus the boolean result.
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetLocalIP(System.IntPtr l)
    {
        try
        {
            NetChecker self = (NetChecker)checkSelf(l);
            System.String ret = self.GetLocalIP();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int CheckNetStatus(System.IntPtr l)
    {
        try
        {
            NetChecker self = (NetChecker)checkSelf(l);
            self.CheckNetStatus();
            pushValue(l, true);
            // CheckNetStatus returns nothing, so only the success flag is pushed and the count is
            // 1.
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int NetStatus(System.IntPtr l)
    {
        try
        {
            NetChecker self = (NetChecker)checkSelf(l);
            System.String ret = self.NetStatus();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetNetStatus(System.IntPtr l)
    {
        try
        {
            NetChecker self = (NetChecker)checkSelf(l);
            System.String ret = self.GetNetStatus();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_instance(System.IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // instance is static, so no receiver is read from the stack before it is pushed.
            pushValue(l, NetChecker.instance);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }
}
