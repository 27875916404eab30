/*
 * Binds LordSideInfo to Lua through SLua so scripts can create a side, give it formations and a
 * wall, advance it with a float and query morale and pawn counts. reg fills the LordSideInfo type
 * table with method wrappers and property accessors, then creates its metatable with
 * InstanceObject as the parent type. Instance wrappers take the object from stack index 1 via
 * checkSelf and their argument from index 2. Results come back as a true flag followed by any
 * return value, and each wrapper returns how many values it pushed; exceptions are caught and
 * passed to error.
 */
using UnityEngine.Scripting;
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;

[Preserve]
public class Lua_LordSideInfo : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l)
	{
		try
		{
			LordSideInfo o;
			bool a1;
			// Reads the single bool from index 2, leaving slot 1 untouched, and passes it straight
			// to the LordSideInfo constructor.
			checkType(l,2,out a1);
			o=new LordSideInfo(a1);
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
	static public int Update(IntPtr l)
	{
		try
		{
			// checkSelf reads index 1, and the cast throws if that object is not a LordSideInfo;
			// the catch reports this through error.
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			float a1;
			// The float is forwarded unchanged to Update; this wrapper does no clamping, so a zero
			// or negative value reaches LordSideInfo as given.
			checkType(l,2,out a1);
			self.Update(a1);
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
	static public int Clear(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			self.Clear(a1);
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
	static public int AddFormation(IntPtr l)
	{
		try
		{
			// Overloads are chosen at run time; argc is the whole stack size including self at
			// index 1, so a normal one-argument call has an argc of 2.
			int argc = LuaDLL.lua_gettop(l);
			// The List overload is tested first, so a value that matches List<FormationBase> never
			// reaches the single-formation branch below.
			if(matchType(l,argc,2,typeof(List<FormationBase>)))
			{
				LordSideInfo self=(LordSideInfo)checkSelf(l);
				System.Collections.Generic.List<FormationBase> a1;
				checkType(l,2,out a1);
				self.AddFormation(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(FormationBase)))
			{
				LordSideInfo self=(LordSideInfo)checkSelf(l);
				FormationBase a1;
				checkType(l,2,out a1);
				self.AddFormation(a1);
				pushValue(l,true);
				return 1;
			}
			// When neither overload matches, such as a wrong argument count or an unrelated type,
			// the wrapper returns false plus a message instead of raising, so Lua callers must
			// check the first result.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function AddFormation to call");
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int AddWall(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			CityWall a1;
			checkType(l,2,out a1);
			self.AddWall(a1);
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
	static public int GetFormationList(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			// GetFormationList takes no arguments; the list it returns becomes the second Lua
			// result after the success flag.
			System.Collections.Generic.List<FormationBase> v=self.GetFormationList();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int GetAliveFormationList(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			System.Collections.Generic.List<FormationBase> a1;
			// Unlike GetFormationList, this call needs a List<FormationBase> argument at index 2,
			// and the method's return value is pushed as the second result.
			checkType(l,2,out a1);
			var ret=self.GetAliveFormationList(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int GetWall(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			var ret=self.GetWall();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int ResetPosition(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			self.ResetPosition();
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
	static public int ResetFormationPostion(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			self.ResetFormationPostion();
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
	static public int SetPause(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			self.SetPause(a1);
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
	static public int AllDead(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			// Query wrappers such as AllDead, HalfDead, IsNoMoral and MoralRate return 2: the true
			// flag and the computed value.
			var ret=self.AllDead();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int HalfDead(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			var ret=self.HalfDead();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int StopAllSkills(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			self.StopAllSkills();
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
	static public int ChangeMoral(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			// ChangeMoral takes an int while SetMaxMoral takes a float; checkType converts each
			// Lua value into the declared type before the call.
			self.ChangeMoral(a1);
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
	static public int SetMaxPawnsNum(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			self.SetMaxPawnsNum(a1);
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
	static public int ChangePawnsNum(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			self.ChangePawnsNum(a1);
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
	static public int SetMaxMoral(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			float a1;
			checkType(l,2,out a1);
			self.SetMaxMoral(a1);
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
	static public int IsNoMoral(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			var ret=self.IsNoMoral();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int MoralRate(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			var ret=self.MoralRate();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_WallPos(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.WallPos);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_WallPos(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			UnityEngine.Vector3[] v;
			// checkArray converts the Lua value at index 2 into a Vector3 array, which is then
			// assigned to WallPos.
			checkArray(l,2,out v);
			self.WallPos=v;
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
	static public int get_Moral(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			pushValue(l,true);
			// Property getters push the success flag and then the current value, so Lua sees two
			// results, as with the query methods.
			pushValue(l,self.Moral);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_MaxMoral(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxMoral);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_TotalPawnsNum(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TotalPawnsNum);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_TotalPawnsNumMax(IntPtr l)
	{
		try
		{
			LordSideInfo self=(LordSideInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TotalPawnsNumMax);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[Preserve]
	static public void reg(IntPtr l)
	{
		getTypeTable(l,"LordSideInfo");
		addMember(l,Update);
		addMember(l,Clear);
		addMember(l,AddFormation);
		addMember(l,AddWall);
		addMember(l,GetFormationList);
		addMember(l,GetAliveFormationList);
		addMember(l,GetWall);
		addMember(l,ResetPosition);
		addMember(l,ResetFormationPostion);
		addMember(l,SetPause);
		addMember(l,AllDead);
		addMember(l,HalfDead);
		addMember(l,StopAllSkills);
		addMember(l,ChangeMoral);
		addMember(l,SetMaxPawnsNum);
		addMember(l,ChangePawnsNum);
		addMember(l,SetMaxMoral);
		addMember(l,IsNoMoral);
		addMember(l,MoralRate);
		// WallPos gets both a getter and a setter, which makes it writable from Lua; the trailing
		// true registers it as an instance member.
		addMember(l,"WallPos",get_WallPos,set_WallPos,true);
		// The null setter leaves Moral, MaxMoral, TotalPawnsNum and TotalPawnsNumMax readable but
		// not assignable from Lua.
		addMember(l,"Moral",get_Moral,null,true);
		addMember(l,"MaxMoral",get_MaxMoral,null,true);
		addMember(l,"TotalPawnsNum",get_TotalPawnsNum,null,true);
		addMember(l,"TotalPawnsNumMax",get_TotalPawnsNumMax,null,true);
		// typeof(InstanceObject) is given as the parent type, so members not found in this table
		// are looked up in that type's registered table; constructor is attached as the creation
		// function.
		createTypeMetatable(l,constructor, typeof(LordSideInfo),typeof(InstanceObject));
	}
}
