/*
 * Exposes Unity's AsyncOperation to Lua. Register builds a method table and a field table of
 * static callbacks and passes both to LuaScriptMgr.RegisterLib, with YieldInstruction as the base
 * type. Each callback receives the raw Lua state, reads its arguments from the Lua stack and
 * returns how many results it pushed. The getters and setters share one guard: slot 1 must hold an
 * AsyncOperation, or a Lua error is raised whose text depends on whether slot 1 is a table or some
 * other value.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.AsyncOperation to Lua under the global name "AsyncOperation".
/// </summary>
public class AsyncOperationWrap
{
	/// <summary>
	/// Type object that GetClassType hands back to Lua.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.AsyncOperation);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAsyncOperation),
			new LuaMethod("GetClassType", GetClassType),
		};

		// isDone and progress get null setters, so only priority and allowSceneActivation have
		// write callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isDone", get_isDone, null),
			new LuaField("progress", get_progress, null),
			new LuaField("priority", get_priority, set_priority),
			new LuaField("allowSceneActivation", get_allowSceneActivation, set_allowSceneActivation),
		};

		LuaScriptMgr.RegisterLib(L, "AsyncOperation", typeof(UnityEngine.AsyncOperation), regs, fields, typeof(UnityEngine.YieldInstruction));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAsyncOperation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs; AsyncOperation.New(x), or any call with one or
		// more arguments, takes the error branch.
		if (count == 0)
		{
			UnityEngine.AsyncOperation obj = new UnityEngine.AsyncOperation();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AsyncOperation.New");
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
	static int get_isDone(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast throws InvalidCastException if slot 1 holds some other .NET object; a null
		// stays null and is handled below.
		UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is reported as an unknown member and any other value as indexing
			// nil; luaL_error raises a Lua error, so the push below runs only for a non-null
			// object.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isDone");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isDone on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isDone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_progress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name progress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index progress on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_priority(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name priority");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index priority on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.priority);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_allowSceneActivation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allowSceneActivation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allowSceneActivation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.allowSceneActivation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_priority(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name priority");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index priority on a nil value");
			}
		}

		// Setters read the assigned value from stack slot 3; the Lua number is truncated toward
		// zero, so 2.9 becomes priority 2.
		obj.priority = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_allowSceneActivation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allowSceneActivation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allowSceneActivation on a nil value");
			}
		}

		// The assigned value again comes from slot 3; returning 0 means the assignment pushes no
		// results.
		obj.allowSceneActivation = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
