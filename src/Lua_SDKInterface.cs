/*
 * Exposes the SDKInterface component to Lua through SLua. Each static wrapper receives the Lua
 * state pointer, takes the target object from stack slot 1 with checkSelf, reads any further
 * arguments from slot 2 onward, calls the matching SDKInterface member, and pushes true followed
 * by any result. The int it returns tells Lua how many values were pushed: 1 for void calls, or 2
 * when a result follows the flag. Exceptions go through error instead of escaping into native
 * code. Lua can reach none of this until reg has filled the "SDKInterface" type table and built
 * its metatable.
 */
using UnityEngine;
using System;
using SLua;
/// <summary>
/// Preserve marks the class so that Unity's managed code stripping keeps it in builds.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_SDKInterface : LuaObject {

	/// <summary>
	/// The constructor is empty because every wrapper is static and gets its target object from the
	/// Lua stack, so the class holds no instance state.
	/// </summary>
	public Lua_SDKInterface() {}

	//Init
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Init(IntPtr l) {
		// Called from Lua as obj:Init(f1, f2), so the stack holds the object at slot 1 and the two
		// Lua functions at slots 2 and 3. Both are passed to SDKInterface.Init as LuaFunction
		// references.
		try {
				// checkSelf reads stack slot 1. The cast throws if that value is not an
				// SDKInterface, and the throw lands in the catch below.
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				// checkType fills a1 from slot 2. The index must match the argument's position in
				// the Lua call, counting self as position 1.
				checkType(l,2,out a1);
				LuaFunction a2;
				checkType(l,3,out a2);
				// The arguments are passed in the order they were read, so slot 2 becomes the
				// first parameter and slot 3 the second.
				self.Init(a1,a2);
				// The true pushed first is the success flag that every wrapper here leaves for the
				// caller. With no return value, this is the only value pushed.
				pushValue(l,true);
				// The return count must equal the number of values pushed, which here is just the
				// flag.
				return 1;
		}
		catch(Exception e) {
			// The exception is handed to error, and its return value becomes the count of values
			// left for Lua. This keeps the managed exception from crossing back into the native
			// Lua runtime.
			return error(l,e);
		}
	}

	//Login
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Login(IntPtr l) {
		// Like every wrapper here, this is marked MonoPInvokeCallback so that ahead-of-time builds
		// can hand the static method to native Lua as a LuaCSFunction callback. It takes one Lua
		// function from slot 2 and forwards it to Login.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				checkType(l,2,out a1);
				self.Login(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//LoginThird
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoginThird(IntPtr l) {
		// Same shape as Login: a single Lua function is read from slot 2 and forwarded, and only
		// the flag is pushed back.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				checkType(l,2,out a1);
				self.LoginThird(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//LoginUDID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoginUDID(IntPtr l) {
		// One Lua function is read from slot 2. Nothing but the success flag is returned.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				checkType(l,2,out a1);
				self.LoginUDID(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//LoginCustom
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoginCustom(IntPtr l) {
		// Unlike the login wrappers around it, this one reads a string rather than a Lua function
		// from slot 2.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				self.LoginCustom(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SwitchLogin
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SwitchLogin(IntPtr l) {
		// Only self is read, so any extra values the caller passes after it are left unread.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				self.SwitchLogin();
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//Logout
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Logout(IntPtr l) {
		// Boolean-returning calls push two values in a fixed order: the success flag, then the
		// result.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Boolean ret=self.Logout();
				pushValue(l,true);
				// ret goes second. Swapping the two pushes would put the result where the flag is
				// expected.
				pushValue(l,ret);
				// Two values were pushed, so the count is 2. Returning 1 would drop the result.
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//ShowAccountCenter
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowAccountCenter(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Boolean ret=self.ShowAccountCenter();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SDKExit
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SDKExit(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Boolean ret=self.SDKExit();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//IsSupportExit
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsSupportExit(IntPtr l) {
		// The capability queries share the Logout shape: no arguments beyond self, then the flag
		// followed by a Boolean.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Boolean ret=self.IsSupportExit();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//IsSupportAccountCenter
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsSupportAccountCenter(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Boolean ret=self.IsSupportAccountCenter();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//IsSupportLogout
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsSupportLogout(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Boolean ret=self.IsSupportLogout();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//RequstGoogleLogin
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RequstGoogleLogin(IntPtr l) {
		// Same shape as Login: one Lua function is read from slot 2 and handed over unchanged.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				checkType(l,2,out a1);
				self.RequstGoogleLogin(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//LoginCheck
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoginCheck(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				checkType(l,2,out a1);
				self.LoginCheck(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetPlatformID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetPlatformID(IntPtr l) {
		// String results follow the same flag-then-value order as the Boolean getters.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetPlatformID();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetUserId
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUserId(IntPtr l) {
		// userKey is read from slot 2, and the string looked up with it is pushed after the flag.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String userKey;
				checkType(l,2,out userKey);
				System.String ret=self.GetUserId(userKey);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SaveUserId
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SaveUserId(IntPtr l) {
		// Two strings are read in order, the key from slot 2 and the id from slot 3. They are
		// passed to SaveUserId in that same order.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String userKey;
				checkType(l,2,out userKey);
				System.String userId;
				checkType(l,3,out userId);
				self.SaveUserId(userKey,userId);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetUniqueIdentifier
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUniqueIdentifier(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetUniqueIdentifier();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SendLoginRequest
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendLoginRequest(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				self.SendLoginRequest();
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//LoginResult
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoginResult(IntPtr l) {
		// uid comes from slot 2 and the numeric type from slot 3, read as Int32.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String uid;
				checkType(l,2,out uid);
				System.Int32 type;
				checkType(l,3,out type);
				self.LoginResult(uid,type);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SendBindRequest
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendBindRequest(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				self.SendBindRequest();
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//BindResult
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int BindResult(IntPtr l) {
		// Same argument layout as LoginResult: a string uid at slot 2 and an Int32 type at slot 3.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String uid;
				checkType(l,2,out uid);
				System.Int32 type;
				checkType(l,3,out type);
				self.BindResult(uid,type);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//Pay
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Pay(IntPtr l) {
		try {
			// Pay has two C# overloads, so the wrapper picks one by stack size, which includes
			// self. For example, obj:Pay("p") leaves 2 values and takes the first branch, while
			// obj:Pay("p", 1, 99, "r") leaves 5 and takes the second.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==2){
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String productId;
				checkType(l,2,out productId);
				self.Pay(productId);
				pushValue(l,true);
				return 1;
			}
			else if(argc==5){
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String productId;
				checkType(l,2,out productId);
				System.Int32 amount;
				checkType(l,3,out amount);
				System.Int32 cost;
				checkType(l,4,out cost);
				System.String receipt;
				checkType(l,5,out receipt);
				// The four-argument overload is reached only when exactly five stack values are
				// present.
				self.Pay(productId,amount,cost,receipt);
				pushValue(l,true);
				return 1;
			}
			// Any other count reaches this point, such as obj:Pay("p", 1) with 3 values. The flag
			// is false, and a message string follows instead of a result.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Pay to call");
			// Two values are returned: the false flag and the message.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetAllProductsInfoBack
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetAllProductsInfoBack(IntPtr l) {
		// A single string is read from slot 2 and passed to GetAllProductsInfoBack. Nothing beyond
		// the flag goes back to Lua.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String backInfo;
				checkType(l,2,out backInfo);
				self.GetAllProductsInfoBack(backInfo);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//PayProductCallback
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PayProductCallback(IntPtr l) {
		// The product id string at slot 2 is forwarded to PayProductCallback.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String productid;
				checkType(l,2,out productid);
				self.PayProductCallback(productid);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//ReSendIssueOrder
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ReSendIssueOrder(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				self.ReSendIssueOrder();
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//UpdateIssueIDs
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UpdateIssueIDs(IntPtr l) {
		// info comes from slot 2 and the Boolean update from slot 3.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String info;
				checkType(l,2,out info);
				System.Boolean update;
				checkType(l,3,out update);
				self.UpdateIssueIDs(info,update);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetIssueKey
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetIssueKey(IntPtr l) {
		// No argument beyond self is read. The returned string is pushed after the flag.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetIssueKey();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//RegisterForNotifications
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RegisterForNotifications(IntPtr l) {
		// The Lua function at slot 2 is passed through as onGotNotificationId.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction onGotNotificationId;
				checkType(l,2,out onGotNotificationId);
				self.RegisterForNotifications(onGotNotificationId);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//NotificationMessage
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int NotificationMessage(IntPtr l) {
		// Three arguments are read in order: message at slot 2, secondsFromNow at slot 3 as Int32,
		// and displayNotification at slot 4 as Boolean.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String message;
				checkType(l,2,out message);
				System.Int32 secondsFromNow;
				checkType(l,3,out secondsFromNow);
				System.Boolean displayNotification;
				checkType(l,4,out displayNotification);
				self.NotificationMessage(message,secondsFromNow,displayNotification);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//CleanNotification
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CleanNotification(IntPtr l) {
		// Only self is read, and only the flag is pushed back.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				self.CleanNotification();
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//RemoteNotificationTokenCallback
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RemoteNotificationTokenCallback(IntPtr l) {
		// The token string at slot 2 is forwarded to RemoteNotificationTokenCallback.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String token;
				checkType(l,2,out token);
				self.RemoteNotificationTokenCallback(token);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetNotifyPushToken
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetNotifyPushToken(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetNotifyPushToken();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetBundleVersion
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetBundleVersion(IntPtr l) {
		// This and the following version and link getters all take only self and push the flag
		// followed by the returned string.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetBundleVersion();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetChannelID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetChannelID(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetChannelID();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetAppID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetAppID(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetAppID();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetStoreLink
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetStoreLink(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetStoreLink();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetUpdLink
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUpdLink(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetUpdLink();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetCheckVersion
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetCheckVersion(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetCheckVersion();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetClientVersion
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetClientVersion(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetClientVersion();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetLoginType
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetLoginType(IntPtr l) {
		// The Int32 result is pushed after the flag, so Lua receives it as a number.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Int32 ret=self.GetLoginType();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SetLoginType
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetLoginType(IntPtr l) {
		// The value read from slot 2 as Int32 is passed to SetLoginType. Only the flag is pushed
		// back.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.Int32 type;
				checkType(l,2,out type);
				self.SetLoginType(type);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//SetThirdSDKIDInfo
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetThirdSDKIDInfo(IntPtr l) {
		// The info string at slot 2 is forwarded to SetThirdSDKIDInfo.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String info;
				checkType(l,2,out info);
				self.SetThirdSDKIDInfo(info);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetThirdSDKIDInfo
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetThirdSDKIDInfo(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetThirdSDKIDInfo();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetThirdSDKID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetThirdSDKID(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetThirdSDKID();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetThirdSDKAccount
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetThirdSDKAccount(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				System.String ret=self.GetThirdSDKAccount();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//RequestFacebookID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RequestFacebookID(IntPtr l) {
		// A Lua function at slot 2 is forwarded to RequestFacebookID.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction a1;
				checkType(l,2,out a1);
				self.RequestFacebookID(a1);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//GetFacebookInfo
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetFacebookInfo(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				Facebook.Unity.IResult result;
				// IResult is an interface type, so the generic checkType<T> overload pulls the
				// object at slot 2 as that type.
				checkType<Facebook.Unity.IResult>(l,2,out result);
				self.GetFacebookInfo(result);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//LogOutFacebook
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LogOutFacebook(IntPtr l) {
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				self.LogOutFacebook();
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//RequestBindID
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RequestBindID(IntPtr l) {
		// Four arguments follow self: the callback at slot 2, an Int32 type at slot 3, then the
		// uid and oldTicket strings at slots 4 and 5.
		try {
				SDKInterface self=(SDKInterface)checkSelf(l);
				LuaFunction onBindBack;
				checkType(l,2,out onBindBack);
				System.Int32 type;
				checkType(l,3,out type);
				System.String uid;
				checkType(l,4,out uid);
				System.String oldTicket;
				checkType(l,5,out oldTicket);
				self.RequestBindID(onBindBack,type,uid,oldTicket);
				pushValue(l,true);
				return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
		
	/// <summary>
	/// Property getter for PlayId. It reads the instance from slot 1 and pushes the flag followed
	/// by the current value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_PlayId(IntPtr l) {
		try {
			SDKInterface self=(SDKInterface)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.PlayId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_PlayId(IntPtr l) {
		// Property setter for PlayId. The new value is read from slot 2 as Int32, and only the
		// flag is pushed back.
		try {
			SDKInterface self=(SDKInterface)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// The assignment goes straight to the instance's PlayId, so the object at slot 1 is
			// the one that changes.
			self.PlayId=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Instance is static, so this getter reads no self from the stack. It pushes
	/// SDKInterface.Instance after the flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,SDKInterface.Instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}



	/// <summary>
	/// reg must run before Lua uses the type. getTypeTable opens the "SDKInterface" table, each
	/// addMember adds to it, and createTypeMetatable finishes it, so the first and last calls must
	/// stay at their ends.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The string passed here is the type name under which the members below are gathered.
		getTypeTable(l,"SDKInterface");
		// Each wrapper defined above is registered here. A wrapper left out of this list still
		// compiles but is never added to the table.
		addMember(l,Init);
		addMember(l,Login);
		addMember(l,LoginThird);
		addMember(l,LoginUDID);
		addMember(l,LoginCustom);
		addMember(l,SwitchLogin);
		addMember(l,Logout);
		addMember(l,ShowAccountCenter);
		addMember(l,SDKExit);
		addMember(l,IsSupportExit);
		addMember(l,IsSupportAccountCenter);
		addMember(l,IsSupportLogout);
		addMember(l,RequstGoogleLogin);
		addMember(l,LoginCheck);
		addMember(l,GetPlatformID);
		addMember(l,GetUserId);
		addMember(l,SaveUserId);
		addMember(l,GetUniqueIdentifier);
		addMember(l,SendLoginRequest);
		addMember(l,LoginResult);
		addMember(l,SendBindRequest);
		addMember(l,BindResult);
		addMember(l,Pay);
		addMember(l,GetAllProductsInfoBack);
		addMember(l,PayProductCallback);
		addMember(l,ReSendIssueOrder);
		addMember(l,UpdateIssueIDs);
		addMember(l,GetIssueKey);
		addMember(l,RegisterForNotifications);
		addMember(l,NotificationMessage);
		addMember(l,CleanNotification);
		addMember(l,RemoteNotificationTokenCallback);
		addMember(l,GetNotifyPushToken);
		addMember(l,GetBundleVersion);
		addMember(l,GetChannelID);
		addMember(l,GetAppID);
		addMember(l,GetStoreLink);
		addMember(l,GetUpdLink);
		addMember(l,GetCheckVersion);
		addMember(l,GetClientVersion);
		addMember(l,GetLoginType);
		addMember(l,SetLoginType);
		addMember(l,SetThirdSDKIDInfo);
		addMember(l,GetThirdSDKIDInfo);
		addMember(l,GetThirdSDKID);
		addMember(l,GetThirdSDKAccount);
		addMember(l,RequestFacebookID);
		addMember(l,GetFacebookInfo);
		addMember(l,LogOutFacebook);
		addMember(l,RequestBindID);
		// PlayId is registered with both a getter and a setter. The trailing true marks it as an
		// instance member, read through an object.
		addMember(l,"PlayId",get_PlayId,set_PlayId,true);
		// Instance has a null setter, so Lua cannot assign it. The false marks it as a static
		// member of the type.
		addMember(l,"Instance",get_Instance,null,false);
		// Builds the metatable for SDKInterface. The base-type argument names MonoBehaviour as its
		// parent type.
		createTypeMetatable(l,null, typeof(SDKInterface),typeof(UnityEngine.MonoBehaviour));
	}
}
