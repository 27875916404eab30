/*
 * Exposes UnityEngine.GameObject to Lua through SLua. Each static method is a native callback: it
 * reads its arguments off the Lua stack, calls a GameObject member or a static helper from
 * GlobalExtends, MessengerExtensions or OrbCreationExtensions, and pushes the results back. On
 * success every binding pushes true first, then its result values, and returns how many values it
 * pushed. When no overload fits the argument count or types, a method pushes false and a message
 * instead, and any exception is passed to error. reg builds the type table per Lua state: methods
 * first, then named properties, then the metatable with the constructor, reusing the delegates
 * cached in the static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.Scripting;

/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class, whose binding methods
/// are reached through the delegates handed to Lua in reg rather than by direct calls.
/// </summary>
[Preserve]
public class Lua_UnityEngine_GameObject : LuaObject {
	/// <summary>
	/// One cached delegate per binding. reg fills each field through ?? on its first run, so later
	/// registrations hand the same delegate instance to Lua. The static field also keeps that
	/// instance reachable after it has been given to native code.
	/// </summary>
	static LuaCSFunction fnGetComponent;
	static LuaCSFunction fnGetComponentInChildren;
	static LuaCSFunction fnGetComponentInParent;
	static LuaCSFunction fnGetComponents;
	static LuaCSFunction fnGetComponentsInChildren;
	static LuaCSFunction fnGetComponentsInParent;
	static LuaCSFunction fnSetActive;
	static LuaCSFunction fnCompareTag;
	static LuaCSFunction fnSendMessageUpwards;
	static LuaCSFunction fnSendMessage;
	static LuaCSFunction fnBroadcastMessage;
	static LuaCSFunction fnAddComponent;
	static LuaCSFunction fnFindAllComponentsInChildrenInOrder;
	static LuaCSFunction fnInvokeMethod;
	static LuaCSFunction fnInvokeMethodInChildren;
	static LuaCSFunction fnSendMessageUpwardsToAll;
	static LuaCSFunction fnGetWorldBounds;
	static LuaCSFunction fnGetWorldBoundsCorners;
	static LuaCSFunction fnGetWorldBoundsCenterAndCorners;
	static LuaCSFunction fnGetModelComplexity;
	static LuaCSFunction fnGetModelInfoString;
	static LuaCSFunction fnTopParent;
	static LuaCSFunction fnFindParentWithName;
	static LuaCSFunction fnFindMutualParent;
	static LuaCSFunction fnFindFirstChildWithName;
	static LuaCSFunction fnIsChildWithNameUnique;
	static LuaCSFunction fnCountChildrenWithName;
	static LuaCSFunction fnDestroyChildren;
	static LuaCSFunction fnGetFirstComponentInParents;
	static LuaCSFunction fnGetFirstComponentInChildren;
	static LuaCSFunction fnGetMeshes;
	static LuaCSFunction fnGetTotalVertexCount;
	static LuaCSFunction fnGet1stSharedMesh;
	static LuaCSFunction fnSetMeshes;
	static LuaCSFunction fnGetMaterials;
	static LuaCSFunction fnCombineMeshes;
	static LuaCSFunction fnSetUpLODLevels;
	static LuaCSFunction fnSetUpLODLevelsWithLODSwitcher;
	static LuaCSFunction fnSetUpLODLevelsWithLODSwitcherInBackground;
	static LuaCSFunction fnSetUpLODLevelsAndChildrenWithLODSwitcher;
	static LuaCSFunction fnSetUpLODLevelsAndChildrenWithLODGroup;
	static LuaCSFunction fnGetSimplifiedMesh;
	static LuaCSFunction fnGetSimplifiedMeshInBackground;
	static LuaCSFunction fnCreatePrimitive;
	static LuaCSFunction fnFindGameObjectWithTag;
	static LuaCSFunction fnFindWithTag;
	static LuaCSFunction fnFindGameObjectsWithTag;
	static LuaCSFunction fnFind;
	static LuaCSFunction fnGetTransform;
	static LuaCSFunction fnGetLayer;
	static LuaCSFunction fnSetLayer;
	static LuaCSFunction fnGetActiveSelf;
	static LuaCSFunction fnGetActiveInHierarchy;
	static LuaCSFunction fnGetIsStatic;
	static LuaCSFunction fnSetIsStatic;
	static LuaCSFunction fnGetTag;
	static LuaCSFunction fnSetTag;
	static LuaCSFunction fnGetScene;
	static LuaCSFunction fnGetGameObject;
	/// <summary>
	/// Constructor delegate; unlike the others it goes to createTypeMetatable instead of addMember.
	/// </summary>
	static LuaCSFunction fnConstructor;

	/// <summary>
	/// MonoPInvokeCallback lets an ahead-of-time build emit a native entry point for this static
	/// method so Lua can call it. The same pair of attributes sits on every binding below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int constructor(IntPtr l) {
		try {
			// Slot 1 is never read here and a name, if any, sits in slot 2. So a count of 1 means
			// no arguments and 2 means a name only: for a call with just "Enemy", the count is 2
			// and the name comes from slot 2.
			int count = LuaDLL.lua_gettop(l);
			GameObject created;
			if (count == 2) {
				string name;
				checkType(l, 2, out name);
				created = new GameObject(name);
				// The leading true marks success for the Lua side, and the returned 2 counts it
				// together with the new object.
				pushValue(l, true);
				pushValue(l, created);
				return 2;
			}
			if (count == 1) {
				created = new GameObject();
				pushValue(l, true);
				pushValue(l, created);
				return 2;
			}
			// A count of 3 or more means a name followed by component types. checkParams collects the
			// arguments from slot 3 onward into the array. Any other count falls through to an
			// error rather than returning false, unlike the method bindings.
			if (count >= 3) {
				string name;
				checkType(l, 2, out name);
				Type[] components;
				checkParams<Type>(l, 3, out components);
				created = new GameObject(name, components);
				pushValue(l, true);
				pushValue(l, created);
				return 2;
			}
			// Only a count of 0 reaches this line, since counts 1, 2 and 3 or more are all taken
			// above.
			return error(l, "New object failed.");
		} catch (Exception e) {
			// Exceptions from the argument checks or from the GameObject constructor end up here;
			// this path pushes no false flag of its own.
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetComponent(IntPtr l) {
		try {
			// For instance methods slot 1 holds self, so a count of 2 means one real argument
			// after it.
			int count = LuaDLL.lua_gettop(l);
			// The overload is chosen by the type of slot 2, and a string name is tested before a
			// Type. A Type in slot 2 fails this test and reaches the second branch.
			if (matchType(l, count, 2, typeof(string))) {
				// checkSelf returns slot 1 as an object; the cast throws InvalidCastException if
				// that object is not a GameObject, and the catch turns it into a Lua error.
				GameObject self = (GameObject)checkSelf(l);
				string typeName;
				checkType(l, 2, out typeName);
				Component ret = self.GetComponent(typeName);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			if (matchType(l, count, 2, typeof(Type))) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				Component ret = self.GetComponent(type);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			// Neither test matched, so the mismatch comes back as false plus a message through a
			// normal return rather than a Lua error. Callers must check the first result.
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function GetComponent to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetComponentInChildren(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// The split is by count alone: 2 passes only the Type, while 3 also reads
			// includeInactive from slot 3. A count of 4 or more matches neither branch and gets
			// the false result below.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				Component ret = self.GetComponentInChildren(type);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				Component ret = self.GetComponentInChildren(type, includeInactive);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function GetComponentInChildren to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetComponentInParent(IntPtr l) {
		try {
			// There is no count check, so slot 2 is read as a Type however many arguments were
			// given; anything past slot 2 is never read.
			GameObject self = (GameObject)checkSelf(l);
			Type type;
			checkType(l, 2, out type);
			Component ret = self.GetComponentInParent(type);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetComponents(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Count 2 asks GetComponents for a fresh array, which is pushed whole as the second
			// result.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				Component[] ret = self.GetComponents(type);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			// Count 3 takes a List<Component> from slot 3, which GetComponents fills in place.
			// Nothing new is produced, so only true is pushed and 1 is returned; Lua reads the
			// matches from the list it passed.
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				List<Component> results;
				checkType<List<Component>>(l, 3, out results);
				self.GetComponents(type, results);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function GetComponents to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetComponentsInChildren(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Same count-based split as GetComponentInChildren, but the match is an array pushed
			// as one value.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				Component[] ret = self.GetComponentsInChildren(type);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				Component[] ret = self.GetComponentsInChildren(type, includeInactive);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function GetComponentsInChildren to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetComponentsInParent(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Count 2 searches with the default, and count 3 adds includeInactive from slot 3, as
			// in the children form.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				Component[] ret = self.GetComponentsInParent(type);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				Type type;
				checkType(l, 2, out type);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				Component[] ret = self.GetComponentsInParent(type, includeInactive);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function GetComponentsInParent to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetActive(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			bool value;
			checkType(l, 2, out value);
			// Setters and void calls push only the success flag and return 1, so Lua gets a single
			// true back.
			self.SetActive(value);
			pushValue(l, true);
			return 1;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int CompareTag(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string tag;
			checkType(l, 2, out tag);
			// The comparison is done by CompareTag itself; the binding only forwards the string
			// from slot 2 and returns the bool.
			bool ret = self.CompareTag(tag);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SendMessageUpwards(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Four overloads are resolved in order. Count 2 is a method name only, count 3 is
			// tried first as options and then as a value, and count 4 is name, value and options.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				self.SendMessageUpwards(methodName);
				pushValue(l, true);
				return 1;
			}
			// Order matters here: the SendMessageOptions test runs before the general object test,
			// so an options value in slot 3 selects this overload. A third argument that fails it
			// is then tried as a value.
			if (matchType(l, count, 2, typeof(string), typeof(SendMessageOptions))) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				SendMessageOptions options;
				// checkEnum converts slot 3 into a SendMessageOptions value before the call.
				checkEnum<SendMessageOptions>(l, 3, out options);
				self.SendMessageUpwards(methodName, options);
				pushValue(l, true);
				return 1;
			}
			if (matchType(l, count, 2, typeof(string), typeof(object))) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				object value;
				// checkType<object> takes slot 3 as a plain object, and SendMessageUpwards
				// forwards it as the message argument.
				checkType<object>(l, 3, out value);
				self.SendMessageUpwards(methodName, value);
				pushValue(l, true);
				return 1;
			}
			// Count 4 has no matchType test: slot 3 is read as the value and slot 4 as the
			// options, and any failure in those conversions lands in the catch.
			if (count == 4) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				object value;
				checkType<object>(l, 3, out value);
				SendMessageOptions options;
				checkEnum<SendMessageOptions>(l, 4, out options);
				self.SendMessageUpwards(methodName, value, options);
				pushValue(l, true);
				return 1;
			}
			// Counts of 1 or 5 and more, or a three-argument call that passes neither type test,
			// end up with this false result.
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function SendMessageUpwards to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SendMessage(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Dispatch mirrors SendMessageUpwards exactly; only the GameObject method called
			// differs.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				self.SendMessage(methodName);
				pushValue(l, true);
				return 1;
			}
			// As above, the options overload is tested before the object one so an enum argument
			// is not taken as a plain value.
			if (matchType(l, count, 2, typeof(string), typeof(SendMessageOptions))) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				SendMessageOptions options;
				checkEnum<SendMessageOptions>(l, 3, out options);
				self.SendMessage(methodName, options);
				pushValue(l, true);
				return 1;
			}
			if (matchType(l, count, 2, typeof(string), typeof(object))) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				object value;
				checkType<object>(l, 3, out value);
				self.SendMessage(methodName, value);
				pushValue(l, true);
				return 1;
			}
			// Four arguments always take the value-plus-options overload without a type test on
			// slot 3.
			if (count == 4) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				object value;
				checkType<object>(l, 3, out value);
				SendMessageOptions options;
				checkEnum<SendMessageOptions>(l, 4, out options);
				self.SendMessage(methodName, value, options);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function SendMessage to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int BroadcastMessage(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Same four-way dispatch as SendMessage, with BroadcastMessage as the target.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				self.BroadcastMessage(methodName);
				pushValue(l, true);
				return 1;
			}
			if (matchType(l, count, 2, typeof(string), typeof(SendMessageOptions))) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				SendMessageOptions options;
				checkEnum<SendMessageOptions>(l, 3, out options);
				self.BroadcastMessage(methodName, options);
				pushValue(l, true);
				return 1;
			}
			// The general object test follows the options test, so a non-options third argument
			// becomes the broadcast parameter.
			if (matchType(l, count, 2, typeof(string), typeof(object))) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				object parameter;
				checkType<object>(l, 3, out parameter);
				self.BroadcastMessage(methodName, parameter);
				pushValue(l, true);
				return 1;
			}
			if (count == 4) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				object parameter;
				checkType<object>(l, 3, out parameter);
				SendMessageOptions options;
				checkEnum<SendMessageOptions>(l, 4, out options);
				self.BroadcastMessage(methodName, parameter, options);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function BroadcastMessage to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int AddComponent(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// With self alone, the generic AddComponent is called with Component as its type
			// argument. Count 2 instead reads the Type to add from slot 2.
			if (count == 1) {
				GameObject self = (GameObject)checkSelf(l);
				Component ret = self.AddComponent<Component>();
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				Type componentType;
				checkType(l, 2, out componentType);
				Component ret = self.AddComponent(componentType);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function AddComponent to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindAllComponentsInChildrenInOrder(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// The GlobalExtends helper is called statically with Component as the type argument.
			// The list is cast to object so the general pushValue overload handles it.
			List<Component> ret = GlobalExtends.FindAllComponentsInChildrenInOrder<Component>(self);
			pushValue(l, true);
			pushValue(l, (object)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int InvokeMethod(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Count 3 is a method name plus includeInactive. Count 4 or more also gathers every
			// argument from slot 4 onward into parameters through checkParams. For self, "Hit",
			// true, 10, "x" the count is 5 and parameters holds 10 and "x".
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				// The helper is called as a plain static method with self as its first argument.
				MessengerExtensions.MessengerThatIncludesInactiveElements.InvokeMethod(self, methodName, includeInactive);
				pushValue(l, true);
				return 1;
			}
			if (count >= 4) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				object[] parameters;
				checkParams<object>(l, 4, out parameters);
				MessengerExtensions.MessengerThatIncludesInactiveElements.InvokeMethod(self, methodName, includeInactive, parameters);
				pushValue(l, true);
				return 1;
			}
			// Counts 1 and 2 land here, because includeInactive is required by both overloads.
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function InvokeMethod to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int InvokeMethodInChildren(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Same count split as InvokeMethod; the helper of the same name sends to children
			// instead.
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				MessengerExtensions.MessengerThatIncludesInactiveElements.InvokeMethodInChildren(self, methodName, includeInactive);
				pushValue(l, true);
				return 1;
			}
			if (count >= 4) {
				GameObject self = (GameObject)checkSelf(l);
				string methodName;
				checkType(l, 2, out methodName);
				bool includeInactive;
				checkType(l, 3, out includeInactive);
				object[] parameters;
				checkParams<object>(l, 4, out parameters);
				MessengerExtensions.MessengerThatIncludesInactiveElements.InvokeMethodInChildren(self, methodName, includeInactive, parameters);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function InvokeMethodInChildren to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SendMessageUpwardsToAll(IntPtr l) {
		try {
			// Unlike InvokeMethod there is no count dispatch: slots 2 and 3 are always read, and
			// checkParams gathers whatever follows from slot 4 into parameters.
			GameObject self = (GameObject)checkSelf(l);
			string methodName;
			checkType(l, 2, out methodName);
			bool includeInactive;
			checkType(l, 3, out includeInactive);
			object[] parameters;
			checkParams<object>(l, 4, out parameters);
			MessengerExtensions.MessengerThatIncludesInactiveElements.SendMessageUpwardsToAll(self, methodName, includeInactive, parameters);
			pushValue(l, true);
			return 1;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetWorldBounds(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// Bounds is a struct; the object cast picks the general pushValue overload and boxes
			// the value.
			Bounds ret = OrbCreationExtensions.GameObjectExtensions.GetWorldBounds(self);
			pushValue(l, true);
			pushValue(l, (object)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetWorldBoundsCorners(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// The Vector3 array is cast to Array so the array overload of pushValue handles it.
			Vector3[] ret = OrbCreationExtensions.GameObjectExtensions.GetWorldBoundsCorners(self);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetWorldBoundsCenterAndCorners(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// The corner array returned by the helper is pushed as one Array value, like
			// GetWorldBoundsCorners.
			Vector3[] ret = OrbCreationExtensions.GameObjectExtensions.GetWorldBoundsCenterAndCorners(self);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetModelComplexity(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// The helper's float result is pushed as a Lua number.
			float ret = OrbCreationExtensions.GameObjectExtensions.GetModelComplexity(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetModelInfoString(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string ret = OrbCreationExtensions.GameObjectExtensions.GetModelInfoString(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int TopParent(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// The GameObject the helper returns is pushed as it is, null included.
			GameObject ret = OrbCreationExtensions.GameObjectExtensions.TopParent(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindParentWithName(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string parentName;
			checkType(l, 2, out parentName);
			// parentName from slot 2 is forwarded to the helper unchanged.
			GameObject ret = OrbCreationExtensions.GameObjectExtensions.FindParentWithName(self, parentName);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindMutualParent(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			GameObject other;
			// checkType<GameObject> reads the second object from slot 2; the helper receives self
			// first and other second.
			checkType<GameObject>(l, 2, out other);
			GameObject ret = OrbCreationExtensions.GameObjectExtensions.FindMutualParent(self, other);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindFirstChildWithName(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string childName;
			checkType(l, 2, out childName);
			GameObject ret = OrbCreationExtensions.GameObjectExtensions.FindFirstChildWithName(self, childName);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int IsChildWithNameUnique(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string childName;
			checkType(l, 2, out childName);
			// The helper's bool answer is pushed as the second result.
			bool ret = OrbCreationExtensions.GameObjectExtensions.IsChildWithNameUnique(self, childName);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int CountChildrenWithName(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string childName;
			checkType(l, 2, out childName);
			int total;
			// Lua has no ref parameters, so the starting value of total is read from slot 3,
			// passed by ref, and whatever the helper leaves in it is pushed back. The caller must
			// supply that starting number.
			checkType(l, 3, out total);
			OrbCreationExtensions.GameObjectExtensions.CountChildrenWithName(self, childName, ref total);
			pushValue(l, true);
			pushValue(l, total);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int DestroyChildren(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			bool value;
			checkType(l, 2, out value);
			// The bool from slot 2 is passed straight to the helper, which gives it its meaning.
			OrbCreationExtensions.GameObjectExtensions.DestroyChildren(self, value);
			pushValue(l, true);
			return 1;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetFirstComponentInParents(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// These generic helpers are called with Component, so the type is fixed at the base
			// class; Lua has no way to ask for a more specific one.
			Component ret = OrbCreationExtensions.GameObjectExtensions.GetFirstComponentInParents<Component>(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetFirstComponentInChildren(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			Component ret = OrbCreationExtensions.GameObjectExtensions.GetFirstComponentInChildren<Component>(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetMeshes(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Count 1 calls the helper's one-argument form; count 2 adds a bool from slot 2.
			if (count == 1) {
				GameObject self = (GameObject)checkSelf(l);
				Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.GetMeshes(self);
				pushValue(l, true);
				pushValue(l, (Array)ret);
				return 2;
			}
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				bool value;
				checkType(l, 2, out value);
				Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.GetMeshes(self, value);
				pushValue(l, true);
				pushValue(l, (Array)ret);
				return 2;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function GetMeshes to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetTotalVertexCount(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// The integer result from the helper is pushed as a Lua number.
			int ret = OrbCreationExtensions.GameObjectExtensions.GetTotalVertexCount(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int Get1stSharedMesh(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			// A null result from the helper is still pushed after true.
			Mesh ret = OrbCreationExtensions.GameObjectExtensions.Get1stSharedMesh(self);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetMeshes(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Three shapes are told apart by count alone: meshes; meshes plus an int lodLevel in
			// slot 3; or meshes, a bool in slot 3 and lodLevel moved to slot 4. Slot 3 is
			// therefore an int at count 3 but a bool at count 4.
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				Mesh[] meshes;
				// checkArray converts the Lua value in slot 2 into a Mesh array before the helper
				// sees it.
				checkArray<Mesh>(l, 2, out meshes);
				OrbCreationExtensions.GameObjectExtensions.SetMeshes(self, meshes);
				pushValue(l, true);
				return 1;
			}
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				Mesh[] meshes;
				checkArray<Mesh>(l, 2, out meshes);
				int lodLevel;
				checkType(l, 3, out lodLevel);
				OrbCreationExtensions.GameObjectExtensions.SetMeshes(self, meshes, lodLevel);
				pushValue(l, true);
				return 1;
			}
			if (count == 4) {
				GameObject self = (GameObject)checkSelf(l);
				Mesh[] meshes;
				checkArray<Mesh>(l, 2, out meshes);
				bool value;
				checkType(l, 3, out value);
				int lodLevel;
				checkType(l, 4, out lodLevel);
				OrbCreationExtensions.GameObjectExtensions.SetMeshes(self, meshes, value, lodLevel);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function SetMeshes to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetMaterials(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			bool value;
			// The bool argument is required, with no count-based alternative.
			checkType(l, 2, out value);
			Material[] ret = OrbCreationExtensions.GameObjectExtensions.GetMaterials(self, value);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int CombineMeshes(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Only counts 1 and 3 are handled. A count of 2, names without the bool, is reported
			// as no matched override.
			if (count == 1) {
				GameObject self = (GameObject)checkSelf(l);
				Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.CombineMeshes(self);
				pushValue(l, true);
				pushValue(l, (Array)ret);
				return 2;
			}
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				string[] names;
				checkArray<string>(l, 2, out names);
				bool value;
				checkType(l, 3, out value);
				Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.CombineMeshes(self, names, value);
				pushValue(l, true);
				pushValue(l, (Array)ret);
				return 2;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function CombineMeshes to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetUpLODLevels(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Count 1 uses the helper's defaults, count 2 passes one float, and count 3 passes two
			// float arrays read from slots 2 and 3.
			if (count == 1) {
				GameObject self = (GameObject)checkSelf(l);
				OrbCreationExtensions.GameObjectExtensions.SetUpLODLevels(self);
				pushValue(l, true);
				return 1;
			}
			if (count == 2) {
				GameObject self = (GameObject)checkSelf(l);
				float value;
				checkType(l, 2, out value);
				OrbCreationExtensions.GameObjectExtensions.SetUpLODLevels(self, value);
				pushValue(l, true);
				return 1;
			}
			if (count == 3) {
				GameObject self = (GameObject)checkSelf(l);
				float[] firstValues;
				checkArray<float>(l, 2, out firstValues);
				float[] secondValues;
				checkArray<float>(l, 3, out secondValues);
				OrbCreationExtensions.GameObjectExtensions.SetUpLODLevels(self, firstValues, secondValues);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function SetUpLODLevels to call");
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetUpLODLevelsWithLODSwitcher(IntPtr l) {
		try {
			// Ten fixed positional slots with no count dispatch: two float arrays, a bool, five
			// floats and an int, forwarded in that order.
			GameObject self = (GameObject)checkSelf(l);
			float[] firstValues;
			checkArray<float>(l, 2, out firstValues);
			float[] secondValues;
			checkArray<float>(l, 3, out secondValues);
			bool flag;
			checkType(l, 4, out flag);
			float value1;
			checkType(l, 5, out value1);
			float value2;
			checkType(l, 6, out value2);
			float value3;
			checkType(l, 7, out value3);
			float value4;
			checkType(l, 8, out value4);
			float value5;
			checkType(l, 9, out value5);
			int number;
			checkType(l, 10, out number);
			// The meshes produced come back as an array, pushed through the Array overload.
			Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.SetUpLODLevelsWithLODSwitcher(self, firstValues, secondValues, flag, value1, value2, value3, value4, value5, number);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetUpLODLevelsWithLODSwitcherInBackground(IntPtr l) {
		try {
			// Same slots 2 to 9 as SetUpLODLevelsWithLODSwitcher, without the final int in slot
			// 10.
			GameObject self = (GameObject)checkSelf(l);
			float[] firstValues;
			checkArray<float>(l, 2, out firstValues);
			float[] secondValues;
			checkArray<float>(l, 3, out secondValues);
			bool flag;
			checkType(l, 4, out flag);
			float value1;
			checkType(l, 5, out value1);
			float value2;
			checkType(l, 6, out value2);
			float value3;
			checkType(l, 7, out value3);
			float value4;
			checkType(l, 8, out value4);
			float value5;
			checkType(l, 9, out value5);
			// The helper returns an IEnumerator, which is pushed to Lua as a plain object; this
			// binding does not iterate it.
			IEnumerator ret = OrbCreationExtensions.GameObjectExtensions.SetUpLODLevelsWithLODSwitcherInBackground(self, firstValues, secondValues, flag, value1, value2, value3, value4, value5);
			pushValue(l, true);
			pushValue(l, (object)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetUpLODLevelsAndChildrenWithLODSwitcher(IntPtr l) {
		try {
			// Same ten-slot layout as SetUpLODLevelsWithLODSwitcher; only the helper called
			// differs.
			GameObject self = (GameObject)checkSelf(l);
			float[] firstValues;
			checkArray<float>(l, 2, out firstValues);
			float[] secondValues;
			checkArray<float>(l, 3, out secondValues);
			bool flag;
			checkType(l, 4, out flag);
			float value1;
			checkType(l, 5, out value1);
			float value2;
			checkType(l, 6, out value2);
			float value3;
			checkType(l, 7, out value3);
			float value4;
			checkType(l, 8, out value4);
			float value5;
			checkType(l, 9, out value5);
			int number;
			checkType(l, 10, out number);
			Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.SetUpLODLevelsAndChildrenWithLODSwitcher(self, firstValues, secondValues, flag, value1, value2, value3, value4, value5, number);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int SetUpLODLevelsAndChildrenWithLODGroup(IntPtr l) {
		try {
			// Same layout again, forwarded to the LODGroup variant of the helper.
			GameObject self = (GameObject)checkSelf(l);
			float[] firstValues;
			checkArray<float>(l, 2, out firstValues);
			float[] secondValues;
			checkArray<float>(l, 3, out secondValues);
			bool flag;
			checkType(l, 4, out flag);
			float value1;
			checkType(l, 5, out value1);
			float value2;
			checkType(l, 6, out value2);
			float value3;
			checkType(l, 7, out value3);
			float value4;
			checkType(l, 8, out value4);
			float value5;
			checkType(l, 9, out value5);
			int number;
			checkType(l, 10, out number);
			Mesh[] ret = OrbCreationExtensions.GameObjectExtensions.SetUpLODLevelsAndChildrenWithLODGroup(self, firstValues, secondValues, flag, value1, value2, value3, value4, value5, number);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetSimplifiedMesh(IntPtr l) {
		try {
			// Nine positional slots: a compression float, a bool, five floats and an int, with no
			// count check.
			GameObject self = (GameObject)checkSelf(l);
			float compression;
			checkType(l, 2, out compression);
			bool flag;
			checkType(l, 3, out flag);
			float value1;
			checkType(l, 4, out value1);
			float value2;
			checkType(l, 5, out value2);
			float value3;
			checkType(l, 6, out value3);
			float value4;
			checkType(l, 7, out value4);
			float value5;
			checkType(l, 8, out value5);
			int number;
			checkType(l, 9, out number);
			Mesh ret = OrbCreationExtensions.GameObjectExtensions.GetSimplifiedMesh(self, compression, flag, value1, value2, value3, value4, value5, number);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int GetSimplifiedMeshInBackground(IntPtr l) {
		try {
			// Four slots after self: compression, a bool, one float and a callback in slot 5.
			GameObject self = (GameObject)checkSelf(l);
			float compression;
			checkType(l, 2, out compression);
			bool flag;
			checkType(l, 3, out flag);
			float value;
			checkType(l, 4, out value);
			Action<Mesh> onDone;
			// checkDelegate turns the Lua value in slot 5 into an Action<Mesh>, which the helper
			// receives as onDone.
			checkDelegate<Action<Mesh>>(l, 5, out onDone);
			// As with the LOD background form, the enumerator is handed back to Lua rather than
			// run here.
			IEnumerator ret = OrbCreationExtensions.GameObjectExtensions.GetSimplifiedMeshInBackground(self, compression, flag, value, onDone);
			pushValue(l, true);
			pushValue(l, (object)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int CreatePrimitive_s(IntPtr l) {
		try {
			PrimitiveType primitiveType;
			// checkEnum converts slot 1 into a PrimitiveType for the engine call.
			checkEnum<PrimitiveType>(l, 1, out primitiveType);
			GameObject ret = GameObject.CreatePrimitive(primitiveType);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindGameObjectWithTag_s(IntPtr l) {
		try {
			string tag;
			checkType(l, 1, out tag);
			// Whatever FindGameObjectWithTag returns, including null when nothing has the tag, is
			// pushed as the second result.
			GameObject ret = GameObject.FindGameObjectWithTag(tag);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindWithTag_s(IntPtr l) {
		try {
			string tag;
			checkType(l, 1, out tag);
			// Same read of slot 1 as FindGameObjectWithTag_s; the engine's FindWithTag does the
			// search.
			GameObject ret = GameObject.FindWithTag(tag);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int FindGameObjectsWithTag_s(IntPtr l) {
		try {
			string tag;
			checkType(l, 1, out tag);
			// The result array is cast to Array so the array overload of pushValue is used.
			GameObject[] ret = GameObject.FindGameObjectsWithTag(tag);
			pushValue(l, true);
			pushValue(l, (Array)ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int Find_s(IntPtr l) {
		try {
			string name;
			checkType(l, 1, out name);
			// The name from slot 1 goes to GameObject.Find unchanged, and its result is pushed as
			// it is.
			GameObject ret = GameObject.Find(name);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_transform(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.transform);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_layer(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			// layer is an int and is pushed as a number.
			pushValue(l, self.layer);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int set_layer(IntPtr l) {
		try {
			// Property setters take the new value from slot 2, assign it, and push only true.
			GameObject self = (GameObject)checkSelf(l);
			int value;
			checkType(l, 2, out value);
			self.layer = value;
			pushValue(l, true);
			return 1;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_activeSelf(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.activeSelf);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_activeInHierarchy(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.activeInHierarchy);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_isStatic(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			// isStatic is read straight from the GameObject and pushed as a bool.
			pushValue(l, self.isStatic);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int set_isStatic(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			bool value;
			checkType(l, 2, out value);
			// The bool from slot 2 is assigned directly to isStatic.
			self.isStatic = value;
			pushValue(l, true);
			return 1;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_tag(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.tag);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int set_tag(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			string value;
			checkType(l, 2, out value);
			// The string from slot 2 is assigned to tag, so any exception that assignment throws
			// goes to the catch.
			self.tag = value;
			pushValue(l, true);
			return 1;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_scene(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			// Scene is a struct; the object cast boxes it for the general pushValue overload.
			pushValue(l, (object)self.scene);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	public static int get_gameObject(IntPtr l) {
		try {
			GameObject self = (GameObject)checkSelf(l);
			pushValue(l, true);
			// On a GameObject, gameObject refers to that same object, so Lua gets self back.
			pushValue(l, self.gameObject);
			return 2;
		} catch (Exception e) {
			return error(l, e);
		}
	}

	[Preserve]
	public static void reg(IntPtr l) {
		// getTypeTable must come first: it opens the table for UnityEngine.GameObject that every
		// addMember below adds to, and createTypeMetatable at the end finishes the type.
		getTypeTable(l, "UnityEngine.GameObject");
		// Methods are added by delegate alone, while properties further down pass an explicit
		// name. The ?? stores each delegate in its field the first time and reuses it afterwards.
		addMember(l, fnGetComponent ?? (fnGetComponent = GetComponent));
		addMember(l, fnGetComponentInChildren ?? (fnGetComponentInChildren = GetComponentInChildren));
		addMember(l, fnGetComponentInParent ?? (fnGetComponentInParent = GetComponentInParent));
		addMember(l, fnGetComponents ?? (fnGetComponents = GetComponents));
		addMember(l, fnGetComponentsInChildren ?? (fnGetComponentsInChildren = GetComponentsInChildren));
		addMember(l, fnGetComponentsInParent ?? (fnGetComponentsInParent = GetComponentsInParent));
		addMember(l, fnSetActive ?? (fnSetActive = SetActive));
		addMember(l, fnCompareTag ?? (fnCompareTag = CompareTag));
		addMember(l, fnSendMessageUpwards ?? (fnSendMessageUpwards = SendMessageUpwards));
		addMember(l, fnSendMessage ?? (fnSendMessage = SendMessage));
		addMember(l, fnBroadcastMessage ?? (fnBroadcastMessage = BroadcastMessage));
		addMember(l, fnAddComponent ?? (fnAddComponent = AddComponent));
		addMember(l, fnFindAllComponentsInChildrenInOrder ?? (fnFindAllComponentsInChildrenInOrder = FindAllComponentsInChildrenInOrder));
		addMember(l, fnInvokeMethod ?? (fnInvokeMethod = InvokeMethod));
		addMember(l, fnInvokeMethodInChildren ?? (fnInvokeMethodInChildren = InvokeMethodInChildren));
		addMember(l, fnSendMessageUpwardsToAll ?? (fnSendMessageUpwardsToAll = SendMessageUpwardsToAll));
		addMember(l, fnGetWorldBounds ?? (fnGetWorldBounds = GetWorldBounds));
		addMember(l, fnGetWorldBoundsCorners ?? (fnGetWorldBoundsCorners = GetWorldBoundsCorners));
		addMember(l, fnGetWorldBoundsCenterAndCorners ?? (fnGetWorldBoundsCenterAndCorners = GetWorldBoundsCenterAndCorners));
		addMember(l, fnGetModelComplexity ?? (fnGetModelComplexity = GetModelComplexity));
		addMember(l, fnGetModelInfoString ?? (fnGetModelInfoString = GetModelInfoString));
		addMember(l, fnTopParent ?? (fnTopParent = TopParent));
		addMember(l, fnFindParentWithName ?? (fnFindParentWithName = FindParentWithName));
		addMember(l, fnFindMutualParent ?? (fnFindMutualParent = FindMutualParent));
		addMember(l, fnFindFirstChildWithName ?? (fnFindFirstChildWithName = FindFirstChildWithName));
		addMember(l, fnIsChildWithNameUnique ?? (fnIsChildWithNameUnique = IsChildWithNameUnique));
		addMember(l, fnCountChildrenWithName ?? (fnCountChildrenWithName = CountChildrenWithName));
		addMember(l, fnDestroyChildren ?? (fnDestroyChildren = DestroyChildren));
		addMember(l, fnGetFirstComponentInParents ?? (fnGetFirstComponentInParents = GetFirstComponentInParents));
		addMember(l, fnGetFirstComponentInChildren ?? (fnGetFirstComponentInChildren = GetFirstComponentInChildren));
		addMember(l, fnGetMeshes ?? (fnGetMeshes = GetMeshes));
		addMember(l, fnGetTotalVertexCount ?? (fnGetTotalVertexCount = GetTotalVertexCount));
		addMember(l, fnGet1stSharedMesh ?? (fnGet1stSharedMesh = Get1stSharedMesh));
		addMember(l, fnSetMeshes ?? (fnSetMeshes = SetMeshes));
		addMember(l, fnGetMaterials ?? (fnGetMaterials = GetMaterials));
		addMember(l, fnCombineMeshes ?? (fnCombineMeshes = CombineMeshes));
		addMember(l, fnSetUpLODLevels ?? (fnSetUpLODLevels = SetUpLODLevels));
		addMember(l, fnSetUpLODLevelsWithLODSwitcher ?? (fnSetUpLODLevelsWithLODSwitcher = SetUpLODLevelsWithLODSwitcher));
		addMember(l, fnSetUpLODLevelsWithLODSwitcherInBackground ?? (fnSetUpLODLevelsWithLODSwitcherInBackground = SetUpLODLevelsWithLODSwitcherInBackground));
		addMember(l, fnSetUpLODLevelsAndChildrenWithLODSwitcher ?? (fnSetUpLODLevelsAndChildrenWithLODSwitcher = SetUpLODLevelsAndChildrenWithLODSwitcher));
		addMember(l, fnSetUpLODLevelsAndChildrenWithLODGroup ?? (fnSetUpLODLevelsAndChildrenWithLODGroup = SetUpLODLevelsAndChildrenWithLODGroup));
		addMember(l, fnGetSimplifiedMesh ?? (fnGetSimplifiedMesh = GetSimplifiedMesh));
		addMember(l, fnGetSimplifiedMeshInBackground ?? (fnGetSimplifiedMeshInBackground = GetSimplifiedMeshInBackground));
		// The static bindings go through the same addMember call as the instance methods; their
		// cached fields drop the _s suffix.
		addMember(l, fnCreatePrimitive ?? (fnCreatePrimitive = CreatePrimitive_s));
		addMember(l, fnFindGameObjectWithTag ?? (fnFindGameObjectWithTag = FindGameObjectWithTag_s));
		addMember(l, fnFindWithTag ?? (fnFindWithTag = FindWithTag_s));
		addMember(l, fnFindGameObjectsWithTag ?? (fnFindGameObjectsWithTag = FindGameObjectsWithTag_s));
		addMember(l, fnFind ?? (fnFind = Find_s));
		// Properties take a name, a getter and a setter. A null setter registers none, as for
		// transform, activeSelf, activeInHierarchy, scene and gameObject.
		addMember(l, "transform", fnGetTransform ?? (fnGetTransform = get_transform), null, true);
		// layer, isStatic and tag get both delegates, so Lua can assign them as well as read them.
		addMember(l, "layer", fnGetLayer ?? (fnGetLayer = get_layer), fnSetLayer ?? (fnSetLayer = set_layer), true);
		addMember(l, "activeSelf", fnGetActiveSelf ?? (fnGetActiveSelf = get_activeSelf), null, true);
		addMember(l, "activeInHierarchy", fnGetActiveInHierarchy ?? (fnGetActiveInHierarchy = get_activeInHierarchy), null, true);
		addMember(l, "isStatic", fnGetIsStatic ?? (fnGetIsStatic = get_isStatic), fnSetIsStatic ?? (fnSetIsStatic = set_isStatic), true);
		addMember(l, "tag", fnGetTag ?? (fnGetTag = get_tag), fnSetTag ?? (fnSetTag = set_tag), true);
		addMember(l, "scene", fnGetScene ?? (fnGetScene = get_scene), null, true);
		addMember(l, "gameObject", fnGetGameObject ?? (fnGetGameObject = get_gameObject), null, true);
		// Runs last, after every member is in the table. It attaches the constructor and names
		// UnityEngine.Object as the base type.
		createTypeMetatable(l, fnConstructor ?? (fnConstructor = constructor), typeof(GameObject), typeof(UnityEngine.Object));
	}
}
