/*
 * Exposes the static Ferr2DUtil helpers and a constructor to Lua scripts under the global name
 * "Ferr2DUtil". Register must run against a Lua state before scripts can call any of the four
 * bound callbacks. Each callback reads its arguments from the Lua stack by 1-based index, forwards
 * them to Ferr2DUtil, and returns how many values it pushed back to Lua.
 */
using System;
using LuaInterface;

public class Ferr2DUtilWrap
{
	private static Type classType = typeof(Ferr2DUtil);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitPath", InitPath),
			new LuaMethod("InitTerrain", InitTerrain),
			new LuaMethod("New", _CreateFerr2DUtil),
			new LuaMethod("GetClassType", GetClassType),
		};
		// No fields are exposed to Lua, only the methods above.
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "Ferr2DUtil", typeof(Ferr2DUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFerr2DUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an object; Ferr2DUtil.New(x) has a count of 1 and
		// raises a Lua error.
		if (count == 0)
		{
			Ferr2DUtil obj = new Ferr2DUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Ferr2DUtil.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the cached Type of Ferr2DUtil as a single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitPath(IntPtr L)
	{
		// Expects exactly three arguments: a GameObject, then two strings.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		Ferr2DUtil.InitPath(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitTerrain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 13);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// Each Lua number is cast to float, so double precision is lost.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 8);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 9);
		float arg9 = (float)LuaScriptMgr.GetNumber(L, 10);
		float arg10 = (float)LuaScriptMgr.GetNumber(L, 11);
		float arg11 = (float)LuaScriptMgr.GetNumber(L, 12);
		float arg12 = (float)LuaScriptMgr.GetNumber(L, 13);
		// Arguments pass on in stack order 1 to 13, so a Lua caller must keep this exact order.
		Ferr2DUtil.InitTerrain(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12);
		return 0;
	}
}
