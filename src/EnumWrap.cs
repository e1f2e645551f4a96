/*
 * Exposes System.Enum to Lua as the global table "Enum", with System.ValueType as its parent type.
 * The static helpers (GetName, GetNames, IsDefined, Parse, ToObject) take the enum Type in slot 1.
 * The instance methods (Equals, GetHashCode, CompareTo, ToString) take the enum value itself in
 * slot 1. Overloaded members pick a .NET overload from the Lua argument count, and ToObject also
 * picks from the argument types. A call that matches no overload raises a Lua error, and every
 * callback returns how many values it left on the stack.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds System.Enum to Lua under the global name "Enum".
/// </summary>
public class EnumWrap
{
	static System.Type classType = typeof(System.Enum);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetName", GetName),
			new LuaMethod("GetNames", GetNames),
			new LuaMethod("IsDefined", IsDefined),
			new LuaMethod("Parse", Parse),
			new LuaMethod("Equals", Equals),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("CompareTo", CompareTo),
			new LuaMethod("ToString", ToString),
			new LuaMethod("ToObject", ToObject),
			new LuaMethod("New", _CreateEnum),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Enum", typeof(System.Enum), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEnum(IntPtr L)
	{
		// System.Enum is abstract in .NET, so "New" only raises an error.
		LuaDLL.luaL_error(L, "System.Enum class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		// Pushes null when arg1 matches no named constant of arg0.
		string o = System.Enum.GetName(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNames(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		string[] o = System.Enum.GetNames(arg0);
		// All names come back as one array, in the order System.Enum.GetNames returns them.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDefined(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		// arg1 may be a name string or a value. A value whose type is neither the enum nor its
		// underlying type makes IsDefined throw.
		bool o = System.Enum.IsDefined(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parse(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The two-argument form parses case-sensitively. The three-argument form passes slot 3 as
		// ignoreCase, so "Red" with true also matches a member named RED. A comma-separated string
		// such as "A, B" yields the combined value, and an unknown name throws.
		if (count == 2)
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			object o = System.Enum.Parse(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			object o = System.Enum.Parse(arg0, arg1, arg2);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: System.Enum.Parse");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Enum obj = (System.Enum)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Enum");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// Enum.Equals is true only for the same enum type and value, so a plain number in slot 2
		// compares unequal.
		bool o = obj.Equals(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Enum obj = (System.Enum)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Enum");
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Enum obj = (System.Enum)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Enum");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// Throws unless slot 2 holds the same enum type (or null). The result is negative, zero or
		// positive by underlying value.
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One argument gives the default name. A second argument is a .NET enum format string,
		// such as "D" for the number or "X" for hexadecimal.
		if (count == 1)
		{
			System.Enum obj = (System.Enum)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Enum");
			string o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			System.Enum obj = (System.Enum)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Enum");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: System.Enum.ToString");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToObject(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The branches are tried from top to bottom, and the first whose CheckTypes test passes
		// decides which integer type the Lua number is cast to before ToObject. The last branch
		// passes the raw object on when no numeric test passes.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(sbyte)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			// Casting a fractional number drops the fraction toward zero, e.g. -2.7 becomes -2.
			sbyte arg1 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(short)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			short arg1 = (short)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(int)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(byte)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(ushort)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(uint)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(long)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(ulong)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			ulong arg1 = (ulong)LuaScriptMgr.GetNumber(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type), typeof(object)))
		{
			// Enum.ToObject accepts only an integral or enum value here and throws for anything
			// else, such as a string.
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			object o = System.Enum.ToObject(arg0, arg1);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else
		{
			// Reached when the count is not two, or when no branch's type test passes.
			LuaDLL.luaL_error(L, "invalid arguments to method: System.Enum.ToObject");
		}

		return 0;
	}
}
