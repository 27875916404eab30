/// <summary>
/// Exposes the HeroShow MonoBehaviour to Lua through SLua. Each static wrapper takes the Lua state
/// pointer and reads the receiver from stack slot 1 with checkSelf. It reads the arguments from
/// later slots, calls the matching HeroShow member, and pushes true followed by any result. It
/// returns the number of values it pushed, and any exception goes to error instead. reg must run
/// during binding setup: it places every wrapper and property accessor into the HeroShow type table
/// before the metatable is created.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_HeroShow : SLua.LuaObject {
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int UnloadHero(System.IntPtr l) {
    	// Any exception, including a failed cast when slot 1 is not a HeroShow, is caught and
    	// handed to error, whose return value becomes the result count, so Lua sees an error
    	// rather than a C# exception.
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		self.UnloadHero();
    		// With no return value to forward, the lone true marks success and the count is 1.
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int HeroSwitch(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.String a1;
    		// Slot 1 is the receiver, so arguments start at slot 2: here slot 2 must be a string
    		// and slot 3 a Lua function.
    		checkType(l,2,out a1);
    		SLua.LuaFunction a2;
    		checkType(l,3,out a2);
    		self.HeroSwitch(a1,a2);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetHero(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.String a1;
    		checkType(l,2,out a1);
    		System.Boolean a2;
    		checkType(l,3,out a2);
    		System.Action<UnityEngine.GameObject> a3;
    		// Slot 4 goes through checkDelegate rather than checkType, turning a Lua function into
    		// a C# Action<GameObject>. Slot 5 stays a raw LuaFunction, so one call carries
    		// callbacks in both forms.
    		checkDelegate(l,4,out a3);
    		SLua.LuaFunction a4;
    		checkType(l,5,out a4);
    		self.GetHero(a1,a2,a3,a4);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int DissolveCall(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		self.DissolveCall();
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int loadCall(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		UnityEngine.GameObject a1;
    		checkType(l,2,out a1);
    		self.loadCall(a1);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int loadEffects(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.String a1;
    		checkType(l,2,out a1);
    		System.Boolean a2;
    		checkType(l,3,out a2);
    		self.loadEffects(a1,a2);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int DissolveHero(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		UnityEngine.GameObject a1;
    		checkType(l,2,out a1);
    		self.DissolveHero(a1);
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int GetHeroID(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.String a1;
    		checkType(l,2,out a1);
    		// Unlike the void wrappers, the method's result is pushed after the success flag, so
    		// Lua receives two values and the count is 2.
    		var ret=self.GetHeroID(a1);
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
    static public int PlayAnimationChip_s(System.IntPtr l) {
    	try{
    		// This static form reads no receiver, so argc counts only arguments and matchType
    		// starts checking at slot 1.
    		var argc = SLua.LuaDLL.lua_gettop(l);
    		// Overloads are tried in order. A GameObject first argument takes this branch, while a
    		// number such as 5 fails it and falls through to the int branch below.
    		if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(string))){
    			UnityEngine.GameObject a1;
    			checkType(l,1,out a1);
    			System.String a2;
    			checkType(l,2,out a2);
    			HeroShow.PlayAnimationChip(a1,a2);
    			pushValue(l,true);
    			return 1;
    		}
    		else if(matchType(l,argc,1,typeof(int),typeof(string))){
    			System.Int32 a1;
    			checkType(l,1,out a1);
    			System.String a2;
    			checkType(l,2,out a2);
    			HeroShow.PlayAnimationChip(a1,a2);
    			pushValue(l,true);
    			return 1;
    		}
    		// When neither overload fits, false and a message are pushed as two values instead of
    		// raising an error.
    		pushValue(l,false);
    		SLua.LuaDLL.lua_pushstring(l,"No matched override function PlayAnimationChip to call");
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_instance(System.IntPtr l) {
    	try{
    		// instance is a static field, so no receiver is checked; true plus the current value
    		// give two results.
    		pushValue(l,true);
    		pushValue(l,HeroShow.instance);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_instance(System.IntPtr l) {
    	try{
    		HeroShow v;
    		// The new value is read from slot 2 and stored in the static field that every caller
    		// shares.
    		checkType(l,2,out v);
    		HeroShow.instance=v;
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get__dissolveMat(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		pushValue(l,true);
    		pushValue(l,self._dissolveMat);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set__dissolveMat(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		UnityEngine.Material v;
    		checkType(l,2,out v);
    		self._dissolveMat=v;
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_loadCallCallBack(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.Action<UnityEngine.GameObject> v;
    		// The code returned by checkDelegate chooses the operation: 0 replaces the delegate, 1
    		// combines v onto it and 2 removes v from it. Any other code leaves the field
    		// unchanged but still reports success.
    		int ret=checkDelegate(l,2,out v);
    		if(ret==0) {
    			self.loadCallCallBack=v;
    		}
    		else if(ret==1) {
    			self.loadCallCallBack+=v;
    		}
    		else if(ret==2) {
    			self.loadCallCallBack-=v;
    		}
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_HeroHave(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		pushValue(l,true);
    		pushValue(l,self.HeroHave);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_HeroHave(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.Collections.Generic.List<System.String> v;
    		// Slot 2 must convert to List<string>, and the field is replaced outright rather than
    		// merged.
    		checkType(l,2,out v);
    		self.HeroHave=v;
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_MoreEffHeroList(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		pushValue(l,true);
    		pushValue(l,self.MoreEffHeroList);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_MoreEffHeroList(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		System.Collections.Generic.List<System.String> v;
    		checkType(l,2,out v);
    		self.MoreEffHeroList=v;
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int get_HeroEff_Current(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		pushValue(l,true);
    		pushValue(l,self.HeroEff_Current);
    		return 2;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    [UnityEngine.Scripting.Preserve]
    static public int set_HeroEff_Current(System.IntPtr l) {
    	try{
    		HeroShow self=(HeroShow)checkSelf(l);
    		// The same replace-outright rule applies, with slot 2 converting to a
    		// List<GameObject>.
    		System.Collections.Generic.List<UnityEngine.GameObject> v;
    		checkType(l,2,out v);
    		self.HeroEff_Current=v;
    		pushValue(l,true);
    		return 1;
    	}
    	catch(System.Exception e) {
    		return error(l,e);
    	}
    }
	[UnityEngine.Scripting.Preserve]
	static public void reg(System.IntPtr l) {
		// Members must be added between getTypeTable and createTypeMetatable, which completes the
		// table for this type.
		getTypeTable(l,"HeroShow");
		addMember(l,UnloadHero);
		addMember(l,HeroSwitch);
		addMember(l,GetHero);
		addMember(l,DissolveCall);
		addMember(l,loadCall);
		addMember(l,loadEffects);
		addMember(l,DissolveHero);
		addMember(l,GetHeroID);
		// PlayAnimationChip_s is registered like the instance methods, but it never calls
		// checkSelf, so Lua calls it without a receiver.
		addMember(l,PlayAnimationChip_s);
		// The trailing false registers instance as a static property, matching its accessors never
		// calling checkSelf; every other property passes true.
		addMember(l,"instance",get_instance,set_instance,false);
		addMember(l,"_dissolveMat",get__dissolveMat,set__dissolveMat,true);
		// A null getter makes loadCallCallBack write-only from Lua: it can be assigned or combined
		// but not read back.
		addMember(l,"loadCallCallBack",null,set_loadCallCallBack,true);
		addMember(l,"HeroHave",get_HeroHave,set_HeroHave,true);
		addMember(l,"MoreEffHeroList",get_MoreEffHeroList,set_MoreEffHeroList,true);
		addMember(l,"HeroEff_Current",get_HeroEff_Current,set_HeroEff_Current,true);
		// The null constructor gives Lua no way to create a HeroShow, so objects must come from
		// C#, for example through instance. MonoBehaviour is passed as the parent type.
		createTypeMetatable(l,null, typeof(HeroShow),typeof(UnityEngine.MonoBehaviour));
	}
}
