/*
 * Exposes a fixed set of System.String members to Lua scripts through LuaScriptMgr. Register
 * builds a table that maps Lua names to the static callbacks below, plus two read-only fields, and
 * registers them as the "string" library with System.Object as the base type, so these callbacks
 * can only be reached from Lua after Register has run on that state. Each callback counts the
 * values on the Lua stack, takes the first branch whose count and types match, and reads the
 * receiver from index 1 and the arguments after it. It then calls the matching .NET overload,
 * pushes one result and returns 1, while calls that match no branch raise a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds string to Lua under the global name "string".
/// </summary>
public class stringWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands back, so scripts can get the .NET string type
	/// without holding a string value.
	/// </summary>
	static System.Type classType = typeof(string);

	/// <summary>
	/// Adding a wrapper takes two steps: write its callback, then list it in regs or fields here,
	/// because a callback that is not listed cannot be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The Lua name need not match the C# method: "New" is routed to _CreateString, which only
		// raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("EndsWith", EndsWith),
			new LuaMethod("Equals", Equals),
			new LuaMethod("StartsWith", StartsWith),
			new LuaMethod("IsNullOrEmpty", IsNullOrEmpty),
			new LuaMethod("ToString", ToString),
			new LuaMethod("Replace", Replace),
			new LuaMethod("Split", Split),
			new LuaMethod("Substring", Substring),
			new LuaMethod("ToLower", ToLower),
			new LuaMethod("ToUpper", ToUpper),
			new LuaMethod("Trim", Trim),
			new LuaMethod("Contains", Contains),
			new LuaMethod("IndexOf", IndexOf),
			new LuaMethod("New", _CreateString),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields pass null as their setter, so Lua can read Length and Empty but has no way
		// to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Length", get_Length, null),
			new LuaField("Empty", get_Empty, null),
		};

		// The library is registered under the name "string" for the type string, with
		// System.Object given as its base type.
		LuaScriptMgr.RegisterLib(L, "string", typeof(string), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a callback; every wrapper
	/// here carries it and follows the Lua convention of returning how many values it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateString(IntPtr L)
	{
		// Any call to string.New from Lua ends here with an error instead of building a string.
		LuaDLL.luaL_error(L, "string class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type, so exactly one value goes back to Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Length(IntPtr L)
	{
		// The receiver of the property read sits at index 1; a null result means no string
		// receiver was found there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		string obj = (string)o;

		if (obj == null)
		{
			// The Lua type of the value at index 1 decides the message: a table gets the
			// unknown-member text, and any other type gets the nil-index text.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Length");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Length on a nil value");
			}
		}

		// Length counts UTF-16 code units, not bytes, so "photo" gives 5, but a non-ASCII letter
		// counts once here and twice or more under Lua's # on UTF-8 text.
		LuaScriptMgr.Push(L, obj.Length);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Empty(IntPtr L)
	{
		// No receiver is read, so the result is the same whatever is on the stack.
		LuaScriptMgr.Push(L, string.Empty);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndsWith(IntPtr L)
	{
		// In a colon call such as s:EndsWith("x"), index 1 holds s and index 2 holds "x", so count
		// is 2 and includes the receiver.
		int count = LuaDLL.lua_gettop(L);

		// Branches are tried from top to bottom and the first whose count and types both pass
		// wins, so a two-argument call is tested against the string overload before the char one;
		// reordering the branches changes which overload a call reaches.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = obj.EndsWith(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// A char arrives from Lua as a number and is cast, so passing 46 tests for '.'.
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.EndsWith(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Only the count is checked here, with no type test, so any three-argument call lands
			// in this branch and its third value is read as a StringComparison.
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			bool o = obj.EndsWith(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// Four arguments map to EndsWith(string, bool, CultureInfo), where the bool turns on
			// case-insensitive comparison under the given culture.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			System.Globalization.CultureInfo arg2 = (System.Globalization.CultureInfo)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Globalization.CultureInfo));
			bool o = obj.EndsWith(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for any other count, or for two arguments that pass neither type test.
			LuaDLL.luaL_error(L, "invalid arguments to method: string.EndsWith");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		// The count includes the receiver at index 1, as in EndsWith.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = string.Equals(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(object)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// When the second value is not a string, it is read with GetVarObject and compared
			// through Equals(object), which is true only when that value is a string with the same
			// characters.
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(System.StringComparison)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			// The StringComparison picks ordinal or culture rules and case sensitivity; with
			// OrdinalIgnoreCase, "ABC" equals "abc".
			bool o = obj.Equals(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(System.StringComparison)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringComparison arg2 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			bool o = string.Equals(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.Equals");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartsWith(IntPtr L)
	{
		// The dispatch has the same shape as EndsWith: string before char, then three and four
		// arguments chosen by count alone.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = obj.StartsWith(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// The prefix char comes as a numeric code, so 47 tests whether the text starts with
			// '/'.
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.StartsWith(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			bool o = obj.StartsWith(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The bool is ignoreCase; the CultureInfo in argument 4 gives the casing rules it
			// uses.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			System.Globalization.CultureInfo arg2 = (System.Globalization.CultureInfo)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Globalization.CultureInfo));
			bool o = obj.StartsWith(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.StartsWith");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNullOrEmpty(IntPtr L)
	{
		// IsNullOrEmpty is static, so the Lua call is a dot call such as string.IsNullOrEmpty(s),
		// which puts s itself at index 1 with no receiver ahead of it; CheckArgsCount is given 1,
		// the only arity this wrapper handles.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = string.IsNullOrEmpty(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// ToString on a string gives back the same text.
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// The provider is read and passed along, but string's ToString(IFormatProvider)
			// returns the same text whatever provider is given.
			System.IFormatProvider arg0 = (System.IFormatProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IFormatProvider));
			string o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.ToString");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Replace(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The char overload is tested first: s:Replace(47, 92) swaps every '/' for '\'.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(char)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			char arg1 = (char)LuaScriptMgr.GetNumber(L, 3);
			string o = obj.Replace(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(string)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// Every occurrence is replaced, and an empty replacement deletes the matches, so
			// "a-b-c" with "-" and "" gives "abc".
			string o = obj.Replace(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// With four arguments nothing is type-checked, and argument 4 is read as the
			// StringComparison used to match oldValue.
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.StringComparison arg2 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 4, typeof(System.StringComparison));
			string o = obj.Replace(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// Five arguments supply an ignoreCase flag and the culture whose rules apply.
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			System.Globalization.CultureInfo arg3 = (System.Globalization.CultureInfo)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Globalization.CultureInfo));
			string o = obj.Replace(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.Replace");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Split(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// Two arguments are not type-checked, and the separator is always read as an array of
			// char codes, so {44} splits "a,b" into "a" and "b".
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char[] arg0 = LuaScriptMgr.GetArrayNumber<char>(L, 2);
			string[] o = obj.Split(arg0);
			// However many pieces result, PushArray sends them back as one array value, so the
			// callback still returns 1.
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			System.StringSplitOptions arg1 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char[]), typeof(int)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char[] arg0 = LuaScriptMgr.GetArrayNumber<char>(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			// The count caps how many pieces come back, with the last piece holding the rest:
			// "a,b,c" split on {44} with 2 gives "a" and "b,c".
			string[] o = obj.Split(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char[]), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char[] arg0 = LuaScriptMgr.GetArrayNumber<char>(L, 2);
			System.StringSplitOptions arg1 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringSplitOptions));
			// With StringSplitOptions.RemoveEmptyEntries, "a,,b" split on {44} gives "a" and "b"
			// instead of three pieces with an empty middle one.
			string[] o = obj.Split(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringSplitOptions arg1 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string[]), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
			System.StringSplitOptions arg1 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(int), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.StringSplitOptions arg2 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char[]), typeof(int), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char[] arg0 = LuaScriptMgr.GetArrayNumber<char>(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.StringSplitOptions arg2 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(int), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.StringSplitOptions arg2 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string[]), typeof(int), typeof(System.StringSplitOptions)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.StringSplitOptions arg2 = (System.StringSplitOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(System.StringSplitOptions));
			string[] o = obj.Split(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.Split");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Substring(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// The start index is zero-based, unlike Lua's string.sub, so "photo" with 1 gives
			// "hoto"; casting to int drops any fraction, so 1.9 also means 1.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = obj.Substring(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The second number is a length, not an end index: "photo" with 1 and 3 gives "hot",
			// and a start or length that runs past the end makes .NET throw
			// ArgumentOutOfRangeException.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string o = obj.Substring(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.Substring");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToLower(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// With no argument, the current culture's casing rules apply, so results can change
			// with the device locale.
			string o = obj.ToLower();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// Passing a CultureInfo fixes the casing rules instead of relying on the current
			// culture.
			System.Globalization.CultureInfo arg0 = (System.Globalization.CultureInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Globalization.CultureInfo));
			string o = obj.ToLower(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.ToLower");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToUpper(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string o = obj.ToUpper();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			System.Globalization.CultureInfo arg0 = (System.Globalization.CultureInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Globalization.CultureInfo));
			string o = obj.ToUpper(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.ToUpper");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Trim(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// With no argument, whitespace is removed from both ends only, and inner spaces stay.
			string o = obj.Trim();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// A single numeric code trims that char from both ends: 32 trims spaces.
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			string o = obj.Trim(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char[])))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			// A table of codes trims any of them from both ends, so {32, 46} trims both spaces and
			// dots.
			char[] arg0 = LuaScriptMgr.GetArrayNumber<char>(L, 2);
			string o = obj.Trim(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.Trim");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Contains(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = obj.Contains(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.Contains(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(System.StringComparison)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			// The StringComparison chooses case and culture handling for the substring search.
			bool o = obj.Contains(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(System.StringComparison)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			bool o = obj.Contains(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.Contains");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOf(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Results are zero-based positions, or -1 when nothing is found: "photo" with "o" gives 2,
		// and with 111, the code for 'o', also gives 2.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.IndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.IndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(int)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			// The int is the index where the search starts, so "photo" with 111 and 3 gives 4, the
			// second 'o'.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(System.StringComparison)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			int o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(int)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(System.StringComparison)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.StringComparison arg1 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 3, typeof(System.StringComparison));
			int o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(char), typeof(int), typeof(int)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			// The two ints are a start index and a char count that bound the search window:
			// "photo" with 111, 0 and 2 searches only "ph" and gives -1.
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = obj.IndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(int), typeof(int)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = obj.IndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(int), typeof(System.StringComparison)))
		{
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			// The start index comes before the StringComparison, and the search runs from that
			// index to the end.
			System.StringComparison arg2 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 4, typeof(System.StringComparison));
			int o = obj.IndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			// Five arguments are chosen by count alone and read as string, start, count and
			// StringComparison, in that order.
			string obj = (string)LuaScriptMgr.GetNetObjectSelf(L, 1, "string");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			System.StringComparison arg3 = (System.StringComparison)LuaScriptMgr.GetNetObject(L, 5, typeof(System.StringComparison));
			int o = obj.IndexOf(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: string.IndexOf");
		}

		return 0;
	}
}
