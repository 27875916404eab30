/*
 * Exposes the static members of LuaSceneObjectFind to Lua scripts through SLua. Each wrapper
 * follows the same path: it reads its arguments from the Lua stack by position with checkType,
 * calls the matching LuaSceneObjectFind method, pushes true as a success flag followed by any
 * result, and returns how many values it pushed. Any exception thrown while reading arguments or
 * running the call is caught and passed to error(l,e), and that method's return value becomes the
 * wrapper's result count. reg builds the Lua type table, adds every wrapper to it, and then
 * creates the type's metatable. A wrapper is only callable from Lua once reg has run.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// The Preserve attribute keeps Unity's code stripping from removing this class and its wrappers,
/// which are reached only through Lua registration and not through any direct C# reference.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_LuaSceneObjectFind : LuaObject {
	public Lua_LuaSceneObjectFind() {}
	/// <summary>
	/// MonoPInvokeCallback marks each wrapper as a LuaCSFunction that native Lua can call back
	/// into, which ahead-of-time builds require for static callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			// Calling the type from Lua yields two values: the success flag and then the new
			// LuaSceneObjectFind instance.
			LuaSceneObjectFind o= new LuaSceneObjectFind();
			// The success flag is always pushed before any result, so Lua callers read the first
			// value to tell success from the error path.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Clear_s(IntPtr l) {
		try {
			// Clear takes no arguments, so no checkType runs and any values Lua passes are
			// ignored.
			LuaSceneObjectFind.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetStringParamCache_s(IntPtr l) {
		try {
			int arg0;
			// Stack index 1 is the first Lua argument. If checkType cannot read the value as the
			// expected type, the exception skips the call and goes to the catch block.
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			LuaSceneObjectFind.SetStringParamCache(arg0,arg1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoadSceneObject_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			string arg2;
			checkType(l,3,out arg2);
			// Lua must pass the three strings in the same order as LoadSceneObject's parameters,
			// because each one is read from a fixed stack index.
			LuaSceneObjectFind.LoadSceneObject(arg0,arg1,arg2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int FindChildObject_s(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, UnityEngine.GameObject> arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			string arg2;
			checkType(l,3,out arg2);
			// The dictionary is passed by ref, so LuaSceneObjectFind.FindChildObject may replace
			// it.
			LuaSceneObjectFind.FindChildObject(ref arg0,arg1,arg2);
			pushValue(l,true);
			// The dictionary is pushed back after the call. This lets the Lua caller receive the
			// reference as it stands after the call, including a replacement instance.
			pushValue(l,arg0);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UnloadSceneObject_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			LuaSceneObjectFind.UnloadSceneObject(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DestoryObject_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			LuaSceneObjectFind.DestoryObject(arg0,arg1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetParent_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			int arg1;
			checkType(l,2,out arg1);
			string arg2;
			checkType(l,3,out arg2);
			bool arg3;
			checkType(l,4,out arg3);
			// The four arguments are of mixed types in the order string, int, string, bool. A Lua
			// value at the wrong position fails checkType and reaches the catch block.
			LuaSceneObjectFind.SetParent(arg0,arg1,arg2,arg3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetComponent_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			System.Type arg2;
			checkType(l,3,out arg2);
			// The third Lua argument must convert to a System.Type. The component that
			// GetComponent returns, which may be null, is pushed as the second result.
			UnityEngine.Component o=LuaSceneObjectFind.GetComponent(arg0,arg1,arg2);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetActive_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			bool arg2;
			checkType(l,3,out arg2);
			LuaSceneObjectFind.SetActive(arg0,arg1,arg2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetSibling_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			bool arg2;
			checkType(l,3,out arg2);
			LuaSceneObjectFind.SetSibling(arg0,arg1,arg2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RegisterClickEvent_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			LuaFunction arg2;
			checkType(l,3,out arg2);
			LuaFunction arg3;
			checkType(l,4,out arg3);
			LuaFunction arg4;
			checkType(l,5,out arg4);
			// Stack positions 3 to 5 must each hold a Lua function, because each one is read as a
			// LuaFunction before all three are passed to RegisterClickEvent.
			LuaSceneObjectFind.RegisterClickEvent(arg0,arg1,arg2,arg3,arg4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DOFieldOfView_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			float arg2;
			checkType(l,3,out arg2);
			float arg3;
			checkType(l,4,out arg3);
			// The last two arguments are read as floats, so Lua numbers at positions 3 and 4 are
			// converted before the call.
			LuaSceneObjectFind.DOFieldOfView(arg0,arg1,arg2,arg3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetObjectPosition_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			UnityEngine.Vector3 o=LuaSceneObjectFind.GetObjectPosition(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetObjectPositionX_s(IntPtr l) {
		try {
			int arg0;
			checkType(l,1,out arg0);
			int arg1;
			checkType(l,2,out arg1);
			// The X, Y and Z getters take two integers rather than the string pair used by most
			// other wrappers, and each pushes a single float.
			float o=LuaSceneObjectFind.GetObjectPositionX(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetObjectPositionY_s(IntPtr l) {
		try {
			int arg0;
			checkType(l,1,out arg0);
			int arg1;
			checkType(l,2,out arg1);
			float o=LuaSceneObjectFind.GetObjectPositionY(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetObjectPositionZ_s(IntPtr l) {
		try {
			int arg0;
			checkType(l,1,out arg0);
			int arg1;
			checkType(l,2,out arg1);
			float o=LuaSceneObjectFind.GetObjectPositionZ(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetObjectPosition_s(IntPtr l) {
		string arg0;
		string arg1;
		// The Vector3 is declared before the try block and given a default value because it is
		// filled through the ref overload of checkType, and a ref argument must be definitely
		// assigned before use.
		UnityEngine.Vector3 arg2 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,out arg0);
			checkType(l,2,out arg1);
			// Vector3 arguments are read with ref rather than out, which is why arg2 needs its
			// default initialisation.
			checkType(l,3,ref arg2);
			LuaSceneObjectFind.SetObjectPosition(arg0,arg1,arg2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetObjectWorldPosition_s(IntPtr l) {
		string arg0;
		string arg1;
		UnityEngine.Vector3 arg2 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,out arg0);
			checkType(l,2,out arg1);
			checkType(l,3,ref arg2);
			// This follows the same argument layout as SetObjectPosition_s but calls
			// SetObjectWorldPosition instead.
			LuaSceneObjectFind.SetObjectWorldPosition(arg0,arg1,arg2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetObjectWorldPosition_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			UnityEngine.Vector3 o=LuaSceneObjectFind.GetObjectWorldPosition(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetChildCenterPosition_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			// Like the other Vector3 getters, this pushes the returned vector as the second value
			// after the success flag.
			UnityEngine.Vector3 o=LuaSceneObjectFind.GetChildCenterPosition(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int BindLuaBehaviour_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			// The LuaBehaviour returned by BindLuaBehaviour is pushed to Lua as the second result.
			LuaBehaviour o=LuaSceneObjectFind.BindLuaBehaviour(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetSceneObject_s(IntPtr l) {
		try {
			string arg0;
			checkType(l,1,out arg0);
			string arg1;
			checkType(l,2,out arg1);
			// The GameObject found for the two strings is pushed as the second result.
			UnityEngine.GameObject o=LuaSceneObjectFind.GetSceneObject(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int WorldToScreenPoint_s(IntPtr l) {
		UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,ref arg0);
			// This takes a single Vector3 read by ref from position 1 and returns the converted
			// Vector3.
			UnityEngine.Vector3 o=LuaSceneObjectFind.WorldToScreenPoint(arg0);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ScreenPointToRay_s(IntPtr l) {
		UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,ref arg0);
			// The Ray returned by ScreenPointToRay is pushed as a value for Lua to read.
			UnityEngine.Ray o=LuaSceneObjectFind.ScreenPointToRay(arg0);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CalculatePoint_s(IntPtr l) {
		UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,ref arg0);
			UnityEngine.Vector3 o=LuaSceneObjectFind.CalculatePoint(arg0);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsClickNextRoundButton_s(IntPtr l) {
		UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,ref arg0);
			int arg1;
			checkType(l,2,out arg1);
			// The bool result is pushed as the second value, after the success flag.
			bool o=LuaSceneObjectFind.IsClickNextRoundButton(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClickWorldMapBlock_s(IntPtr l) {
		UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
		try {
			checkType(l,1,ref arg0);
			string arg1;
			checkType(l,2,out arg1);
			// This reads a Vector3 from position 1 and a string from position 2, then pushes the
			// Component returned by ClickWorldMapBlock.
			UnityEngine.Component o=LuaSceneObjectFind.ClickWorldMapBlock(arg0,arg1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registers the binding: it opens the type table, adds each wrapper to it, and then closes the
	/// table by creating the metatable.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The string passed here is the name Lua code uses to reach these static functions.
		getTypeTable(l,"LuaSceneObjectFind");
		// Each addMember call must run after getTypeTable and before createTypeMetatable. A
		// wrapper that is never added stays unreachable from Lua, even if it exists in this class.
		addMember(l,Clear_s);
		addMember(l,SetStringParamCache_s);
		addMember(l,LoadSceneObject_s);
		addMember(l,FindChildObject_s);
		addMember(l,UnloadSceneObject_s);
		addMember(l,DestoryObject_s);
		addMember(l,SetParent_s);
		addMember(l,GetComponent_s);
		addMember(l,SetActive_s);
		addMember(l,SetSibling_s);
		addMember(l,RegisterClickEvent_s);
		addMember(l,DOFieldOfView_s);
		addMember(l,GetObjectPosition_s);
		addMember(l,GetObjectPositionX_s);
		addMember(l,GetObjectPositionY_s);
		addMember(l,GetObjectPositionZ_s);
		addMember(l,SetObjectPosition_s);
		addMember(l,SetObjectWorldPosition_s);
		addMember(l,GetObjectWorldPosition_s);
		addMember(l,GetChildCenterPosition_s);
		addMember(l,BindLuaBehaviour_s);
		addMember(l,GetSceneObject_s);
		addMember(l,WorldToScreenPoint_s);
		addMember(l,ScreenPointToRay_s);
		addMember(l,CalculatePoint_s);
		addMember(l,IsClickNextRoundButton_s);
		addMember(l,ClickWorldMapBlock_s);
		// Creating the metatable finishes the registration. It attaches the constructor wrapper as
		// the call handler, binds the table to LuaSceneObjectFind, and names
		// Singleton<LuaObjectUtils> as the parent type.
		createTypeMetatable(l,constructor,typeof(LuaSceneObjectFind),typeof(Singleton<LuaObjectUtils>));
	}
}
