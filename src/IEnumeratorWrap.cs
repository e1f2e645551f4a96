/*
 * Exposes System.Collections.IEnumerator to Lua under the name IEnumerator, with no base type. Lua
 * can step a .NET enumerator with MoveNext and read Current. Reset is also offered, but Lua cannot
 * create an enumerator, since New always raises an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds System.Collections.IEnumerator to Lua under the global name "IEnumerator".
/// </summary>
public class IEnumeratorWrap
{
	static System.Type classType = typeof(System.Collections.IEnumerator);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("MoveNext", MoveNext),
			new LuaMethod("Reset", Reset),
			new LuaMethod("New", _CreateIEnumerator),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Current", get_Current, null),
		};

		LuaScriptMgr.RegisterLib(L, "IEnumerator", typeof(System.Collections.IEnumerator), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIEnumerator(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Collections.IEnumerator class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Current is typed object and may hold any value, so it is pushed with PushVarObject. The null
	/// check works as in the GameObject getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Current(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.IEnumerator obj = (System.Collections.IEnumerator)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Current");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Current on a nil value");
			}
		}

		LuaScriptMgr.PushVarObject(L, obj.Current);
		return 1;
	}

	/// <summary>
	/// Must be called before the first read of Current. It pushes false once the sequence is
	/// exhausted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveNext(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.IEnumerator obj = (System.Collections.IEnumerator)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Collections.IEnumerator");
		bool o = obj.MoveNext();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Enumerators written as C# iterator methods throw NotSupportedException here.
		System.Collections.IEnumerator obj = (System.Collections.IEnumerator)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Collections.IEnumerator");
		obj.Reset();
		return 0;
	}
}
