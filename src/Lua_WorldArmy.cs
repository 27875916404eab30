/*
 * Binds WorldArmy to Lua with three static functions (ArmyToWard, PointRotate and
 * SetFrameAniToWard) plus a parameterless constructor passed to createTypeMetatable. Because these
 * functions are static, the wrappers read arguments from slot 1 onward and push true before any
 * result.
 */
using UnityEngine.Scripting;
using SLua;
using System;
using UnityEngine;

[Preserve]
public class Lua_WorldArmy : LuaObject
{

    /// <summary>
    /// Declared apart from the constructor method below; reg fills it before createTypeMetatable so
    /// that Lua can call WorldArmy().
    /// </summary>
    static LuaCSFunction _constructorWorldArmy;

    static LuaCSFunction _ArmyToWardWorldArmy;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int ArmyToWard_s(IntPtr l)
    {
        try
        {
            UnityEngine.Vector3 a1;
            checkType(l, 1, out a1);
            UnityEngine.Vector3 a2;
            // The two Vector3 arguments are read from slots 1 and 2 in order and passed to
            // ArmyToWard as a1 and a2, so swapping them in Lua changes the call.
            checkType(l, 2, out a2);
            System.Int32 v = WorldArmy.ArmyToWard(a1, a2);
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _PointRotateWorldArmy;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int PointRotate_s(IntPtr l)
    {
        try
        {
            UnityEngine.Vector3 a1;
            checkType(l, 1, out a1);
            UnityEngine.Vector3 v = WorldArmy.PointRotate(a1);
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _SetFrameAniToWardWorldArmy;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int SetFrameAniToWard_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Int32 a2;
            checkType(l, 2, out a2);
            // SetFrameAniToWard returns nothing, so only the success flag is returned to Lua.
            WorldArmy.SetFrameAniToWard(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int constructor(IntPtr l)
    {
        try
        {
            // Each call makes a new WorldArmy and pushes it after true.
            WorldArmy o = new WorldArmy();
            pushValue(l, true);
            pushValue(l, o);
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
        getTypeTable(l, "WorldArmy");
        if (_ArmyToWardWorldArmy == null)
        {
            _ArmyToWardWorldArmy = new LuaCSFunction(ArmyToWard_s);
        }
        addMember(l, _ArmyToWardWorldArmy);
        if (_PointRotateWorldArmy == null)
        {
            _PointRotateWorldArmy = new LuaCSFunction(PointRotate_s);
        }
        addMember(l, _PointRotateWorldArmy);
        if (_SetFrameAniToWardWorldArmy == null)
        {
            _SetFrameAniToWardWorldArmy = new LuaCSFunction(SetFrameAniToWard_s);
        }
        addMember(l, _SetFrameAniToWardWorldArmy);
        if (_constructorWorldArmy == null)
        {
            _constructorWorldArmy = new LuaCSFunction(constructor);
        }
        // No base type is passed here, unlike the Vector3List, ViewController and ZombieSpawn
        // bindings.
        createTypeMetatable(l, _constructorWorldArmy, typeof(WorldArmy));
    }
}
