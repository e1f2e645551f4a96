/*
 * Exposes ResDieEffect to Lua: Register gives LuaScriptMgr.RegisterLib a constructor, a type query
 * and a getter and setter for each of ID, Name, Action and Effect. Every callback finds its target
 * in Lua stack slot 1, pushes any results onto the stack and returns how many it pushed. Register
 * must run on a Lua state before scripts there can use the "ResDieEffect" table; the callbacks
 * share no state except the cached type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ResDieEffect to Lua under the global name "ResDieEffect".
/// </summary>
public class ResDieEffectWrap
{
	/// <summary>
	/// Evaluated once, before the class is first used, and pushed by each call to GetClassType.
	/// </summary>
	static System.Type classType = typeof(ResDieEffect);

	/// <summary>
	/// regs holds functions that scripts call, and fields pairs each name scripts index with its
	/// getter and setter. Both go to RegisterLib with System.Object as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateResDieEffect),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("Action", get_Action, set_Action),
			new LuaField("Effect", get_Effect, set_Effect),
		};

		LuaScriptMgr.RegisterLib(L, "ResDieEffect", typeof(ResDieEffect), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResDieEffect(IntPtr L)
	{
		// The stack height is the number of arguments, so only New() with no arguments builds an
		// object and New(x) raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ResDieEffect obj = new ResDieEffect();
			// The return value 1 tells Lua that one result, the wrapped new object, is on the
			// stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ResDieEffect.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// If slot 1 gives no object, the message depends on what Lua passed: a table gets "unknown
		// member name", and nil or any other type gets the nil-index message. A non-null object of
		// another type makes the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Action(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Action");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Action on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Action);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Effect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Effect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Effect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Effect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// The value comes from slot 3, and slot 2 is never read. The int cast truncates toward
		// zero, so 7.9 stores 7 and -2.5 stores -2. Returning 0 means no results.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name and Action are read as strings through GetLuaString, not as numbers.
		obj.Name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Action(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Action");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Action on a nil value");
			}
		}

		obj.Action = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Effect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResDieEffect obj = (ResDieEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Effect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Effect on a nil value");
			}
		}

		// Effect is an int like ID and truncates the same way: 4.6 stores 4.
		obj.Effect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
