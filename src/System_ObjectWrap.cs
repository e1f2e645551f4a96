/*
 * Exposes the members of object to Lua, with an empty property table and null as the base type
 * argument. The instance callbacks take the receiver from stack slot 1 through GetNetObjectSelf,
 * call the matching object method on it and push the result. ReferenceEquals instead reads both
 * operands as plain values with GetVarObject.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds object to Lua under the global name "System.Object".
/// </summary>
public class System_ObjectWrap
{
	static System.Type classType = typeof(object);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetType", GetType),
			new LuaMethod("ToString", ToString),
			new LuaMethod("Equals", Equals),
			new LuaMethod("ReferenceEquals", ReferenceEquals),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("New", _CreateObject),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Object", typeof(object), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateObject(IntPtr L)
	{
		// New raises a Lua error on every call.
		LuaDLL.luaL_error(L, "object class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetType(IntPtr L)
	{
		// The receiver sits in slot 1, so a colon call such as obj:GetType() counts as exactly one
		// value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		object obj = (object)LuaScriptMgr.GetNetObjectSelf(L, 1, "object");
		System.Type o = obj.GetType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object obj = (object)LuaScriptMgr.GetNetObjectSelf(L, 1, "object");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two values: slot 1 is the receiver and slot 2 the other operand, compared by the
		// receiver's own Equals, so any override of its type decides the result.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(object), typeof(object)))
		{
			object obj = (object)LuaScriptMgr.GetNetObjectSelf(L, 1, "object");
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(object), typeof(object)))
		{
			object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			bool o = object.Equals(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any count other than 2 ends here with a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: object.Equals");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReferenceEquals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		// True only when both operands are the same instance.
		bool o = object.ReferenceEquals(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object obj = (object)LuaScriptMgr.GetNetObjectSelf(L, 1, "object");
		// The hash comes from the receiver's own GetHashCode, so it follows whatever override its
		// type has.
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
