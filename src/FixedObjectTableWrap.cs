/*
 * Exposes the static FixedObjectTable to Lua under that name. Load, Init and Get forward to its
 * static methods, while CSVText and datas read or replace its static state. Lua can create an
 * instance with New and no arguments. Every other entry ignores any instance and works on the
 * shared static data.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds FixedObjectTable to Lua under the global name "FixedObjectTable".
/// </summary>
public class FixedObjectTableWrap
{
	static System.Type classType = typeof(FixedObjectTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("New", _CreateFixedObjectTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("CSVText", get_CSVText, null),
			new LuaField("datas", get_datas, set_datas),
		};

		LuaScriptMgr.RegisterLib(L, "FixedObjectTable", typeof(FixedObjectTable), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFixedObjectTable(IntPtr L)
	{
		// Only a zero-argument call builds an object; any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FixedObjectTable obj = new FixedObjectTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FixedObjectTable.New");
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
	static int get_CSVText(IntPtr L)
	{
		// The stack is not read: the static value is pushed whatever slot 1 holds.
		LuaScriptMgr.Push(L, FixedObjectTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_datas(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, FixedObjectTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(IntPtr L)
	{
		// Replaces the whole static dictionary with the value in slot 3. Slot 1, the indexed table
		// or object, is not read.
		FixedObjectTable.datas = (System.Collections.Generic.Dictionary<int, ResObjectData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, ResObjectData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The string is handed to FixedObjectTable.Load as it is, and nothing is pushed back.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		FixedObjectTable.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<ResObjectData> arg0 = (System.Collections.Generic.List<ResObjectData>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<ResObjectData>));
		FixedObjectTable.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A fractional key is truncated toward zero before lookup, so Get(12.9) looks up 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResObjectData o = FixedObjectTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
