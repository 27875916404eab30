/*
 * Exposes DOTween's SpiralPlugin to Lua through SLua. Every static function here takes the raw Lua
 * state, reads its receiver and arguments from the stack, calls the matching SpiralPlugin member
 * and pushes the results back. Each wrapper pushes true before any result and returns how many
 * values it pushed, so a call with a result reports 2 and a void call reports 1. Exceptions are
 * caught and passed to error, and its result becomes the return value. Lua sees none of these
 * functions until reg has run.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_DG_Tweening_Plugins_SpiralPlugin:LuaObject{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l) {
		try {
			DG.Tweening.Plugins.SpiralPlugin o;
			o=new DG.Tweening.Plugins.SpiralPlugin();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Reset(IntPtr l) {
		try {
			// Stack slot 1 holds the receiver, so the method's parameters are read from slot 2
			// onward. Any exception thrown while reading arguments or calling the method ends in
			// the catch below.
			DG.Tweening.Plugins.SpiralPlugin self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3,DG.Tweening.Plugins.SpiralOptions>>(l,2,out a1);
			self.Reset(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int SetFrom(IntPtr l) {
		try {
			DG.Tweening.Plugins.SpiralPlugin self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3,DG.Tweening.Plugins.SpiralOptions>>(l,2,out a1);
			System.Boolean a2;
			// The boolean comes from slot 3, after the tween core in slot 2, matching the
			// parameter order of SetFrom.
			checkType(l,3,out a2);
			self.SetFrom(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int ConvertToStartValue(IntPtr l) {
		DG.Tweening.Plugins.SpiralPlugin self=null;
		DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions> a1;
		UnityEngine.Vector3 a2;
		try {
			self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3,DG.Tweening.Plugins.SpiralOptions>>(l,2,out a1);
			checkType(l,3,out a2);
			var ret=self.ConvertToStartValue(a1,a2);
			// Returns 2 because the converted Vector3 follows the status flag.
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int SetRelativeEndValue(IntPtr l) {
		try {
			DG.Tweening.Plugins.SpiralPlugin self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3,DG.Tweening.Plugins.SpiralOptions>>(l,2,out a1);
			self.SetRelativeEndValue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int SetChangeValue(IntPtr l) {
		try {
			DG.Tweening.Plugins.SpiralPlugin self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions> a1;
			checkType<DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3,DG.Tweening.Plugins.SpiralOptions>>(l,2,out a1);
			self.SetChangeValue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int GetSpeedBasedDuration(IntPtr l) {
		DG.Tweening.Plugins.SpiralPlugin self=null;
		DG.Tweening.Plugins.SpiralOptions a1;
		System.Single a2;
		UnityEngine.Vector3 a3;
		try {
			self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			// SpiralOptions is read with checkValueType, while the float and the Vector3 use
			// checkType. Slots 2 to 4 map in order onto the three parameters.
			checkValueType<DG.Tweening.Plugins.SpiralOptions>(l,2,out a1);
			checkType(l,3,out a2);
			checkType(l,4,out a3);
			var ret=self.GetSpeedBasedDuration(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int EvaluateAndApply(IntPtr l) {
		DG.Tweening.Plugins.SpiralPlugin self=null;
		DG.Tweening.Plugins.SpiralOptions a1;
		DG.Tweening.Tween a2;
		System.Boolean a3;
		DG.Tweening.Core.DOGetter<UnityEngine.Vector3> a4;
		DG.Tweening.Core.DOSetter<UnityEngine.Vector3> a5;
		System.Single a6;
		UnityEngine.Vector3 a7;
		UnityEngine.Vector3 a8;
		System.Single a9;
		System.Boolean a10;
		DG.Tweening.Core.Enums.UpdateNotice a11;
		try {
			// Eleven arguments sit in slots 2 through 12, one for each parameter in order. The
			// getter and setter come through checkDelegate from slots 5 and 6, and the
			// UpdateNotice comes through checkEnum from slot 12. Reordering any read would shift
			// every later slot.
			self=(DG.Tweening.Plugins.SpiralPlugin)checkSelf(l);
			checkValueType<DG.Tweening.Plugins.SpiralOptions>(l,2,out a1);
			checkType<DG.Tweening.Tween>(l,3,out a2);
			checkType(l,4,out a3);
			checkDelegate(l,5,out a4);
			checkDelegate(l,6,out a5);
			checkType(l,7,out a6);
			checkType(l,8,out a7);
			checkType(l,9,out a8);
			checkType(l,10,out a9);
			checkType(l,11,out a10);
			checkEnum(l,12,out a11);
			self.EvaluateAndApply(a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Get_s(IntPtr l) {
		try {
			// This is a static call, so no receiver is read from the stack. The result is typed as
			// the ABSTweenPlugin base and pushed as that type.
			DG.Tweening.Plugins.Core.ABSTweenPlugin<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions> ret=DG.Tweening.Plugins.SpiralPlugin.Get();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_DefaultDirection(IntPtr l) {
		try {
				pushValue(l,true);
				// Reads the static DefaultDirection. No receiver is needed, and nothing is read
				// from the stack.
				pushValue(l,DG.Tweening.Plugins.SpiralPlugin.DefaultDirection);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		// The type table is opened first so that the members that follow are added to it.
		// createTypeMetatable comes last: it names constructor as the Lua constructor and
		// ABSTweenPlugin<Vector3, Vector3, SpiralOptions> as the base type.
		getTypeTable(l,"DG.Tweening.Plugins.SpiralPlugin");
		addMember(l,Reset);
		addMember(l,SetFrom);
		addMember(l,ConvertToStartValue);
		addMember(l,SetRelativeEndValue);
		addMember(l,SetChangeValue);
		addMember(l,GetSpeedBasedDuration);
		addMember(l,EvaluateAndApply);
		addMember(l,Get_s);
		// Registering null as the setter leaves DefaultDirection with no Lua-side setter.
		addMember(l,"DefaultDirection",get_DefaultDirection,null,false);
		createTypeMetatable(l,constructor, typeof(DG.Tweening.Plugins.SpiralPlugin),typeof(DG.Tweening.Plugins.Core.ABSTweenPlugin<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.SpiralOptions>));
	}
}
