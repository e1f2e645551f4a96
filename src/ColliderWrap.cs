/*
 * Exposes Unity's Collider to Lua with Component as the base type. It offers read-write enabled
 * and isTrigger, read-only bounds, the ClosestPointOnBounds method, __eq and GetClassType, and New
 * always raises an error. Field callbacks check slot 1 and raise a Lua error when it holds no
 * Collider. ClosestPointOnBounds gets its object through GetUnityObjectSelf and its point from
 * slot 2.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Collider to Lua under the global name "Collider".
/// </summary>
public class ColliderWrap
{
	static System.Type classType = typeof(UnityEngine.Collider);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ClosestPointOnBounds", ClosestPointOnBounds),
			new LuaMethod("New", _CreateCollider),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// bounds has a null setter, so it has only a getter callback.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("enabled", get_enabled, set_enabled),
			new LuaField("bounds", get_bounds, null),
			new LuaField("isTrigger", get_isTrigger, set_isTrigger),
		};

		LuaScriptMgr.RegisterLib(L, "Collider", typeof(UnityEngine.Collider), regs, fields, typeof(UnityEngine.Component));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCollider(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Collider class does not have a constructor function");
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
		// A non-Collider .NET object in slot 1 makes this cast throw; null is handled below.
		UnityEngine.Collider obj = (UnityEngine.Collider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 yields the unknown-member message and any other value the
			// nil-index message; luaL_error raises a Lua error, so the push below is skipped.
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
	static int get_bounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Collider obj = (UnityEngine.Collider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bounds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bounds on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bounds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isTrigger(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Collider obj = (UnityEngine.Collider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isTrigger");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isTrigger on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isTrigger);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Collider obj = (UnityEngine.Collider)o;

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

		// The assigned boolean comes from slot 3, after the collider in slot 1.
		obj.enabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isTrigger(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Collider obj = (UnityEngine.Collider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isTrigger");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isTrigger on a nil value");
			}
		}

		// isTrigger uses the same slot 3 convention as enabled.
		obj.isTrigger = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClosestPointOnBounds(IntPtr L)
	{
		// Two arguments are expected: the collider in slot 1 and the query point in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider obj = (UnityEngine.Collider)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Collider");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		// For a collider whose bounds span -1 to 1 on every axis, the point (3, 0, 0) gives (1, 0,
		// 0), the nearest point on that box.
		UnityEngine.Vector3 o = obj.ClosestPointOnBounds(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// As in the other wrappers, non-Unity operands become null, so two of them compare equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
