/*
 * Binds ZombieSpawn to Lua. It exposes the instance methods StartAttack and ZombiesSpawnControl, a
 * static GetInstance, and the read-write instance properties zombieIds, currentZombiesCount,
 * gatlingFx and IsSpawningZombie. reg creates each cached delegate only when it is null, adds it
 * to the type table, and ends with a MonoBehaviour-based metatable that has no constructor. Every
 * wrapper pushes true first and returns the count of values pushed, and exceptions go to error.
 */
using UnityEngine.Scripting;
using SLua;
using System;
using Object = UnityEngine.Object;

[Preserve]
public class Lua_ZombieSpawn : LuaObject
{

    static LuaCSFunction _StartAttackZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int StartAttack(IntPtr l)
    {
        try
        {
            // Slot 1 must hold a ZombieSpawn; the cast throws otherwise and the catch passes the
            // exception to error.
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            self.StartAttack();
            pushValue(l, true);
            // StartAttack returns nothing, so the Lua call yields only true.
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _ZombiesSpawnControlZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int ZombiesSpawnControl(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            System.Boolean a1;
            // The bool at slot 2 is the only argument ZombiesSpawnControl receives, because slot 1
            // is the ZombieSpawn.
            checkType(l, 2, out a1);
            self.ZombiesSpawnControl(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _GetInstanceZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int GetInstance_s(IntPtr l)
    {
        try
        {
            // This is a static wrapper, so no self is checked; whatever GetInstance returns is
            // pushed after true.
            ZombieSpawn v = ZombieSpawn.GetInstance();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _GetzombieIdsZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_zombieIds(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            pushValue(l, true);
            // The int[] is pushed as a single value after true, so Lua gets two results.
            pushValue(l, self.zombieIds);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _SetzombieIdsZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_zombieIds(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            System.Int32[] v;
            // checkArray rather than checkType reads slot 2 because zombieIds is an int array; the
            // resulting array replaces the field as a whole rather than being merged into it.
            checkArray(l, 2, out v);
            self.zombieIds = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _GetcurrentZombiesCountZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_currentZombiesCount(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            pushValue(l, true);
            // Reports currentZombiesCount; the setter below stores whatever int Lua passes, with
            // no range check in this wrapper.
            pushValue(l, self.currentZombiesCount);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _SetcurrentZombiesCountZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_currentZombiesCount(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            // The assignment happens only after checkType returns, so if the conversion throws,
            // the old count stays.
            self.currentZombiesCount = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _GetgatlingFxZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_gatlingFx(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            pushValue(l, true);
            // Pushes the gatlingFx GameObject reference held by this instance.
            pushValue(l, self.gatlingFx);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _SetgatlingFxZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_gatlingFx(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            UnityEngine.GameObject v;
            checkType(l, 2, out v);
            // Stores the GameObject from slot 2 into gatlingFx on this instance only.
            self.gatlingFx = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _GetIsSpawningZombieZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_IsSpawningZombie(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            pushValue(l, true);
            // The bool is pushed as the second value, after the success flag.
            pushValue(l, self.IsSpawningZombie);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _SetIsSpawningZombieZombieSpawn;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_IsSpawningZombie(IntPtr l)
    {
        try
        {
            ZombieSpawn self = (ZombieSpawn)checkSelf(l);
            System.Boolean v;
            checkType(l, 2, out v);
            // Sets IsSpawningZombie directly; this wrapper does not call ZombiesSpawnControl or
            // StartAttack.
            self.IsSpawningZombie = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "ZombieSpawn");
        if (_StartAttackZombieSpawn == null)
        {
            _StartAttackZombieSpawn = new LuaCSFunction(StartAttack);
        }
        addMember(l, _StartAttackZombieSpawn);
        if (_ZombiesSpawnControlZombieSpawn == null)
        {
            _ZombiesSpawnControlZombieSpawn = new LuaCSFunction(ZombiesSpawnControl);
        }
        addMember(l, _ZombiesSpawnControlZombieSpawn);
        if (_GetInstanceZombieSpawn == null)
        {
            _GetInstanceZombieSpawn = new LuaCSFunction(GetInstance_s);
        }
        // GetInstance is added as a method even though it is static, so Lua reaches it through the
        // same type table.
        addMember(l, _GetInstanceZombieSpawn);
        if (_GetzombieIdsZombieSpawn == null)
        {
            _GetzombieIdsZombieSpawn = new LuaCSFunction(get_zombieIds);
        }
        if (_SetzombieIdsZombieSpawn == null)
        {
            _SetzombieIdsZombieSpawn = new LuaCSFunction(set_zombieIds);
        }
        // true marks zombieIds as an instance property, and because both a getter and a setter are
        // given, it is writable from Lua.
        addMember(l, "zombieIds", _GetzombieIdsZombieSpawn, _SetzombieIdsZombieSpawn, true);
        if (_GetcurrentZombiesCountZombieSpawn == null)
        {
            _GetcurrentZombiesCountZombieSpawn = new LuaCSFunction(get_currentZombiesCount);
        }
        if (_SetcurrentZombiesCountZombieSpawn == null)
        {
            _SetcurrentZombiesCountZombieSpawn = new LuaCSFunction(set_currentZombiesCount);
        }
        // The getter and setter are registered together under one name, so reading and writing
        // currentZombiesCount in Lua route to the two wrappers above.
        addMember(l, "currentZombiesCount", _GetcurrentZombiesCountZombieSpawn, _SetcurrentZombiesCountZombieSpawn, true);
        if (_GetgatlingFxZombieSpawn == null)
        {
            _GetgatlingFxZombieSpawn = new LuaCSFunction(get_gatlingFx);
        }
        if (_SetgatlingFxZombieSpawn == null)
        {
            _SetgatlingFxZombieSpawn = new LuaCSFunction(set_gatlingFx);
        }
        addMember(l, "gatlingFx", _GetgatlingFxZombieSpawn, _SetgatlingFxZombieSpawn, true);
        if (_GetIsSpawningZombieZombieSpawn == null)
        {
            _GetIsSpawningZombieZombieSpawn = new LuaCSFunction(get_IsSpawningZombie);
        }
        if (_SetIsSpawningZombieZombieSpawn == null)
        {
            _SetIsSpawningZombieZombieSpawn = new LuaCSFunction(set_IsSpawningZombie);
        }
        addMember(l, "IsSpawningZombie", _GetIsSpawningZombieZombieSpawn, _SetIsSpawningZombieZombieSpawn, true);
        // With null as the constructor, no constructor function is registered for ZombieSpawn;
        // MonoBehaviour is named as its base type.
        createTypeMetatable(l, null, typeof(ZombieSpawn), typeof(UnityEngine.MonoBehaviour));
    }
}
