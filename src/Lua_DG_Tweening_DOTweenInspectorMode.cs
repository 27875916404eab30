/*
 * Exposes the DG.Tweening.DOTweenInspectorMode enum to Lua as a table mapping its four names to
 * the integers 0 to 3.
 */
using System;

[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_DOTweenInspectorMode : SLua.LuaObject
{
	public Lua_DG_Tweening_DOTweenInspectorMode()
	{
	}

	public static void reg(IntPtr l)
	{
		SLua.LuaObject.getEnumTable(l, "DG.Tweening.DOTweenInspectorMode");
		SLua.LuaObject.addMember(l, 0, "Default");
		SLua.LuaObject.addMember(l, 1, "InfoAndWaypointsOnly");
		SLua.LuaObject.addMember(l, 2, "Developer");
		SLua.LuaObject.addMember(l, 3, "OnlyPath");
		// Pops the enum table so the Lua stack is left balanced.
		SLua.LuaDLL.lua_pop(l, 1);
	}
}
