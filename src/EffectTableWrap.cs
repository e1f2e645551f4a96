/*
 * Binds the static members of EffectTable into Lua under the name EffectTable. Each callback
 * checks its argument count, converts stack values to C# types, calls EffectTable, and pushes at
 * most one result. Data can enter as a string passed to Load or as a list passed to Init. It is
 * looked up by integer id through Get, and can be counted or cleared. The datas field exposes the
 * int-keyed dictionary directly.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
public class EffectTableWrap
{
	public EffectTableWrap()
	{
	}

    private static Type classType = typeof(EffectTable);

	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateEffectTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "EffectTable", typeof(EffectTable), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEffectTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Construction from Lua is allowed only with zero arguments. Anything else raises the
		// invalid-arguments error.
		if (count == 0)
		{
			EffectTable obj = new EffectTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: EffectTable.New");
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
        LuaScriptMgr.PushObject(L, EffectTable.datas);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CSVText(IntPtr L)
    {
        LuaScriptMgr.Push(L, EffectTable.CSVText);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_datas(IntPtr L)
    {
        // Assigning datas from Lua requires a Dictionary<int, ResEffect>, not the List<ResEffect>
        // that Init takes.
        EffectTable.datas = (Dictionary<int, ResEffect>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, ResEffect>));
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        EffectTable.Load(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        // Slot 1 must convert to List<ResEffect>, because that is the only argument Init takes.
        List<ResEffect> arg0 = (List<ResEffect>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResEffect>));
        EffectTable.Init(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        // The int cast truncates the Lua number toward zero, so Get(3.7) looks up id 3 and
        // Get(-1.5) looks up -1.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        ResEffect o = EffectTable.Get(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 0);
        int o = EffectTable.Count();
        // The count reaches Lua as a number.
        LuaScriptMgr.Push(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 0);
        // Clear pushes nothing, so the call returns zero results.
        EffectTable.Clear();
        return 0;
	}

}
