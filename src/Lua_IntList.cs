/// <summary>
/// Wraps IntList, registered with List&lt;int&gt; as its parent, for Lua via SLua. Lua can
/// construct one, append with Add, read by index through get and read Count, and each wrapper
/// pushes true before any result.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_IntList : SLua.LuaObject {
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int constructor(System.IntPtr l) {
    	try{
    		IntList o;
    		// Any Lua arguments are ignored; the constructor always builds a new IntList and
    		// returns true plus the object.
    		o=new IntList();
    		pushValue(l,true);
    		pushValue(l,o);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int Add(System.IntPtr l) {
    	try{
    		IntList self=(IntList)checkSelf(l);
    		System.Int32 a1;
    		checkType(l,2,out a1);
    		self.Add(a1);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get(System.IntPtr l) {
    	try{
    		IntList self=(IntList)checkSelf(l);
    		System.Int32 a1;
    		checkType(l,2,out a1);
    		// Index handling belongs to IntList.get; any exception it throws is turned into a Lua
    		// error by the catch.
    		var ret=self.get(a1);
    		pushValue(l,true);
    		pushValue(l,ret);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_Count(System.IntPtr l) {
    	try{
    		IntList self=(IntList)checkSelf(l);
    		pushValue(l,true);
    		pushValue(l,self.Count);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
	[UnityEngine.Scripting.Preserve]
	static public void reg(System.IntPtr l) {
		getTypeTable(l,"IntList");
		addMember(l,Add);
		addMember(l,get);
		// Count is read-only from Lua because its setter slot is null.
		addMember(l,"Count",get_Count,null,true);
		// Passing constructor here, unlike the bindings registered with null, lets Lua create
		// IntList instances.
		createTypeMetatable(l,constructor, typeof(IntList),typeof(System.Collections.Generic.List<System.Int32>));
	}
}
