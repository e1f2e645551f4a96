/*
 * Exposes MSHeroData to Lua scripts as a library called "MSHeroData", with MSGameObjectData passed
 * as its parent type. Register builds two tables: static functions (New, GetClassType, __eq) and
 * property accessors, each a getter and an optional setter. Every instance accessor expects the
 * hero object at stack index 1. A null object raises a Lua error before any member is read or
 * written. Getters push one result and setters read the new value from stack index 3. The
 * s_dustEffectName accessors skip the object check because they use the static field directly.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds MSHeroData to Lua under the global name "MSHeroData".
/// </summary>
public class MSHeroDataWrap
{
	/// <summary>
	/// Cached Type pushed by GetClassType, so scripts can get the managed type without a lookup per
	/// call.
	/// </summary>
	static System.Type classType = typeof(MSHeroData);

	/// <summary>
	/// Must run against a live Lua state before scripts touch MSHeroData; it only hands the tables
	/// and types to LuaScriptMgr.RegisterLib.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Functions placed on the library table; "__eq" is the metamethod Lua consults when two of
		// these objects are compared with ==.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMSHeroData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Property table: a null setter makes the member read-only from Lua, e.g. Level,
		// MoveSpeed, Sector, State and Critical can be read but not assigned through these
		// entries.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("HP", get_HP, set_HP),
			new LuaField("Level", get_Level, null),
			new LuaField("MaxHP", get_MaxHP, set_MaxHP),
			new LuaField("Damage", get_Damage, set_Damage),
			new LuaField("Defence", get_Defence, set_Defence),
			new LuaField("MoveSpeed", get_MoveSpeed, null),
			new LuaField("Info", get_Info, set_Info),
			new LuaField("HeroInfo", get_HeroInfo, set_HeroInfo),
			new LuaField("Sector", get_Sector, null),
			new LuaField("IgnoreSearch", get_IgnoreSearch, null),
			new LuaField("SearchTransform", get_SearchTransform, null),
			new LuaField("MainTransform", get_MainTransform, null),
			new LuaField("State", get_State, null),
			new LuaField("VerticalAttakLineLength", get_VerticalAttakLineLength, set_VerticalAttakLineLength),
			new LuaField("HorizontalAttakLineLength", get_HorizontalAttakLineLength, set_HorizontalAttakLineLength),
			new LuaField("EffectName1", get_EffectName1, null),
			new LuaField("Critical", get_Critical, null),
			new LuaField("s_dustEffectName", get_s_dustEffectName, set_s_dustEffectName),
		};

		// The final argument names MSGameObjectData as the parent type of the registered class.
		LuaScriptMgr.RegisterLib(L, "MSHeroData", typeof(MSHeroData), regs, fields, typeof(MSGameObjectData));
	}

	/// <summary>
	/// Registered as "New" but always raises a Lua error, so scripts can only receive MSHeroData
	/// instances created on the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSHeroData(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MSHeroData class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns one value, the Type cached in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by every instance property below: fetch the object at index 1, report
	/// a null with a specific message, then push the member and return 1 as the count of results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast rather than "as": a non-null object of another type throws
		// InvalidCastException here instead of reaching the null branch.
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			// The Lua type of argument 1 picks the message: a plain table reports an unknown
			// member, and any other value, such as nil, reports indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		// Reached with a non-null obj; the value returned by the HP property is pushed as a
		// number.
		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		// Level has no setter entry in Register, so this getter is the only Lua access to it.
		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxHP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Damage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Damage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Defence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Defence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Defence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
		}

		// Info, HeroInfo and State go through PushObject, while numbers, booleans, strings and
		// Transforms use the typed Push overloads.
		LuaScriptMgr.PushObject(L, obj.Info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.HeroInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sector(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Sector on a nil value");
			}
		}

		// Sector is computed by the hero's own property each time it is read; nothing is cached in
		// the wrapper.
		LuaScriptMgr.Push(L, obj.Sector);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreSearch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IgnoreSearch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SearchTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchTransform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchTransform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SearchTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainTransform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainTransform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MainTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_State(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}

		// State is pushed as an object reference, so Lua gets whatever object the State property
		// returns.
		LuaScriptMgr.PushObject(L, obj.State);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VerticalAttakLineLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VerticalAttakLineLength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VerticalAttakLineLength on a nil value");
			}
		}

		// Pushed as a float-valued Lua number; the matching setter narrows the incoming double
		// back to float.
		LuaScriptMgr.Push(L, obj.VerticalAttakLineLength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HorizontalAttakLineLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HorizontalAttakLineLength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HorizontalAttakLineLength on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HorizontalAttakLineLength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectName1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectName1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectName1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EffectName1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Critical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Critical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
		}

		// Critical is read-only from Lua because Register gives it no setter.
		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}

	/// <summary>
	/// Static member: no object is read or checked, and the value is the same for every hero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_s_dustEffectName(IntPtr L)
	{
		LuaScriptMgr.Push(L, MSHeroData.s_dustEffectName);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by the instance setters below: the object check matches the getters,
	/// then the new value is taken from index 3 and nothing is pushed, so 0 results are returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		// The Lua number is cast to int, which truncates toward zero, e.g. 12.9 becomes 12 and
		// -3.7 becomes -3.
		obj.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
		}

		// MaxHP is written on its own; this setter does not change HP, so the two can differ until
		// a script sets both.
		obj.MaxHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Damage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		obj.Damage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Defence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Defence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
		}

		obj.Defence = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
		}

		// GetNetObject is asked for an MSHeroInfo from index 3, and the result is cast to that
		// type before it is assigned.
		obj.Info = (MSHeroInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSHeroInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroInfo on a nil value");
			}
		}

		// Same pattern as Info, but it reads a BagHeroInfo from index 3.
		obj.HeroInfo = (BagHeroInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(BagHeroInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VerticalAttakLineLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VerticalAttakLineLength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VerticalAttakLineLength on a nil value");
			}
		}

		// The double from Lua is narrowed to float, so very precise values lose digits beyond
		// float precision.
		obj.VerticalAttakLineLength = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HorizontalAttakLineLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroData obj = (MSHeroData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HorizontalAttakLineLength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HorizontalAttakLineLength on a nil value");
			}
		}

		obj.HorizontalAttakLineLength = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes the static field directly, so a change from any script affects every MSHeroData
	/// reader of s_dustEffectName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_s_dustEffectName(IntPtr L)
	{
		// The string comes from index 3, like the instance setters, even though index 1 is never
		// inspected.
		MSHeroData.s_dustEffectName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Handles the __eq metamethod; exactly two arguments are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" casts turn any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which compares by Unity's object identity and
		// treats a destroyed object as equal to null.
		bool o = arg0 == arg1;
		// Pushes the boolean result as the single return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
