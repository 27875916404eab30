/*
 * Exposes the ParticleAutoDestruction component to Lua with one method, SetFinishLuaFunc, and one
 * instance property, isHide. No constructor is registered, so Lua cannot create these objects
 * directly. MonoBehaviour is given as the parent type, which chains member lookup to its
 * registered bindings.
 */
using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_ParticleAutoDestruction : SLua.LuaObject
{
    [UnityEngine.Scripting.Preserve]
    static public void reg(System.IntPtr l)
    {
        SLua.LuaObject.getTypeTable(l, "ParticleAutoDestruction");
        SLua.LuaObject.addMember(l, SetFinishLuaFunc);
        // The true flag makes isHide a per-object property, and both a getter and a setter are
        // supplied.
        SLua.LuaObject.addMember(l, "isHide", get_isHide, set_isHide, true);
        SLua.LuaObject.createTypeMetatable(l, null, typeof(ParticleAutoDestruction), typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SetFinishLuaFunc(System.IntPtr l)
    {
        try
        {
            ParticleAutoDestruction self = (ParticleAutoDestruction)checkSelf(l);
            SLua.LuaFunction a1;
            // Slot 1 is the component, so the callback is read from slot 2 and held as a
            // LuaFunction handle.
            checkType(l, 2, out a1);
            self.SetFinishLuaFunc(a1);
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
    static public int get_isHide(System.IntPtr l)
    {
        try
        {
            ParticleAutoDestruction self = (ParticleAutoDestruction)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.isHide);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_isHide(System.IntPtr l)
    {
        try
        {
            ParticleAutoDestruction self = (ParticleAutoDestruction)checkSelf(l);
            System.Boolean v;
            // The new value follows the receiver in slot 2; the setter pushes only the success
            // flag, so it returns 1.
            checkType(l, 2, out v);
            self.isHide = v;
            pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }
}
