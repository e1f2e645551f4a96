/*
 * Exposes PrefsUtil's static preference methods to Lua as a library table named PrefsUtil.
 * Register pairs each Lua name with a callback and passes the list to LuaScriptMgr.RegisterLib.
 * Each callback checks the argument count, reads its arguments from the Lua stack by position, and
 * forwards them to the matching PrefsUtil method. Its return value is the number of results pushed
 * back: 1 for getters and New, 0 for setters and for Save, DeleteAll and RemoveData.
 */
using System;
using LuaInterface;

public class PrefsUtilWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] arrayMethods =
		{
			new LuaMethod("GetInt", GetInt),
			new LuaMethod("GetFloat", GetFloat),
			new LuaMethod("GetString", GetString),
			new LuaMethod("HasKey", HasKey),
			new LuaMethod("SetInt", SetInt),
			new LuaMethod("SetFloat", SetFloat),
			new LuaMethod("SetString", SetString),
			new LuaMethod("SetBoolValue", SetBoolValue),
			new LuaMethod("IsHasKey", IsHasKey),
			new LuaMethod("GetBoolValue", GetBoolValue),
			new LuaMethod("Save", Save),
			new LuaMethod("DeleteAll", DeleteAll),
			new LuaMethod("RemoveData", RemoveData),
			new LuaMethod("New", _CreatePrefsUtil),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// The library exposes no fields, so only the methods above become visible in Lua.
		LuaField[] arrayFields = new LuaField[0];
		
		
		// Binds the table to the PrefsUtil type and gives System.Object as its base type.
		LuaScriptMgr.RegisterLib(L, "PrefsUtil", typeof(PrefsUtil), arrayMethods, arrayFields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePrefsUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only a call with no arguments; PrefsUtil.New(1) gets a count of 1 and raises
		// a Lua error instead of creating an object.
		if (count == 0)
		{
			PrefsUtil obj = new PrefsUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: PrefsUtil.New");
			return 0;
		}		
	}

	/// <summary>
	/// Kept in a static field so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(PrefsUtil);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInt(IntPtr L)
	{
		// Every getter requires exactly one argument, the key, read as a string from stack
		// position 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Int32 o = PrefsUtil.GetInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Single o = PrefsUtil.GetFloat(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = PrefsUtil.GetString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Boolean o = PrefsUtil.HasKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Lua hands numbers over as a double, and the int cast truncates toward zero, so 3.9 is
		// stored as 3 and -2.5 as -2.
		Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		PrefsUtil.SetInt(arg0,arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Narrowing the double to float can lose precision, so a value read back with GetFloat may
		// differ slightly from the one Lua passed.
		Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		PrefsUtil.SetFloat(arg0,arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		PrefsUtil.SetString(arg0,arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoolValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The second argument is read as a boolean rather than a number, unlike SetInt and
		// SetFloat.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		PrefsUtil.SetBoolValue(arg0,arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHasKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Boolean o = PrefsUtil.IsHasKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoolValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Boolean o = PrefsUtil.GetBoolValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Save(IntPtr L)
	{
		// Save and DeleteAll take no arguments, so any argument passed from Lua fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		PrefsUtil.Save();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		PrefsUtil.DeleteAll();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Removes only the given key, whereas DeleteAll clears every stored preference.
		PrefsUtil.RemoveData(arg0);
		return 0;
	}
}
