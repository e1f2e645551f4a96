/*
 * Exposes the SlugSetEffectManager to Lua scripts through LuaInterface callbacks registered under
 * the name "SlugSetEffectManager". New always reports an error, so Lua code reaches the manager
 * through the static Instance field. From there it calls the three update methods or reads the
 * read-only totals, count maps and applied-effect lists. The update callbacks forward to the
 * manager and push nothing, and the field getters push whatever the manager currently holds
 * without changing it. Register must run against a Lua state before any of these names resolve.
 */
using System;
using LuaInterface;

public class SlugSetEffectManagerWrap
{
	public SlugSetEffectManagerWrap()
	{
	}

	static Type classType = typeof(SlugSetEffectManager);

	public static void Register(IntPtr L)
    {
		// Five entries: three update methods, the constructor entry and GetClassType. The totals
		// are reachable only as fields, not as methods.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("UpdateSlugSetEffect", UpdateSlugSetEffect),
			new LuaMethod("UpdatePVPSlugSetEffect", UpdatePVPSlugSetEffect),
			new LuaMethod("UpdatePVPEnemySlugSetEffect", UpdatePVPEnemySlugSetEffect),
			new LuaMethod("New", _CreateSlugSetEffectManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Every field passes null as its setter, so all thirteen are read-only from Lua; Instance
		// is static, and the other twelve are read from a manager in slot 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("TotalDamageIncreasePercent", get_TotalDamageIncreasePercent, null),
			new LuaField("TotalDefenceIncreasePercent", get_TotalDefenceIncreasePercent, null),
			new LuaField("TotalHPIncreasePercent", get_TotalHPIncreasePercent, null),
			new LuaField("PvpEnemyTotalDamageIncreasePercent", get_PvpEnemyTotalDamageIncreasePercent, null),
			new LuaField("PvpEnemyTotalDefenceIncreasePercent", get_PvpEnemyTotalDefenceIncreasePercent, null),
			new LuaField("PvpEnemyTotalHPIncreasePercent", get_PvpEnemyTotalHPIncreasePercent, null),
			new LuaField("SlugGrade_CountMap", get_SlugGrade_CountMap, null),
			new LuaField("SlugAttackType_CountMap", get_SlugAttackType_CountMap, null),
			new LuaField("AppliedSlugGradeSetEffectList", get_AppliedSlugGradeSetEffectList, null),
			new LuaField("AppliedSlugAttackTypeSetEffectList", get_AppliedSlugAttackTypeSetEffectList, null),
			new LuaField("AppliedGoldenSlugSetEffectList", get_AppliedGoldenSlugSetEffectList, null),
			new LuaField("AppliedSlugSetTypeSetEffectList", get_AppliedSlugSetTypeSetEffectList, null),
		};

		// typeof(object) fills the last type argument, the slot that SlugInfoWrap fills with
		// MSUnitInfo.
		LuaScriptMgr.RegisterLib(L, "SlugSetEffectManager", typeof(SlugSetEffectManager), regs, fields, typeof(object));
	}

	/// <summary>
	/// Always reports an error and returns 0, so Lua cannot build its own manager and must go
	/// through Instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSlugSetEffectManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "SlugSetEffectManager class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Lua 代码获取 C# 的 Type
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Unlike the other getters, this one reads nothing from the stack and makes no null check; it
	/// pushes whatever SlugSetEffectManager.Instance holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, SlugSetEffectManager.Instance);
		return 1;
	}

	/// <summary>
	/// Slot 1 must resolve to a SlugSetEffectManager. If it does not, a table there yields "unknown
	/// member name ..." and any other value, such as nil, yields "attempt to index ... on a nil
	/// value". Every instance getter below follows the same pattern with its own member name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalDamageIncreasePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalDamageIncreasePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalDamageIncreasePercent on a nil value");
			}
		}

		// Percent totals go through Push as plain values, while the count maps and lists further
		// down go through PushObject as objects.
		LuaScriptMgr.Push(L, obj.TotalDamageIncreasePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalDefenceIncreasePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalDefenceIncreasePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalDefenceIncreasePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalDefenceIncreasePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalHPIncreasePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalHPIncreasePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalHPIncreasePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalHPIncreasePercent);
		return 1;
	}

	/// <summary>
	/// The PvpEnemy totals are separate properties from the plain Total fields above, and each is
	/// read and pushed on its own after the same null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PvpEnemyTotalDamageIncreasePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PvpEnemyTotalDamageIncreasePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PvpEnemyTotalDamageIncreasePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PvpEnemyTotalDamageIncreasePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PvpEnemyTotalDefenceIncreasePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PvpEnemyTotalDefenceIncreasePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PvpEnemyTotalDefenceIncreasePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PvpEnemyTotalDefenceIncreasePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PvpEnemyTotalHPIncreasePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PvpEnemyTotalHPIncreasePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PvpEnemyTotalHPIncreasePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PvpEnemyTotalHPIncreasePercent);
		return 1;
	}

	/// <summary>
	/// The count map is pushed with PushObject as an object rather than through Push, so Lua
	/// receives the manager's collection object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugGrade_CountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugGrade_CountMap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugGrade_CountMap on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.SlugGrade_CountMap);
		return 1;
	}

	/// <summary>
	/// Attack-type counts are exposed the same way as grade counts: the null check on slot 1, then
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugAttackType_CountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugAttackType_CountMap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugAttackType_CountMap on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.SlugAttackType_CountMap);
		return 1;
	}

	/// <summary>
	/// Each applied-effect list getter (grade, attack type, golden and set type) checks slot 1 and
	/// then pushes the list object with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppliedSlugGradeSetEffectList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AppliedSlugGradeSetEffectList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppliedSlugGradeSetEffectList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AppliedSlugGradeSetEffectList);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppliedSlugAttackTypeSetEffectList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AppliedSlugAttackTypeSetEffectList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppliedSlugAttackTypeSetEffectList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AppliedSlugAttackTypeSetEffectList);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppliedGoldenSlugSetEffectList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AppliedGoldenSlugSetEffectList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppliedGoldenSlugSetEffectList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AppliedGoldenSlugSetEffectList);
		return 1;
	}
        
	/// <summary>
	/// Last field getter; like the others, it returns 1 for the single value it pushes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppliedSlugSetTypeSetEffectList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AppliedSlugSetTypeSetEffectList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppliedSlugSetTypeSetEffectList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AppliedSlugSetTypeSetEffectList);
		return 1;
	}

	/// <summary>
	/// CheckArgsCount(L, 2) counts the manager itself plus one number. A call such as
	/// mgr:UpdateSlugSetEffect(7) passes 7 on, and a fractional argument like 7.5 is truncated to 7
	/// by the int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSlugSetEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugSetEffectManager obj = (SlugSetEffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugSetEffectManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.UpdateSlugSetEffect(arg0);
		return 0;
	}

	/// <summary>
	/// Accepts only the manager itself and forwards to UpdatePVPSlugSetEffect with no arguments; it
	/// returns 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdatePVPSlugSetEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugSetEffectManager");
		obj.UpdatePVPSlugSetEffect();
		return 0;
	}

	/// <summary>
	/// Same shape as UpdatePVPSlugSetEffect, forwarding instead to UpdatePVPEnemySlugSetEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdatePVPEnemySlugSetEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugSetEffectManager obj = (SlugSetEffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugSetEffectManager");
		obj.UpdatePVPEnemySlugSetEffect();
		return 0;
	}
}
