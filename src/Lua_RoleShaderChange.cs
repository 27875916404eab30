/*
 * Exposes a RoleShaderChange component to Lua through SLua: four parameterless methods plus get
 * and set pairs for the roleRender, hasUiShowFx, forgiveMaterial, uiMaterial and worldMaterial
 * fields. Each callback takes the component from Lua stack slot 1 with checkSelf, does one call or
 * field access, and pushes true as a leading success flag before any result. Any exception is
 * caught and passed to error, whose return value becomes the callback's result count. reg must run
 * against a Lua state to build the type table that binds these callbacks under the name
 * RoleShaderChange.
 */
using SLua;
using System;
using UnityEngine;

[UnityEngine.Scripting.Preserve]
public class Lua_RoleShaderChange : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int Awake(IntPtr l)
    {
        try
        {
            // checkSelf takes the target instance from slot 1, which is the object the method was
            // invoked on; the cast to RoleShaderChange throws if it is some other type, and that
            // exception lands in the catch below.
            var self = (RoleShaderChange)checkSelf(l);
            self.Awake();
            // Pushing true and returning 1 hands Lua exactly one value, the success flag, because
            // Awake itself returns nothing; every method callback in this class follows the same
            // flag-first shape.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            // Exceptions are not allowed to escape into the native Lua call; error takes the
            // exception and its return value is used as the result count on the failure path.
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SetForgiveMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            self.SetForgiveMaterial();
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
    static public int SetUnforgiveMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            self.SetUnforgiveMaterial();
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
    static public int ChangeToUI(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            // Like the other three methods, this takes no Lua arguments beyond the component
            // itself, so nothing is read past slot 1.
            self.ChangeToUI();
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
    static public int get_roleRender(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            // Getters return two values, the success flag followed by the field's current value,
            // which is why the count is 2 rather than 1.
            pushValue(l,true);
            pushValue(l, self.roleRender);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_roleRender(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            UnityEngine.SkinnedMeshRenderer v;
            // The new value is read from slot 2 because slot 1 holds the component; checkType
            // converts the Lua value into a SkinnedMeshRenderer before it is stored on the field.
            checkType(l, 2, out v);
            self.roleRender = v;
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
    static public int get_hasUiShowFx(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            pushValue(l,true);
            pushValue(l, self.hasUiShowFx);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_hasUiShowFx(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            bool v;
            // Same slot 2 convention as the other setters, converted here to a bool.
            checkType(l, 2, out v);
            self.hasUiShowFx = v;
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
    static public int get_forgiveMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            pushValue(l,true);
            pushValue(l, self.forgiveMaterial);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_forgiveMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            UnityEngine.Material v;
            // The Material setters for forgiveMaterial, uiMaterial and worldMaterial differ only
            // in which field receives the converted value.
            checkType(l, 2, out v);
            self.forgiveMaterial = v;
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
    static public int get_uiMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            pushValue(l,true);
            pushValue(l, self.uiMaterial);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_uiMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            UnityEngine.Material v;
            checkType(l, 2, out v);
            self.uiMaterial = v;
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
    static public int get_worldMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            pushValue(l,true);
            pushValue(l, self.worldMaterial);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_worldMaterial(IntPtr l)
    {
        try
        {
            var self = (RoleShaderChange)checkSelf(l);
            UnityEngine.Material v;
            checkType(l, 2, out v);
            self.worldMaterial = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve]
    static public void reg(IntPtr l) {
		// Opens the table that the following addMember calls fill; the string is the name under
		// which Lua code sees this type.
		getTypeTable(l,"RoleShaderChange");
		// Plain method callbacks are registered without an explicit name, unlike the properties
		// below.
		addMember(l,Awake);
		addMember(l,SetForgiveMaterial);
		addMember(l,SetUnforgiveMaterial);
		addMember(l,ChangeToUI);
		// Each property pairs its getter and setter under the field name, so reading or assigning
		// roleRender from Lua is routed to get_roleRender or set_roleRender.
		addMember(l,"roleRender",get_roleRender,set_roleRender,true);
		addMember(l,"hasUiShowFx",get_hasUiShowFx,set_hasUiShowFx,true);
		addMember(l,"forgiveMaterial",get_forgiveMaterial,set_forgiveMaterial,true);
		addMember(l,"uiMaterial",get_uiMaterial,set_uiMaterial,true);
		addMember(l,"worldMaterial",get_worldMaterial,set_worldMaterial,true);
        // Closes the registration and gives MonoBehaviour as the base type, so member lookups that
        // miss here can fall through to the MonoBehaviour binding.
        createTypeMetatable(l, null, typeof(RoleShaderChange),typeof(UnityEngine.MonoBehaviour));
    }
}
