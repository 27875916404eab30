/*
 * Exposes the C# class ActorRendererBase to Lua scripts through SLua by registering static wrapper
 * functions that Lua calls with the stack handle l. reg runs first: it builds the Lua type table,
 * attaches each wrapper, constant getter and field getter/setter pair, then links the table to
 * FightObjectRenderer as the parent type. Each wrapper takes the receiver from stack index 1
 * through checkSelf, reads its arguments from the following indexes, calls the C# member and
 * pushes true as a success flag before any results. The returned integer tells Lua how many values
 * were pushed. Exceptions are caught in every wrapper and handed to error, whose return value
 * becomes the result count.
 */
using System;
using SLua;
/// <summary>
/// Preserve stops Unity's managed code stripping from removing this class. Its methods are reached
/// only through the delegates registered in reg, so nothing else in the build keeps them alive.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_ActorRendererBase : LuaObject {
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the type table under the name Lua scripts will use. The addMember calls that
		// follow fill the table left on the stack by this call, so it must come first.
		LuaObject.getTypeTable(l,"ActorRendererBase");
		// Instance methods are registered by delegate alone, without an explicit name string.
		// Every one of these wrappers expects the receiver at stack index 1.
		addMember(l,Awake);
		addMember(l,QualityControll);
		addMember(l,InitRigidBody);
		addMember(l,CancelRigidBody);
		addMember(l,Update);
		addMember(l,IsInSight);
		addMember(l,AddHUDString);
		addMember(l,SetTargetScale);
		addMember(l,GetHurtPosition);
		addMember(l,GetHUDTransform);
		addMember(l,GetFlyEffectBeginPosition);
		addMember(l,ChangeMat);
		addMember(l,PlayAction);
		addMember(l,IsAction);
		addMember(l,IsEnd);
		addMember(l,PlayActionByQueue);
		addMember(l,PlayActorByQueue);
		addMember(l,Pause);
		addMember(l,Resume);
		addMember(l,StopMove);
		addMember(l,BindActor);
		addMember(l,SetBloodBarShow);
		addMember(l,SetBloodBarPosition);
		addMember(l,DeadDissolve);
		addMember(l,EnableEasyShadow);
		addMember(l,DisableEasyShadow);
		addMember(l,DestorByOhter);
		addMember(l,RemoveAllEffectResource);
		addMember(l,AddEffect);
		addMember(l,AddEffectInWorld);
		addMember(l,SetHUDText);
		addMember(l,PlayActionImmediately);
		addMember(l,HideBody);
		addMember(l,ShowBody);
		addMember(l,InitComponent);
		addMember(l,Respawn);
		addMember(l,GetBloodBar);
		addMember(l,SetBloodBar);
		// These two wrappers call static members of ActorRendererBase. They read their single
		// argument from stack index 1 because no receiver object is passed.
		addMember(l,GetActionName_s);
		addMember(l,GetMoveActionNameSuffix_s);
		// Constant entries take a getter and a null setter, so Lua can read these action names but
		// cannot assign them. The trailing false marks them as static members, with no instance
		// needed.
		addMember(l,"ACTION_NAME_STAND", get_ACTION_NAME_STAND, null, false);
		addMember(l,"ACTION_NAME_MOVE", get_ACTION_NAME_MOVE, null, false);
		addMember(l,"ACTION_NAME_HURT", get_ACTION_NAME_HURT, null, false);
		addMember(l,"ACITON_NAME_SKILL_0", get_ACITON_NAME_SKILL_0, null, false);
		addMember(l,"ACITON_NAME_SKILL_2", get_ACITON_NAME_SKILL_2, null, false);
		addMember(l,"ACITON_NAME_SKILL_3", get_ACITON_NAME_SKILL_3, null, false);
		addMember(l,"ACITON_NAME_SKILL_4", get_ACITON_NAME_SKILL_4, null, false);
		addMember(l,"ACTION_NAME_SKILL_1_PRE", get_ACTION_NAME_SKILL_1_PRE, null, false);
		addMember(l,"ACTION_NAME_SKILL_1_LOOP", get_ACTION_NAME_SKILL_1_LOOP, null, false);
		addMember(l,"ACITON_NAME_SKILL_1", get_ACITON_NAME_SKILL_1, null, false);
		addMember(l,"ACTION_NAME_DEAD", get_ACTION_NAME_DEAD, null, false);
		addMember(l,"ACTION_NAME_WIN", get_ACTION_NAME_WIN, null, false);
		addMember(l,"ACTION_NAME_SHOW", get_ACTION_NAME_SHOW, null, false);
		addMember(l,"ACTION_NAME_STUN", get_ACTION_NAME_STUN, null, false);
		addMember(l,"ACTION_NAME_DEAD_2", get_ACTION_NAME_DEAD_2, null, false);
		addMember(l,"ACTION_NAME_APPEAR", get_ACTION_NAME_APPEAR, null, false);
		addMember(l,"ACTION_NAME_RELIVE", get_ACTION_NAME_RELIVE, null, false);
		addMember(l,"ACTION_NAME_SKILL_GUILD", get_ACTION_NAME_SKILL_GUILD, null, false);
		addMember(l,"ACTION_NAME_SKILL_MOVE_BEGIN", get_ACTION_NAME_SKILL_MOVE_BEGIN, null, false);
		addMember(l,"ACTION_NAME_SKILL_MOVE_MOVE", get_ACTION_NAME_SKILL_MOVE_MOVE, null, false);
		addMember(l,"ACTION_NAME_SKILL_MOVE_ARRIVE", get_ACTION_NAME_SKILL_MOVE_ARRIVE, null, false);
		addMember(l,"ACTION_NAME_SKILL_MOVE_BACK", get_ACTION_NAME_SKILL_MOVE_BACK, null, false);
		// Field entries take both a getter and a setter, and the trailing true marks them as
		// instance members. Lua therefore reads and writes these fields on a specific renderer
		// object.
		addMember(l,"m_head", get_m_head, set_m_head, true);
		addMember(l,"m_hurt", get_m_hurt, set_m_hurt, true);
		addMember(l,"m_foot", get_m_foot, set_m_foot, true);
		addMember(l,"m_primaryWeapon", get_m_primaryWeapon, set_m_primaryWeapon, true);
		addMember(l,"m_secondWeapon", get_m_secondWeapon, set_m_secondWeapon, true);
		addMember(l,"m_rightHand", get_m_rightHand, set_m_rightHand, true);
		addMember(l,"m_leftHand", get_m_leftHand, set_m_leftHand, true);
		addMember(l,"m_prefabChest", get_m_prefabChest, set_m_prefabChest, true);
		addMember(l,"m_prefabHead", get_m_prefabHead, set_m_prefabHead, true);
		addMember(l,"m_prefabHurt", get_m_prefabHurt, set_m_prefabHurt, true);
		addMember(l,"m_hud", get_m_hud, set_m_hud, true);
		addMember(l,"m_easyShadow", get_m_easyShadow, set_m_easyShadow, true);
		addMember(l,"m_effectBegin", get_m_effectBegin, set_m_effectBegin, true);
		addMember(l,"m_effectBegin2", get_m_effectBegin2, set_m_effectBegin2, true);
		addMember(l,"m_gameScale", get_m_gameScale, set_m_gameScale, true);
		addMember(l,"m_log", get_m_log, set_m_log, true);
		addMember(l,"m_rigidbody", get_m_rigidbody, set_m_rigidbody, true);
		addMember(l,"m_bloodBar", get_m_bloodBar, set_m_bloodBar, true);
		addMember(l,"m_shaderChange", get_m_shaderChange, set_m_shaderChange, true);
		addMember(l,"m_animator", get_m_animator, set_m_animator, true);
		// Finishes the table by building the metatable for ActorRendererBase, with
		// FightObjectRenderer passed as the parent type. The null goes where a constructor
		// function would be passed.
		createTypeMetatable(l,null, typeof(ActorRendererBase),typeof(FightObjectRenderer));
	}
	/// <summary>
	/// MonoPInvokeCallback lets AOT builds such as IL2CPP hand this static method to native Lua
	/// code as a function pointer of the LuaCSFunction delegate type. Without it, calls from Lua
	/// could fail on those platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Awake(IntPtr l) {
		// The whole body sits inside try so that any managed exception becomes a Lua-side error
		// result instead of crossing the native boundary.
		try {
			// checkSelf reads the object at stack index 1 and casts it to ActorRendererBase. A
			// receiver of another type makes the cast throw, and the catch below handles it.
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			self.Awake();
			// Methods that return void push only the success flag, so Lua receives one value,
			// true.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// error receives the caught exception, and its return value is passed back as the
			// count of values left on the Lua stack.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int QualityControll(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Like Awake, this forwards with no arguments and reports only the success flag.
			self.QualityControll();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int InitRigidBody(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// InitRigidBody and CancelRigidBody are separate entries. Lua must call whichever one
			// it needs; this wrapper runs nothing beyond the call itself.
			self.InitRigidBody();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CancelRigidBody(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			self.CancelRigidBody();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Update(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Update is exposed as an ordinary callable function. Calling it from Lua runs the C#
			// method once more in addition to any per-frame calls Unity itself makes.
			self.Update();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsInSight(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// The result is captured before anything is pushed, so a throw inside IsInSight leaves
			// the stack without a half-written success flag.
			var ret=self.IsInSight();
			pushValue(l,true);
			// The flag comes first and the value second, so Lua reads this as two results: ok,
			// inSight = r:IsInSight().
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddHUDString(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			string a1;
			// String argument comes from index 2, right after the receiver. The HUD type at index
			// 3 is read with checkEnum because FightHUDText.Type is an enum.
			checkType(l,2,out a1);
			FightHUDText.Type a2;
			checkEnum(l,3,out a2);
			self.AddHUDString(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetTargetScale(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			float a1;
			// The two floats are read from indexes 2 and 3 and passed to SetTargetScale in that
			// order. A Lua call r:SetTargetScale(x, y) puts x at index 2 and y at index 3.
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			self.SetTargetScale(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetHurtPosition(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Returns a value, so the wrapper pushes the flag and then the result and reports 2
			// values.
			var ret=self.GetHurtPosition();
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
	static public int GetHUDTransform(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Same two-value shape as GetHurtPosition: Lua gets true and then the object returned
			// by GetHUDTransform.
			var ret=self.GetHUDTransform();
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
	static public int GetFlyEffectBeginPosition(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// The start position returned here is pushed as the second result after the success
			// flag.
			var ret=self.GetFlyEffectBeginPosition();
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
	static public int ChangeMat(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// No arguments and no result beyond the flag.
			self.ChangeMat();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PlayAction(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			ActionState a1;
			// ActionState is an enum, so it is read with checkEnum rather than checkType. The Lua
			// caller passes the enum value at index 2.
			checkEnum(l,2,out a1);
			self.PlayAction(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsAction(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			string a1;
			// Unlike PlayAction, this takes the action as a string, not as an ActionState. The
			// boolean answer is pushed after the flag.
			checkType(l,2,out a1);
			var ret=self.IsAction(a1);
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
	static public int IsEnd(IntPtr l) {
		try {
			// lua_gettop gives the number of values on the stack, receiver included, and matchType
			// uses it to pick the IsEnd overload.
			int argc = LuaDLL.lua_gettop(l);
			// The ActionState test runs first. The first branch whose matchType test passes
			// decides the overload, so the order of these tests controls what runs when an
			// argument could satisfy both.
			if(matchType(l,argc,2,typeof(ActionState))){
				ActorRendererBase self=(ActorRendererBase)checkSelf(l);
				ActionState a1;
				checkEnum(l,2,out a1);
				// Both overloads return a value and report 2 results, so a Lua caller handles ok,
				// ended the same way whichever overload ran.
				var ret=self.IsEnd(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				ActorRendererBase self=(ActorRendererBase)checkSelf(l);
				string a1;
				checkType(l,2,out a1);
				var ret=self.IsEnd(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// When neither overload matches, no C# method runs. Lua gets two values, false and
			// this message, instead of an error thrown from the catch.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function IsEnd to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PlayActionByQueue(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// Forwards the string to PlayActionByQueue. The wrapper below forwards to
			// PlayActorByQueue; both are registered, and each calls only its own C# method.
			self.PlayActionByQueue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PlayActorByQueue(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// Same argument shape as PlayActionByQueue: a string at index 2 and only the flag
			// returned.
			self.PlayActorByQueue(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Pause(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Pause and Resume are separate entries with no arguments. Any state between them is
			// kept inside ActorRendererBase, not in this wrapper.
			self.Pause();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Resume(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			self.Resume();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int StopMove(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// No arguments are read, so extra Lua arguments after the receiver are ignored.
			self.StopMove();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int BindActor(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			ActorBase a1;
			// The ActorBase object to bind comes from index 2, and checkType converts the Lua
			// value to that class before BindActor is called.
			checkType(l,2,out a1);
			self.BindActor(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetBloodBarShow(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			bool a1;
			// A Lua boolean at index 2 becomes the bool passed to SetBloodBarShow.
			checkType(l,2,out a1);
			self.SetBloodBarShow(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetBloodBarPosition(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Vector3 a1;
			// The position is read as a UnityEngine.Vector3 from index 2 before the method is
			// called.
			checkType(l,2,out a1);
			self.SetBloodBarPosition(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DeadDissolve(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// No arguments; only the success flag comes back.
			self.DeadDissolve();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int EnableEasyShadow(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// EnableEasyShadow and DisableEasyShadow are two separate calls with no arguments. Lua
			// picks the state by calling the matching function.
			self.EnableEasyShadow();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DisableEasyShadow(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			self.DisableEasyShadow();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DestorByOhter(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Takes no arguments and returns only the flag.
			self.DestorByOhter();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RemoveAllEffectResource(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			bool a1;
			// The bool at index 2 is passed straight through to RemoveAllEffectResource.
			checkType(l,2,out a1);
			self.RemoveAllEffectResource(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddEffect(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// Effect overloads are chosen by two argument types starting at index 2. The
			// ActorEffectPos-plus-Effect test runs before the int-plus-Effect test, and the first
			// matching branch wins.
			if(matchType(l,argc,2,typeof(ActorEffectPos),typeof(Effect))){
				ActorRendererBase self=(ActorRendererBase)checkSelf(l);
				ActorEffectPos a1;
				checkEnum(l,2,out a1);
				Effect a2;
				checkType(l,3,out a2);
				// This overload returns a value, so Lua receives two results: true and the
				// returned object.
				var ret=self.AddEffect(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(Effect))){
				ActorRendererBase self=(ActorRendererBase)checkSelf(l);
				int a1;
				checkType(l,2,out a1);
				Effect a2;
				checkType(l,3,out a2);
				// The int overload returns nothing, so this branch reports one result. A Lua
				// caller that reads a second value gets nil on this path but a value on the first
				// one.
				self.AddEffect(a1,a2);
				pushValue(l,true);
				return 1;
			}
			// Neither overload matched: Lua gets false and the message, and no effect is added.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function AddEffect to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddEffectInWorld(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			ActorEffectPos a1;
			// No overload test here. The position is read as an ActorEffectPos enum at index 2 and
			// the Effect object at index 3.
			checkEnum(l,2,out a1);
			Effect a2;
			checkType(l,3,out a2);
			self.AddEffectInWorld(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetHUDText(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			FightHUDText a1;
			// Takes a FightHUDText object, not a string. Lua must pass an existing instance at
			// index 2.
			checkType(l,2,out a1);
			self.SetHUDText(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PlayActionImmediately(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// The action name is passed as a string, as with PlayActionByQueue, but it goes to
			// PlayActionImmediately.
			self.PlayActionImmediately(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int HideBody(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// HideBody and ShowBody take no arguments; each call only forwards to its C# method.
			self.HideBody();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ShowBody(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			self.ShowBody();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int InitComponent(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Exposed so Lua can call InitComponent directly; no arguments are read.
			self.InitComponent();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Respawn(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// No arguments; the success flag is the only result.
			self.Respawn();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetBloodBar(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// The object returned by GetBloodBar is pushed as the second result.
			var ret=self.GetBloodBar();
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
	static public int SetBloodBar(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			ActorBloodBar a1;
			// The m_bloodBar field is also exposed through its own getter and setter further down.
			// Only this path goes through the SetBloodBar method instead of assigning the field
			// directly.
			checkType(l,2,out a1);
			self.SetBloodBar(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetActionName_s(IntPtr l) {
		try {
			ActionState a1;
			// Static call: no checkSelf, so the ActionState comes from index 1. For example, a Lua
			// call with a single ActionState value returns true plus the name string.
			checkEnum(l,1,out a1);
			var ret=ActorRendererBase.GetActionName(a1);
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
	static public int GetMoveActionNameSuffix_s(IntPtr l) {
		try {
			SkillEnum.MoveOrder a1;
			// Also static: the SkillEnum.MoveOrder enum comes from index 1, and the suffix
			// returned by GetMoveActionNameSuffix is pushed after the flag.
			checkEnum(l,1,out a1);
			var ret=ActorRendererBase.GetMoveActionNameSuffix(a1);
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
	static public int get_ACTION_NAME_STAND(IntPtr l) {
		try {
			// Constant getters never call checkSelf. They read the static member on
			// ActorRendererBase and push it after the flag, so no instance is needed.
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_STAND);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_MOVE(IntPtr l) {
		try {
			pushValue(l,true);
			// Same shape as every constant getter: true, then the value of ACTION_NAME_MOVE.
			pushValue(l,ActorRendererBase.ACTION_NAME_MOVE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_HURT(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_HURT);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACITON_NAME_SKILL_0(IntPtr l) {
		try {
			pushValue(l,true);
			// Reads the member named ACITON_NAME_SKILL_0 exactly as spelled. The Lua key
			// registered in reg uses the same spelling, and the two must stay identical.
			pushValue(l,ActorRendererBase.ACITON_NAME_SKILL_0);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACITON_NAME_SKILL_2(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACITON_NAME_SKILL_2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACITON_NAME_SKILL_3(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACITON_NAME_SKILL_3);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACITON_NAME_SKILL_4(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACITON_NAME_SKILL_4);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_1_PRE(IntPtr l) {
		try {
			pushValue(l,true);
			// Three skill-1 names are exposed: ACTION_NAME_SKILL_1_PRE, ACTION_NAME_SKILL_1_LOOP
			// and ACITON_NAME_SKILL_1, each with its own getter.
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_1_PRE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_1_LOOP(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_1_LOOP);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACITON_NAME_SKILL_1(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACITON_NAME_SKILL_1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_DEAD(IntPtr l) {
		try {
			pushValue(l,true);
			// Read-only from Lua, because reg gives this constant a null setter.
			pushValue(l,ActorRendererBase.ACTION_NAME_DEAD);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_WIN(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_WIN);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SHOW(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_SHOW);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_STUN(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_STUN);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_DEAD_2(IntPtr l) {
		try {
			pushValue(l,true);
			// ACTION_NAME_DEAD_2 has its own getter, separate from ACTION_NAME_DEAD.
			pushValue(l,ActorRendererBase.ACTION_NAME_DEAD_2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_APPEAR(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_APPEAR);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_RELIVE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_RELIVE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_GUILD(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_GUILD);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_MOVE_BEGIN(IntPtr l) {
		try {
			pushValue(l,true);
			// The four skill-move names (BEGIN, MOVE, ARRIVE, BACK) each have their own getter and
			// are registered in that order in reg.
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_MOVE_BEGIN);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_MOVE_MOVE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_MOVE_MOVE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_MOVE_ARRIVE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_MOVE_ARRIVE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ACTION_NAME_SKILL_MOVE_BACK(IntPtr l) {
		try {
			pushValue(l,true);
			// This is the last constant getter; the instance-field accessor pairs follow.
			pushValue(l,ActorRendererBase.ACTION_NAME_SKILL_MOVE_BACK);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_head(IntPtr l) {
		try {
			// Field getters need the receiver, unlike the constant getters, because these are
			// instance fields.
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_head);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_head(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			// Field setters read the new value from index 2, right after the receiver. checkType
			// converts it to Transform, and the field is written only after that conversion
			// returns.
			checkType(l,2,out v);
			self.m_head=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_hurt(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			// The value pushed is whatever m_hurt currently holds, including a null Transform if
			// it was never set.
			pushValue(l,self.m_hurt);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_hurt(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Replaces the reference outright; the Transform previously held is not touched.
			self.m_hurt=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_foot(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_foot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_foot(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Same Transform setter shape as m_head and m_hurt.
			self.m_foot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_primaryWeapon(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			// Returns the Transform stored in m_primaryWeapon after the flag.
			pushValue(l,self.m_primaryWeapon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_primaryWeapon(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Assigns the Transform read from index 2 to m_primaryWeapon.
			self.m_primaryWeapon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_secondWeapon(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_secondWeapon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_secondWeapon(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Assigns the Transform from index 2 to m_secondWeapon, with no other effect.
			self.m_secondWeapon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_rightHand(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_rightHand);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_rightHand(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// The right- and left-hand setters work the same way, each writing only its own field.
			self.m_rightHand=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_leftHand(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_leftHand);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_leftHand(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Writes m_leftHand from index 2.
			self.m_leftHand=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_prefabChest(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_prefabChest);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_prefabChest(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// The m_prefab* fields are Transforms too, and their setters have the same shape.
			self.m_prefabChest=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_prefabHead(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_prefabHead);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_prefabHead(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Writes m_prefabHead from index 2.
			self.m_prefabHead=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_prefabHurt(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_prefabHurt);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_prefabHurt(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Writes m_prefabHurt from index 2.
			self.m_prefabHurt=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_hud(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			// Pushes the m_hud Transform.
			pushValue(l,self.m_hud);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_hud(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Only the field reference changes; the HUD object itself is not moved or reparented
			// by this setter.
			self.m_hud=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_easyShadow(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_easyShadow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_easyShadow(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Sets the m_easyShadow field directly. Unlike EnableEasyShadow and DisableEasyShadow,
			// this path does not call either method.
			self.m_easyShadow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_effectBegin(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_effectBegin);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_effectBegin(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// m_effectBegin and m_effectBegin2 are separate Transform fields with separate
			// accessor pairs.
			self.m_effectBegin=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_effectBegin2(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_effectBegin2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_effectBegin2(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			// Writes m_effectBegin2 from index 2.
			self.m_effectBegin2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_gameScale(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_gameScale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_gameScale(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Unlike the Transform fields above, m_gameScale holds a GameObject, so the value at
			// index 2 is converted to GameObject.
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.m_gameScale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_log(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_log);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_log(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			bool v;
			// m_log is a bool, so a Lua boolean at index 2 is converted and stored.
			checkType(l,2,out v);
			self.m_log=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_rigidbody(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			// Pushes the Rigidbody stored in m_rigidbody. InitRigidBody and CancelRigidBody above
			// are the method route; this getter only reads the field.
			pushValue(l,self.m_rigidbody);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_rigidbody(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			UnityEngine.Rigidbody v;
			checkType(l,2,out v);
			// Sets the Rigidbody reference directly, without going through InitRigidBody or
			// CancelRigidBody.
			self.m_rigidbody=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_bloodBar(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			// Pushes the same field that GetBloodBar is exposed to read through a method.
			pushValue(l,self.m_bloodBar);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_bloodBar(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			ActorBloodBar v;
			checkType(l,2,out v);
			// Direct field write; the SetBloodBar method is not called on this path.
			self.m_bloodBar=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_shaderChange(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_shaderChange);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_shaderChange(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// The value at index 2 must convert to a RoleShaderChange.
			RoleShaderChange v;
			checkType(l,2,out v);
			self.m_shaderChange=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_m_animator(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			pushValue(l,true);
			// Pushes the Animator held in m_animator.
			pushValue(l,self.m_animator);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_m_animator(IntPtr l) {
		try {
			ActorRendererBase self=(ActorRendererBase)checkSelf(l);
			// Last accessor: an Animator read from index 2 replaces m_animator. The success flag
			// is the only result.
			UnityEngine.Animator v;
			checkType(l,2,out v);
			self.m_animator=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
}
