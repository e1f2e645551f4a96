/*
 * Exposes the static members of DemoData to Lua scripts as a library named DemoData. Register must
 * run on a Lua state before scripts use it, and it pairs each Lua-visible name with a callback
 * here. Getters push the current static value and return 1, the number of results left on the Lua
 * stack. Setters read the assigned value from stack slot 3 and return 0. Numeric setters truncate
 * the Lua number to int, and GetSlugInfo forwards a script call to DemoData.GetSlugInfo and pushes
 * its result back.
 */
using System;
using LuaInterface;

public class DemoDataWrap
{
	public DemoDataWrap()
	{
	}

	/// <summary>
	/// Cached type handed back to scripts by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(DemoData);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSlugInfo", GetSlugInfo),
			new LuaMethod("New", _CreateDemoData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. A null setter, as for useLocalConfig, leaves
		// that field read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DemoSlugData", get_DemoSlugData, set_DemoSlugData),
			new LuaField("HeroConfigId", get_HeroConfigId, set_HeroConfigId),
			new LuaField("HeroHp", get_HeroHp, set_HeroHp),
			new LuaField("HeroDamage", get_HeroDamage, set_HeroDamage),
			new LuaField("HeroDefence", get_HeroDefence, set_HeroDefence),
			new LuaField("HeroCrit", get_HeroCrit, set_HeroCrit),
			new LuaField("HeroCritRate", get_HeroCritRate, set_HeroCritRate),
			new LuaField("useDemoData", get_useDemoData, set_useDemoData),
			new LuaField("useLocalConfig", get_useLocalConfig, null),
		};

		LuaScriptMgr.RegisterLib(L, "DemoData", typeof(DemoData), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDemoData(IntPtr L)
	{
		// Raises a Lua error instead of building an instance, so calling New from script always
		// fails.
		LuaDLL.luaL_error(L, "DemoData class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DemoSlugData(IntPtr L)
	{
		// Pushed as a Lua array rather than as a single object.
		LuaScriptMgr.PushArray(L, DemoData.DemoSlugData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroConfigId(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.HeroConfigId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroHp(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.HeroHp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroDamage(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.HeroDamage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroDefence(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.HeroDefence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroCrit(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.HeroCrit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroCritRate(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.HeroCritRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useDemoData(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.useDemoData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useLocalConfig(IntPtr L)
	{
		LuaScriptMgr.Push(L, DemoData.useLocalConfig);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DemoSlugData(IntPtr L)
	{
		// Replaces the whole array with the one Lua assigned.
		DemoData.DemoSlugData = LuaScriptMgr.GetArrayObject<DemoSlugData>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroConfigId(IntPtr L)
	{
		// The cast truncates toward zero, so assigning 12.7 stores 12 and -3.9 stores -3.
		DemoData.HeroConfigId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroHp(IntPtr L)
	{
		DemoData.HeroHp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroDamage(IntPtr L)
	{
		DemoData.HeroDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroDefence(IntPtr L)
	{
		DemoData.HeroDefence = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroCrit(IntPtr L)
	{
		DemoData.HeroCrit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroCritRate(IntPtr L)
	{
		DemoData.HeroCritRate = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useDemoData(IntPtr L)
	{
		// The one setter that reads a bool rather than a number.
		DemoData.useDemoData = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSlugInfo(IntPtr L)
	{
		// Checks the argument count before any argument is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The slug index is truncated to int in the same way as the setters.
		int num = (int)LuaScriptMgr.GetNumber(L, 1);
		BagSlugInfo returnValue = DemoData.GetSlugInfo(num);
		LuaScriptMgr.PushObject(L, returnValue);
		return 1;
	}
}
