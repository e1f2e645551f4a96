/*
 * Exposes the static AssistantTable to Lua under the name AssistantTable, with object as its base
 * type. Every callback works on static members, so none reads a receiver. Load, Init and Get take
 * their single argument from slot 1, while Count and Clear take none. The datas dictionary of
 * ResAssistant entries keyed by int can be read and replaced from Lua; CSVText can only be read.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class AssistantTableWrap
{
	public AssistantTableWrap()
	{
	}
	private static Type classType = typeof(AssistantTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateAssistantTable),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "AssistantTable", typeof(AssistantTable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAssistantTable(IntPtr L)
	{
		// Only New() with no arguments succeeds; any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AssistantTable obj = new AssistantTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AssistantTable.New");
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
		// datas is static, so nothing is read from the stack before pushing it.
		LuaScriptMgr.PushObject(L, AssistantTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, AssistantTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_datas(IntPtr L)
	{
		// The new dictionary comes from slot 3, the value slot of a __newindex call, and replaces
		// the whole dictionary.
		AssistantTable.datas = (Dictionary<int, ResAssistant>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResAssistant>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Called with dot syntax, so the string is the first and only slot.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		AssistantTable.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		List<ResAssistant> arg0 = (List<ResAssistant>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResAssistant>));
		AssistantTable.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The key is truncated to int, so Get(12.9) looks up 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResAssistant o = AssistantTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Count(IntPtr L)
	{
		// Zero arguments expected; calling it as AssistantTable:Count() would pass the table as
		// one argument and fail the check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = AssistantTable.Count();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		AssistantTable.Clear();
		return 0;
	}
}
