/*
 * Exposes the static side of PlotsData to Lua: four operations that take integer arguments, plus
 * two shared dictionaries that Lua can read or replace whole. Every member registered here is
 * static, so no wrapper calls checkSelf. The method wrappers read their arguments from slot 1
 * onward, unlike the instance wrappers, which start at slot 2. SLua treats a trailing _s on a
 * wrapper's method name as marking a static function and registers it under the name without the
 * suffix. No constructor is registered, and MonoBehaviour is the parent type.
 */
using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PlotsData : SLua.LuaObject
{
    [UnityEngine.Scripting.Preserve]
    static public void reg(System.IntPtr l)
    {
        SLua.LuaObject.getTypeTable(l, "PlotsData");
        SLua.LuaObject.addMember(l, UnlockBlock_s);
        SLua.LuaObject.addMember(l, LockBlock_s);
        SLua.LuaObject.addMember(l, UnlockBlockAnimation_s);
        SLua.LuaObject.addMember(l, ShowLock_s);
        // The false flag on both properties registers them as static fields of the type, not of an
        // object.
        SLua.LuaObject.addMember(l, "BlockData", get_BlockData, set_BlockData, false);
        SLua.LuaObject.addMember(l, "BlockBuild", get_BlockBuild, set_BlockBuild, false);
        SLua.LuaObject.createTypeMetatable(l, null, typeof(PlotsData), typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int UnlockBlock_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            // A static call has no receiver, so the integer argument comes from slot 1.
            checkType(l, 1, out a1);
            PlotsData.UnlockBlock(a1);
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int LockBlock_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            PlotsData.LockBlock(a1);
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int UnlockBlockAnimation_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            PlotsData.UnlockBlockAnimation(a1);
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int ShowLock_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Boolean a2;
            checkType(l, 2, out a2);
            System.Int32 a3;
            checkType(l, 3, out a3);
            // The three arguments are read in order from slots 1 to 3 and passed on unchanged.
            PlotsData.ShowLock(a1, a2,a3);
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_BlockData(System.IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // Pushes whichever dictionary PlotsData.BlockData currently refers to.
            pushValue(l, PlotsData.BlockData);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_BlockData(System.IntPtr l)
    {
        try
        {
            System.Collections.Generic.Dictionary<System.String, UnityEngine.Transform> v;
            // The Lua value in slot 2 is converted to a string-to-Transform dictionary and then
            // replaces the field. Code that still holds the previous dictionary keeps that old
            // object.
            checkType(l, 2, out v);
            PlotsData.BlockData = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_BlockBuild(System.IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PlotsData.BlockBuild);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_BlockBuild(System.IntPtr l)
    {
        try
        {
            System.Collections.Generic.Dictionary<System.Int32, System.Collections.Generic.List<System.Int32>> v;
            // This works like set_BlockData, except the dictionary maps each integer key to a list
            // of integers and replaces PlotsData.BlockBuild.
            checkType(l, 2, out v);
            PlotsData.BlockBuild = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }
}
