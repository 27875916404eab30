/*
 * Binds ViewController to Lua. reg registers four instance methods, two static methods (BindCamera
 * and CameranEnble) and the properties m_MapManager, UIShow, mainCamera, IsAllowToMove and a
 * read-only Instance. It then ties the type to a metatable whose base is MonoBehaviour and which
 * has no constructor. Instance wrappers cast stack slot 1 to ViewController, while static ones
 * skip that step. Each wrapper pushes true as a success flag followed by any return value, and the
 * int it returns is how many values Lua receives. Any exception becomes a Lua error through error
 * instead of leaving the callback.
 */
using SLua;
using UnityEngine.Scripting;
using System;
using Object = UnityEngine.Object;

[Preserve]
public class Lua_ViewController : LuaObject
{

    /// <summary>
    /// Each underscore field caches one delegate that reg fills lazily; keeping it in a static
    /// field stops the garbage collector from freeing a delegate that native Lua code still calls.
    /// </summary>
    static LuaCSFunction _DragEventViewController;
    /// <summary>
    /// MonoPInvokeCallback lets an AOT (IL2CPP) build call this static method from native code, and
    /// Preserve keeps Unity's code stripping from removing a method that is only reached through
    /// reg.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int DragEvent(IntPtr l)
    {
        try
        {
            // checkSelf takes the value at slot 1; the explicit cast throws if it is a different
            // type, and the catch reports that to Lua.
            ViewController self = (ViewController)checkSelf(l);
            self.DragEvent();
            pushValue(l, true);
            // Only the success flag is pushed because DragEvent returns nothing, so the Lua call
            // yields just true.
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _CheckColliderViewController;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int CheckCollider(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            // The int from CheckCollider is passed through unchanged after the true flag, giving
            // Lua two results.
            System.Int32 v = self.CheckCollider();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _MoveWithObjectViewController;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int MoveWithObject(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            System.Int32 a1;
            // The argument sits at slot 2 because slot 1 holds the ViewController itself.
            checkType(l, 2, out a1);
            self.MoveWithObject(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _StopMoveWithObjectViewController;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int StopMoveWithObject(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            self.StopMoveWithObject();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _BindCameraViewController;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int BindCamera_s(IntPtr l)
    {
        try
        {
            // This is a static wrapper, so there is no self to check; the GameObject returned by
            // BindCamera is pushed after the success flag.
            UnityEngine.GameObject v = ViewController.BindCamera();
            pushValue(l, true);
            pushValue(l, v);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _CameranEnbleViewController;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int CameranEnble_s(IntPtr l)
    {
        try
        {
            System.Boolean a1;
            // For static methods the first argument is at slot 1, one slot earlier than in the
            // instance wrappers.
            checkType(l, 1, out a1);
            ViewController.CameranEnble(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Get_getm_MapManager;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_m_MapManager(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.m_MapManager);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Set_setm_MapManager;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_m_MapManager(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            MapManager v;
            // If checkType throws here, the assignment below is skipped, so m_MapManager keeps its
            // old value and Lua receives the error.
            checkType(l, 2, out v);
            self.m_MapManager = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Get_getUIShow;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_UIShow(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ViewController.UIShow);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Set_setUIShow;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_UIShow(IntPtr l)
    {
        try
        {
            System.Boolean v;
            // Although UIShow is static, the value is still read from slot 2, the same slot the
            // instance setters use.
            checkType(l, 2, out v);
            ViewController.UIShow = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Get_getmainCamera;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_mainCamera(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ViewController.mainCamera);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Set_setmainCamera;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_mainCamera(IntPtr l)
    {
        try
        {
            UnityEngine.GameObject v;
            checkType(l, 2, out v);
            // Assigns the shared static mainCamera, so the change is seen through every
            // ViewController, not just one instance.
            ViewController.mainCamera = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Get_getIsAllowToMove;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_IsAllowToMove(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.IsAllowToMove);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Set_setIsAllowToMove;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_IsAllowToMove(IntPtr l)
    {
        try
        {
            ViewController self = (ViewController)checkSelf(l);
            System.Boolean v;
            checkType(l, 2, out v);
            self.IsAllowToMove = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static LuaCSFunction _Get_getInstance;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_Instance(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // Instance has only a getter; reg registers it with a null setter.
            pushValue(l, ViewController.Instance);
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
        // getTypeTable starts the table that the following addMember calls fill, and
        // createTypeMetatable at the end finishes it, so members are added between these two
        // calls.
        getTypeTable(l, "ViewController");
        if (_DragEventViewController == null)
        {
            _DragEventViewController = new LuaCSFunction(DragEvent);
        }
        // addMember with only a delegate registers a method; the overload that takes a name and a
        // getter/setter pair is used below for properties.
        addMember(l, _DragEventViewController);
        if (_CheckColliderViewController == null)
        {
            _CheckColliderViewController = new LuaCSFunction(CheckCollider);
        }
        addMember(l, _CheckColliderViewController);
        if (_MoveWithObjectViewController == null)
        {
            _MoveWithObjectViewController = new LuaCSFunction(MoveWithObject);
        }
        addMember(l, _MoveWithObjectViewController);
        if (_StopMoveWithObjectViewController == null)
        {
            _StopMoveWithObjectViewController = new LuaCSFunction(StopMoveWithObject);
        }
        addMember(l, _StopMoveWithObjectViewController);
        if (_BindCameraViewController == null)
        {
            _BindCameraViewController = new LuaCSFunction(BindCamera_s);
        }
        addMember(l, _BindCameraViewController);
        if (_CameranEnbleViewController == null)
        {
            _CameranEnbleViewController = new LuaCSFunction(CameranEnble_s);
        }
        addMember(l, _CameranEnbleViewController);
        if (_Get_getm_MapManager == null)
        {
            _Get_getm_MapManager = new LuaCSFunction(get_m_MapManager);
        }
        if (_Set_setm_MapManager == null)
        {
            _Set_setm_MapManager = new LuaCSFunction(set_m_MapManager);
        }
        // The final flag is true for members read from an instance and false for static ones such
        // as UIShow, mainCamera and Instance.
        addMember(l, "m_MapManager", _Get_getm_MapManager, _Set_setm_MapManager, true);
        if (_Get_getUIShow == null)
        {
            _Get_getUIShow = new LuaCSFunction(get_UIShow);
        }
        if (_Set_setUIShow == null)
        {
            _Set_setUIShow = new LuaCSFunction(set_UIShow);
        }
        addMember(l, "UIShow", _Get_getUIShow, _Set_setUIShow, false);
        if (_Get_getmainCamera == null)
        {
            _Get_getmainCamera = new LuaCSFunction(get_mainCamera);
        }
        if (_Set_setmainCamera == null)
        {
            _Set_setmainCamera = new LuaCSFunction(set_mainCamera);
        }
        addMember(l, "mainCamera", _Get_getmainCamera, _Set_setmainCamera, false);
        if (_Get_getIsAllowToMove == null)
        {
            _Get_getIsAllowToMove = new LuaCSFunction(get_IsAllowToMove);
        }
        if (_Set_setIsAllowToMove == null)
        {
            _Set_setIsAllowToMove = new LuaCSFunction(set_IsAllowToMove);
        }
        addMember(l, "IsAllowToMove", _Get_getIsAllowToMove, _Set_setIsAllowToMove, true);
        if (_Get_getInstance == null)
        {
            _Get_getInstance = new LuaCSFunction(get_Instance);
        }
        addMember(l, "Instance", _Get_getInstance, null, false);
        // Passes null for the constructor, so unlike Vector3List and WorldArmy no constructor is
        // registered; MonoBehaviour is given as the base type.
        createTypeMetatable(l, null, typeof(ViewController), typeof(UnityEngine.MonoBehaviour));
    }
}
