/*
 * Exposes the static LiftObjectTable class to Lua scripts. Register builds the method and field
 * tables and hands them to LuaScriptMgr.RegisterLib under the name LiftObjectTable. Each callback
 * then reads its arguments off the Lua stack at L, forwards them to the matching static member and
 * pushes any result. Because datas and CSVText are static members of LiftObjectTable, every Lua
 * caller reads and writes the same values.
 */
using System;
using System.Collections.Generic;
using LuaInterface;


public class LiftObjectTableWrap
{
	public LiftObjectTableWrap()
	{
	}

	private static Type classType = typeof(LiftObjectTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("New", _CreateLiftObjectTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// CSVText is registered with a null setter, so Lua can read it but not assign it; datas
		// can be both read and replaced.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),
			new LuaField("CSVText", get_CSVText, null),
		};

		LuaScriptMgr.RegisterLib(L, "LiftObjectTable", typeof(LiftObjectTable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLiftObjectTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // Only a call with no arguments builds an instance; any other argument count raises a Lua
        // error instead.
        if (count == 0)
        {
            LiftObjectTable obj = new LiftObjectTable();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: LiftObjectTable.New");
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
		LuaScriptMgr.PushObject(L, LiftObjectTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, LiftObjectTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(IntPtr L)
	{
		// The new value is read from stack slot 3 because a Lua field assignment passes target,
		// key and value in that order.
		LiftObjectTable.datas = (System.Collections.Generic.Dictionary<System.Int32,ResLiftData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,ResLiftData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LiftObjectTable.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<ResLiftData> arg0 = (System.Collections.Generic.List<ResLiftData>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<ResLiftData>));
		LiftObjectTable.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated toward zero before the lookup, so Get(3.9) looks up key 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResLiftData obj = LiftObjectTable.Get(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}
}
