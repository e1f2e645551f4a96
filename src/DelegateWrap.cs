/*
 * Exposes System.Delegate to Lua scripts as the global table "Delegate", with System.Object as its
 * parent type. Register builds a list of static callbacks and one read-only field and hands them
 * to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack, calls the
 * matching .NET member and returns how many values it pushed back. Lua cannot build a Delegate,
 * because "New" only raises an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds System.Delegate to Lua under the global name "Delegate".
/// </summary>
public class DelegateWrap
{
	/// <summary>
	/// Cached once and pushed back by GetClassType on every call.
	/// </summary>
	static System.Type classType = typeof(System.Delegate);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Equals", Equals),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("Combine", Combine),
			new LuaMethod("DynamicInvoke", DynamicInvoke),
			new LuaMethod("Remove", Remove),
			new LuaMethod("New", _CreateDelegate),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Target", get_Target, null),
		};

		LuaScriptMgr.RegisterLib(L, "Delegate", typeof(System.Delegate), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDelegate(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return 0 is never reached.
		LuaDLL.luaL_error(L, "System.Delegate class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Delegate obj = (System.Delegate)o;

		// A null result raises an error whose text depends on slot 1: a plain Lua table gets
		// "unknown member name", and any other value gets the nil message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		// For a delegate to a static method Target is null, and that null goes to PushVarObject as
		// it is.
		LuaScriptMgr.PushVarObject(L, obj.Target);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Delegate obj = (System.Delegate)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Delegate");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.Equals(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Delegate obj = (System.Delegate)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Delegate");
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Combine(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With one argument, slot 1 is a Lua array of delegates combined in order through the
		// params overload. With two, the two-delegate overload is used, and a null on either side
		// yields the other delegate.
		if (count == 1)
		{
			System.Delegate[] arg0 = LuaScriptMgr.GetArrayObject<System.Delegate>(L, 1);
			System.Delegate o = System.Delegate.Combine(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			System.Delegate arg0 = (System.Delegate)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Delegate));
			System.Delegate arg1 = (System.Delegate)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Delegate));
			System.Delegate o = System.Delegate.Combine(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: System.Delegate.Combine");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DynamicInvoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Delegate obj = (System.Delegate)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Delegate");
		object[] arg0 = LuaScriptMgr.GetArrayObject<object>(L, 2);
		// Slot 2 must be an array holding the call's arguments in order, e.g. {3, "a"} for a
		// two-parameter delegate. A void delegate returns null.
		object o = obj.DynamicInvoke(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Delegate arg0 = (System.Delegate)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Delegate));
		System.Delegate arg1 = (System.Delegate)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Delegate));
		// Removes the last occurrence of arg1's invocation list from arg0; the result is null when
		// nothing is left.
		System.Delegate o = System.Delegate.Remove(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
