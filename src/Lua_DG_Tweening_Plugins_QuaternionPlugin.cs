/*
 * Exposes the tweening library's QuaternionPlugin to Lua through SLua. reg opens a type table,
 * adds each static wrapper as a member, and then builds the metatable around the constructor and
 * the generic ABSTweenPlugin base type. Each wrapper reads the plugin instance from Lua stack slot
 * 1 and its arguments from slot 2 onward, calls the matching plugin method, and pushes true as a
 * leading success flag. If the method returns a value, that value is pushed after the flag. Any
 * exception is caught and handed to error, and error's return value becomes the result count.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_DG_Tweening_Plugins_QuaternionPlugin : LuaObject {
	
	/// <summary>
	/// Static fields keep each wrapper delegate reachable after reg returns. Because reg fills them
	/// only while they are null, a later reg call reuses the same delegate instances.
	/// </summary>
	static LuaCSFunction resetFunction;
	static LuaCSFunction setFromFunction;
	static LuaCSFunction convertToStartValueFunction;
	static LuaCSFunction setRelativeEndValueFunction;
	static LuaCSFunction setChangeValueFunction;
	static LuaCSFunction getSpeedBasedDurationFunction;
	static LuaCSFunction evaluateAndApplyFunction;

	static LuaCSFunction constructorFunction;

	public Lua_DG_Tweening_Plugins_QuaternionPlugin() {
	}
	
	 [Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			DG.Tweening.Plugins.QuaternionPlugin o=new DG.Tweening.Plugins.QuaternionPlugin();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reset(IntPtr l) {
		try {
			// checkSelf reads slot 1 and casts it to the plugin. A value of another type makes the
			// cast throw, and the catch below reports that error to Lua.
			DG.Tweening.Plugins.QuaternionPlugin self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions> a1;
			// Slot 2 must hold a tweener whose generic arguments match exactly: Quaternion for the
			// value, Vector3 for the change, and QuaternionOptions for the options.
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>>(l,2,out a1);
			self.Reset(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetFrom(IntPtr l) {
		try {
			DG.Tweening.Plugins.QuaternionPlugin self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>>(l,2,out a1);
			System.Boolean a2;
			// Slot 3 is the boolean that is passed as SetFrom's second argument.
			checkType(l,3,out a2);
			self.SetFrom(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ConvertToStartValue(IntPtr l) {
		DG.Tweening.Plugins.QuaternionPlugin self;
		DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions> a1;
		UnityEngine.Quaternion a2;
		try {
			self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>>(l,2,out a1);
			checkType(l,3,out a2);
			var ret=self.ConvertToStartValue(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			// Returns 2 so that Lua takes both the success flag and the converted start value.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetRelativeEndValue(IntPtr l) {
		try {
			DG.Tweening.Plugins.QuaternionPlugin self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>>(l,2,out a1);
			self.SetRelativeEndValue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetChangeValue(IntPtr l) {
		try {
			DG.Tweening.Plugins.QuaternionPlugin self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>>(l,2,out a1);
			self.SetChangeValue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSpeedBasedDuration(IntPtr l) {
		DG.Tweening.Plugins.QuaternionPlugin self;
		DG.Tweening.Plugins.Options.QuaternionOptions a1;
		System.Single a2;
		UnityEngine.Vector3 a3;
		try {
			self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			// QuaternionOptions is read with checkValueType instead of checkType. The options
			// therefore arrive as a value-type argument rather than as an object reference.
			checkValueType(l,2,out a1);
			checkType(l,3,out a2);
			checkType(l,4,out a3);
			// Arguments are taken in stack order: the options from slot 2, a float from slot 3 and
			// a Vector3 from slot 4. The result is pushed after the flag.
			var ret=self.GetSpeedBasedDuration(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EvaluateAndApply(IntPtr l) {
		DG.Tweening.Plugins.QuaternionPlugin self;
		DG.Tweening.Plugins.Options.QuaternionOptions a1;
		DG.Tweening.Tween a2;
		System.Boolean a3;
		DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> a4;
		DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> a5;
		System.Single a6;
		UnityEngine.Vector3 a7,a8;
		System.Single a9;
		System.Boolean a10;
		DG.Tweening.Core.Enums.UpdateNotice a11;
		// This call reads 12 stack slots, the instance plus eleven arguments, and the slots map in
		// order onto the eleven parameters of EvaluateAndApply.
		try {
			self=(DG.Tweening.Plugins.QuaternionPlugin)checkSelf(l);
			checkValueType(l,2,out a1);
			checkType(l,3,out a2);
			checkType(l,4,out a3);
			// Slots 5 and 6 are converted into the Quaternion getter and setter delegates by
			// checkDelegate, not by checkType.
			checkDelegate(l,5,out a4);
			checkDelegate(l,6,out a5);
			checkType(l,7,out a6);
			checkType(l,8,out a7);
			checkType(l,9,out a8);
			checkType(l,10,out a9);
			checkType(l,11,out a10);
			// Slot 12 is converted into an UpdateNotice value by checkEnum.
			checkEnum(l,12,out a11);
			self.EvaluateAndApply(a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11);
			pushValue(l,true);
			// EvaluateAndApply returns nothing to Lua, so only the success flag is returned.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		// The member additions below depend on the table that getTypeTable opens here, and
		// createTypeMetatable runs only after every member has been added.
		getTypeTable(l,"DG.Tweening.Plugins.QuaternionPlugin");
		
		IntPtr lua=l;
		if(resetFunction==null) resetFunction=new LuaCSFunction(Reset);
		addMember(lua,resetFunction);
		IntPtr lua2=l;
		if(setFromFunction==null) setFromFunction=new LuaCSFunction(SetFrom);
		addMember(lua2,setFromFunction);
		IntPtr lua3=l;
		if(convertToStartValueFunction==null) convertToStartValueFunction=new LuaCSFunction(ConvertToStartValue);
		addMember(lua3,convertToStartValueFunction);
		IntPtr lua4=l;
		if(setRelativeEndValueFunction==null) setRelativeEndValueFunction=new LuaCSFunction(SetRelativeEndValue);
		addMember(lua4,setRelativeEndValueFunction);
		IntPtr lua5=l;
		if(setChangeValueFunction==null) setChangeValueFunction=new LuaCSFunction(SetChangeValue);
		addMember(lua5,setChangeValueFunction);
		IntPtr lua6=l;
		if(getSpeedBasedDurationFunction==null) getSpeedBasedDurationFunction=new LuaCSFunction(GetSpeedBasedDuration);
		addMember(lua6,getSpeedBasedDurationFunction);
		IntPtr lua7=l;
		if(evaluateAndApplyFunction==null) evaluateAndApplyFunction=new LuaCSFunction(EvaluateAndApply);
		addMember(lua7,evaluateAndApplyFunction);

		IntPtr lua8=l;
		if(constructorFunction==null) constructorFunction=new LuaCSFunction(constructor);
		// The type is registered together with ABSTweenPlugin<Quaternion, Vector3,
		// QuaternionOptions> as its base type, and the cached constructor is attached to the
		// metatable.
		createTypeMetatable(lua8,constructorFunction, typeof(DG.Tweening.Plugins.QuaternionPlugin),typeof(DG.Tweening.Plugins.Core.ABSTweenPlugin<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>));
	}
}
