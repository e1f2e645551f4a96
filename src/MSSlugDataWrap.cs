/*
 * Exposes MSSlugData objects to Lua scripts through the LuaInterface binding layer. Register
 * builds a table of callable methods and a table of field accessors, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name "MSSlugData", with MSGameObjectData given as the
 * base type. Each callback reads its arguments from the Lua stack passed as L, converts them to C#
 * values, calls into MSSlugData, pushes any result and returns how many values it pushed. Instance
 * accessors find the receiver at stack slot 1, and field setters read the new value from slot 3.
 * None of these names exist for scripts until Register has run on that Lua state.
 */
using System;
using LuaInterface;

/// <summary>
/// Only static members are declared and nothing here creates an instance. Each entry point is a
/// static method marked MonoPInvokeCallback so native Lua code can call back into managed code on
/// ahead-of-time compiled platforms.
/// </summary>
public class MSSlugDataWrap
{
	/// <summary>
	/// The arrays are built fresh on each call, and scripts can see them only after the RegisterLib
	/// call at the end.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Eight entries pair a Lua name with its callback. "New" maps to _CreateMSSlugData, so a
		// script that calls it gets that method's error. "__eq" is the metamethod name Lua
		// consults for == and maps to Lua_Eq.
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("InitSlug", new LuaCSFunction(MSSlugDataWrap.InitSlug)),
			new LuaMethod("SetSlugData", new LuaCSFunction(MSSlugDataWrap.SetSlugData)),
			new LuaMethod("SetAttribute", new LuaCSFunction(MSSlugDataWrap.SetAttribute)),
			new LuaMethod("ApplyHeroSlugSetEffect", new LuaCSFunction(MSSlugDataWrap.ApplyHeroSlugSetEffect)),
			new LuaMethod("IsAlive", new LuaCSFunction(MSSlugDataWrap.IsAlive)),
			new LuaMethod("New", new LuaCSFunction(MSSlugDataWrap._CreateMSSlugData)),
			new LuaMethod("GetClassType", new LuaCSFunction(MSSlugDataWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(MSSlugDataWrap.Lua_Eq))
		};
		// Each LuaField pairs a getter with an optional setter. Of the 23 fields, 11 (Level,
		// IsFrozen, MainTransform, Sector, IgnoreSearch, SearchTransform, State, EffectName1,
		// Height, UpdateParent, Critical) get no setter callback here, and the other 12 have one.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("s_dustEffectName", new LuaCSFunction(MSSlugDataWrap.get_s_dustEffectName), new LuaCSFunction(MSSlugDataWrap.set_s_dustEffectName)),
			new LuaField("SlugInfo", new LuaCSFunction(MSSlugDataWrap.get_SlugInfo), new LuaCSFunction(MSSlugDataWrap.set_SlugInfo)),
			new LuaField("Info", new LuaCSFunction(MSSlugDataWrap.get_Info), new LuaCSFunction(MSSlugDataWrap.set_Info)),
			new LuaField("IsCreateGeneratorData", new LuaCSFunction(MSSlugDataWrap.get_IsCreateGeneratorData), new LuaCSFunction(MSSlugDataWrap.set_IsCreateGeneratorData)),
			new LuaField("HP", new LuaCSFunction(MSSlugDataWrap.get_HP), new LuaCSFunction(MSSlugDataWrap.set_HP)),
			new LuaField("MaxHP", new LuaCSFunction(MSSlugDataWrap.get_MaxHP), new LuaCSFunction(MSSlugDataWrap.set_MaxHP)),
			new LuaField("Damage", new LuaCSFunction(MSSlugDataWrap.get_Damage), new LuaCSFunction(MSSlugDataWrap.set_Damage)),
			new LuaField("FinalDamage", new LuaCSFunction(MSSlugDataWrap.get_FinalDamage), new LuaCSFunction(MSSlugDataWrap.set_FinalDamage)),
			new LuaField("Defence", new LuaCSFunction(MSSlugDataWrap.get_Defence), new LuaCSFunction(MSSlugDataWrap.set_Defence)),
			new LuaField("MoveSpeed", new LuaCSFunction(MSSlugDataWrap.get_MoveSpeed), new LuaCSFunction(MSSlugDataWrap.set_MoveSpeed)),
			new LuaField("SearchRadius", new LuaCSFunction(MSSlugDataWrap.get_SearchRadius), new LuaCSFunction(MSSlugDataWrap.set_SearchRadius)),
			new LuaField("Level", new LuaCSFunction(MSSlugDataWrap.get_Level), null),
			new LuaField("FloodAttckPowerUp", new LuaCSFunction(MSSlugDataWrap.get_FloodAttckPowerUp), new LuaCSFunction(MSSlugDataWrap.set_FloodAttckPowerUp)),
			new LuaField("IsFrozen", new LuaCSFunction(MSSlugDataWrap.get_IsFrozen), null),
			new LuaField("MainTransform", new LuaCSFunction(MSSlugDataWrap.get_MainTransform), null),
			new LuaField("Sector", new LuaCSFunction(MSSlugDataWrap.get_Sector), null),
			new LuaField("IgnoreSearch", new LuaCSFunction(MSSlugDataWrap.get_IgnoreSearch), null),
			new LuaField("SearchTransform", new LuaCSFunction(MSSlugDataWrap.get_SearchTransform), null),
			new LuaField("State", new LuaCSFunction(MSSlugDataWrap.get_State), null),
			new LuaField("EffectName1", new LuaCSFunction(MSSlugDataWrap.get_EffectName1), null),
			new LuaField("Height", new LuaCSFunction(MSSlugDataWrap.get_Height), null),
			new LuaField("UpdateParent", new LuaCSFunction(MSSlugDataWrap.get_UpdateParent), null),
			new LuaField("Critical", new LuaCSFunction(MSSlugDataWrap.get_Critical), null)
		};
		// The string is the global name scripts must use. Renaming it breaks every script lookup
		// of MSSlugData, while the C# type and base type stay unchanged.
		LuaScriptMgr.RegisterLib(L, "MSSlugData", typeof(MSSlugData), array, array2, typeof(MSGameObjectData));
	}

	/// <summary>
	/// Raises a Lua error on every call, so this binding offers no way to build an MSSlugData from
	/// Lua. In the Lua C API, luaL_error raises the error instead of returning normally, and the
	/// return 0 only fits the delegate signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMSSlugData(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MSSlugData class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes exactly one value, the System.Type cached in classType, and returns 1 to report it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MSSlugDataWrap.classType);
		return 1;
	}

	/// <summary>
	/// Static field getter. It reads no stack arguments because no receiver is needed, so it
	/// behaves the same whether it is reached through the class table or an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_s_dustEffectName(IntPtr L)
	{
		LuaScriptMgr.Push(L, MSSlugData.s_dustEffectName);
		return 1;
	}

	/// <summary>
	/// Instance getter pattern shared by every accessor below. Slot 1 holds the receiver. When that
	/// receiver maps to no MSSlugData, the error wording separates a nil or non-table value
	/// ("attempt to index … on a nil value") from a Lua table ("unknown member name").
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SlugInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			// Only the error message depends on this type check. Both branches raise, and
			// luaL_error does not return normally, so the dereference after the if block runs only
			// with a non-null object.
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index SlugInfo on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name SlugInfo");
			}
		}
		// SlugInfo goes through PushObject, the generic push path also used for Info and State,
		// rather than a typed Push overload.
		LuaScriptMgr.PushObject(L, mSSlugData.SlugInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Info(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Info");
			}
		}
		LuaScriptMgr.PushObject(L, mSSlugData.Info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsCreateGeneratorData(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index IsCreateGeneratorData on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name IsCreateGeneratorData");
			}
		}
		// Push is chosen by the property's static type, so this call takes the bool overload.
		LuaScriptMgr.Push(L, mSSlugData.IsCreateGeneratorData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HP(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name HP");
			}
		}
		// Numeric push. The matching setter truncates fractions on the way back in, so a round
		// trip through Lua keeps HP whole.
		LuaScriptMgr.Push(L, mSSlugData.HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxHP(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.MaxHP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Damage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.Damage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FinalDamage(IntPtr L)
	{
		// FinalDamage has its own getter and setter. Nothing in this wrapper derives it from
		// Damage or Defence, or the other way round.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index FinalDamage on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name FinalDamage");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.FinalDamage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Defence(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Defence");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.Defence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoveSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SearchRadius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index SearchRadius on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name SearchRadius");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.SearchRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FloodAttckPowerUp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index FloodAttckPowerUp on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name FloodAttckPowerUp");
			}
		}
		// The member name is spelled FloodAttckPowerUp in both the C# property and the registered
		// Lua field, so scripts must use that exact spelling.
		LuaScriptMgr.Push(L, mSSlugData.FloodAttckPowerUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFrozen(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index IsFrozen on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name IsFrozen");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.IsFrozen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MainTransform(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index MainTransform on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name MainTransform");
			}
		}
		// The cast to UnityEngine.Object selects that Push overload for the transform.
		// SearchTransform is pushed the same way.
		LuaScriptMgr.Push(L, (UnityEngine.Object)mSSlugData.MainTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Sector(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Sector on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Sector");
			}
		}
		// Sector is pushed with whichever Push overload matches its static type. Changing the
		// property's type in MSSlugData changes which overload this selects.
		LuaScriptMgr.Push(L, mSSlugData.Sector);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IgnoreSearch(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.IgnoreSearch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SearchTransform(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index SearchTransform on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name SearchTransform");
			}
		}
		LuaScriptMgr.Push(L, (UnityEngine.Object)mSSlugData.SearchTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_State(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
		}
		// State uses PushObject like SlugInfo and Info, not a typed overload.
		LuaScriptMgr.PushObject(L, mSSlugData.State);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EffectName1(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index EffectName1 on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name EffectName1");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.EffectName1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Height(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Height");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.Height);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UpdateParent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index UpdateParent on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name UpdateParent");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.UpdateParent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Critical(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Critical");
			}
		}
		LuaScriptMgr.Push(L, mSSlugData.Critical);
		return 1;
	}

	/// <summary>
	/// Writes the static field, so every MSSlugData sees the new name at once. The value comes from
	/// slot 3 because a Lua field assignment passes the table, the key and the value in that order.
	/// There is no receiver check because no instance is involved.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_s_dustEffectName(IntPtr L)
	{
		MSSlugData.s_dustEffectName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setters repeat the getters' receiver check before reading slot 3. GetNetObject is asked for
	/// a BagSlugInfo, and its result is cast to that type before the assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SlugInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index SlugInfo on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name SlugInfo");
			}
		}
		mSSlugData.SlugInfo = (BagSlugInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(BagSlugInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Info(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Info");
			}
		}
		mSSlugData.Info = (MSSlugInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSSlugInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsCreateGeneratorData(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index IsCreateGeneratorData on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name IsCreateGeneratorData");
			}
		}
		// GetBoolean converts slot 3 into a C# bool, and the result is stored directly.
		mSSlugData.IsCreateGeneratorData = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HP(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name HP");
			}
		}
		// Lua hands over a double, and the (int) cast truncates toward zero: assigning 12.9 stores
		// 12, and assigning -3.7 stores -3. This setter does not compare HP with MaxHP.
		mSSlugData.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxHP(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
		}
		// Setting MaxHP here does not touch HP. With HP at 80, assigning MaxHP = 50 leaves HP at
		// 80 as far as this wrapper is concerned.
		mSSlugData.MaxHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Damage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
		}
		mSSlugData.Damage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FinalDamage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index FinalDamage on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name FinalDamage");
			}
		}
		// Truncates like set_HP. Assigning FinalDamage leaves Damage alone, and set_Damage leaves
		// FinalDamage alone.
		mSSlugData.FinalDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Defence(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Defence");
			}
		}
		// Defence is truncated the same way, so 4.99 stores 4.
		mSSlugData.Defence = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MoveSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
		}
		// Narrowed from double to float, which keeps about seven significant digits. Assigning 0.1
		// stores the nearest float, and reading it back can show 0.100000001490116.
		mSSlugData.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SearchRadius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index SearchRadius on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name SearchRadius");
			}
		}
		// Float narrowing like MoveSpeed. Unlike the int setters, fractional values such as 2.5
		// survive intact.
		mSSlugData.SearchRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FloodAttckPowerUp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugData mSSlugData = (MSSlugData)obj;
		if (mSSlugData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index FloodAttckPowerUp on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name FloodAttckPowerUp");
			}
		}
		// Truncated to int like the other integer fields, so 1.9 stores 1.
		mSSlugData.FloodAttckPowerUp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Method bindings differ from field accessors. CheckArgsCount includes the receiver, so 1 fits
	/// obj:InitSlug() with no further arguments. GetUnityObjectSelf reads that receiver from slot 1
	/// and is passed the type name "MSSlugData".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitSlug(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSSlugData mSSlugData = (MSSlugData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSlugData");
		mSSlugData.InitSlug();
		return 0;
	}

	/// <summary>
	/// Expects exactly two slots, the receiver and a BagSlugInfo. Method arguments start at slot 2
	/// because no key sits between them, unlike the field setters, which read slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSlugData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSSlugData mSSlugData = (MSSlugData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSlugData");
		BagSlugInfo slugData = (BagSlugInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(BagSlugInfo));
		mSSlugData.SetSlugData(slugData);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing, so it returns 0 results to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSSlugData mSSlugData = (MSSlugData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSlugData");
		mSSlugData.SetAttribute();
		return 0;
	}

	/// <summary>
	/// setNum is truncated like the integer setters, so calling obj:ApplyHeroSlugSetEffect(2.5)
	/// passes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ApplyHeroSlugSetEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSSlugData mSSlugData = (MSSlugData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSlugData");
		int setNum = (int)LuaScriptMgr.GetNumber(L, 2);
		mSSlugData.ApplyHeroSlugSetEffect(setNum);
		return 0;
	}

	/// <summary>
	/// Pushes the single bool returned by IsAlive and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsAlive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSSlugData mSSlugData = (MSSlugData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSlugData");
		bool o = mSSlugData.IsAlive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are cast with as, so any value that is not a UnityEngine.Object becomes null.
	/// The comparison uses UnityEngine.Object's overloaded ==, which treats a destroyed object as
	/// equal to null. As a result, two destroyed objects, or a destroyed object and a non-Unity
	/// value, compare true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object x = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object y = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = x == y;
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Set once when the type is initialized, and read only by GetClassType.
	/// </summary>
	private static Type classType = typeof(MSSlugData);
}
