/*
 * Exposes the tk2dBaseSprite.Anchor enum to Lua scripts as a library table, with one entry per
 * anchor value plus a conversion from a Lua number. Register must run on a Lua state before
 * scripts can read these entries. Each entry is a native callback that pushes its value onto the
 * Lua stack.
 */
using System;
using LuaInterface;

public class tk2dBaseSprite_AnchorWrap
{
	/// <summary>
	/// Each name string is the key Lua scripts use, paired with the callback that pushes the
	/// matching value, so renaming a string changes the script-facing name.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] {
		new LuaMethod("LowerLeft", GetLowerLeft),
		new LuaMethod("LowerCenter", GetLowerCenter),
		new LuaMethod("LowerRight", GetLowerRight),
		new LuaMethod("MiddleLeft", GetMiddleLeft),
		new LuaMethod("MiddleCenter", GetMiddleCenter),
		new LuaMethod("MiddleRight", GetMiddleRight),
		new LuaMethod("UpperLeft", GetUpperLeft),
		new LuaMethod("UpperCenter", GetUpperCenter),
		new LuaMethod("UpperRight", GetUpperRight),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
        LuaScriptMgr.RegisterLib(L, "tk2dBaseSprite.Anchor", typeof(tk2dBaseSprite.Anchor), enums);
	}

	/// <summary>
	/// The attribute marks the static method as a native Lua callback, which ahead-of-time compiled
	/// builds need in order to call it from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLowerLeft(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.LowerLeft);
		// Returning 1 tells Lua that exactly one result was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLowerCenter(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.LowerCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLowerRight(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.LowerRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMiddleLeft(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.MiddleLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMiddleCenter(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.MiddleCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMiddleRight(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.MiddleRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUpperLeft(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.UpperLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUpperCenter(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.UpperCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUpperRight(IntPtr L)
	{
		LuaScriptMgr.Push(L, tk2dBaseSprite.Anchor.UpperRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads stack slot 1 as a double, and the cast truncates toward zero, so 2.7 becomes 2. A
		// non-number argument reads as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The cast does not check for a defined member, so an out-of-range integer yields an
		// unnamed enum value.
		tk2dBaseSprite.Anchor o = (tk2dBaseSprite.Anchor)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
