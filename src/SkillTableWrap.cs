/*
 * Exposes the static SkillTable lookup to Lua. Register binds its Load, Init, Get, Count and Clear
 * functions, plus datas and the read-only CSVText, as fields. Every callback forwards to a static
 * SkillTable member, so all Lua callers share one table whichever SkillTable instance they hold.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class SkillTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateSkillTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "SkillTable", typeof(SkillTable), regs, fields, typeof(object));
	}

	static Type classType = typeof(SkillTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkillTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance. Any argument raises a Lua error.
		if (count == 0)
		{
			SkillTable obj = new SkillTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SkillTable.New");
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
		// datas is static, so slot 1 is ignored and the shared dictionary is pushed as an object
		// reference.
		LuaScriptMgr.PushObject(L, SkillTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, SkillTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(IntPtr L)
	{
		// The slot-3 value must convert to Dictionary<Int32, ResSkill>, and it replaces the entire
		// shared map.
		SkillTable.datas = (Dictionary<Int32, ResSkill>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<Int32, ResSkill>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string strFileName = LuaScriptMgr.GetLuaString(L, 1);
		SkillTable.Load(strFileName);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must convert to List<ResSkill>, which is handed unchanged to SkillTable.Init.
		List<ResSkill> lst = (List<ResSkill>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResSkill>));
		SkillTable.Init(lst);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as doubles and the cast truncates toward zero, so Get(12.9) looks up
		// id 12.
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		ResSkill res = SkillTable.Get(id);
		LuaScriptMgr.PushObject(L, res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		// Count and Clear take no arguments, and passing any raises an error through
		// CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int value = SkillTable.Count();
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SkillTable.Clear();
		return 0;
	}
}
