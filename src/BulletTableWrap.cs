/*
 * Exposes the static BulletTable API to Lua under the library name "BulletTable". Register binds
 * each Lua-visible name to a static callback here. Each callback reads its arguments from the Lua
 * stack L, calls the matching BulletTable member and pushes any result. The int a callback returns
 * is the number of values it left on the stack for Lua. Register has to run on a state before Lua
 * code can reach these members.
 */
using System;
using LuaInterface;

public class BulletTableWrap
{
	private static Type classType = typeof(BulletTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Init", Init),
			new LuaMethod("Get", Get),
			new LuaMethod("Count", Count),
			new LuaMethod("Clear", Clear),                    
			new LuaMethod("New", _CreateBulletTable),         
			new LuaMethod("GetClassType", GetClassType),      
		};

		// CSVText gets a null setter, so Lua can read it but has no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("datas", get_datas, set_datas),      
			new LuaField("CSVText", get_CSVText, null),       
		};
		
		LuaScriptMgr.RegisterLib(L, "BulletTable", typeof(BulletTable), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBulletTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any other argument count raises a Lua error instead of
		// constructing an object.
		if (count == 0)
		{
			BulletTable obj = new BulletTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BulletTable.New");
			return 0;
		}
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
		LuaScriptMgr.PushObject(L, BulletTable.datas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSVText(IntPtr L)
	{
		LuaScriptMgr.Push(L, BulletTable.CSVText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_datas(IntPtr L)
	{
		// The new value is taken from stack slot 3 and cast to the dictionary type; nothing is
		// pushed, hence the 0.
		BulletTable.datas = (System.Collections.Generic.Dictionary<int,ResBullet>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int,ResBullet>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		BulletTable.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<ResBullet> arg0 = (System.Collections.Generic.List<ResBullet>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<ResBullet>));
		BulletTable.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cast to int, which truncates toward zero, so 3.7 looks up key 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResBullet o = BulletTable.Get(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = BulletTable.Count();
		// The count is pushed as a Lua number.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		BulletTable.Clear();
		return 0;
	}
}
