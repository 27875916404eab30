/*
 * Exposes the CSharpMainScene component to Lua through SLua. Each static wrapper reads its
 * arguments off the Lua stack, forwards them to the matching instance or static member, and
 * replies with a leading true followed by any result. The reg method builds a type table named
 * "CSharpMainScene", attaches every wrapper and property accessor, and finishes the metatable with
 * MonoBehaviour as the base type. Instance wrappers take the component from stack slot 1, while
 * static wrappers start their arguments at slot 1. Any exception is caught and turned into a
 * Lua-side error instead of escaping through the native callback.
 */
using System;
using SLua;
using Object = UnityEngine.Object;

/// <summary>
/// Preserve keeps Unity's code stripping from removing this class, since its wrappers are
/// referenced through the registration in reg rather than by ordinary calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_CSharpMainScene : LuaObject {

	/// <summary>
	/// Wrappers for methods with no result push only the success flag and return 1, the count of
	/// values pushed. LoadUI, PlayBGM, LoadLua, OnDestroy, DragEvent and CameraPosInit follow the
	/// same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int InitScene(IntPtr l) {
		try {
			// checkSelf resolves slot 1 to the bound object. If that object is of another type,
			// the explicit cast throws InvalidCastException, which the catch below passes to
			// error.
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.InitScene();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// The exception goes to SLua's error helper, and whatever count that helper returns
			// becomes this function's result count.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoadUI(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.LoadUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PlayBGM(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.PlayBGM();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoadLua(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.LoadLua();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnDestroy(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.OnDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DragEvent(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.DragEvent();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ScopeQualified(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			UnityEngine.Vector3 a1;
			checkType(l,2,out a1);
			var ret=self.ScopeQualified(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CameraPosInit(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			self.CameraPosInit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddLuaFuntion_s(IntPtr l) {
		try {
			LuaFunction a1;
			// Static wrappers have no self on the stack, so the first argument sits in slot 1. The
			// Lua value there is converted to a LuaFunction and handed to the static
			// AddLuaFuntion.
			checkType(l,1,out a1);
			CSharpMainScene.AddLuaFuntion(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetObjFocus_s(IntPtr l) {
		try {
			UnityEngine.Transform a1;
			checkType(l,1,out a1);
			UnityEngine.Vector3 a2;
			checkType(l,2,out a2);
			var ret=CSharpMainScene.SetObjFocus(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsPointerOverUIObject_s(IntPtr l) {
		try {
			var ret=CSharpMainScene.IsPointerOverUIObject();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CameranEnble_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			CSharpMainScene.CameranEnble(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetWaveQuality_s(IntPtr l) {
		try {
			CSharpMainScene.SetWaveQuality();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_water(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.water);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_water(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.water=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_TweenMove(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TweenMove);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_TweenMove(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.TweenMove=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Pos_Target(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Pos_Target);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Pos_Target(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.Pos_Target=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ClickOnCallBack(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Action<UnityEngine.GameObject> v;
			// checkDelegate converts the Lua value in slot 2 into an Action<GameObject> and also
			// reports how to apply it. An op of 0 replaces the whole invocation list, 1 appends
			// with +=, and 2 removes with -=.
			int op=checkDelegate(l,2,out v);
			if(op==0) {
				self.ClickOnCallBack=v;
			} else if(op==1) {
				self.ClickOnCallBack+=v;
			} else if(op==2) {
				self.ClickOnCallBack-=v;
			}
			// An op outside 0 to 2 matches no branch, so the field keeps its value while true is
			// still pushed.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_DragCallBack(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Action<UnityEngine.Vector2> v;
			int op=checkDelegate(l,2,out v);
			if(op==0) {
				self.DragCallBack=v;
			} else if(op==1) {
				self.DragCallBack+=v;
			} else if(op==2) {
				self.DragCallBack-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ZoomCallBack(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Action<System.Single> v;
			int op=checkDelegate(l,2,out v);
			if(op==0) {
				self.ZoomCallBack=v;
			} else if(op==1) {
				self.ZoomCallBack+=v;
			} else if(op==2) {
				self.ZoomCallBack-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_LoginPos(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSharpMainScene.LoginPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_LoginPos(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			CSharpMainScene.LoginPos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CamerPos(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSharpMainScene.CamerPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CamerPos(IntPtr l) {
		try {
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			CSharpMainScene.CamerPos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MissionComplete(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSharpMainScene.MissionComplete);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_MissionComplete(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			CSharpMainScene.MissionComplete=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CarMissionComplete(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSharpMainScene.CarMissionComplete);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CarMissionComplete(IntPtr l) {
		// CarMissionComplete holds a LuaFunction rather than a flag. Assigning from Lua therefore
		// stores a reference to a Lua function in a static field, where it stays until it is
		// assigned again.
		try {
			LuaFunction v;
			checkType(l,2,out v);
			CSharpMainScene.CarMissionComplete=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSharpMainScene.Instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_UIShow(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSharpMainScene.UIShow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_UIShow(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			CSharpMainScene.UIShow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Xpos(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Xpos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Xpos(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Xpos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Ypos(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Ypos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Ypos(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Ypos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Zpos(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Zpos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Zpos(IntPtr l) {
		try {
			CSharpMainScene self=(CSharpMainScene)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Zpos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the type table under the name Lua code uses for the class. Every addMember call
		// below fills this table, so they must run after this call and before createTypeMetatable.
		getTypeTable(l,"CSharpMainScene");
		// Methods are added by delegate. Those with the _s suffix wrap static members and take no
		// self argument.
		addMember(l,InitScene);
		addMember(l,LoadUI);
		addMember(l,PlayBGM);
		addMember(l,LoadLua);
		addMember(l,OnDestroy);
		addMember(l,DragEvent);
		addMember(l,ScopeQualified);
		addMember(l,CameraPosInit);
		addMember(l,AddLuaFuntion_s);
		addMember(l,SetObjFocus_s);
		addMember(l,IsPointerOverUIObject_s);
		addMember(l,CameranEnble_s);
		addMember(l,SetWaveQuality_s);
		// The final argument marks a property as per instance (true) or per class (false). Here
		// water, TweenMove and Pos_Target are read and written on each component separately.
		addMember(l,"water",get_water,set_water,true);
		addMember(l,"TweenMove",get_TweenMove,set_TweenMove,true);
		addMember(l,"Pos_Target",get_Pos_Target,set_Pos_Target,true);
		// The three callback properties get a null getter, so Lua can assign, add or remove
		// handlers but cannot read the delegate back.
		addMember(l,"ClickOnCallBack",null,set_ClickOnCallBack,true);
		addMember(l,"DragCallBack",null,set_DragCallBack,true);
		addMember(l,"ZoomCallBack",null,set_ZoomCallBack,true);
		// LoginPos through UIShow are registered as static, matching wrappers that touch
		// CSharpMainScene's fields directly rather than through checkSelf.
		addMember(l,"LoginPos",get_LoginPos,set_LoginPos,false);
		addMember(l,"CamerPos",get_CamerPos,set_CamerPos,false);
		addMember(l,"MissionComplete",get_MissionComplete,set_MissionComplete,false);
		addMember(l,"CarMissionComplete",get_CarMissionComplete,set_CarMissionComplete,false);
		addMember(l,"Instance",get_Instance,null,false);
		addMember(l,"UIShow",get_UIShow,set_UIShow,false);
		// Xpos, Ypos and Zpos are separate per-component Single fields. Setting one through its
		// wrapper leaves the other two untouched.
		addMember(l,"Xpos",get_Xpos,set_Xpos,true);
		addMember(l,"Ypos",get_Ypos,set_Ypos,true);
		addMember(l,"Zpos",get_Zpos,set_Zpos,true);
		// Completes the type by linking CSharpMainScene to UnityEngine.MonoBehaviour as its base,
		// so Lua can also reach members bound for the base type.
		createTypeMetatable(l,null, typeof(CSharpMainScene),typeof(UnityEngine.MonoBehaviour));
	}
}
