/*
 * Exposes the static members of LuaObjectGrid to Lua scripts through SLua. Each wrapper reads any
 * int argument from the Lua stack, calls the matching LuaObjectGrid method, and pushes a true
 * success flag followed by the result. reg builds the Lua type table from these wrappers and the
 * constructor, so it must run before scripts use LuaObjectGrid.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

using SLua;


[UnityEngine.Scripting.Preserve]
public class Lua_LuaObjectGrid : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int constructor(IntPtr l)
    {
        try
        {
			LuaObjectGrid o=new LuaObjectGrid();
            // The leading true marks success to the Lua caller, and the returned 2 is the count of
            // values pushed: the flag and the new object.
            pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e)
        {
			// Any exception is handed to error(l,e), and its return value becomes this function's
			// count of pushed values.
			return error(l,e);
		}
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LuaInstance_s(IntPtr l)
	{
		try
		{
			var result = LuaObjectGrid.LuaInstance();
			pushValue(l,true);
			pushValue(l,result);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUIGrid_s(IntPtr l)
	{
		try
		{
            int a1;
            // Argument 1 on the Lua stack is read as the int key handed to GetUIGrid; the other
            // single-argument wrappers use it the same way.
            checkType(l, 1, out a1);
            var result = LuaObjectGrid.GetUIGrid(a1);
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUIGridTypeName_s(IntPtr l)
	{
		try
		{
            int a1;
            checkType(l, 1, out a1);
            var result = LuaObjectGrid.GetUIGridTypeName(a1);
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUIGridPath_s(IntPtr l)
	{
		try
		{
            int a1;
            checkType(l, 1, out a1);
            var result = LuaObjectGrid.GetUIGridPath(a1);
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int InitUIGrid_s(IntPtr l)
	{
		try
		{
            int a1;
            checkType(l, 1, out a1);
            var result = LuaObjectGrid.InitUIGrid(a1);
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Destory_s(IntPtr l)
	{
		try
		{
            int a1;
            checkType(l, 1, out a1);
            // Destory returns nothing, so only the success flag is pushed and the count is 1.
            LuaObjectGrid.Destory(a1);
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
        // The static wrappers are added as members of the table named LuaObjectGrid, while the
        // constructor is attached through the metatable below.
        getTypeTable(l, "LuaObjectGrid");
		addMember(l,LuaInstance_s);
		addMember(l,GetUIGrid_s);
		addMember(l,GetUIGridTypeName_s);
		addMember(l,GetUIGridPath_s);
		addMember(l,InitUIGrid_s);
		addMember(l,Destory_s);
		// Singleton<LuaObjectUtils> is passed to SLua as the parent type of LuaObjectGrid.
		createTypeMetatable(l,constructor, typeof(LuaObjectGrid),typeof(Singleton<LuaObjectUtils>));
    }
}
