/*
 * Exposes UnityEngine.Time to Lua as twelve properties plus New and GetClassType. Every getter
 * ignores the stack and pushes the current static Time value, so scripts need no instance to read
 * them. The three setters write fixedDeltaTime, timeScale and maximumDeltaTime from the number in
 * stack slot 3. Register passes System.Object as the base type argument.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Time to Lua under the global name "Time".
/// </summary>
public class TimeWrap
{
	static System.Type classType = typeof(UnityEngine.Time);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateTime),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only the last three entries have setters; a null setter leaves the property read-only
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("time", get_time, null),
			new LuaField("deltaTime", get_deltaTime, null),
			new LuaField("smoothDeltaTime", get_smoothDeltaTime, null),
			new LuaField("unscaledTime", get_unscaledTime, null),
			new LuaField("unscaledDeltaTime", get_unscaledDeltaTime, null),
			new LuaField("fixedTime", get_fixedTime, null),
			new LuaField("realtimeSinceStartup", get_realtimeSinceStartup, null),
			new LuaField("timeSinceLevelLoad", get_timeSinceLevelLoad, null),
			new LuaField("frameCount", get_frameCount, null),
			new LuaField("fixedDeltaTime", get_fixedDeltaTime, set_fixedDeltaTime),
			new LuaField("timeScale", get_timeScale, set_timeScale),
			new LuaField("maximumDeltaTime", get_maximumDeltaTime, set_maximumDeltaTime),
		};

		LuaScriptMgr.RegisterLib(L, "Time", typeof(UnityEngine.Time), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTime(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no values: with none it pushes a fresh Time object through PushObject, and
		// any value passed leads to a Lua error.
		if (count == 0)
		{
			UnityEngine.Time obj = new UnityEngine.Time();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Time.New");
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
	static int get_time(IntPtr L)
	{
		// A static property, so nothing on the stack is read, not even a receiver.
		LuaScriptMgr.Push(L, UnityEngine.Time.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deltaTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.deltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_smoothDeltaTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.smoothDeltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unscaledTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.unscaledTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unscaledDeltaTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.unscaledDeltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fixedTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.fixedTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_realtimeSinceStartup(IntPtr L)
	{
		// realtimeSinceStartup keeps running while timeScale is 0, unlike time.
		LuaScriptMgr.Push(L, UnityEngine.Time.realtimeSinceStartup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeSinceLevelLoad(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.timeSinceLevelLoad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_frameCount(IntPtr L)
	{
		// frameCount is an int and arrives in Lua as a whole number.
		LuaScriptMgr.Push(L, UnityEngine.Time.frameCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fixedDeltaTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.fixedDeltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeScale(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.timeScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maximumDeltaTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.maximumDeltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fixedDeltaTime(IntPtr L)
	{
		// The Lua number is narrowed from double to float before Unity receives it.
		UnityEngine.Time.fixedDeltaTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_timeScale(IntPtr L)
	{
		// With timeScale 0, scaled values such as deltaTime stop while unscaledDeltaTime keeps
		// counting.
		UnityEngine.Time.timeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maximumDeltaTime(IntPtr L)
	{
		// As with the other setters, no receiver is checked, since the property is static.
		UnityEngine.Time.maximumDeltaTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
