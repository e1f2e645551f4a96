/*
 * Exposes MSLiftData objects to Lua through LuaInterface. Register builds a method table and a
 * field table of callbacks and passes both to LuaScriptMgr.RegisterLib under the name MSLiftData,
 * with MSGameObjectData as the parent type. Each field callback takes the target object from Lua
 * stack slot 1 and raises a Lua error if it is missing. It then pushes the member's value, or
 * assigns a value read from slot 3.
 */
using System;
using LuaInterface;

public class MSLiftDataWrap
{
	public MSLiftDataWrap() {}

	/// <summary>
	/// Cached type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(MSLiftData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] members = new LuaMethod[]
		{
		new LuaMethod("New",                    _CreateMSLiftData),
		new LuaMethod("GetClassType",			GetClassType),
		new LuaMethod("__eq",                   Lua_Eq),
		};

		// Info and HP get setters; IgnoreSearch and Cost are registered with null in the setter
		// position, so no setter callback is supplied for them.
		LuaField[] fields = new LuaField[]
		{
		new LuaField("Info",                      get_Info,                      set_Info),
		new LuaField("HP",                        get_HP,                        set_HP),
		new LuaField("IgnoreSearch",              get_IgnoreSearch,              null),
		new LuaField("Cost",                      get_Cost,                      null),
		};

		LuaScriptMgr.RegisterLib(L, "MSLiftData", typeof(MSLiftData), members, fields, typeof(MSGameObjectData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSLiftData(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so calling MSLiftData.New from Lua
		// always fails.
		LuaDLL.luaL_error(L, "MSLiftData class does not have a constructor function");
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
		MSLiftData obj = (MSLiftData)o;

		// A null obj means slot 1 held no MSLiftData; the Lua type of that slot picks the message.
		// Because luaL_error does not return, the member access after this block runs only with a
		// non-null obj. If slot 1 holds some other CLR type, the direct cast above throws
		// InvalidCastException instead.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Info");
			else
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSLiftData obj = (MSLiftData)o;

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
	static int get_IgnoreSearch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSLiftData obj = (MSLiftData)o;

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
	static int get_Cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSLiftData obj = (MSLiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Cost");
			else
				LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Cost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSLiftData obj = (MSLiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Info");
			else
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
		}

		// During a field assignment the stack holds object, key and value, so the new value is
		// read from slot 3 and requested as an MSLiftInfo.
		obj.Info = (MSLiftInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSLiftInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSLiftData obj = (MSLiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		// GetNumber returns a Lua number and the int cast truncates toward zero, e.g. 12.9 becomes
		// 12 and -3.7 becomes -3.
		obj.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn anything that is not a UnityEngine.Object into null, and the
		// comparison uses UnityEngine.Object's overloaded == operator.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
