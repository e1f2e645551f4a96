/*
 * Exposes the TouchPhase enum to Lua: each member name maps to a callback that pushes its enum
 * value, and IntToEnum turns a Lua number into a TouchPhase.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds the enum UnityEngine.TouchPhase to Lua under the global name "TouchPhase".
/// </summary>
public class TouchPhaseWrap
{
	/// <summary>
	/// This array is both the member list and the table Register passes to RegisterLib.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Began", GetBegan),
		new LuaMethod("Moved", GetMoved),
		new LuaMethod("Stationary", GetStationary),
		new LuaMethod("Ended", GetEnded),
		new LuaMethod("Canceled", GetCanceled),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TouchPhase", typeof(UnityEngine.TouchPhase), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBegan(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Began);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMoved(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Moved);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStationary(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Stationary);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnded(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Ended);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanceled(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Canceled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The int cast truncates toward zero, so 2.9 becomes 2; the enum cast below does not check
		// the range, so 7 yields a TouchPhase that names no member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.TouchPhase o = (UnityEngine.TouchPhase)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
