/*
 * Exposes the game's Property class to Lua through SLua: each static method here is a
 * LuaCSFunction that reads its arguments from the Lua stack, calls the matching Property member
 * and pushes the results back. On success, every binding pushes true, then any return value, and
 * returns the count of values it pushed. When an exception is thrown, it instead returns whatever
 * error(l, e) returns. Instance bindings fetch their receiver with checkSelf and read their
 * arguments from slot 2 onward, while the _s statics and the + operator read from slot 1. reg ties
 * it together: it adds each binding to the "Property" type table, then builds the metatable with
 * constructor as the creation function.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;

/// <summary>
/// Unity's Preserve attribute keeps this class and its members from being removed by managed code
/// stripping. That matters because these methods are reached through delegates registered in reg
/// rather than through direct C# calls the stripper could see.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_Property : LuaObject
{
    /// <summary>
    /// MonoPInvokeCallback marks the method as a callback from native code, which AOT platforms
    /// such as IL2CPP need for functions handed to the Lua C library as LuaCSFunction. The
    /// constructor reads its FightManager from stack slot 2 and never reads slot 1. It pushes true
    /// and the new Property, returning 2 so the Lua caller receives both values.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            Property o;
            FightManager a1;
            // The generic checkType reads a CLR object from Lua, so the caller must pass a
            // FightManager already bridged into Lua; a plain Lua value in this slot cannot supply
            // one.
            checkType<FightManager>(l, 2, out a1);
            o = new Property(a1);
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {
            // Any exception, whether from reading the argument or from the Property constructor
            // itself, ends up here, so the Lua side gets error(l, e)'s result instead of an
            // object.
            return error(l, e);
        }
    }
    /// <summary>
    /// Shape shared by every argument-free query below: checkSelf takes the Property receiver, the
    /// call's result is pushed after the true flag, and 2 is returned. Lua takes the top n stack
    /// values as results, so any extra arguments left below them never appear in what the caller
    /// receives.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int IsTransformed(IntPtr l)
    {
        try
        {
            // The cast assumes checkSelf produced a Property. A receiver of another type makes the
            // cast throw, and the catch turns that into an error return rather than a crash.
            Property self = (Property)checkSelf(l);
            var ret = self.IsTransformed();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads the current HP through Property's own method, so whatever clamping or rounding
    /// Property applies is what Lua sees.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCurrentHP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetCurrentHP();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// This query and the shield and MP percent queries after it have the same layout. The scale of
    /// the returned percentage is decided inside Property, not by this binding.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCurrentHPPercent(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetCurrentHPPercent();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The shield percentage is queried separately from ShieldValue and ShieldMaxValue, which are
    /// exposed further down as read-only properties.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCurrentShieldPercent(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetCurrentShieldPercent();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCurrentMPPercent(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetCurrentMPPercent();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Setter bindings return 1 because they push only the success flag, so a Lua call to
    /// SetCurrentHP yields true and nothing else.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetCurrentHP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            float a1;
            // The new HP comes from slot 2, the first slot after the receiver, and is read as a
            // float, so fractional values reach Property unchanged.
            checkType(l, 2, out a1);
            self.SetCurrentHP(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Takes a percentage rather than an absolute amount. The value is read as a float and passed
    /// to Property, which decides how it maps onto MaxHP.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetCurrentHPPercent(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            float a1;
            checkType(l, 2, out a1);
            self.SetCurrentHPPercent(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Unlike the setters, ChangeHP has a return value, so two values are pushed. What that value
    /// means (new HP, applied amount, or another result) is defined by Property.ChangeHP.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ChangeHP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            float a1;
            // The HP delta is read as a float from slot 2. Its sign is passed through untouched,
            // so both damage and healing use the same entry point.
            checkType(l, 2, out a1);
            var ret = self.ChangeHP(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Takes no argument besides the receiver and pushes only the success flag. Any restoring logic
    /// lives entirely in Property.RecoveryHP.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int RecoveryHP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            self.RecoveryHP();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The MP delta is read as an int here, while SetCurrentMP below reads a float. A Lua caller
    /// must therefore pass a value checkType accepts as an int.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ChangeMP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            // The result of ChangeMP is pushed back alongside the flag, so Lua callers get two
            // values here but only one from SetCurrentMP.
            var ret = self.ChangeMP(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Assigns MP directly from a float in slot 2. Unlike ChangeMP, this call returns nothing, so
    /// only true is pushed.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetCurrentMP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            float a1;
            checkType(l, 2, out a1);
            self.SetCurrentMP(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Method form of the maximum MP. E_MAX_MP further down is a separate static member, and this
    /// binding does not read it.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetMaxMP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetMaxMP();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Companion to GetMaxMP: with both values a Lua caller can compute ratios itself, though
    /// GetCurrentMPPercent already returns one.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCurrentMP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetCurrentMP();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Registered in reg by delegate, so Lua sees this method under exactly this C# name and must
    /// use the same spelling. pushValue wraps whatever object Property returns.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetTransfromProperty(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            var ret = self.GetTransfromProperty();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// checkEnum reads slot 2 as a Property.AttributeType, and the float amount follows in slot 3.
    /// If the two arguments are swapped, the enum read or the float read fails and the call ends in
    /// the error path.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ChangeAttribute(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            Property.AttributeType a1;
            checkEnum(l, 2, out a1);
            float a2;
            checkType(l, 3, out a2);
            // ChangeAttribute and SetAttributeVal take identical arguments. Whether the value is
            // added or replaced is decided by the Property method each one calls, not by the
            // binding.
            self.ChangeAttribute(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Same argument layout as ChangeAttribute: an attribute enum in slot 2 and a float in slot 3.
    /// It pushes only the success flag.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetAttributeVal(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            Property.AttributeType a1;
            checkEnum(l, 2, out a1);
            float a2;
            checkType(l, 3, out a2);
            self.SetAttributeVal(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// GetAttributeVal is overloaded in C#, so this binding picks an overload at run time from the
    /// argument in slot 2. It tries an int index first, then an AttributeType enum.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetAttributeVal(IntPtr l)
    {
        try
        {
            // num is the total count of values on the stack, receiver included. It is handed to
            // matchType so the check can cover the number of arguments as well as the type in slot
            // 2.
            var num = LuaDLL.lua_gettop(l);
            // The order of tests matters: the int check runs first, so any argument it accepts
            // never reaches the enum branch. Both branches call GetAttributeVal and push its
            // result the same way.
            if (matchType(l, num, 2, typeof(int)))
            {
                Property self = (Property)checkSelf(l);
                int a1;
                checkType(l, 2, out a1);
                var ret = self.GetAttributeVal(a1);
                pushValue(l, true);
                pushValue(l, ret);
                return 2;
            }
            else if (matchType(l, num, 2, typeof(Property.AttributeType)))
            {
                Property self = (Property)checkSelf(l);
                Property.AttributeType a1;
                checkEnum(l, 2, out a1);
                var ret = self.GetAttributeVal(a1);
                pushValue(l, true);
                pushValue(l, ret);
                return 2;
            }
            // When neither overload matches, the binding reports failure in band rather than
            // throwing: it pushes false and a message and returns 2, so the Lua wrapper receives
            // both.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function GetAttributeVal to call");
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Both operands are read with checkType from slots 1 and 2, and checkSelf is not used. This
    /// suits a binary operator where both sides are Property instances. The pushed result is
    /// whatever Property's + operator returns.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int op_Addition(IntPtr l)
    {
        try
        {
            Property a1;
            checkType<Property>(l, 1, out a1);
            Property a2;
            checkType<Property>(l, 2, out a2);
            var ret = a1 + a2;
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Static bindings carry the _s suffix and read from slot 1 because there is no receiver. All
    /// six arguments are required in this order: four ints, then two LuaTables.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int LuaGetProperty_s(IntPtr l)
    {
        try
        {
            int a1;
            checkType(l, 1, out a1);
            int a2;
            checkType(l, 2, out a2);
            int a3;
            checkType(l, 3, out a3);
            int a4;
            checkType(l, 4, out a4);
            LuaTable a5;
            // The two LuaTable arguments are passed to Property.LuaGetProperty as table
            // references, and it decides how to read them.
            checkType(l, 5, out a5);
            LuaTable a6;
            checkType(l, 6, out a6);
            var ret = Property.LuaGetProperty(a1, a2, a3, a4, a5, a6);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Takes an existing Property first, then a HeroConfigData and three ints. Whatever
    /// Property.SetHeroProperty returns is pushed, whether or not it also changes the Property
    /// passed in.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetHeroProperty_s(IntPtr l)
    {
        try
        {
            Property a1;
            checkType<Property>(l, 1, out a1);
            HeroConfigData a2;
            checkType<HeroConfigData>(l, 2, out a2);
            int a3;
            checkType(l, 3, out a3);
            int a4;
            checkType(l, 4, out a4);
            int a5;
            checkType(l, 5, out a5);
            var ret = Property.SetHeroProperty(a1, a2, a3, a4, a5);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads the target Property from slot 1 and a List&lt;HeroFightEquipInfo&gt; from slot 2. The
    /// generic checkType needs the list to be a bridged CLR object, not a plain Lua table.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int HeroEquipmentPropertyAddOn_s(IntPtr l)
    {
        try
        {
            Property a1;
            checkType<Property>(l, 1, out a1);
            List<HeroFightEquipInfo> a2;
            checkType<List<HeroFightEquipInfo>>(l, 2, out a2);
            var ret = Property.HeroEquipmentPropertyAddOn(a1, a2);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The arguments mix types: a float, an int, three floats, then a PropertyGrowType enum read
    /// with checkEnum from slot 6. A number in the wrong slot is read as the wrong type or fails
    /// the check.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetPropertyByLevelQualityAndStar_s(IntPtr l)
    {
        try
        {
            float a1;
            checkType(l, 1, out a1);
            int a2;
            checkType(l, 2, out a2);
            float a3;
            checkType(l, 3, out a3);
            float a4;
            checkType(l, 4, out a4);
            float a5;
            checkType(l, 5, out a5);
            PropertyGrowType a6;
            checkEnum(l, 6, out a6);
            var ret = Property.GetPropertyByLevelQualityAndStar(a1, a2, a3, a4, a5, a6);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Two int arguments go straight to Property.GetHeroStarPropertyGrow. This binding does no
    /// validation beyond checkType, and no range checks are applied here.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetHeroStarPropertyGrow_s(IntPtr l)
    {
        try
        {
            int a1;
            checkType(l, 1, out a1);
            int a2;
            checkType(l, 2, out a2);
            var ret = Property.GetHeroStarPropertyGrow(a1, a2);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Same two-int shape as the star lookup. The quality growth is computed entirely in
    /// Property.GetHeroQualityPropertyGrow.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetHeroQualityPropertyGrow_s(IntPtr l)
    {
        try
        {
            int a1;
            checkType(l, 1, out a1);
            int a2;
            checkType(l, 2, out a2);
            var ret = Property.GetHeroQualityPropertyGrow(a1, a2);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a static member, so there is no checkSelf. reg registers it with the instance flag
    /// false, which places it on the type rather than on individual objects.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_E_MAX_MP(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, Property.E_MAX_MP);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Read-only accessor pattern used by most get_ methods below: receiver from checkSelf, value
    /// pushed after true, and 2 returned. reg pairs these with a null setter, so Lua has no setter
    /// for them.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_STR(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.STR);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DEX(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.DEX);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Intellect(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Intellect);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Dodge(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Dodge);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Hit(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Hit);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// HitPre and the matching DodgePre below are exposed as separate values from Hit and Dodge.
    /// Each one is read straight from the Property with no combining here.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HitPre(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HitPre);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DodgePre(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.DodgePre);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Crit(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Crit);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// DEF and DEFBreak, like their Magic counterparts further down, are separate properties; the
    /// binding does not combine or relate them.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DEF(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.DEF);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DEFBreak(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.DEFBreak);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_CritPer(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.CritPer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MagicCrit(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.MagicCrit);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Magic defence values mirror the physical ones above in shape: each is a plain read of one
    /// Property member.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MagicDEF(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.MagicDEF);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MagicDEFBreak(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.MagicDEFBreak);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MagicCritPer(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.MagicCritPer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// ATK is returned exactly as stored on the Property; any modifiers such as AttackAdd are
    /// separate properties that Lua must read individually.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ATK(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ATK);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The Per and flat variants (AddHurtPer and AddHurt, ReduceHurtPer and ReduceHurt) are exposed
    /// as independent values, with no combining in this layer.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AddHurtPer(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AddHurtPer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ReduceHurtPer(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ReduceHurtPer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_CritHurt(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.CritHurt);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AddHurt(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AddHurt);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ReduceHurt(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ReduceHurt);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Magic(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Magic);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// RandomSeed is one of only two properties given a setter in reg. Lua can therefore both read
    /// and assign it.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RandomSeed(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.RandomSeed);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Assignment arrives with the receiver in slot 1 and the new value in slot 2. It is read as an
    /// int and stored directly, and only true is pushed back.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_RandomSeed(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            int v;
            checkType(l, 2, out v);
            self.RandomSeed = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Healthy(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Healthy);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Lifesteal appears as both a percentage and a flat value. This getter and get_HPSteal each
    /// read one member independently.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HPStealPer(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HPStealPer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HPSteal(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HPSteal);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The hurt-back values follow the same Per-and-flat split as lifesteal. Each getter reads a
    /// single Property member.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HurtBackPer(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HurtBackPer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HurtBack(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HurtBack);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// MaxHP is exposed read-only. Lua code changes HP through SetCurrentHP, SetCurrentHPPercent or
    /// ChangeHP rather than by assigning here.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MaxHP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.MaxHP);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// SaveMP, MPRecover and HPRecover are read-only from Lua. The MP value itself is changed only
    /// through ChangeMP and SetCurrentMP.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_SaveMP(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.SaveMP);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MPRecover(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.MPRecover);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HPRecover(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HPRecover);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ReceiveHealthy(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ReceiveHealthy);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Speed(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Speed);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Parry(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Parry);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Level, Quality and Star are read-only here, while the static growth helpers above take
    /// level, quality and star style inputs as explicit arguments instead.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Level(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Level);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Quality(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Quality);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Star(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Star);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Despite the Get prefix, GetHurtFixed is a property, not a method. reg registers it by name
    /// with a getter, so Lua reads it as a field and does not call it.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_GetHurtFixed(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.GetHurtFixed);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_GetHurtAdd(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.GetHurtAdd);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_SkillAvoid(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.SkillAvoid);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_BuffAvoid(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.BuffAvoid);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AttackAdd(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AttackAdd);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// HealFixed and HealAdd sit beside GetHealAdd below. All three are separate read-only members,
    /// so Lua must read each one it needs.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HealFixed(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HealFixed);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_HealAdd(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HealAdd);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Like GetHurtFixed, GetHealAdd is a property with a Get prefix. From Lua it is accessed as a
    /// field, not called.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_GetHealAdd(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.GetHealAdd);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_CritDamageAdd(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.CritDamageAdd);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AngerGainAdd(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AngerGainAdd);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// AngerRatio and AngerGainAdd are read-only here. The binding exposes no setter for any anger
    /// value.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AngerRatio(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AngerRatio);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// ShieldValue and ShieldMaxValue are the raw pair, while GetCurrentShieldPercent above returns
    /// a value derived inside Property.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ShieldValue(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ShieldValue);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ShieldMaxValue(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ShieldMaxValue);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The three Animal values are read-only properties read straight from the receiver, with no
    /// extra logic in the binding.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AnimalFightTime(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AnimalFightTime);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AnimalWaitTime(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AnimalWaitTime);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AnimalGetAnger(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.AnimalGetAnger);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Returns the Seeds list as a bridged object. Lua receives the list itself, not a Lua table
    /// built from it.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Seeds(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Seeds);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Second and last writable property. The replacement must be a List&lt;int&gt; bridged into
    /// Lua, read from slot 2, and the assignment stores that list on the Property.
    /// </summary>
    [UnityEngine.Scripting.Preserve, MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_Seeds(IntPtr l)
    {
        try
        {
            Property self = (Property)checkSelf(l);
            List<int> v;
            checkType<List<int>>(l, 2, out v);
            self.Seeds = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Builds the Lua-side type. getTypeTable opens the "Property" table, the addMember calls fill
    /// it, and createTypeMetatable completes it with the constructor and its base type. Members
    /// must be added after the table is opened and before the metatable is created.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "Property");
        // Method bindings are registered by delegate alone, so Lua names them after the C# method,
        // including the _s suffix on the static ones.
        addMember(l, IsTransformed);
        addMember(l, GetCurrentHP);
        addMember(l, GetCurrentHPPercent);
        addMember(l, GetCurrentShieldPercent);
        addMember(l, GetCurrentMPPercent);
        addMember(l, SetCurrentHP);
        addMember(l, SetCurrentHPPercent);
        addMember(l, ChangeHP);
        addMember(l, RecoveryHP);
        addMember(l, ChangeMP);
        addMember(l, SetCurrentMP);
        addMember(l, GetMaxMP);
        addMember(l, GetCurrentMP);
        addMember(l, GetTransfromProperty);
        addMember(l, ChangeAttribute);
        addMember(l, SetAttributeVal);
        addMember(l, GetAttributeVal);
        addMember(l, op_Addition);
        addMember(l, LuaGetProperty_s);
        addMember(l, SetHeroProperty_s);
        addMember(l, HeroEquipmentPropertyAddOn_s);
        addMember(l, GetPropertyByLevelQualityAndStar_s);
        addMember(l, GetHeroStarPropertyGrow_s);
        addMember(l, GetHeroQualityPropertyGrow_s);
        // The named form takes a getter, a setter and an instance flag. E_MAX_MP is the only entry
        // here with false, matching its static getter.
        addMember(l, "E_MAX_MP", get_E_MAX_MP, null, false);
        // Every instance property from here on passes null as the setter except RandomSeed and
        // Seeds, which makes the rest read-only from Lua.
        addMember(l, "STR", get_STR, null, true);
        addMember(l, "DEX", get_DEX, null, true);
        addMember(l, "Intellect", get_Intellect, null, true);
        addMember(l, "Dodge", get_Dodge, null, true);
        addMember(l, "Hit", get_Hit, null, true);
        addMember(l, "HitPre", get_HitPre, null, true);
        addMember(l, "DodgePre", get_DodgePre, null, true);
        addMember(l, "Crit", get_Crit, null, true);
        addMember(l, "DEF", get_DEF, null, true);
        addMember(l, "DEFBreak", get_DEFBreak, null, true);
        addMember(l, "CritPer", get_CritPer, null, true);
        addMember(l, "MagicCrit", get_MagicCrit, null, true);
        addMember(l, "MagicDEF", get_MagicDEF, null, true);
        addMember(l, "MagicDEFBreak", get_MagicDEFBreak, null, true);
        addMember(l, "MagicCritPer", get_MagicCritPer, null, true);
        addMember(l, "ATK", get_ATK, null, true);
        addMember(l, "AddHurtPer", get_AddHurtPer, null, true);
        addMember(l, "ReduceHurtPer", get_ReduceHurtPer, null, true);
        addMember(l, "CritHurt", get_CritHurt, null, true);
        addMember(l, "AddHurt", get_AddHurt, null, true);
        addMember(l, "ReduceHurt", get_ReduceHurt, null, true);
        addMember(l, "Magic", get_Magic, null, true);
        // One of the two entries with a real setter; set_RandomSeed handles assignments from Lua.
        addMember(l, "RandomSeed", get_RandomSeed, set_RandomSeed, true);
        addMember(l, "Healthy", get_Healthy, null, true);
        addMember(l, "HPStealPer", get_HPStealPer, null, true);
        addMember(l, "HPSteal", get_HPSteal, null, true);
        addMember(l, "HurtBackPer", get_HurtBackPer, null, true);
        addMember(l, "HurtBack", get_HurtBack, null, true);
        addMember(l, "MaxHP", get_MaxHP, null, true);
        addMember(l, "SaveMP", get_SaveMP, null, true);
        addMember(l, "MPRecover", get_MPRecover, null, true);
        addMember(l, "HPRecover", get_HPRecover, null, true);
        addMember(l, "ReceiveHealthy", get_ReceiveHealthy, null, true);
        addMember(l, "Speed", get_Speed, null, true);
        addMember(l, "Parry", get_Parry, null, true);
        addMember(l, "Level", get_Level, null, true);
        addMember(l, "Quality", get_Quality, null, true);
        addMember(l, "Star", get_Star, null, true);
        addMember(l, "GetHurtFixed", get_GetHurtFixed, null, true);
        addMember(l, "GetHurtAdd", get_GetHurtAdd, null, true);
        addMember(l, "SkillAvoid", get_SkillAvoid, null, true);
        addMember(l, "BuffAvoid", get_BuffAvoid, null, true);
        addMember(l, "AttackAdd", get_AttackAdd, null, true);
        addMember(l, "HealFixed", get_HealFixed, null, true);
        addMember(l, "HealAdd", get_HealAdd, null, true);
        addMember(l, "GetHealAdd", get_GetHealAdd, null, true);
        addMember(l, "CritDamageAdd", get_CritDamageAdd, null, true);
        addMember(l, "AngerGainAdd", get_AngerGainAdd, null, true);
        addMember(l, "AngerRatio", get_AngerRatio, null, true);
        addMember(l, "ShieldValue", get_ShieldValue, null, true);
        addMember(l, "ShieldMaxValue", get_ShieldMaxValue, null, true);
        addMember(l, "AnimalFightTime", get_AnimalFightTime, null, true);
        addMember(l, "AnimalWaitTime", get_AnimalWaitTime, null, true);
        addMember(l, "AnimalGetAnger", get_AnimalGetAnger, null, true);
        // Seeds is the last member added and the second with a setter, so it must remain before
        // createTypeMetatable like every other addMember call.
        addMember(l, "Seeds", get_Seeds, set_Seeds, true);
        // Closes registration by passing constructor as the creation function and InstanceObject
        // as the base type, so lookups not found on Property can fall through to that base.
        createTypeMetatable(l, constructor, typeof(Property), typeof(InstanceObject));
    }
}
