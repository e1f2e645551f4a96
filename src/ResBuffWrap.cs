/*
 * Exposes the ResBuff class to Lua scripts through the LuaInterface bridge. Register passes a
 * table of callable methods and a table of property accessors to LuaScriptMgr.RegisterLib under
 * the Lua name ResBuff. Each accessor is a static native callback that reads the target object
 * from Lua stack slot 1. It raises a Lua error when that slot yields no object, and otherwise
 * copies one member between the C# object and the Lua stack. Getters push one value and return 1;
 * setters read the new value from slot 3, convert it to the member's C# type and return 0.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Only the static members do any work. The instance constructor below is empty, and nothing in
/// this class creates a ResBuffWrap.
/// </summary>
public class ResBuffWrap
{
	public ResBuffWrap()
	{
	}

	/// <summary>
	/// Builds both tables on each call and registers them against the Lua state pointer L. The
	/// quoted strings are the exact names Lua code uses, so renaming one changes the script-facing
	/// API without changing the C# member it reaches. Adding a ResBuff member to Lua needs a getter
	/// and setter pair below plus a matching entry here.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Callable entries. The Lua name New is bound to _CreateResBuff, so scripts construct
		// instances with ResBuff.New(). GetClassType returns the cached System.Type, and
		// InitActions forwards to the instance method of the same name.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("InitActions", InitActions),
			new LuaMethod("New", _CreateResBuff),
			new LuaMethod("GetClassType", GetClassType)
		};
		// Each entry pairs a Lua property name with its getter and setter callbacks. Lua names are
		// case-sensitive, so canBeDispel and CanBeDispel, or haloTargetType and HaloTargetType,
		// are separate entries reaching separate C# members. The lower-case haloTargetType carries
		// a TargetType value, while HaloTargetType is written as a string.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("canBeDispel", get_canBeDispel, set_canBeDispel),
			new LuaField("durations", get_durations, set_durations),
			new LuaField("intervals", get_intervals, set_intervals),
			new LuaField("haloRanges", get_haloRanges, set_haloRanges),
			new LuaField("haloTargetType", get_haloTargetType, set_haloTargetType),
			new LuaField("actions", get_actions, set_actions),
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("MaxLevel", get_MaxLevel, set_MaxLevel),
			new LuaField("IsVisible", get_IsVisible, set_IsVisible),
			new LuaField("ConflictingName", get_ConflictingName, set_ConflictingName),
			new LuaField("BuffType", get_BuffType, set_BuffType),
			new LuaField("MaxLayerCount", get_MaxLayerCount, set_MaxLayerCount),
			new LuaField("CanBeDispel", get_CanBeDispel, set_CanBeDispel),
			new LuaField("DurationString", get_DurationString, set_DurationString),
			new LuaField("IntervalString", get_IntervalString, set_IntervalString),
			new LuaField("HaloRangeString", get_HaloRangeString, set_HaloRangeString),
			new LuaField("HaloTargetType", get_HaloTargetType, set_HaloTargetType),
			new LuaField("BuffActions", get_BuffActions, set_BuffActions),
			new LuaField("TargetEffect", get_TargetEffect, set_TargetEffect),
			new LuaField("IntervalEffect", get_IntervalEffect, set_IntervalEffect),
			new LuaField("OverlayEffect", get_OverlayEffect, set_OverlayEffect),
			new LuaField("IsSlugChangeClear", get_IsSlugChangeClear, set_IsSlugChangeClear),
			new LuaField("IsCanMove", get_IsCanMove, set_IsCanMove),
			new LuaField("IsCanTurn", get_IsCanTurn, set_IsCanTurn),
			new LuaField("IsCanJump", get_IsCanJump, set_IsCanJump),
			new LuaField("IsCanAttack", get_IsCanAttack, set_IsCanAttack),
			new LuaField("IsCanSkill", get_IsCanSkill, set_IsCanSkill)
		};

		// Registers under the Lua name ResBuff with typeof(ResBuff) as the wrapped type.
		// typeof(object) is passed as the final, base-type argument.
		LuaScriptMgr.RegisterLib(L, "ResBuff", typeof(ResBuff), reg, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback lets ahead-of-time compiled Mono runtimes hand a static method to native
	/// Lua as a C function pointer. Every callback in this class carries it, and each must stay
	/// static for that to work.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResBuff(IntPtr L)
	{
		// lua_gettop counts the values the caller passed: ResBuff.New() gives 0 and ResBuff.New(5)
		// gives 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. Any argument at all, even nil, takes the error
		// branch.
		if (count == 0)
		{
			ResBuff obj = new ResBuff();
			// The new instance goes back to Lua through PushObject. Returning 1 tells Lua that
			// exactly one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally. The return statement
			// only satisfies the C# int signature, following the usual return luaL_error idiom.
			return LuaDLL.luaL_error(L, "invalid arguments to method: ResBuff.New");
		}
	}
    
	/// <summary>
	/// Evaluated once when the class is initialised, so GetClassType pushes the same Type object on
	/// every call.
	/// </summary>
	static Type classType = typeof(ResBuff);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type itself, not a ResBuff instance. No argument is read, so whatever the
		// script passes is ignored.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_canBeDispel(IntPtr L)
	{
		// Slot 1 is the receiver the field was indexed on, and GetLuaObject maps it back to a C#
		// object. The explicit cast throws InvalidCastException if that object is non-null but not
		// a ResBuff; a null result falls through to the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		// A null receiver means slot 1 did not map to a C# object. A plain Lua table is reported
		// as an unknown member; anything else gets a nil-index message. Both messages raise a Lua
		// error, so code after this block only runs with a real ResBuff. Every getter and setter
		// below repeats this guard with its own member name.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name canBeDispel");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index canBeDispel on a nil value");
			}
		}

		// C# picks the Push overload matching the member's compile-time type. Changing a member's
		// type in ResBuff can therefore silently change what Lua receives here.
		LuaScriptMgr.Push(L, obj.canBeDispel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_durations(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name durations");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index durations on a nil value");
			}
		}

		// Arrays go through PushArray rather than Push. The matching setter rebuilds the value
		// with GetArrayNumber<int>, so durations round-trips as an int array.
		LuaScriptMgr.PushArray(L, obj.durations);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_intervals(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name intervals");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index intervals on a nil value");
			}
		}

		// Same array path as durations: PushArray when reading and GetArrayNumber<int> when
		// writing.
		LuaScriptMgr.PushArray(L, obj.intervals);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haloRanges(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name haloRanges");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index haloRanges on a nil value");
			}
		}

		// haloRanges also uses the array path. It is unrelated, in this wrapper, to the string
		// member HaloRangeString.
		LuaScriptMgr.PushArray(L, obj.haloRanges);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haloTargetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name haloTargetType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index haloTargetType on a nil value");
			}
		}

		// Pushed as its TargetType value. The matching setter expects a TargetType object in slot
		// 3, not a plain number or string.
		LuaScriptMgr.Push(L, obj.haloTargetType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_actions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name actions");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index actions on a nil value");
			}
		}

		// Uses PushObject, the same call New uses for fresh ResBuff instances, rather than Push or
		// PushArray.
		LuaScriptMgr.PushObject(L, obj.actions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// ID is an int on the C# side, so Lua always reads back a whole number, even if a
		// fractional value was assigned.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Strings use the plain Push overload. The setter reads them back with GetString.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsVisible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsVisible");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsVisible on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsVisible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConflictingName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ConflictingName");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ConflictingName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ConflictingName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name BuffType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BuffType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuffType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLayerCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxLayerCount");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxLayerCount on a nil value");
			}
		}

		// MaxLayerCount is numeric like ID and MaxLevel. Its setter truncates fractional input in
		// the same way.
		LuaScriptMgr.Push(L, obj.MaxLayerCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanBeDispel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name CanBeDispel");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CanBeDispel on a nil value");
			}
		}

		// This reads the capitalised CanBeDispel member. The lower-case canBeDispel field is
		// served by get_canBeDispel above.
		LuaScriptMgr.Push(L, obj.CanBeDispel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DurationString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name DurationString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DurationString on a nil value");
			}
		}

		// DurationString is pushed as text. This wrapper never derives it from, or writes it into,
		// the durations array.
		LuaScriptMgr.Push(L, obj.DurationString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IntervalString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IntervalString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IntervalString on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IntervalString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HaloRangeString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name HaloRangeString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index HaloRangeString on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HaloRangeString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HaloTargetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name HaloTargetType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index HaloTargetType on a nil value");
			}
		}

		// Reads the string-valued HaloTargetType, not the TargetType enum exposed as
		// haloTargetType.
		LuaScriptMgr.Push(L, obj.HaloTargetType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffActions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name BuffActions");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BuffActions on a nil value");
			}
		}

		// BuffActions is pushed as a string. The list exposed as actions is a separate member with
		// its own accessors.
		LuaScriptMgr.Push(L, obj.BuffActions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name TargetEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetEffect on a nil value");
			}
		}

		// TargetEffect, IntervalEffect and OverlayEffect are set through int conversions. Each
		// getter pushes the stored whole number.
		LuaScriptMgr.Push(L, obj.TargetEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IntervalEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IntervalEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IntervalEffect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IntervalEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OverlayEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name OverlayEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index OverlayEffect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OverlayEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSlugChangeClear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsSlugChangeClear");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsSlugChangeClear on a nil value");
			}
		}

		// Boolean members such as IsSlugChangeClear push a Lua boolean through the bool overload
		// of Push.
		LuaScriptMgr.Push(L, obj.IsSlugChangeClear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanMove");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanMove on a nil value");
			}
		}

		// IsCanMove, IsCanTurn, IsCanJump, IsCanAttack and IsCanSkill each map one-to-one onto a
		// single bool member of ResBuff.
		LuaScriptMgr.Push(L, obj.IsCanMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanTurn");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanTurn on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanTurn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanJump");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanJump on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanJump);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanAttack");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanSkill");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanSkill on a nil value");
			}
		}

		// Last getter. Like every getter here, it returns 1 only after the receiver check has
		// passed.
		LuaScriptMgr.Push(L, obj.IsCanSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_canBeDispel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name canBeDispel");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index canBeDispel on a nil value");
			}
		}		

		// The assigned value is in slot 3. Slot 2 is not read because this callback already knows
		// which field it sets. GetBoolean converts slot 3 to bool, and returning 0 means the
		// assignment produces no results.
		obj.canBeDispel = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_durations(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name durations");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index durations on a nil value");
			}
		}		

		// The field is assigned whatever array GetArrayNumber<int> returns. This replaces the
		// previous array reference rather than filling the old array in place.
		obj.durations = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_intervals(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name intervals");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index intervals on a nil value");
			}
		}		

		// Same replacement rule as durations: the intervals field receives the newly returned
		// array.
		obj.intervals = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haloRanges(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name haloRanges");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index haloRanges on a nil value");
			}
		}		

		// haloRanges is replaced wholesale in the same way. Element-by-element writes are not
		// possible through this setter.
		obj.haloRanges = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haloTargetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name haloTargetType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index haloTargetType on a nil value");
			}
		}		

		// GetNetObject is asked for a TargetType, and the cast then unboxes the result. If
		// GetNetObject yields null or a boxed value of another type, the cast throws in C# instead
		// of raising a Lua error.
		obj.haloTargetType = (TargetType)LuaScriptMgr.GetNetObject(L, 3, typeof(TargetType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_actions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name actions");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index actions on a nil value");
			}
		}		

		// This is a reference cast, unlike the enum setters. A null from GetNetObject is stored in
		// actions as is rather than throwing.
		obj.actions = (List<ResBuffAction>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<ResBuffAction>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}		

		// Lua numbers arrive as double, and the (int) cast truncates toward zero: 3.9 stores 3 and
		// -2.5 stores -2. A value outside the int range gives an unspecified result in an
		// unchecked context.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}		

		// GetString reads slot 3 as text and assigns it directly to Name.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}		

		obj.Icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}		

		obj.Desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}		

		// Uses the same truncating conversion as ID, so 10.0 stores 10 and 10.8 also stores 10.
		obj.MaxLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsVisible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsVisible");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsVisible on a nil value");
			}
		}		

		obj.IsVisible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConflictingName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ConflictingName");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ConflictingName on a nil value");
			}
		}		

		// ConflictingName is stored as text. Nothing in this wrapper checks it against other
		// buffs.
		obj.ConflictingName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuffType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name BuffType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BuffType on a nil value");
			}
		}		

		// Unboxes a BuffType exactly as set_haloTargetType unboxes a TargetType, with the same
		// throw on null or a mismatched type.
		obj.BuffType = (BuffType)LuaScriptMgr.GetNetObject(L, 3, typeof(BuffType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxLayerCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxLayerCount");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxLayerCount on a nil value");
			}
		}		

		// Truncated to int like the other numeric members, so 2.5 stores 2.
		obj.MaxLayerCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CanBeDispel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name CanBeDispel");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CanBeDispel on a nil value");
			}
		}		

		// This callback assigns CanBeDispel only. The lower-case canBeDispel has its own setter
		// further up.
		obj.CanBeDispel = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DurationString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name DurationString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DurationString on a nil value");
			}
		}		

		// Stored as a string. This wrapper leaves the durations array untouched when this text
		// changes.
		obj.DurationString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IntervalString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IntervalString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IntervalString on a nil value");
			}
		}		

		obj.IntervalString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HaloRangeString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name HaloRangeString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index HaloRangeString on a nil value");
			}
		}		

		obj.HaloRangeString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HaloTargetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name HaloTargetType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index HaloTargetType on a nil value");
			}
		}		

		// Read with GetString, so scripts assign text here. haloTargetType, by contrast, takes a
		// TargetType object.
		obj.HaloTargetType = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuffActions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name BuffActions");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BuffActions on a nil value");
			}
		}		

		// BuffActions is stored as text. InitActions below takes its action string as an explicit
		// argument instead of reading this member.
		obj.BuffActions = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name TargetEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetEffect on a nil value");
			}
		}		

		// Truncated to int before storing, so an effect value of 7.6 becomes 7.
		obj.TargetEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IntervalEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IntervalEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IntervalEffect on a nil value");
			}
		}		

		// Same int truncation as TargetEffect.
		obj.IntervalEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OverlayEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name OverlayEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index OverlayEffect on a nil value");
			}
		}		

		// Same int truncation as TargetEffect. A negative fraction such as -1.5 becomes -1.
		obj.OverlayEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSlugChangeClear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsSlugChangeClear");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsSlugChangeClear on a nil value");
			}
		}		

		// GetBoolean converts slot 3 before the bool member is assigned.
		obj.IsSlugChangeClear = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanMove");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanMove on a nil value");
			}
		}		

		// Each of the IsCan setters from here on assigns exactly one bool member. None of them
		// changes any other flag.
		obj.IsCanMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanTurn");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanTurn on a nil value");
			}
		}		

		obj.IsCanTurn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanJump");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanJump on a nil value");
			}
		}		

		obj.IsCanJump = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanAttack");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanAttack on a nil value");
			}
		}		

		obj.IsCanAttack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBuff obj = (ResBuff)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsCanSkill");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsCanSkill on a nil value");
			}
		}		

		// Last setter. Like every setter here, it returns 0 so Lua receives no value from the
		// assignment.
		obj.IsCanSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitActions(IntPtr L)
	{
		// The check is for two values: the ResBuff receiver and the action string. A colon call
		// such as buff:InitActions(s) supplies both, while buff.InitActions(s) passes only one and
		// fails here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is read as the receiver through GetNetObjectSelf, given the Lua type name
		// ResBuff, rather than through the GetLuaObject path the field accessors use.
		ResBuff obj = (ResBuff)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResBuff");
		// Slot 2 must be the action list. It is read as a Lua string.
		string actionList = LuaScriptMgr.GetLuaString(L, 2);
		// The string is handed straight to ResBuff.InitActions. Nothing is pushed afterwards, so
		// returning 0 gives the script no result.
		obj.InitActions(actionList);
		return 0;
	}
}
