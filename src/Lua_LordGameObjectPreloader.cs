/*
 * Exposes LordGameObjectPreloader to Lua through SLua. reg builds a type table holding the static
 * wrappers and a metatable whose constructor creates new instances. Each wrapper reads its
 * arguments from the Lua stack and calls the matching static method. It then returns a leading
 * true success flag, or hands a caught exception to error.
 */
using UnityEngine.Scripting;
using SLua;
using System;
using UnityEngine;

[Preserve]
public class Lua_LordGameObjectPreloader : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l)
	{
		try
		{
			LordGameObjectPreloader o;
			// The constructor takes no Lua arguments and returns two values, the true flag and the
			// new instance, so Lua receives the object as its second result.
			o=new LordGameObjectPreloader();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Preload_s(IntPtr l)
	{
		try
		{
			System.Action a;
			// Static wrappers read from index 1 because no self object sits on the stack;
			// checkDelegate turns the Lua function there into the Action passed to Preload.
			checkDelegate(l,1,out a);
			LordGameObjectPreloader.Preload(a);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PreloadFormation_s(IntPtr l)
	{
		try
		{
			int a1;
			checkType(l,1,out a1);
			LordGameObjectPreloader.PreloadFormation(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PreloadHero_s(IntPtr l)
	{
		try
		{
			int a1;
			checkType(l,1,out a1);
			LordGameObjectPreloader.PreloadHero(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PreloadSkill_s(IntPtr l)
	{
		try
		{
			FormationSkillData a1;
			checkType(l,1,out a1);
			LordGameObjectPreloader.PreloadSkill(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int PreloadWall_s(IntPtr l)
	{
		try
		{
			LordGameObjectPreloader.PreloadWall();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[Preserve]
	static public void reg(IntPtr l)
	{
		getTypeTable(l,"LordGameObjectPreloader");
		addMember(l,Preload_s);
		addMember(l,PreloadFormation_s);
		addMember(l,PreloadHero_s);
		addMember(l,PreloadSkill_s);
		addMember(l,PreloadWall_s);
		createTypeMetatable(l,constructor, typeof(LordGameObjectPreloader));
	}
}
