/*
 * Binds MSNPCData to Lua so scripts can read its state and change some of it. Register pairs each
 * Lua-visible name with static callbacks and hands the tables to LuaScriptMgr.RegisterLib, naming
 * MSGameObjectData as the parent type. Every field callback follows the same order: fetch the
 * object from stack slot 1 and cast it, then raise a Lua error if it is null. Only after that does
 * the getter push the member, or the setter read the new value from slot 3. Four fields can be
 * written; MoveSpeed and the animation name and count fields are registered without setters.
 */
using System;
using LuaInterface;

public class MSNPCDataWrap
{
	public MSNPCDataWrap() {}

	/// <summary>
	/// Held once so GetClassType can push the MSNPCData type without evaluating typeof on each
	/// call.
	/// </summary>
	static Type classType = typeof(MSNPCData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] members = new LuaMethod[]
		{
		new LuaMethod("New",                    _CreateMSNPCData),
		new LuaMethod("GetClassType",			GetClassType),
		new LuaMethod("__eq",                   Lua_Eq),
		};

		// The third argument of each LuaField is the setter callback. A null there registers the
		// field with no setter, which covers MoveSpeed, StandAniName, RepeatAniName,
		// RescuedAniName and RescuedAniCount.
		LuaField[] fields = new LuaField[]
		{
		new LuaField("Info",                      get_Info,                      set_Info),
		new LuaField("HP",                        get_HP,                        set_HP),
		new LuaField("MoveSpeed",                 get_MoveSpeed,                 null),
		new LuaField("IgnoreSearch",              get_IgnoreSearch,              set_IgnoreSearch),
		new LuaField("IgnoreTarget",              get_IgnoreTarget,              set_IgnoreTarget),
		new LuaField("StandAniName",              get_StandAniName,              null),
		new LuaField("RepeatAniName",             get_RepeatAniName,             null),
		new LuaField("RescuedAniName",            get_RescuedAniName,            null),
		new LuaField("RescuedAniCount",           get_RescuedAniCount,           null),
		};

		LuaScriptMgr.RegisterLib(L, "MSNPCData", typeof(MSNPCData), members, fields, typeof(MSGameObjectData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSNPCData(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so Lua code cannot construct
		// MSNPCData through New; the return statement exists only to satisfy the delegate
		// signature.
		LuaDLL.luaL_error(L, "MSNPCData class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		// Reached when slot 1 does not resolve to an MSNPCData. The message depends on the Lua
		// type: a table gets "unknown member name", anything else gets the nil-index message.
		// Since luaL_error does not return, the dereference below is never hit with null. A
		// non-null object of another CLR type makes the direct cast above throw
		// InvalidCastException first.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Info");
			else
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
		}

		// PushObject is used because Info is a reference object; the scalar getters below use
		// Push.
		LuaScriptMgr.PushObject(L, obj.Info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
		}

		// Pushed as whatever numeric overload of Push matches MoveSpeed's type. No setter is
		// registered, so Lua can read this field but not assign it.
		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreSearch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			else
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IgnoreSearch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IgnoreTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index IgnoreTarget on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IgnoreTarget);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StandAniName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StandAniName");
			else
				LuaDLL.luaL_error(L, "attempt to index StandAniName on a nil value");
		}

		// StandAniName, RepeatAniName and RescuedAniName follow this getter pattern; none of them
		// has a setter in the field table.
		LuaScriptMgr.Push(L, obj.StandAniName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RepeatAniName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RepeatAniName");
			else
				LuaDLL.luaL_error(L, "attempt to index RepeatAniName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.RepeatAniName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RescuedAniName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RescuedAniName");
			else
				LuaDLL.luaL_error(L, "attempt to index RescuedAniName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.RescuedAniName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RescuedAniCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RescuedAniCount");
			else
				LuaDLL.luaL_error(L, "attempt to index RescuedAniCount on a nil value");
		}

		// RescuedAniCount is read-only from Lua.
		LuaScriptMgr.Push(L, obj.RescuedAniCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Info");
			else
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
		}

		// A Lua assignment passes object, key and value, so the value sits at slot 3. GetNetObject
		// is asked for an MSNPCInfo before the cast.
		obj.Info = (MSNPCInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSNPCInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		// The Lua number is truncated toward zero by the int cast, e.g. assigning 99.6 stores 99
		// and -0.5 stores 0.
		obj.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreSearch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			else
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
		}

		// GetBoolean reads slot 3 as the new IgnoreSearch value; set_IgnoreTarget below reads its
		// value the same way.
		obj.IgnoreSearch = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSNPCData obj = (MSNPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IgnoreTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index IgnoreTarget on a nil value");
		}

		obj.IgnoreTarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// CheckArgsCount requires exactly the two operands Lua passes to __eq.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Operands that are not UnityEngine.Object become null through the as casts. The result is
		// decided by UnityEngine.Object's overloaded == operator and pushed as a boolean.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
