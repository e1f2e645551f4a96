/*
 * Exposes the static NPCObjectTable to Lua under the name NPCObjectTable. Load, Init and Get pass
 * their arguments straight to the static methods of the same name. Lua can read and replace datas,
 * while CSVText is read-only because its setter slot is null. The members are static, so the field
 * callbacks never look at an instance on the stack.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class NPCObjectTableWrap
{
	private static Type classType = typeof(NPCObjectTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Load", new LuaCSFunction(Load)),
			new LuaMethod("Init", new LuaCSFunction(Init)),
			new LuaMethod("Get", new LuaCSFunction(Get)),
			new LuaMethod("New", new LuaCSFunction(_CreateNPCObjectTable)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", new LuaCSFunction(get_datas), new LuaCSFunction(set_datas)),
			new LuaField("CSVText", new LuaCSFunction(get_CSVText), null),
		};

		LuaScriptMgr.RegisterLib(L, "NPCObjectTable", typeof(NPCObjectTable), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateNPCObjectTable(IntPtr L)
	{
		int argCount = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance. Any argument makes New raise an error
		// instead.
		if (argCount == 0)
		{
			NPCObjectTable table = new NPCObjectTable();
			LuaScriptMgr.PushObject(L, table);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NPCObjectTable.New");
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
		LuaScriptMgr.PushObject(L, NPCObjectTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, NPCObjectTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_datas(IntPtr L)
	{
		// Slot 3 holds the assigned value, read as a Dictionary keyed by int. It replaces the
		// whole static dictionary in one assignment.
		NPCObjectTable.datas = (Dictionary<int, ResNPCData>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResNPCData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is read as a Lua string and used as the path given to
		// NPCObjectTable.Load.
		string path = LuaScriptMgr.GetLuaString(L, 1);
		NPCObjectTable.Load(path);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		List<ResNPCData> list = (List<ResNPCData>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResNPCData>));
		NPCObjectTable.Init(list);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cast to int, which drops any fraction, so Get(7.9) looks up id 7.
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		ResNPCData data = NPCObjectTable.Get(id);
		// PushObject returns whatever NPCObjectTable.Get produced as the single Lua result.
		LuaScriptMgr.PushObject(L, data);
		return 1;
	}
}
