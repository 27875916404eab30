/*
 * Lets Lua drive a PathLine component. SetFromTo takes two Vector3 values and an integer, and
 * GetColor returns the component's result for an integer argument. No constructor is registered,
 * and MonoBehaviour is the parent type for member lookup.
 */
using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PathLine : SLua.LuaObject
{
    [UnityEngine.Scripting.Preserve]
    static public void reg(System.IntPtr l)
    {
        SLua.LuaObject.getTypeTable(l, "PathLine");
        SLua.LuaObject.addMember(l, SetFromTo);
        SLua.LuaObject.addMember(l, GetColor);
        SLua.LuaObject.createTypeMetatable(l, null, typeof(PathLine), typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SetFromTo(System.IntPtr l)
    {
        try
        {
            PathLine self = (PathLine)checkSelf(l);
            UnityEngine.Vector3 a1;
            // Arguments start at slot 2 because slot 1 holds the component: slots 2 and 3 are the
            // two vectors and slot 4 is the integer.
            checkType(l, 2, out a1);
            UnityEngine.Vector3 a2;
            checkType(l, 3, out a2);
            System.Int32 a3;
            checkType(l, 4, out a3);
            self.SetFromTo(a1, a2, a3);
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
    static public int GetColor(System.IntPtr l)
    {
        try
        {
            PathLine self = (PathLine)checkSelf(l);
            System.Int32 a1;
            checkType(l, 2, out a1);
            // The result is pushed as GetColor returns it, followed by the count of 2 for flag
            // plus value.
            var ret = self.GetColor(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e)
        {
            return error(l, e);
        }
    }
}
