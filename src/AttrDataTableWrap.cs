/*
 * Exposes the static AttrDataTable to Lua as AttrDataTable, with object as its base type. It holds
 * two static dictionaries of ResAttrData keyed by int, datas and monsterDatas, which Lua can read
 * and replace, plus a read-only CSVText. Lookups go through Get and GetFromMonster, each taking an
 * int id from slot 1. Because every callback works on static members, no receiver sits on the
 * stack.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class AttrDataTableWrap
{
	public AttrDataTableWrap()
	{
	}
	private static Type classType = typeof(AttrDataTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("GetFromMonster", GetFromMonster),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateAttrDataTable),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("monsterDatas", get_monsterDatas, set_monsterDatas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "AttrDataTable", typeof(AttrDataTable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAttrDataTable(IntPtr L)
	{
		// Only New() with no arguments succeeds; any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AttrDataTable obj = new AttrDataTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AttrDataTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_datas(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, AttrDataTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_monsterDatas(IntPtr L)
	{
		// Static field, so the getter pushes it without reading the stack.
		LuaScriptMgr.PushObject(L, AttrDataTable.monsterDatas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, AttrDataTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_datas(IntPtr L)
	{
		// Replaces the whole dictionary with the value in slot 3, the value slot of a __newindex
		// call.
		AttrDataTable.datas = (Dictionary<int, ResAttrData>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResAttrData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_monsterDatas(IntPtr L)
	{
		// Same slot-3 rule as set_datas, applied to the second dictionary.
		AttrDataTable.monsterDatas = (Dictionary<int, ResAttrData>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResAttrData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single string is in slot 1, since dot-syntax calls carry no receiver.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		AttrDataTable.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument must be a List of ResAttrData already living on the C# side.
		List<ResAttrData> arg0 = (List<ResAttrData>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResAttrData>));
		AttrDataTable.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The id is truncated to int, so Get(7.6) looks up 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResAttrData o = AttrDataTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFromMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same truncation as Get before calling GetFromMonster.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResAttrData o = AttrDataTable.GetFromMonster(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		// Takes no arguments; a colon-style call adds one and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		AttrDataTable.Clear();
		return 0;
	}
}
