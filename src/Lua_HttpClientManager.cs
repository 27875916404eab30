/// <summary>
/// Binds HttpClientManager's request methods to Lua with SLua. Each instance wrapper takes the
/// manager from slot 1 and converts the string and callback arguments from later slots. It calls
/// the method and reports only success to Lua, so any outcome must reach Lua through the passed
/// callbacks. LuaInstance_s is the static entry that gives Lua the manager object these wrappers
/// are called on.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_HttpClientManager : SLua.LuaObject {
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int HttpGetDataRequest(System.IntPtr l) {
    	try{
    		// The two overloads differ only in callback type, so branch order decides: the
    		// LuaFunction form is tried first and wins for any argument list that fits both.
    		var argc = SLua.LuaDLL.lua_gettop(l);
    		// matchType starts at slot 2 because slot 1 holds the receiver; it expects a string
    		// and two callbacks after it.
    		if(matchType(l,argc,2,typeof(string),typeof(SLua.LuaFunction),typeof(SLua.LuaFunction))){
    			HttpClientManager self=(HttpClientManager)checkSelf(l);
    			System.String a1;
    			checkType(l,2,out a1);
    			SLua.LuaFunction a2;
    			checkType(l,3,out a2);
    			SLua.LuaFunction a3;
    			checkType(l,4,out a3);
    			self.HttpGetDataRequest(a1,a2,a3);
    			pushValue(l,true);
    			return 1;
    		}
    		else if(matchType(l,argc,2,typeof(string),typeof(System.Action<System.String>),typeof(System.Action<System.String>))){
    			HttpClientManager self=(HttpClientManager)checkSelf(l);
    			System.String a1;
    			checkType(l,2,out a1);
    			System.Action<System.String> a2;
    			checkDelegate(l,3,out a2);
    			System.Action<System.String> a3;
    			checkDelegate(l,4,out a3);
    			self.HttpGetDataRequest(a1,a2,a3);
    			pushValue(l,true);
    			return 1;
    		}
    		// When neither overload matches, false and a message are returned as two values
    		// instead of an error.
    		pushValue(l,false);
    		SLua.LuaDLL.lua_pushstring(l,"No matched override function HttpGetDataRequest to call");
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int PostData(System.IntPtr l) {
    	try{
    		HttpClientManager self=(HttpClientManager)checkSelf(l);
    		System.String a1;
    		checkType(l,2,out a1);
    		System.String a2;
    		checkType(l,3,out a2);
    		SLua.LuaFunction a3;
    		checkType(l,4,out a3);
    		SLua.LuaFunction a4;
    		checkType(l,5,out a4);
    		self.PostData(a1,a2,a3,a4);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int PostFormData(System.IntPtr l) {
    	try{
    		HttpClientManager self=(HttpClientManager)checkSelf(l);
    		System.String a1;
    		checkType(l,2,out a1);
    		System.String a2;
    		checkType(l,3,out a2);
    		SLua.LuaFunction a3;
    		checkType(l,4,out a3);
    		System.Action<System.String> a4;
    		// PostFormData mixes callback forms: slot 4 stays a LuaFunction, while slot 5 becomes
    		// an Action<string> via checkDelegate.
    		checkDelegate(l,5,out a4);
    		self.PostFormData(a1,a2,a3,a4);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int SendHttpWebRequest(System.IntPtr l) {
    	try{
    		HttpClientManager self=(HttpClientManager)checkSelf(l);
    		System.String a1;
    		checkType(l,2,out a1);
    		SLua.LuaFunction a2;
    		checkType(l,3,out a2);
    		System.Action<System.String,System.Int32> a3;
    		// This Action takes a string and an int, so a Lua function passed in slot 4 is invoked
    		// with two arguments.
    		checkDelegate(l,4,out a3);
    		self.SendHttpWebRequest(a1,a2,a3);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int LuaInstance_s(System.IntPtr l) {
    	try{
    		// No receiver is read; the manager returned by LuaInstance is pushed after the success
    		// flag.
    		var ret=HttpClientManager.LuaInstance();
    		pushValue(l,true);
    		pushValue(l,ret);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
	[UnityEngine.Scripting.Preserve]
	static public void reg(System.IntPtr l) {
		getTypeTable(l,"HttpClientManager");
		addMember(l,HttpGetDataRequest);
		addMember(l,PostData);
		addMember(l,PostFormData);
		addMember(l,SendHttpWebRequest);
		addMember(l,LuaInstance_s);
		// The null constructor leaves Lua without a direct way to build a manager, and
		// CSingletonMonoBehaviour<HttpClientManager> is given as the parent type.
		createTypeMetatable(l,null, typeof(HttpClientManager),typeof(CSingletonMonoBehaviour<HttpClientManager>));
	}
}
