/*
 * Exposes Unity's Behaviour to Lua with Component as the base type. New always raises an error, so
 * Lua code can only work with existing instances. The enabled field can be read and written,
 * isActiveAndEnabled can only be read, and __eq compares two wrapped objects. The getter and
 * setter guards raise a Lua error when slot 1 holds no Behaviour, and pick the message by whether
 * slot 1 is a table.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Behaviour to Lua under the global name "Behaviour".
/// </summary>
public class BehaviourWrap
{
	static System.Type classType = typeof(UnityEngine.Behaviour);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateBehaviour),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("enabled", get_enabled, set_enabled),
			new LuaField("isActiveAndEnabled", get_isActiveAndEnabled, null),
		};

		LuaScriptMgr.RegisterLib(L, "Behaviour", typeof(UnityEngine.Behaviour), regs, fields, typeof(UnityEngine.Component));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBehaviour(IntPtr L)
	{
		// Every call to Behaviour.New ends in this error, whatever the arguments.
		LuaDLL.luaL_error(L, "UnityEngine.Behaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Behaviour obj = (UnityEngine.Behaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.enabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isActiveAndEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Behaviour obj = (UnityEngine.Behaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isActiveAndEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isActiveAndEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isActiveAndEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Behaviour obj = (UnityEngine.Behaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enabled on a nil value");
			}
		}

		// The new value is read from stack slot 3; the Behaviour itself sits in slot 1.
		obj.enabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua calls __eq with both operands, which is the count checked here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The `as` cast turns any non-Unity value into null, so comparing two such values yields
		// true; UnityEngine.Object's == also treats a destroyed object as equal to null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
