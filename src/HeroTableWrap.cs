/*
 * Exposes HeroTable to Lua. Apart from New, which builds an instance, the callbacks use static
 * HeroTable members, read no instance slot, and are called with dot syntax such as
 * HeroTable.Get(id). The datas field reads or replaces the shared Dictionary<int, ResHero>
 * directly, while Load, Init, Get, Count and Clear pass straight through to the matching static
 * methods.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class HeroTableWrap
{
	static Type classType = typeof(HeroTable);
	
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateHeroTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "HeroTable", typeof(HeroTable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// New still builds an instance, even though every other member exposed here is static.
			HeroTable obj = new HeroTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HeroTable.New");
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
		// Ignores the stack and pushes the static dictionary itself through PushObject.
		LuaScriptMgr.PushObject(L, HeroTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, HeroTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(IntPtr L)
	{
		// Replaces the whole static dictionary with the value in slot 3 instead of merging entries
		// into it.
		HeroTable.datas = (Dictionary<int, ResHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		HeroTable.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		List<ResHero> arg0 = (List<ResHero>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResHero>));
		HeroTable.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The id is truncated toward zero by the cast, so Get(7.9) looks up 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResHero o = HeroTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		// Zero slots are expected, so HeroTable:Count() with colon syntax would put the table in
		// slot 1 and not match the count.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = HeroTable.Count();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		HeroTable.Clear();
		return 0;
	}
}
