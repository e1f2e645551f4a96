/*
 * Exposes UnityEngine.Screen to Lua: SetResolution as a method and six screen properties as
 * fields. Each getter pushes the current static value. fullScreen, sleepTimeout and orientation
 * also have setters, which read the new value from stack index 3, where Lua's assignment hook
 * places it after the table and the key.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Screen to Lua under the global name "Screen".
/// </summary>
public class ScreenWrap
{
	static System.Type classType = typeof(UnityEngine.Screen);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetResolution", SetResolution),
			new LuaMethod("New", _CreateScreen),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes width, height and dpi read-only from Lua. The last three fields can
		// be both read and assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("width", get_width, null),
			new LuaField("height", get_height, null),
			new LuaField("dpi", get_dpi, null),
			new LuaField("fullScreen", get_fullScreen, set_fullScreen),
			new LuaField("sleepTimeout", get_sleepTimeout, set_sleepTimeout),
			new LuaField("orientation", get_orientation, set_orientation),
		};

		LuaScriptMgr.RegisterLib(L, "Screen", typeof(UnityEngine.Screen), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateScreen(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a New call with no arguments builds an instance. Any argument raises a Lua error.
		if (count == 0)
		{
			UnityEngine.Screen obj = new UnityEngine.Screen();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Screen.New");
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
	static int get_width(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_height(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.height);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dpi(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.dpi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fullScreen(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.fullScreen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sleepTimeout(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.sleepTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_orientation(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.orientation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fullScreen(IntPtr L)
	{
		UnityEngine.Screen.fullScreen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sleepTimeout(IntPtr L)
	{
		// The int cast truncates the Lua number toward zero, so assigning 30.9 stores 30.
		UnityEngine.Screen.sleepTimeout = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_orientation(IntPtr L)
	{
		// The assigned value must convert to the ScreenOrientation enum through GetNetObject.
		UnityEngine.Screen.orientation = (UnityEngine.ScreenOrientation)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.ScreenOrientation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetResolution(IntPtr L)
	{
		// Exactly three arguments are required. The int casts truncate width and height, so
		// SetResolution(1280.5, 720, true) asks for 1280 by 720 in full screen.
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		UnityEngine.Screen.SetResolution(arg0, arg1, arg2);
		return 0;
	}
}
