/*
 * Exposes Vector3List to Lua through SLua. reg builds the type table, adds Add, get and a
 * read-only Count, then registers a metatable with a constructor and List<Vector3> as the base
 * type. Each wrapper reads self from stack slot 1 and any argument from slot 2, calls the C#
 * member, then pushes true followed by any result. Exceptions are turned into a Lua error by
 * error.
 */
using UnityEngine.Scripting;
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;

[Preserve]
public class Lua_Vector3List : LuaObject
{

    /// <summary>
    /// Cached delegate that reg creates once, so repeated registration reuses the same object; the
    /// static field keeps it reachable while native Lua code holds it.
    /// </summary>
    static LuaCSFunction _constructorVector3List;

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int constructor(IntPtr l)
    {
        try
        {
            Vector3List o = new Vector3List();
            // Pushes true and then the new list, so the constructor returns 2 values to Lua.
            pushValue(l, true);
            pushValue(l, o);
            return 2;

        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _AddVector3List;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int Add(IntPtr l)
    {
        Vector3List self = null;
        UnityEngine.Vector3 a1;

        try
        {
            self = (Vector3List)checkSelf(l);
            // Reads the Vector3 at slot 2, because slot 1 holds the list itself, taken by
            // checkSelf.
            checkType(l, 2, out a1);
            self.Add(a1);
            pushValue(l, true);
            return 1;

        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _getVector3List;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get(IntPtr l)
    {
        try
        {
            Vector3List self = (Vector3List)checkSelf(l);
            System.Int32 a1;
            checkType(l, 2, out a1);
            // The index is passed straight to get, and any exception from it is caught below and
            // returned to Lua as an error.
            UnityEngine.Vector3 v = self.get(a1);
            pushValue(l, true);
            pushValue(l, v);
            return 2;

        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _getCountVector3List;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_Count(IntPtr l)
    {
        try
        {
            Vector3List self = (Vector3List)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Count);
            return 2;

        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }


    [Preserve]
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "Vector3List");
        if (_AddVector3List == null)
        {
            _AddVector3List = new LuaCSFunction(Add);
        }
        addMember(l, _AddVector3List);
        if (_getVector3List == null)
        {
            _getVector3List = new LuaCSFunction(get);
        }
        addMember(l, _getVector3List);
        if (_getCountVector3List == null)
        {
            _getCountVector3List = new LuaCSFunction(get_Count);
        }
        // The null setter makes Count read-only from Lua; true marks it as an instance member.
        addMember(l, "Count", _getCountVector3List, null, true);
        if (_constructorVector3List == null)
        {
            _constructorVector3List = new LuaCSFunction(constructor);
        }
        createTypeMetatable(l, _constructorVector3List, typeof(Vector3List), typeof(List<UnityEngine.Vector3>));
    }
}
