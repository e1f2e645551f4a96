/*
 * Exposes the static SlugTable store to Lua under the global name SlugTable. Register pairs each
 * Lua-visible name with a callback and hands the method list and property list to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack by position,
 * calls the matching static SlugTable member, and returns how many values it pushed back. Load and
 * Init fill the shared static data, Get, Count and the datas getter read it, and Clear empties it.
 */
using System;
using LuaInterface;

public class SlugTableWrap
{
    static System.Type classType = typeof(SlugTable);

	public static void Register(System.IntPtr L)
	{
        LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateSlugTable),
			new LuaMethod("GetClassType", GetClassType),
		};

        // CSVText has a null setter, so Lua can read it but not assign it; datas can be both read
        // and replaced.
        LuaField[] fields = new LuaField[] 
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

        LuaScriptMgr.RegisterLib(L, "SlugTable", typeof(SlugTable), reg, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSlugTable(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any other argument count raises a Lua error instead of
		// constructing.
		if (count == 0)
		{
			SlugTable obj = new SlugTable();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new object, was left on the stack.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SlugTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_datas(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, SlugTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSVText(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, SlugTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(System.IntPtr L)
	{
		// The new value is taken from stack slot 3, not slot 1, and must convert to
		// Dictionary<int, ResSlug>.
		SlugTable.datas = (System.Collections.Generic.Dictionary<int, ResSlug>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, ResSlug>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		SlugTable.Load(path);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<ResSlug> m_CSVList = (System.Collections.Generic.List<ResSlug>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<ResSlug>));
		SlugTable.Init(m_CSVList);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers are doubles, and the cast truncates toward zero, so Get(3.7) looks up ID 3.
		int ID = (int)LuaScriptMgr.GetNumber(L, 1);
		ResSlug o = SlugTable.Get(ID);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = SlugTable.Count();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SlugTable.Clear();
		return 0;
	}
}
