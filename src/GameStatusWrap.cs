/*
 * Exposes GameStatus to Lua scripts: Register builds one table of method bindings and one of
 * property bindings and hands both to LuaScriptMgr.RegisterLib under the name "GameStatus". Each
 * static callback follows the Lua C function convention: it reads arguments from the stack of
 * state L by position and returns how many results it pushed. Property getters take the object
 * from slot 1. Setters take the object from slot 1 and the new value from slot 3. Instance methods
 * check the argument count first, with self counted as the first argument. Apart from the cached
 * Type, nothing is kept between calls.
 */
using System;
using UnityEngine;
using LuaInterface;

public class GameStatusWrap
{
	public GameStatusWrap() {} // Constructor

	/// <summary>
	/// Resolved once, when the class is first used, and pushed unchanged by GetClassType on every
	/// call.
	/// </summary>
	private static Type classType = typeof(GameStatus);

	/// <summary>
	/// Must run against a live Lua state before any script indexes GameStatus. The strings in the
	/// two arrays are the exact keys Lua code uses, so renaming an entry changes the script-facing
	/// name while the C# callback stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-callable functions. "New" maps to a callback that only raises an error, and "__eq"
		// supplies the equality metamethod Lua uses when it compares two wrapped values with ==.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetDamage", GetDamage),
			new LuaMethod("IsCriticalAttack", IsCriticalAttack),
			new LuaMethod("IsNewCriticalAttack", IsNewCriticalAttack),
			new LuaMethod("EnableDebuff", EnableDebuff),
			new LuaMethod("GetStageNameByDialogueIndex2", GetStageNameByDialogueIndex2),
			new LuaMethod("New", _CreateGameStatus),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter. The seven entries with a null setter
		// (HeroStepAdd, WeaponStepAdd, SlugEnchantPercentage, IsPVPMode, Hero, AttackParm1,
		// AttackParm2) have no write path from Lua through this wrapper.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("HeroStepAdd", get_HeroStepAdd, null),
			new LuaField("WeaponStepAdd", get_WeaponStepAdd, null),
			new LuaField("SlugEnchantPercentage", get_SlugEnchantPercentage, null),
			new LuaField("GlobalCoolTime", get_GlobalCoolTime, set_GlobalCoolTime),
			new LuaField("MaxDefencePercent", get_MaxDefencePercent, set_MaxDefencePercent),
			new LuaField("MaxDefencePoint", get_MaxDefencePoint, set_MaxDefencePoint),
			new LuaField("DefencePointPercent", get_DefencePointPercent, set_DefencePointPercent),
			new LuaField("BossModeAttackDamagePercent", get_BossModeAttackDamagePercent, set_BossModeAttackDamagePercent),
			new LuaField("BossHP", get_BossHP, set_BossHP),
			new LuaField("IsStartGamePlayState", get_IsStartGamePlayState, set_IsStartGamePlayState),
			new LuaField("_timeScale", get__timeScale, set__timeScale),
			new LuaField("IsPVPMode", get_IsPVPMode, null),
			new LuaField("TimeScale", get_TimeScale, set_TimeScale),
			new LuaField("IsSemiAutoEnabled", get_IsSemiAutoEnabled, set_IsSemiAutoEnabled),
			new LuaField("IsSlugAutoEnabled", get_IsSlugAutoEnabled, set_IsSlugAutoEnabled),
			new LuaField("CurInGameProgress", get_CurInGameProgress, set_CurInGameProgress),
			new LuaField("Hero", get_Hero, null),
			new LuaField("AttackParm1", get_AttackParm1, null),
			new LuaField("AttackParm2", get_AttackParm2, null),
		};

		// Registers the library under the global name "GameStatus". The extra type argument
		// GUnitySingleton<GameStatus> is passed through to RegisterLib as given.
		LuaScriptMgr.RegisterLib(L, "GameStatus", typeof(GameStatus), methods, fields, typeof(GUnitySingleton<GameStatus>));
	}

	/// <summary>
	/// Bound to "New". luaL_error raises a Lua error and does not return normally, so scripts
	/// cannot construct a GameStatus through this call, and the return 0 only satisfies the C#
	/// signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameStatus(IntPtr L)
	{
		LuaDLL.luaL_error(L, "GameStatus class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached Type as a single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pushes the literal 5 without reading slot 1. The value is the same whatever object or table
	/// the script indexes, and this getter never raises the nil-value errors that the instance
	/// getters do.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroStepAdd(IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	/// <summary>
	/// Like HeroStepAdd, this pushes a fixed 5 and does not depend on any instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponStepAdd(IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	/// <summary>
	/// Pushes the float literal 1000f, again without touching slot 1. There is no setter, so
	/// scripts can only read this value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugEnchantPercentage(IntPtr L)
	{
		LuaScriptMgr.Push(L, 1000f);
		return 1;
	}

	/// <summary>
	/// This is the instance getter pattern that every get_ method below reading obj repeats. Slot 1
	/// holds the indexed value, GetLuaObject maps it back to its C# object, and the cast to
	/// GameStatus follows.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalCoolTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		// A null obj gets one of two messages, chosen by the Lua type of slot 1. A plain table
		// gets the "unknown member name" text; any other type gets the nil-value text.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GlobalCoolTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GlobalCoolTime on a nil value");
			}
		}

		// luaL_error does not return normally, so this line runs only when obj is non-null. Push
		// hands the float back as a Lua number.
		LuaScriptMgr.Push(L, obj.GlobalCoolTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxDefencePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxDefencePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxDefencePercent on a nil value");
			}
		}

		// Same guard as GlobalCoolTime. The int value arrives in Lua as a number.
		LuaScriptMgr.Push(L, obj.MaxDefencePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxDefencePoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxDefencePoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxDefencePoint on a nil value");
			}
		}

		// MaxDefencePoint is read back here as a float. Its setter narrows the Lua number to
		// float, whereas MaxDefencePercent is truncated to int.
		LuaScriptMgr.Push(L, obj.MaxDefencePoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefencePointPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefencePointPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefencePointPercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DefencePointPercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BossModeAttackDamagePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BossModeAttackDamagePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BossModeAttackDamagePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BossModeAttackDamagePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BossHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BossHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BossHP on a nil value");
			}
		}

		// BossHP goes out as a Lua number. On the way back in, set_BossHP truncates the number to
		// int.
		LuaScriptMgr.Push(L, obj.BossHP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStartGamePlayState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsStartGamePlayState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsStartGamePlayState on a nil value");
			}
		}

		// The bool becomes a Lua boolean, so scripts test it directly rather than comparing it
		// with 0 or 1.
		LuaScriptMgr.Push(L, obj.IsStartGamePlayState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__timeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _timeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _timeScale on a nil value");
			}
		}

		// _timeScale is exposed under its own key, next to TimeScale. Nothing in this wrapper ties
		// the two keys together; each has its own getter and setter.
		LuaScriptMgr.Push(L, obj._timeScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPVPMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPVPMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPVPMode on a nil value");
			}
		}

		// IsPVPMode has no setter registered, so through this wrapper it can only be read.
		LuaScriptMgr.Push(L, obj.IsPVPMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TimeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TimeScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TimeScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSemiAutoEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSemiAutoEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSemiAutoEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSemiAutoEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSlugAutoEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSlugAutoEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSlugAutoEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSlugAutoEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurInGameProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurInGameProgress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurInGameProgress on a nil value");
			}
		}

		// The setter does not read this value back with GetNumber. It uses GetNetObject typed as
		// GameStatus.InGameProgress.
		LuaScriptMgr.Push(L, obj.CurInGameProgress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Hero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Hero on a nil value");
			}
		}

		// Uses PushObject rather than Push because Hero is an object reference. With no setter
		// registered, scripts can use the returned object but cannot replace Hero itself.
		LuaScriptMgr.PushObject(L, obj.Hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackParm1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttackParm1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttackParm1 on a nil value");
			}
		}

		// Read-only through this wrapper: the field table registers no setter for AttackParm1.
		LuaScriptMgr.Push(L, obj.AttackParm1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackParm2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttackParm2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttackParm2 on a nil value");
			}
		}

		// AttackParm2 is read-only here as well, like AttackParm1.
		LuaScriptMgr.Push(L, obj.AttackParm2);
		return 1;
	}

	/// <summary>
	/// This is the setter pattern every set_ method repeats. Lua's __newindex passes (object, key,
	/// value), so slot 1 is the target, slot 2 is the key and slot 3 is the new value. The same
	/// null checks guard the write.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GlobalCoolTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GlobalCoolTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GlobalCoolTime on a nil value");
			}
		}

		// GetNumber yields a double, which is narrowed to float here. For example, 0.1 is stored
		// as the nearest float, about 0.100000001.
		obj.GlobalCoolTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxDefencePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxDefencePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxDefencePercent on a nil value");
			}
		}

		// The cast to int truncates toward zero: 12.9 stores 12 and -12.9 stores -12. Numbers
		// outside the int range give an unspecified int under C#'s default unchecked conversion.
		obj.MaxDefencePercent = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxDefencePoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxDefencePoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxDefencePoint on a nil value");
			}
		}

		// This setter narrows to float, unlike the int MaxDefencePercent above, so fractional
		// values such as 7.5 are kept.
		obj.MaxDefencePoint = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefencePointPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefencePointPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefencePointPercent on a nil value");
			}
		}

		// DefencePointPercent is stored as a float, so fractional percentages from Lua survive the
		// write.
		obj.DefencePointPercent = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BossModeAttackDamagePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BossModeAttackDamagePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BossModeAttackDamagePercent on a nil value");
			}
		}

		// The Lua number is stored as a float, with the same double-to-float narrowing as
		// GlobalCoolTime.
		obj.BossModeAttackDamagePercent = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BossHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BossHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BossHP on a nil value");
			}
		}

		// Fractions are dropped toward zero, so assigning 1500.7 from Lua stores a BossHP of 1500.
		obj.BossHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsStartGamePlayState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsStartGamePlayState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsStartGamePlayState on a nil value");
			}
		}

		// GetBoolean reads slot 3 as the new flag value.
		obj.IsStartGamePlayState = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__timeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _timeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _timeScale on a nil value");
			}
		}

		// This writes _timeScale only. TimeScale is set through its own callback below.
		obj._timeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TimeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TimeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TimeScale on a nil value");
			}
		}

		// This writes TimeScale only. _timeScale has its own setter above.
		obj.TimeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSemiAutoEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSemiAutoEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSemiAutoEnabled on a nil value");
			}
		}

		// Reads the flag from slot 3 with the same GetBoolean call as the other bool setters.
		obj.IsSemiAutoEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSlugAutoEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSlugAutoEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSlugAutoEnabled on a nil value");
			}
		}

		// Reads the flag from slot 3 with the same GetBoolean call as the other bool setters.
		obj.IsSlugAutoEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurInGameProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameStatus obj = (GameStatus)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurInGameProgress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurInGameProgress on a nil value");
			}
		}

		// The value is fetched with GetNetObject and cast to the enum type, not read as a number.
		obj.CurInGameProgress = (GameStatus.InGameProgress)LuaScriptMgr.GetNetObject(L, 3, typeof(GameStatus.InGameProgress));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDamage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameStatus obj = (GameStatus)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameStatus");
		// Slots 2 to 4 map in order onto a float and two ints. The int arguments are truncated, so
		// 3.7 arrives as 3.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		float o = obj.GetDamage(arg0,arg1,arg2);
		// The float result is pushed as a single Lua number, which matches the return value of 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCriticalAttack(IntPtr L)
	{
		// Expects two values: self in slot 1 and one number in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameStatus obj = (GameStatus)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameStatus");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsCriticalAttack(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNewCriticalAttack(IntPtr L)
	{
		// Uses the same argument layout as GetDamage (self plus a float and two truncated ints)
		// but pushes a bool result.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameStatus obj = (GameStatus)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameStatus");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.IsNewCriticalAttack(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableDebuff(IntPtr L)
	{
		// The single argument is truncated to int, so 2.9 is passed as 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameStatus obj = (GameStatus)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameStatus");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.EnableDebuff(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStageNameByDialogueIndex2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameStatus obj = (GameStatus)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameStatus");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The string result is pushed as a Lua string.
		string o = obj.GetStageNameByDialogueIndex2(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua invokes __eq with both operands, so exactly two stack values are expected.
		LuaScriptMgr.CheckArgsCount(L, 2);
		object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
		object arg1 = LuaScriptMgr.GetLuaObject(L, 2);

		// The as casts give null for anything that is not a UnityEngine.Object. Two such values
		// therefore compare equal, because null == null is true, and one of them compared with a
		// live object compares unequal.
		UnityEngine.Object o1 = arg0 as UnityEngine.Object;
		UnityEngine.Object o2 = arg1 as UnityEngine.Object;
		// This uses UnityEngine.Object's == operator, not reference equality on object. As a
		// result, a destroyed Unity object also compares equal to null here.
		bool o = o1 == o2;

		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
