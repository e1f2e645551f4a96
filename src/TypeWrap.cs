/*
 * Exposes System.Type to Lua scripts. Register builds a table of methods and a table of read-only
 * properties and hands both to LuaScriptMgr.RegisterLib under the global name "Type", with
 * MemberInfo as the base type. Each callback reads its arguments from the Lua stack at L, calls
 * the matching System.Type member and pushes the result. It then returns how many values it
 * pushed. Property getters take the Type from stack slot 1, while methods check the argument count
 * or types first. "New" only raises an error, so scripts cannot construct a Type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds System.Type to Lua under the global name "Type".
/// </summary>
public class TypeWrap
{
	/// <summary>
	/// The Type object that describes System.Type itself, which GetClassType hands to Lua.
	/// </summary>
	static System.Type classType = typeof(System.Type);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback; "New" is routed to _CreateType rather than
		// to a real constructor.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetType", GetType),
			new LuaMethod("ToString", ToString),
			new LuaMethod("IsSubclassOf", IsSubclassOf),
			new LuaMethod("IsAssignableFrom", IsAssignableFrom),
			new LuaMethod("New", _CreateType),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field passes null as its setter, so these properties can be read from Lua but not
		// assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Namespace", get_Namespace, null),
			new LuaField("FullName", get_FullName, null),
			new LuaField("IsInterface", get_IsInterface, null),
			new LuaField("IsArray", get_IsArray, null),
			new LuaField("IsClass", get_IsClass, null),
			new LuaField("IsEnum", get_IsEnum, null),
			new LuaField("IsValueType", get_IsValueType, null),
			new LuaField("BaseType", get_BaseType, null),
			new LuaField("Name", get_Name, null),
		};

		// System.Reflection.MemberInfo is named as the base type, matching System.Type's own
		// inheritance in .NET.
		LuaScriptMgr.RegisterLib(L, "Type", typeof(System.Type), regs, fields, typeof(System.Reflection.MemberInfo));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateType(IntPtr L)
	{
		// Raises a Lua error for any call to Type.New, whatever arguments it is given.
		LuaDLL.luaL_error(L, "System.Type class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Ignores any arguments and always pushes typeof(System.Type), not the type of some
		// object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Namespace(IntPtr L)
	{
		// A value that is not a wrapped Type yields null here, and casting null to System.Type
		// still succeeds, so the null check below catches it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means a member lookup on a table that is not a Type, while any
			// other value, such as nil, is reported as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Namespace");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Namespace on a nil value");
			}
		}

		// luaL_error does not return, so this line runs only for a non-null Type; Namespace is
		// null for a type declared outside any namespace.
		LuaScriptMgr.Push(L, obj.Namespace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FullName(IntPtr L)
	{
		// Follows the same pattern as get_Namespace, and so do the other getters below it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FullName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FullName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FullName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInterface(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInterface");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInterface on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsInterface);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsArray(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsArray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsArray on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsArray);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsClass(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsClass");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsClass on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsClass);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEnum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsEnum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsEnum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsEnum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsValueType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsValueType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsValueType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsValueType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BaseType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BaseType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BaseType on a nil value");
			}
		}

		// BaseType is null for System.Object and for interfaces, and that null is passed to Push
		// unchanged.
		LuaScriptMgr.Push(L, obj.BaseType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Type obj = (System.Type)o;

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
	static int GetType(IntPtr L)
	{
		// Picks an overload from the argument count and types, because Lua calls carry no overload
		// information.
		int count = LuaDLL.lua_gettop(L);

		// A single string is resolved as a type name; System.Type.GetType returns null when the
		// name cannot be resolved.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Type o = System.Type.GetType(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type)))
		{
			// A single Type argument returns the runtime type of that Type object, such as
			// RuntimeType, not the type it describes.
			System.Type obj = (System.Type)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Type");
			System.Type o = obj.GetType();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			// With two arguments, the second is throwOnError; true makes an unresolvable name
			// throw instead of returning null.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			System.Type o = System.Type.GetType(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// The third argument is ignoreCase, which lets the name lookup ignore letter case.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			System.Type o = System.Type.GetType(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for no arguments, more than three, or one argument that is neither a string
			// nor a Type.
			LuaDLL.luaL_error(L, "invalid arguments to method: System.Type.GetType");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Expects exactly one argument, the Type itself, passed as self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Type obj = (System.Type)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Type");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSubclassOf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Type obj = (System.Type)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Type");
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		// A type is not a subclass of itself: string.IsSubclassOf(object) is true, but
		// string.IsSubclassOf(string) is false.
		bool o = obj.IsSubclassOf(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAssignableFrom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Type obj = (System.Type)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Type");
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		// This is the reverse direction from IsSubclassOf and is true for the same type:
		// object.IsAssignableFrom(string) is true, and so is string.IsAssignableFrom(string).
		bool o = obj.IsAssignableFrom(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
