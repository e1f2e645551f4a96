/*
 * Exposes the static members of UnityEngine.Input to Lua. Register builds one array of callable
 * entries and one of property entries and hands both to LuaScriptMgr.RegisterLib, with
 * System.Object as the base type. Every callback follows the Lua C-function shape: it reads its
 * arguments from the Lua stack by position, calls the matching static member, pushes any result
 * and returns how many values it pushed. Nothing is kept between calls except the cached Type, and
 * all reads and writes go straight to UnityEngine.Input, so Register has to run on a state before
 * scripts use these names.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Input to Lua under the global name "Input".
/// </summary>
public class InputWrap
{
	/// <summary>
	/// Type handed back to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Input);

	public static void Register(IntPtr L)
	{
		// The strings are the names Lua scripts call, each paired with the static callback below;
		// "New" and "GetClassType" sit in the same table as the wrapped Input methods.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetTouch", GetTouch),
			new LuaMethod("SetTouches", SetTouches),
			new LuaMethod("SetKey", SetKey),
			new LuaMethod("SetMouseButton", SetMouseButton),
			new LuaMethod("SetAxis", SetAxis),
			new LuaMethod("GetKey", GetKey),
			new LuaMethod("GetKeyDown", GetKeyDown),
			new LuaMethod("GetKeyUp", GetKeyUp),
			new LuaMethod("GetMouseButton", GetMouseButton),
			new LuaMethod("GetMouseButtonDown", GetMouseButtonDown),
			new LuaMethod("GetMouseButtonUp", GetMouseButtonUp),
			new LuaMethod("GetAxis", GetAxis),
			new LuaMethod("New", _CreateInput),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property entry takes a getter and a setter. A null setter, as for touchCount and
		// touches, gives this table no write path for that name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("touchCount", get_touchCount, null),
			new LuaField("touches", get_touches, null),
			new LuaField("mousePosition", get_mousePosition, set_mousePosition),
			new LuaField("multiTouchEnabled", get_multiTouchEnabled, set_multiTouchEnabled),
		};

		LuaScriptMgr.RegisterLib(L, "Input", typeof(UnityEngine.Input), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateInput(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed, so only a bare New() with an empty
		// stack builds an instance. Any argument at all, even an explicit nil, takes the error
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.Input obj = new UnityEngine.Input();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Input.New");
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
	static int get_touchCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Input.touchCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_touches(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, UnityEngine.Input.touches);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mousePosition(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Input.mousePosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_multiTouchEnabled(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Input.multiTouchEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mousePosition(IntPtr L)
	{
		// Setters read the assigned value from stack slot 3 and never read slot 2. Slot 1 is not
		// needed here because the target is static, and returning 0 pushes nothing back.
		UnityEngine.Input.mousePosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_multiTouchEnabled(IntPtr L)
	{
		UnityEngine.Input.multiTouchEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTouch(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cast to int, which truncates toward zero: an index of 1.9 reaches
		// GetTouch as 1, and -0.5 as 0.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Touch o = UnityEngine.Input.GetTouch(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTouches(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Touch[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Touch>(L, 1);
		UnityEngine.Input.SetTouches(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// KeyCode arguments come back as boxed objects from GetNetObject, which is given the enum
		// type, and are then unboxed by the cast.
		UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.KeyCode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		UnityEngine.Input.SetKey(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMouseButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		UnityEngine.Input.SetMouseButton(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAxis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The double from Lua is narrowed to float before SetAxis, so any precision beyond float
		// is dropped.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Input.SetAxis(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.KeyCode));
		bool o = UnityEngine.Input.GetKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetKeyDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.KeyCode));
		bool o = UnityEngine.Input.GetKeyDown(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetKeyUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.KeyCode));
		bool o = UnityEngine.Input.GetKeyUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouseButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = UnityEngine.Input.GetMouseButton(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouseButtonDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = UnityEngine.Input.GetMouseButtonDown(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouseButtonUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = UnityEngine.Input.GetMouseButtonUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAxis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The axis name from slot 1 is passed unchanged, and the float result is pushed as the
		// single return value.
		float o = UnityEngine.Input.GetAxis(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
