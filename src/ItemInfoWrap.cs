/*
 * Exposes ItemInfo to Lua. Register builds a table of method callbacks and a table of field
 * accessors, then hands both to LuaScriptMgr.RegisterLib under the Lua name ItemInfo, with
 * MSUnitInfo passed as the parent type. Each callback reads its arguments from the Lua stack,
 * calls the matching ItemInfo member and returns how many results it pushed. The field getters and
 * setters share one check: the object at stack index 1 must resolve to an ItemInfo. If it does
 * not, a Lua error is raised, and its text depends on whether that slot holds a table.
 */
using System;

public class ItemInfoWrap
{
	public ItemInfoWrap()
	{
	}
	/// <summary>
	/// Cached Type object that GetClassType pushes to Lua on each call.
	/// </summary>
	private static System.Type classType = typeof(ItemInfo);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Init", new LuaInterface.LuaCSFunction(Init)), 
			new LuaMethod("InitLua", new LuaInterface.LuaCSFunction(InitLua)), 
			new LuaMethod("GetMainSkill", new LuaInterface.LuaCSFunction(GetMainSkill)), 
			new LuaMethod("GetBaseMaxHp", new LuaInterface.LuaCSFunction(GetBaseMaxHp)), 
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateItemInfo)), 
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType))
		};

		// Name is registered with a null setter, so only Res can be assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Res", new LuaInterface.LuaCSFunction(get_Res), new LuaInterface.LuaCSFunction(set_Res)), 
			new LuaField("Name", new LuaInterface.LuaCSFunction(get_Name), null)
		};

		LuaScriptMgr.RegisterLib(L, "ItemInfo", typeof(ItemInfo), reg, fields, typeof(MSUnitInfo));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateItemInfo(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only a call with no arguments, such as ItemInfo.New(), builds an object; any argument
		// count above zero raises a Lua error.
		if (count == 0)
		{
			ItemInfo obj = new ItemInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: ItemInfo.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemInfo obj = (ItemInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			// A table at index 1 means the key was looked up on a Lua table rather than a wrapped
			// object, so the error reports an unknown member instead of a nil index.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Res");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemInfo obj = (ItemInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemInfo obj = (ItemInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Res");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
			}
		}

		// Assignment arrives as (object, key, value), so the new value sits at stack index 3.
		obj.Res = (MSItemInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSItemInfo));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Three slots are expected: the ItemInfo itself plus two arguments, as in info:Init(res,
		// n).
		LuaScriptMgr.CheckArgsCount(L, 3);
		ItemInfo obj = (ItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemInfo");
		MSItemInfo arg0 = (MSItemInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSItemInfo));
		// The Lua number is cast to int, which drops any fraction toward zero: 2.9 becomes 2 and
		// -2.9 becomes -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Init(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemInfo obj = (ItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.InitLua(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemInfo obj = (ItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemInfo");
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetBaseMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemInfo obj = (ItemInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemInfo");
		double o = obj.GetBaseMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
