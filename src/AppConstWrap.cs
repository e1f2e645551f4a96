/*
 * Exposes the AppConst names to Lua scripts. Register builds a method table and a field table of
 * static callbacks and passes both to LuaScriptMgr.RegisterLib under the name "AppConst". Each
 * callback follows the Lua convention of returning how many values it pushed on the stack. ExtName
 * and LuaProName get no setter, while UserId has one, so Lua can both read and assign it.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds AppConst to Lua under the global name "AppConst".
/// </summary>
public class AppConstWrap
{
	static System.Type classType = typeof(AppConst);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAppConst),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ExtName", get_ExtName, null),
			new LuaField("LuaProName", get_LuaProName, null),
			new LuaField("UserId", get_UserId, set_UserId),
		};

		LuaScriptMgr.RegisterLib(L, "AppConst", typeof(AppConst), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAppConst(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments; any other argument count goes to luaL_error.
		if (count == 0)
		{
			AppConst obj = new AppConst();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AppConst.New");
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
	static int get_ExtName(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.ExtName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaProName(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.LuaProName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserId(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.UserId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserId(IntPtr L)
	{
		// The assigned value is read from stack slot 3; slots 1 and 2 are not read.
		AppConst.UserId = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}
}
