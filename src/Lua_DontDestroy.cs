/*
 * Registers DontDestroy with Lua as a type with no members of its own, whose parent type is
 * MonoBehaviour.
 */
using System;
using UnityEngine;



[global::UnityEngine.Scripting.Preserve]
public class Lua_DontDestroy : SLua.LuaObject
{
	[global::UnityEngine.Scripting.Preserve]
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l, "DontDestroy");

		SLua.LuaObject.createTypeMetatable(l, null, typeof(DontDestroy), typeof(UnityEngine.MonoBehaviour));
	}
}
