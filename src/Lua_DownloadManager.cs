/*
 * Exposes a DownloadManager instance and three of its static group-name queries to Lua scripts
 * through SLua. Each instance wrapper reads the manager from stack slot 1 and any further
 * arguments from slots 2 and up. It then calls the matching DownloadManager member, pushes true
 * followed by any result, and returns the number of values it pushed. Static wrappers skip the
 * instance read. Exceptions are caught and passed to error, so a failing call is reported through
 * error instead of propagating out of the wrapper. reg builds the type table for a given Lua
 * state: it adds every wrapper and three properties, then links the metatable to
 * CSingletonMonoBehaviour<DownloadManager>.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[global::UnityEngine.Scripting.Preserve]
public class Lua_DownloadManager : SLua.LuaObject
{
	/// <summary>
	/// Cached delegates for the thirteen method wrappers, filled lazily in reg in the order they
	/// are registered; holding them in static fields keeps each delegate referenced after it is
	/// handed to the Lua side.
	/// </summary>
	static SLua.LuaCSFunction _m0;
	static SLua.LuaCSFunction _m1;
	static SLua.LuaCSFunction _m2;
	static SLua.LuaCSFunction _m3;
	static SLua.LuaCSFunction _m4;
	static SLua.LuaCSFunction _m5;
	static SLua.LuaCSFunction _m6;
	static SLua.LuaCSFunction _m7;
	static SLua.LuaCSFunction _m8;
	static SLua.LuaCSFunction _m9;
	static SLua.LuaCSFunction _m10;
	static SLua.LuaCSFunction _m11;
	static SLua.LuaCSFunction _m12;

	/// <summary>
	/// Lua call shape is obj:DownloadStartRes(f1, f2): slot 1 is the manager, and slots 2 and 3 are
	/// converted to System.Action by checkDelegate; on success the Lua caller receives only true.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int DownloadStartRes(System.IntPtr l)
	{
		try
		{
			// checkSelf reads slot 1, so a call made without the colon syntax would leave the
			// first real argument there instead of the manager.
			DownloadManager self = (DownloadManager)checkSelf(l);
			System.Action a1;
			checkDelegate(l, 2, out a1);
			System.Action a2;
			checkDelegate(l, 3, out a2);
			self.DownloadStartRes(a1, a2);
			// The leading true is the success flag every wrapper pushes first; return 1 tells Lua
			// that only this flag was pushed.
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			// error turns the exception into the wrapper's Lua result, and its return value is the
			// count of values the Lua caller gets.
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes no arguments besides the instance and returns only the success flag.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int DownloadAddRes(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			self.DownloadAddRes();
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Slot 2 must convert to List&lt;string&gt; via checkType and slot 3 to System.Action; both
	/// are read before the call, so a bad argument fails before CheckAddRes runs.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int CheckAddRes(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			List<string> a1;
			checkType(l, 2, out a1);
			System.Action a2;
			checkDelegate(l, 3, out a2);
			self.CheckAddRes(a1, a2);
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Slot 2 is converted to a C# bool before being passed on.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int SetCanDownloadAdd(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			System.Boolean a1;
			checkType(l, 2, out a1);
			self.SetCanDownloadAdd(a1);
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes only the instance; Lua gets back just the success flag.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int SaveResGroupInfo(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			self.SaveResGroupInfo();
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns two values to Lua: true, then whatever GetResInfo yields for the name in slot 2,
	/// converted by pushValue; return 2 must match those two pushes.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetResInfo(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			System.String a1;
			checkType(l, 2, out a1);
			var ret = self.GetResInfo(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// No arguments beyond the instance; only the success flag comes back.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int Download(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			self.Download();
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same two-value pattern as GetResInfo, with no arguments beyond the instance.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetDownloadPercent(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			var ret = self.GetDownloadPercent();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same two-value pattern, returning the speed value after the success flag.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetDownloadSpeed(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			var ret = self.GetDownloadSpeed();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Slot 2 supplies the bool flag passed to GetResVerNumber; the result is pushed after true.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetResVerNumber(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			System.Boolean a1;
			checkType(l, 2, out a1);
			var ret = self.GetResVerNumber(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// No checkSelf call: this wraps a static method, so it reads nothing from the stack and pushes
	/// true plus the returned name.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetStartGroupName_s(System.IntPtr l)
	{
		try
		{
			var ret = DownloadManager.GetStartGroupName();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Static like GetStartGroupName_s, so Lua can call it without a manager instance.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetAddGroupName_s(System.IntPtr l)
	{
		try
		{
			var ret = DownloadManager.GetAddGroupName();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Static as well; pushes true and the returned name.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int GetDefaultGroupName_s(System.IntPtr l)
	{
		try
		{
			var ret = DownloadManager.GetDefaultGroupName();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Getter registered in reg with a null setter, so DownList is read-only from Lua.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int get_DownList(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.DownList);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int get_DownGroups(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.DownGroups);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Replaces the whole DownGroups value with the list converted from slot 2; slot 1 is the
	/// instance.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int set_DownGroups(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			List<string> v;
			checkType(l, 2, out v);
			self.DownGroups = v;
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int get_downloadDelegate(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.downloadDelegate);
			return 2;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Converts slot 2 with the generic checkType&lt;DownloadDelegate&gt;, unlike the checkDelegate
	/// calls used for System.Action parameters.
	/// </summary>
	[SLua.MonoPInvokeCallback(typeof(SLua.LuaCSFunction))]
	[global::UnityEngine.Scripting.Preserve]
	static public int set_downloadDelegate(System.IntPtr l)
	{
		try
		{
			DownloadManager self = (DownloadManager)checkSelf(l);
			DownloadDelegate v;
			checkType<DownloadDelegate>(l, 2, out v);
			self.downloadDelegate = v;
			pushValue(l, true);
			return 1;
		}
		catch (System.Exception e)
		{
			return error(l, e);
		}
	}

	[global::UnityEngine.Scripting.Preserve]
	static public void reg(System.IntPtr l)
	{
		// Opens the table named DownloadManager that the following addMember calls fill;
		// createTypeMetatable at the end completes it.
		SLua.LuaObject.getTypeTable(l, "DownloadManager");
		System.IntPtr arg0 = l;
		SLua.LuaCSFunction arg1;
		// Each block creates its delegate only while the cached field is still null, so a repeated
		// reg reuses the same delegate objects.
		if (_m0 == null) _m0 = new SLua.LuaCSFunction(DownloadStartRes);
		arg1 = _m0;

		SLua.LuaObject.addMember(arg0, arg1);
		System.IntPtr arg0_1 = l;
		SLua.LuaCSFunction arg1_1;
		if (_m1 == null) _m1 = new SLua.LuaCSFunction(DownloadAddRes);
		arg1_1 = _m1;

		SLua.LuaObject.addMember(arg0_1, arg1_1);
		System.IntPtr arg0_2 = l;
		SLua.LuaCSFunction arg1_2;
		if (_m2 == null) _m2 = new SLua.LuaCSFunction(CheckAddRes);
		arg1_2 = _m2;

		SLua.LuaObject.addMember(arg0_2, arg1_2);
		System.IntPtr arg0_3 = l;
		SLua.LuaCSFunction arg1_3;
		if (_m3 == null) _m3 = new SLua.LuaCSFunction(SetCanDownloadAdd);
		arg1_3 = _m3;

		SLua.LuaObject.addMember(arg0_3, arg1_3);
		System.IntPtr arg0_4 = l;
		SLua.LuaCSFunction arg1_4;
		if (_m4 == null) _m4 = new SLua.LuaCSFunction(SaveResGroupInfo);
		arg1_4 = _m4;

		SLua.LuaObject.addMember(arg0_4, arg1_4);
		System.IntPtr arg0_5 = l;
		SLua.LuaCSFunction arg1_5;
		if (_m5 == null) _m5 = new SLua.LuaCSFunction(GetResInfo);
		arg1_5 = _m5;

		SLua.LuaObject.addMember(arg0_5, arg1_5);
		System.IntPtr arg0_6 = l;
		SLua.LuaCSFunction arg1_6;
		if (_m6 == null) _m6 = new SLua.LuaCSFunction(Download);
		arg1_6 = _m6;

		SLua.LuaObject.addMember(arg0_6, arg1_6);
		System.IntPtr arg0_7 = l;
		SLua.LuaCSFunction arg1_7;
		if (_m7 == null) _m7 = new SLua.LuaCSFunction(GetDownloadPercent);
		arg1_7 = _m7;

		SLua.LuaObject.addMember(arg0_7, arg1_7);
		System.IntPtr arg0_8 = l;
		SLua.LuaCSFunction arg1_8;
		if (_m8 == null) _m8 = new SLua.LuaCSFunction(GetDownloadSpeed);
		arg1_8 = _m8;

		SLua.LuaObject.addMember(arg0_8, arg1_8);
		System.IntPtr arg0_9 = l;
		SLua.LuaCSFunction arg1_9;
		if (_m9 == null) _m9 = new SLua.LuaCSFunction(GetResVerNumber);
		arg1_9 = _m9;

		SLua.LuaObject.addMember(arg0_9, arg1_9);
		System.IntPtr arg0_10 = l;
		SLua.LuaCSFunction arg1_10;
		if (_m10 == null) _m10 = new SLua.LuaCSFunction(GetStartGroupName_s);
		arg1_10 = _m10;

		SLua.LuaObject.addMember(arg0_10, arg1_10);
		System.IntPtr arg0_11 = l;
		SLua.LuaCSFunction arg1_11;
		if (_m11 == null) _m11 = new SLua.LuaCSFunction(GetAddGroupName_s);
		arg1_11 = _m11;

		SLua.LuaObject.addMember(arg0_11, arg1_11);
		System.IntPtr arg0_12 = l;
		SLua.LuaCSFunction arg1_12;
		if (_m12 == null) _m12 = new SLua.LuaCSFunction(GetDefaultGroupName_s);
		arg1_12 = _m12;

		SLua.LuaObject.addMember(arg0_12, arg1_12);
		// The true argument marks these as instance properties, matching getters and setters that
		// call checkSelf.
		SLua.LuaObject.addMember(l, "DownList", get_DownList, null, true);
		SLua.LuaObject.addMember(l, "DownGroups", get_DownGroups, set_DownGroups, true);
		SLua.LuaObject.addMember(l, "downloadDelegate", get_downloadDelegate, set_downloadDelegate, true);
		// Passes CSingletonMonoBehaviour<DownloadManager> as the parent type, so members not added
		// here can be looked up on that base type's bindings.
		SLua.LuaObject.createTypeMetatable(l, null, typeof(DownloadManager), typeof(CSingletonMonoBehaviour<DownloadManager>));
	}
}
