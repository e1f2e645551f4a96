/*
 * Exposes the static members of DieEffectTable to Lua under the name DieEffectTable. Register
 * builds a list of method callbacks and two field accessors and passes them to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack, forwards them to
 * the matching DieEffectTable member, pushes any result back, and returns how many values it
 * pushed. Because every call reaches shared static state, all Lua callers see the same datas and
 * CSVText.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
public class DieEffectTableWrap
{
	public DieEffectTableWrap()
	{
	}

    /// <summary>
    /// Cached Type object that GetClassType hands back to Lua.
    /// </summary>
    private static Type classType = typeof(DieEffectTable);

	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("GetEffect", GetEffect),
			new LuaMethod("GetLuaTable", GetLuaTable),
			new LuaMethod("New", _CreateDieEffectTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null accessor slot blocks that direction from Lua. Here datas can be read and written,
		// while CSVText is read-only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "DieEffectTable", typeof(DieEffectTable), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDieEffectTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only a call with no arguments. Any other count, such as New(1), falls
		// through to the Lua error.
		if (count == 0)
		{
			DieEffectTable obj = new DieEffectTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DieEffectTable.New");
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
        LuaScriptMgr.PushObject(L, DieEffectTable.datas);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CSVText(IntPtr L)
    {
        LuaScriptMgr.Push(L, DieEffectTable.CSVText);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_datas(IntPtr L)
    {
        // Slot 3 holds the assigned value, which must convert to List<ResDieEffect>.
        DieEffectTable.datas = (List<ResDieEffect>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<ResDieEffect>));
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        DieEffectTable.Load(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        List<ResDieEffect> arg0 = (List<ResDieEffect>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResDieEffect>));
        DieEffectTable.Init(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 0);
        // The result of Get is not pushed, so Lua receives no value from this call.
        DieEffectTable.Get();
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffect(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 2);
        // Both lookup keys must be strings, taken from slots 1 and 2 in that order.
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        ResDieEffect o = DieEffectTable.GetEffect(arg0,arg1);
        // Whatever GetEffect returns is pushed as the single result.
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaTable(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 0);
        LuaTable o = DieEffectTable.GetLuaTable();
        LuaScriptMgr.Push(L, o);
        return 1;
	}

}
