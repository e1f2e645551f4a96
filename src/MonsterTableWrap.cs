/*
 * Exposes the static members of MonsterTable to Lua scripts through LuaInterface. Register pairs
 * each Lua-visible name with a callback and hands both tables to LuaScriptMgr.RegisterLib under
 * the global name MonsterTable. Each callback reads its arguments from the Lua stack, calls the
 * matching static member, pushes any result, and returns how many values it pushed.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class MonsterTableWrap
{
	/// <summary>
	/// Cached once and pushed by GetClassType so Lua can obtain the wrapped type.
	/// </summary>
	private static Type classType = typeof(MonsterTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetCSVText", GetCSVText),
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),
			new LuaMethod("GetLuaTable", GetLuaTable),
			new LuaMethod("New", _CreateMonsterTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// CSVText gets a null setter, so Lua can read it but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("preloadDatas", get_preloadDatas, set_preloadDatas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "MonsterTable", typeof(MonsterTable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonsterTable(IntPtr L)
	{
		// Constructor calls accept only zero arguments; any argument raises a Lua error instead of
		// creating an object.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MonsterTable obj = new MonsterTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MonsterTable.New");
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
	static int get_datas(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MonsterTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_preloadDatas(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MonsterTable.preloadDatas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, MonsterTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(IntPtr L)
	{
		// Field assignment passes the object, the field name and the value, so the new value sits
		// at stack index 3.
		MonsterTable.datas = (Dictionary<int, ResMonster>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResMonster>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_preloadDatas(IntPtr L)
	{
		MonsterTable.preloadDatas = (Dictionary<string, List<ResMonster>>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string, List<ResMonster>>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCSVText(IntPtr L)
	{
		// CheckArgsCount requires exactly this many arguments, so extra or missing ones raise an
		// error before any lookup runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = MonsterTable.GetCSVText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		MonsterTable.Load(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The list must arrive as a .NET object of this type, not as a plain Lua table.
		List<ResMonster> arg1 = (List<ResMonster>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<ResMonster>));
		MonsterTable.Init(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers come back as doubles, and the cast truncates toward zero, so an id of 3.7
		// looks up 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResMonster o = MonsterTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = MonsterTable.Count();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MonsterTable.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The result goes through Push rather than PushObject, so it reaches Lua as the table
		// value itself.
		LuaTable o = MonsterTable.GetLuaTable();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
