/*
 * Exposes ItemInfoTable to Lua scripts. Register binds static callbacks under the Lua name
 * "ItemInfoTable". Each callback reads its arguments off the Lua stack, calls the matching
 * ItemInfoTable member, pushes the result and returns how many values it pushed.
 */
using UnityEngine;

using System;

using LuaInterface;

public class ItemInfoTableWrap

{

	public static void Register(System.IntPtr L)

	{

		LuaMethod[] regs = new LuaMethod[]

		{

			new LuaMethod("Get", Get),new LuaMethod("GetLuaTable", GetLuaTable),new LuaMethod("New", _CreateItemInfoTable),new LuaMethod("GetClassType", GetClassType),		};

		LuaField[] fields = new LuaField[]

		{

		};



		LuaScriptMgr.RegisterLib(L, "ItemInfoTable", typeof(ItemInfoTable), regs, fields, typeof(System.Object));

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int _CreateItemInfoTable(IntPtr L)

	{

		int count = LuaDLL.lua_gettop(L);



		// Only a call with no arguments constructs an object; passing any argument ends in a Lua
		// error instead.
		if (count == 0)

		{

			ItemInfoTable obj = new ItemInfoTable();

			LuaScriptMgr.PushObject(L, obj);

			return 1;

		}



		LuaDLL.luaL_error(L, "invalid arguments to method: ItemInfoTable.New");

		return 0;

	}

	

	

	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetClassType(IntPtr L)

	{

		LuaScriptMgr.Push(L, classType);

		return 1;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Get(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cast to Int32, so a fractional key such as 3.7 becomes 3.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		
		MSItemInfo o = ItemInfoTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;

	}

	

	

	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetLuaTable(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 0);
		
		LuaTable o = ItemInfoTable.GetLuaTable();
		LuaScriptMgr.Push(L, o);
		return 1;

	}

	

	/// <summary>
	/// GetClassType pushes this cached type.
	/// </summary>
	static Type classType = typeof(ItemInfoTable);

}
