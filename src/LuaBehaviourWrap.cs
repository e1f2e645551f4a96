/*
 * Lets Lua read and write six members of LuaBehaviour components: one table slot, luaObject, and
 * five function slots named after Unity lifecycle messages. Register pairs each name with a getter
 * and a setter, adds New, GetClassType and an __eq handler, and names UnityEngine.MonoBehaviour as
 * the base type. Every accessor first recovers the C# object from stack slot 1 with GetLuaObject
 * and raises a Lua error when there is none; setters then take the new value from slot 3. New
 * always raises an error, so instances cannot be created from Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds LuaBehaviour to Lua under the global name "LuaBehaviour".
/// </summary>
public class LuaBehaviourWrap
{
	static System.Type classType = typeof(LuaBehaviour);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLuaBehaviour),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// All six fields have both accessors, so scripts may replace a component's table or any of
		// its callback functions at run time.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("luaObject", get_luaObject, set_luaObject),
			new LuaField("luaAwake", get_luaAwake, set_luaAwake),
			new LuaField("luaStart", get_luaStart, set_luaStart),
			new LuaField("luaOnEnable", get_luaOnEnable, set_luaOnEnable),
			new LuaField("luaOnDisable", get_luaOnDisable, set_luaOnDisable),
			new LuaField("luaOnDestroy", get_luaOnDestroy, set_luaOnDestroy),
		};

		LuaScriptMgr.RegisterLib(L, "LuaBehaviour", typeof(LuaBehaviour), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaBehaviour(IntPtr L)
	{
		// Calling New from Lua always raises this error, so instances have to be created on the C#
		// side and reach Lua through a push.
		LuaDLL.luaL_error(L, "LuaBehaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaObject(IntPtr L)
	{
		// GetLuaObject returns whatever C# object is bound at slot 1. The cast then throws if that
		// object is not a LuaBehaviour, and yields null when nothing is bound.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			// The error text depends on what slot 1 holds. A plain Lua table gets "unknown member
			// name luaObject", while nil or any other value gets the nil-index message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaAwake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaAwake");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaAwake on a nil value");
			}
		}

		// The five function getters repeat the luaObject pattern, each with its own member name in
		// both error messages. Renaming a field therefore means editing four strings across its
		// getter and setter.
		LuaScriptMgr.Push(L, obj.luaAwake);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaStart on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaOnEnable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaOnEnable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaOnEnable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaOnEnable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaOnDisable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaOnDisable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaOnDisable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaOnDisable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaOnDestroy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaOnDestroy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaOnDestroy on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaOnDestroy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaObject on a nil value");
			}
		}

		// GetLuaTable converts the assigned value at slot 3. Slot 2 is never read, so the member
		// written is fixed by which setter was registered, not by the key.
		obj.luaObject = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaAwake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaAwake");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaAwake on a nil value");
			}
		}

		// The lifecycle slots are read with GetLuaFunction, so the value assigned from Lua is read
		// as a function, whereas luaObject takes a table.
		obj.luaAwake = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaStart on a nil value");
			}
		}

		obj.luaStart = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaOnEnable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaOnEnable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaOnEnable on a nil value");
			}
		}

		obj.luaOnEnable = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaOnDisable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaOnDisable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaOnDisable on a nil value");
			}
		}

		obj.luaOnDisable = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaOnDestroy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaBehaviour obj = (LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaOnDestroy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaOnDestroy on a nil value");
			}
		}

		obj.luaOnDestroy = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any operand that is not a UnityEngine.Object into null instead of
		// throwing. UnityEngine.Object's overloaded == then decides the result: two handles to the
		// same component give true, and a destroyed component equals an operand that is not a
		// UnityEngine.Object, because both count as null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
