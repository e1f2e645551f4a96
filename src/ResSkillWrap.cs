/*
 * Exposes ResSkill objects to Lua scripts through the LuaInterface stack API. Register passes
 * LuaScriptMgr.RegisterLib a table of callable methods and a table of named fields, and pairs each
 * field with a getter and a setter callback. Each callback receives only the Lua state pointer and
 * works on its stack. For field and instance-method callbacks, slot 1 holds the ResSkill; methods
 * read their argument from slot 2 and setters read the new value from slot 3. Getters and setters
 * run the same guard, which raises a Lua error when slot 1 yields no ResSkill. Every callback
 * returns the number of values it pushed, as Lua C functions must.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class ResSkillWrap
{
	/// <summary>
	/// Cached once when the type initializes. GetClassType pushes this exact Type object, so Lua
	/// code can compare or pass it without another reflection call.
	/// </summary>
	private static System.Type classType = typeof(ResSkill);

	/// <summary>
	/// Must run against a live Lua state before any script uses the global ResSkill. A Lua name
	/// that appears in neither array below cannot be reached through this wrapper, even if ResSkill
	/// has a public member with that name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Callable names, bound by string rather than by C# method name. Lua constructs instances
		// with ResSkill.New(), which lands in _CreateResSkill. Renaming a string here breaks every
		// script that uses the old name; renaming only the C# handler does not.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitActions", InitActions),
			new LuaMethod("GetTriggerSoundGroupName", GetTriggerSoundGroupName),
			new LuaMethod("GetTriggerSoundFileName", GetTriggerSoundFileName),
			new LuaMethod("New", _CreateResSkill),
			new LuaMethod("GetClassType", GetClassType),
		};
		 
		// Each entry binds one Lua-visible name to a getter and a setter. Lua names are
		// case-sensitive, so pairs such as passiveBuffIDs and PassiveBuffID, setPoints and
		// SetPoint, triggerSounds and TriggerSound, or skillDieEffects and SkillDieEffect are
		// separate fields with different value shapes, not aliases.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("passiveBuffIDs", get_passiveBuffIDs, set_passiveBuffIDs),
			new LuaField("actions", get_actions, set_actions),
			new LuaField("rangeArgs", get_rangeArgs, set_rangeArgs),
			new LuaField("triggerCounts", get_triggerCounts, set_triggerCounts),
			new LuaField("triggerDelays", get_triggerDelays, set_triggerDelays),
			new LuaField("triggerIntervals", get_triggerIntervals, set_triggerIntervals),
			new LuaField("triggerSounds", get_triggerSounds, set_triggerSounds),
			new LuaField("skillDieEffects", get_skillDieEffects, set_skillDieEffects),
			new LuaField("setPoints", get_setPoints, set_setPoints),
			new LuaField("SkillOffsetVec", get_SkillOffsetVec, set_SkillOffsetVec),
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("GMToolname", get_GMToolname, set_GMToolname),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("Thumbnail", get_Thumbnail, set_Thumbnail),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("DescInGame", get_DescInGame, set_DescInGame),
			new LuaField("MaxLevel", get_MaxLevel, set_MaxLevel),
			new LuaField("AniType", get_AniType, set_AniType),
			new LuaField("PassiveBuffID", get_PassiveBuffID, set_PassiveBuffID),
			new LuaField("TargetMode", get_TargetMode, set_TargetMode),
			new LuaField("SkillActions", get_SkillActions, set_SkillActions),
			new LuaField("CriticalChance", get_CriticalChance, set_CriticalChance),
			new LuaField("CriticalFactor", get_CriticalFactor, set_CriticalFactor),
			new LuaField("DistanceMin", get_DistanceMin, set_DistanceMin),
			new LuaField("DistanceMax", get_DistanceMax, set_DistanceMax),
			new LuaField("DistanceMaxAdd", get_DistanceMaxAdd, set_DistanceMaxAdd),
			new LuaField("Range", get_Range, set_Range),
			new LuaField("RadiusAdd", get_RadiusAdd, set_RadiusAdd),
			new LuaField("CDTime", get_CDTime, set_CDTime),
			new LuaField("CDTimeAdd", get_CDTimeAdd, set_CDTimeAdd),
			new LuaField("ReloadTime", get_ReloadTime, set_ReloadTime),
			new LuaField("ReloadTimeAdd", get_ReloadTimeAdd, set_ReloadTimeAdd),
			new LuaField("Duration", get_Duration, set_Duration),
			new LuaField("DurationAdd", get_DurationAdd, set_DurationAdd),
			new LuaField("MaxAmmo", get_MaxAmmo, set_MaxAmmo),
			new LuaField("MaxAmmoAdd", get_MaxAmmoAdd, set_MaxAmmoAdd),
			new LuaField("DamageRandPer", get_DamageRandPer, set_DamageRandPer),
			new LuaField("BulletID", get_BulletID, set_BulletID),
			new LuaField("TriggerCountString", get_TriggerCountString, set_TriggerCountString),
			new LuaField("TriggerDelayString", get_TriggerDelayString, set_TriggerDelayString),
			new LuaField("TriggerIntervalString", get_TriggerIntervalString, set_TriggerIntervalString),
			new LuaField("BulletSpeed", get_BulletSpeed, set_BulletSpeed),
			new LuaField("CastPointName", get_CastPointName, set_CastPointName),
			new LuaField("DefaultAngle", get_DefaultAngle, set_DefaultAngle),
			new LuaField("CastAngle", get_CastAngle, set_CastAngle),
			new LuaField("NeedShake", get_NeedShake, set_NeedShake),
			new LuaField("DirectingEffect", get_DirectingEffect, set_DirectingEffect),
			new LuaField("CastEffect", get_CastEffect, set_CastEffect),
			new LuaField("TriggerEffect", get_TriggerEffect, set_TriggerEffect),
			new LuaField("TargetEffect", get_TargetEffect, set_TargetEffect),
			new LuaField("AOETargetEffect", get_AOETargetEffect, set_AOETargetEffect),
			new LuaField("TargetCritEffect", get_TargetCritEffect, set_TargetCritEffect),
			new LuaField("CastSound", get_CastSound, set_CastSound),
			new LuaField("TriggerSound", get_TriggerSound, set_TriggerSound),
			new LuaField("TargetSound", get_TargetSound, set_TargetSound),
			new LuaField("SkillDieSkeleton", get_SkillDieSkeleton, set_SkillDieSkeleton),
			new LuaField("SkillDieAni", get_SkillDieAni, set_SkillDieAni),
			new LuaField("SkillDieEffect", get_SkillDieEffect, set_SkillDieEffect),
			new LuaField("AniRatio", get_AniRatio, set_AniRatio),
			new LuaField("FloodCameraEffect", get_FloodCameraEffect, set_FloodCameraEffect),
			new LuaField("FloodStartEffect", get_FloodStartEffect, set_FloodStartEffect),
			new LuaField("FloodEndEffect", get_FloodEndEffect, set_FloodEndEffect),
			new LuaField("Displayorder", get_Displayorder, set_Displayorder),
			new LuaField("DieType", get_DieType, set_DieType),
			new LuaField("IsMove", get_IsMove, set_IsMove),
			new LuaField("IsTurn", get_IsTurn, set_IsTurn),
			new LuaField("IsJump", get_IsJump, set_IsJump),
			new LuaField("IsAttack", get_IsAttack, set_IsAttack),
			new LuaField("IsSkill", get_IsSkill, set_IsSkill),
			new LuaField("IsPlace", get_IsPlace, set_IsPlace),
			new LuaField("IsAction", get_IsAction, set_IsAction),
			new LuaField("SetPoint", get_SetPoint, set_SetPoint),
			new LuaField("IsOrder", get_IsOrder, set_IsOrder),
			new LuaField("SkillOffset", get_SkillOffset, set_SkillOffset),
			new LuaField("BulletPosition", get_BulletPosition, set_BulletPosition),
			new LuaField("AttackTime", get_AttackTime, set_AttackTime),
		};

		// Registers both tables under the global name "ResSkill" for the ResSkill type, with
		// typeof(object) passed as the final argument. After this call, Lua scripts can reach
		// ResSkill.New and every field listed above.
		LuaScriptMgr.RegisterLib(L, "ResSkill", typeof(ResSkill), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua-side constructor, reached as ResSkill.New. It accepts no arguments at all. Calling it
	/// with colon syntax, ResSkill:New(), passes the ResSkill table as a hidden first argument, so
	/// the count becomes 1 and the call fails.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResSkill(IntPtr L)
	{
		// lua_gettop returns the number of values on this call's stack, which equals the number of
		// arguments Lua passed.
		int count = LuaDLL.lua_gettop(L);

		// Zero arguments is the only accepted form, because ResSkill is created only through its
		// parameterless constructor.
		if (count == 0)
		{
			// Each call builds a fresh, default-initialized ResSkill. Its fields are filled
			// afterwards through the setters below, or through InitActions.
			ResSkill obj = new ResSkill();
			// Hands the new object to Lua. The single return value tells Lua to take one result
			// off the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally. The return statement
			// only satisfies the C# signature. For example, ResSkill.New(5) ends up here.
			return LuaDLL.luaL_error(L, "invalid arguments to method: ResSkill.New");
		}
	}

	/// <summary>
	/// Ignores all arguments and always yields one value: the cached Type for ResSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Read handler for passiveBuffIDs. The guard and push steps described here repeat in every
	/// getter below. Slot 1 is the object being indexed. Lua receives one value, or an error when
	/// that object is missing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_passiveBuffIDs(IntPtr L)
	{
		// Fetches whatever .NET object backs stack slot 1. Only slot 1 is read, so any other stack
		// values play no part in a read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The explicit cast throws InvalidCastException if slot 1 holds a .NET object of another
		// type. A null passes through the cast unchanged and reaches the guard.
		ResSkill obj = (ResSkill)o;

		// A null here means no ResSkill backs slot 1. The error text is then chosen by the Lua
		// type of that slot.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 gets the unknown-member message. Anything else, such as nil,
			// gets the nil-index message below.
			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name passiveBuffIDs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index passiveBuffIDs on a nil value");
			}
		}

		// Pushed with PushArray. set_passiveBuffIDs fills this field from a Lua array of numbers
		// read as int.
		LuaScriptMgr.PushArray(L, obj.passiveBuffIDs);
		// One result is pushed, so Lua receives the array as the value of the field access.
		return 1;
	}

	/// <summary>
	/// Read handler for actions. It uses the same guard as the other getters but a different push:
	/// the list travels to Lua as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_actions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// PushObject, not PushArray. The List<ResSkillAction> goes to Lua as a single .NET object
		// rather than being converted to a plain array.
		LuaScriptMgr.PushObject(L, obj.actions);
		return 1;
	}

	/// <summary>
	/// Read handler for rangeArgs, an int array written by set_rangeArgs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rangeArgs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name rangeArgs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index rangeArgs on a nil value");
			}
		}

		// PushArray sends the rangeArgs array. For a missing object, the guard above has already
		// raised an error, so obj is never null at this point.
		LuaScriptMgr.PushArray(L, obj.rangeArgs);
		return 1;
	}

	/// <summary>
	/// Read handler for triggerCounts, one of three parallel numeric arrays alongside triggerDelays
	/// and triggerIntervals.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_triggerCounts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerCounts");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerCounts on a nil value");
			}
		}

		// Pushes the triggerCounts array as written by set_triggerCounts.
		LuaScriptMgr.PushArray(L, obj.triggerCounts);
		return 1;
	}

	/// <summary>
	/// Read handler for triggerDelays. The field name in the error strings matches the LuaField
	/// name, so messages point to the exact field a script touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_triggerDelays(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerDelays");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerDelays on a nil value");
			}
		}

		// Pushes the triggerDelays array.
		LuaScriptMgr.PushArray(L, obj.triggerDelays);
		return 1;
	}

	/// <summary>
	/// Read handler for triggerIntervals.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_triggerIntervals(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerIntervals");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerIntervals on a nil value");
			}
		}

		// Pushes the triggerIntervals array.
		LuaScriptMgr.PushArray(L, obj.triggerIntervals);
		return 1;
	}

	/// <summary>
	/// Read handler for triggerSounds. This is the only array field that its setter reads as
	/// strings rather than numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_triggerSounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerSounds");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerSounds on a nil value");
			}
		}

		// PushArray of the string array that set_triggerSounds stores through GetArrayString.
		LuaScriptMgr.PushArray(L, obj.triggerSounds);
		return 1;
	}

	/// <summary>
	/// Read handler for skillDieEffects, the array counterpart of the separate text field
	/// SkillDieEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skillDieEffects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name skillDieEffects");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index skillDieEffects on a nil value");
			}
		}

		// Pushes skillDieEffects as a numeric array.
		LuaScriptMgr.PushArray(L, obj.skillDieEffects);
		return 1;
	}

	/// <summary>
	/// Read handler for setPoints, a List of UnityEngine.Vector3. It is pushed the same way as
	/// actions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_setPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name setPoints");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index setPoints on a nil value");
			}
		}

		// PushObject hands the list to Lua as a .NET object rather than an array.
		LuaScriptMgr.PushObject(L, obj.setPoints);
		return 1;
	}

	/// <summary>
	/// Read handler for SkillOffsetVec. Its setter reads a Vector3, while the similarly named
	/// SkillOffset holds text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillOffsetVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillOffsetVec");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillOffsetVec on a nil value");
			}
		}

		// Pushes the SkillOffsetVec value through the generic Push overload chosen by its static
		// type.
		LuaScriptMgr.Push(L, obj.SkillOffsetVec);
		return 1;
	}

	/// <summary>
	/// Read handler for ID. set_ID stores a Lua number truncated to int, so this always reads back
	/// a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Pushes ID as a Lua number.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	/// <summary>
	/// Read handler for Name, a text field written by set_Name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Pushes the Name text.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	/// <summary>
	/// Read handler for GMToolname, text kept apart from Name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GMToolname(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name GMToolname");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index GMToolname on a nil value");
			}
		}

		// Pushes GMToolname.
		LuaScriptMgr.Push(L, obj.GMToolname);
		return 1;
	}

	/// <summary>
	/// Read handler for Icon, which set_Icon writes as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Pushes Icon.
		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	/// <summary>
	/// Read handler for Thumbnail. Unlike Icon, its setter stores a truncated number rather than
	/// text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Thumbnail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Thumbnail");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Thumbnail on a nil value");
			}
		}

		// Pushes Thumbnail as a number.
		LuaScriptMgr.Push(L, obj.Thumbnail);
		return 1;
	}

	/// <summary>
	/// Read handler for Desc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Pushes the Desc text.
		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	/// <summary>
	/// Read handler for DescInGame, text separate from Desc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DescInGame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DescInGame");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DescInGame on a nil value");
			}
		}

		// Pushes DescInGame.
		LuaScriptMgr.Push(L, obj.DescInGame);
		return 1;
	}

	/// <summary>
	/// Read handler for MaxLevel, written as a truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Pushes MaxLevel.
		LuaScriptMgr.Push(L, obj.MaxLevel);
		return 1;
	}

	/// <summary>
	/// Read handler for AniType. Despite the name, set_AniType stores it as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AniType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AniType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AniType on a nil value");
			}
		}

		// Pushes AniType as text.
		LuaScriptMgr.Push(L, obj.AniType);
		return 1;
	}

	/// <summary>
	/// Read handler for PassiveBuffID, stored as text. The numeric array with a similar name is
	/// passiveBuffIDs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PassiveBuffID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name PassiveBuffID");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index PassiveBuffID on a nil value");
			}
		}

		// Pushes PassiveBuffID.
		LuaScriptMgr.Push(L, obj.PassiveBuffID);
		return 1;
	}

	/// <summary>
	/// Read handler for TargetMode, an enum value. Its setter is one of the two that unbox an enum
	/// from a .NET object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TargetMode");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetMode on a nil value");
			}
		}

		// Pushes the TargetMode enum through Push. How an enum appears on the Lua side depends on
		// that overload.
		LuaScriptMgr.Push(L, obj.TargetMode);
		return 1;
	}

	/// <summary>
	/// Read handler for SkillActions, stored as a single string by set_SkillActions. InitActions
	/// also receives a string, but how it uses that string is not visible in this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillActions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillActions");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillActions on a nil value");
			}
		}

		// Pushes SkillActions.
		LuaScriptMgr.Push(L, obj.SkillActions);
		return 1;
	}

	/// <summary>
	/// Read handler for CriticalChance, written as a number truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CriticalChance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CriticalChance");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CriticalChance on a nil value");
			}
		}

		// Pushes CriticalChance. Any fraction was already dropped when the value was set.
		LuaScriptMgr.Push(L, obj.CriticalChance);
		return 1;
	}

	/// <summary>
	/// Read handler for CriticalFactor. This is one of two fields, with AniRatio, whose setter
	/// keeps a fractional value as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CriticalFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CriticalFactor");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CriticalFactor on a nil value");
			}
		}

		// Pushes CriticalFactor. A value set from Lua as 1.5 reads back as 1.5; values with no
		// exact float form, such as 0.1, read back slightly changed.
		LuaScriptMgr.Push(L, obj.CriticalFactor);
		return 1;
	}

	/// <summary>
	/// Read handler for DistanceMin.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DistanceMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DistanceMin");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DistanceMin on a nil value");
			}
		}

		// Pushes DistanceMin.
		LuaScriptMgr.Push(L, obj.DistanceMin);
		return 1;
	}

	/// <summary>
	/// Read handler for DistanceMax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DistanceMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DistanceMax");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DistanceMax on a nil value");
			}
		}

		// Pushes DistanceMax.
		LuaScriptMgr.Push(L, obj.DistanceMax);
		return 1;
	}

	/// <summary>
	/// Read handler for DistanceMaxAdd, the field paired with DistanceMax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DistanceMaxAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DistanceMaxAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DistanceMaxAdd on a nil value");
			}
		}

		// Pushes DistanceMaxAdd.
		LuaScriptMgr.Push(L, obj.DistanceMaxAdd);
		return 1;
	}

	/// <summary>
	/// Read handler for Range. set_Range stores text, not a number, so scripts get a string here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Range(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Range");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Range on a nil value");
			}
		}

		// Pushes Range as text.
		LuaScriptMgr.Push(L, obj.Range);
		return 1;
	}

	/// <summary>
	/// Read handler for RadiusAdd, stored as a truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RadiusAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name RadiusAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index RadiusAdd on a nil value");
			}
		}

		// Pushes RadiusAdd.
		LuaScriptMgr.Push(L, obj.RadiusAdd);
		return 1;
	}

	/// <summary>
	/// Read handler for CDTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CDTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CDTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CDTime on a nil value");
			}
		}

		// Pushes CDTime.
		LuaScriptMgr.Push(L, obj.CDTime);
		return 1;
	}

	/// <summary>
	/// Read handler for CDTimeAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CDTimeAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CDTimeAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CDTimeAdd on a nil value");
			}
		}

		// Pushes CDTimeAdd.
		LuaScriptMgr.Push(L, obj.CDTimeAdd);
		return 1;
	}

	/// <summary>
	/// Read handler for ReloadTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReloadTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name ReloadTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ReloadTime on a nil value");
			}
		}

		// Pushes ReloadTime.
		LuaScriptMgr.Push(L, obj.ReloadTime);
		return 1;
	}

	/// <summary>
	/// Read handler for ReloadTimeAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReloadTimeAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name ReloadTimeAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ReloadTimeAdd on a nil value");
			}
		}

		// Pushes ReloadTimeAdd.
		LuaScriptMgr.Push(L, obj.ReloadTimeAdd);
		return 1;
	}

	/// <summary>
	/// Read handler for Duration.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Duration");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		// Pushes Duration.
		LuaScriptMgr.Push(L, obj.Duration);
		return 1;
	}

	/// <summary>
	/// Read handler for DurationAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DurationAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DurationAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DurationAdd on a nil value");
			}
		}

		// Pushes DurationAdd.
		LuaScriptMgr.Push(L, obj.DurationAdd);
		return 1;
	}

	/// <summary>
	/// Read handler for MaxAmmo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxAmmo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name MaxAmmo");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxAmmo on a nil value");
			}
		}

		// Pushes MaxAmmo.
		LuaScriptMgr.Push(L, obj.MaxAmmo);
		return 1;
	}

	/// <summary>
	/// Read handler for MaxAmmoAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxAmmoAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name MaxAmmoAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxAmmoAdd on a nil value");
			}
		}

		// Pushes MaxAmmoAdd.
		LuaScriptMgr.Push(L, obj.MaxAmmoAdd);
		return 1;
	}

	/// <summary>
	/// Read handler for DamageRandPer, written as a truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageRandPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DamageRandPer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DamageRandPer on a nil value");
			}
		}

		// Pushes DamageRandPer.
		LuaScriptMgr.Push(L, obj.DamageRandPer);
		return 1;
	}

	/// <summary>
	/// Read handler for BulletID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name BulletID");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BulletID on a nil value");
			}
		}

		// Pushes BulletID.
		LuaScriptMgr.Push(L, obj.BulletID);
		return 1;
	}

	/// <summary>
	/// Read handler for TriggerCountString, the text counterpart of the triggerCounts array. The
	/// two are read and written independently here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerCountString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerCountString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerCountString on a nil value");
			}
		}

		// Pushes TriggerCountString. Changing it through this wrapper does not touch
		// triggerCounts.
		LuaScriptMgr.Push(L, obj.TriggerCountString);
		return 1;
	}

	/// <summary>
	/// Read handler for TriggerDelayString, text kept beside the triggerDelays array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerDelayString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerDelayString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerDelayString on a nil value");
			}
		}

		// Pushes TriggerDelayString.
		LuaScriptMgr.Push(L, obj.TriggerDelayString);
		return 1;
	}

	/// <summary>
	/// Read handler for TriggerIntervalString, text kept beside the triggerIntervals array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerIntervalString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerIntervalString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerIntervalString on a nil value");
			}
		}

		// Pushes TriggerIntervalString.
		LuaScriptMgr.Push(L, obj.TriggerIntervalString);
		return 1;
	}

	/// <summary>
	/// Read handler for BulletSpeed. Its setter truncates, so a speed set as 12.8 reads back as 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name BulletSpeed");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BulletSpeed on a nil value");
			}
		}

		// Pushes BulletSpeed.
		LuaScriptMgr.Push(L, obj.BulletSpeed);
		return 1;
	}

	/// <summary>
	/// Read handler for CastPointName, a text field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastPointName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastPointName");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastPointName on a nil value");
			}
		}

		// Pushes CastPointName.
		LuaScriptMgr.Push(L, obj.CastPointName);
		return 1;
	}

	/// <summary>
	/// Read handler for DefaultAngle, stored as a truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultAngle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DefaultAngle");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DefaultAngle on a nil value");
			}
		}

		// Pushes DefaultAngle.
		LuaScriptMgr.Push(L, obj.DefaultAngle);
		return 1;
	}

	/// <summary>
	/// Read handler for CastAngle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastAngle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastAngle");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastAngle on a nil value");
			}
		}

		// Pushes CastAngle.
		LuaScriptMgr.Push(L, obj.CastAngle);
		return 1;
	}

	/// <summary>
	/// Read handler for NeedShake, a flag written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedShake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name NeedShake");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index NeedShake on a nil value");
			}
		}

		// Pushes NeedShake as a Lua boolean through the bool Push overload.
		LuaScriptMgr.Push(L, obj.NeedShake);
		return 1;
	}

	/// <summary>
	/// Read handler for DirectingEffect. Like the other effect fields nearby, it is stored as a
	/// truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DirectingEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DirectingEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DirectingEffect on a nil value");
			}
		}

		// Pushes DirectingEffect.
		LuaScriptMgr.Push(L, obj.DirectingEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for CastEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastEffect on a nil value");
			}
		}

		// Pushes CastEffect.
		LuaScriptMgr.Push(L, obj.CastEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for TriggerEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerEffect on a nil value");
			}
		}

		// Pushes TriggerEffect.
		LuaScriptMgr.Push(L, obj.TriggerEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for TargetEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Pushes TargetEffect.
		LuaScriptMgr.Push(L, obj.TargetEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for AOETargetEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AOETargetEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AOETargetEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AOETargetEffect on a nil value");
			}
		}

		// Pushes AOETargetEffect.
		LuaScriptMgr.Push(L, obj.AOETargetEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for TargetCritEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetCritEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TargetCritEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetCritEffect on a nil value");
			}
		}

		// Pushes TargetCritEffect.
		LuaScriptMgr.Push(L, obj.TargetCritEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for CastSound. The sound fields are stored as text, unlike the numeric effect
	/// fields above them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastSound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastSound on a nil value");
			}
		}

		// Pushes CastSound.
		LuaScriptMgr.Push(L, obj.CastSound);
		return 1;
	}

	/// <summary>
	/// Read handler for TriggerSound, the single text value, as opposed to the triggerSounds array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerSound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerSound on a nil value");
			}
		}

		// Pushes TriggerSound.
		LuaScriptMgr.Push(L, obj.TriggerSound);
		return 1;
	}

	/// <summary>
	/// Read handler for TargetSound.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TargetSound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetSound on a nil value");
			}
		}

		// Pushes TargetSound.
		LuaScriptMgr.Push(L, obj.TargetSound);
		return 1;
	}

	/// <summary>
	/// Read handler for SkillDieSkeleton, a text field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillDieSkeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillDieSkeleton");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillDieSkeleton on a nil value");
			}
		}

		// Pushes SkillDieSkeleton.
		LuaScriptMgr.Push(L, obj.SkillDieSkeleton);
		return 1;
	}

	/// <summary>
	/// Read handler for SkillDieAni, a text field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillDieAni(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillDieAni");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillDieAni on a nil value");
			}
		}

		// Pushes SkillDieAni.
		LuaScriptMgr.Push(L, obj.SkillDieAni);
		return 1;
	}

	/// <summary>
	/// Read handler for SkillDieEffect. This one is text; the numeric array with a similar name is
	/// skillDieEffects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillDieEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillDieEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillDieEffect on a nil value");
			}
		}

		// Pushes SkillDieEffect.
		LuaScriptMgr.Push(L, obj.SkillDieEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for AniRatio, which keeps its fraction because set_AniRatio casts to float
	/// rather than int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AniRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AniRatio");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AniRatio on a nil value");
			}
		}

		// Pushes AniRatio.
		LuaScriptMgr.Push(L, obj.AniRatio);
		return 1;
	}

	/// <summary>
	/// Read handler for FloodCameraEffect. The three Flood fields are text, unlike the numeric
	/// effect fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FloodCameraEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name FloodCameraEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FloodCameraEffect on a nil value");
			}
		}

		// Pushes FloodCameraEffect.
		LuaScriptMgr.Push(L, obj.FloodCameraEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for FloodStartEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FloodStartEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name FloodStartEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FloodStartEffect on a nil value");
			}
		}

		// Pushes FloodStartEffect.
		LuaScriptMgr.Push(L, obj.FloodStartEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for FloodEndEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FloodEndEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name FloodEndEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FloodEndEffect on a nil value");
			}
		}

		// Pushes FloodEndEffect.
		LuaScriptMgr.Push(L, obj.FloodEndEffect);
		return 1;
	}

	/// <summary>
	/// Read handler for Displayorder, stored as a truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Displayorder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Displayorder");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Displayorder on a nil value");
			}
		}

		// Pushes Displayorder.
		LuaScriptMgr.Push(L, obj.Displayorder);
		return 1;
	}

	/// <summary>
	/// Read handler for DieType, the second enum field besides TargetMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DieType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DieType on a nil value");
			}
		}

		// Pushes the DieType enum value.
		LuaScriptMgr.Push(L, obj.DieType);
		return 1;
	}

	/// <summary>
	/// Read handler for IsMove, the first of several boolean flags written with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsMove");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsMove on a nil value");
			}
		}

		// Pushes IsMove.
		LuaScriptMgr.Push(L, obj.IsMove);
		return 1;
	}

	/// <summary>
	/// Read handler for IsTurn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsTurn");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsTurn on a nil value");
			}
		}

		// Pushes IsTurn.
		LuaScriptMgr.Push(L, obj.IsTurn);
		return 1;
	}

	/// <summary>
	/// Read handler for IsJump.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsJump");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsJump on a nil value");
			}
		}

		// Pushes IsJump.
		LuaScriptMgr.Push(L, obj.IsJump);
		return 1;
	}

	/// <summary>
	/// Read handler for IsAttack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsAttack");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsAttack on a nil value");
			}
		}

		// Pushes IsAttack.
		LuaScriptMgr.Push(L, obj.IsAttack);
		return 1;
	}

	/// <summary>
	/// Read handler for IsSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsSkill");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsSkill on a nil value");
			}
		}

		// Pushes IsSkill.
		LuaScriptMgr.Push(L, obj.IsSkill);
		return 1;
	}

	/// <summary>
	/// Read handler for IsPlace.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPlace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsPlace");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsPlace on a nil value");
			}
		}

		// Pushes IsPlace.
		LuaScriptMgr.Push(L, obj.IsPlace);
		return 1;
	}

	/// <summary>
	/// Read handler for IsAction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsAction");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsAction on a nil value");
			}
		}

		// Pushes IsAction.
		LuaScriptMgr.Push(L, obj.IsAction);
		return 1;
	}

	/// <summary>
	/// Read handler for SetPoint, a text field. It is separate from the setPoints list, and the two
	/// are never synchronized here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SetPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SetPoint");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SetPoint on a nil value");
			}
		}

		// Pushes SetPoint as text.
		LuaScriptMgr.Push(L, obj.SetPoint);
		return 1;
	}

	/// <summary>
	/// Read handler for IsOrder, another flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOrder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsOrder");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsOrder on a nil value");
			}
		}

		// Pushes IsOrder.
		LuaScriptMgr.Push(L, obj.IsOrder);
		return 1;
	}

	/// <summary>
	/// Read handler for SkillOffset, stored as text. The Vector3 form is the separate field
	/// SkillOffsetVec.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillOffset");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillOffset on a nil value");
			}
		}

		// Pushes SkillOffset.
		LuaScriptMgr.Push(L, obj.SkillOffset);
		return 1;
	}

	/// <summary>
	/// Read handler for BulletPosition, a text field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name BulletPosition");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BulletPosition on a nil value");
			}
		}

		// Pushes BulletPosition.
		LuaScriptMgr.Push(L, obj.BulletPosition);
		return 1;
	}

	/// <summary>
	/// Read handler for AttackTime, the last getter, stored as a truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AttackTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AttackTime on a nil value");
			}
		}

		// Pushes AttackTime.
		LuaScriptMgr.Push(L, obj.AttackTime);
		return 1;
	}

	/// <summary>
	/// Write handler for passiveBuffIDs. It uses the same slot-1 guard as the getters, so a write
	/// on a missing object fails with the same two messages. The new value comes from slot 3, and
	/// slot 2 is never read. It returns 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_passiveBuffIDs(IntPtr L)
	{
		// The target object comes from slot 1, exactly as in the getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		// The guard runs before slot 3 is touched. A failed write therefore leaves no partial
		// change.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name passiveBuffIDs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index passiveBuffIDs on a nil value");
			}
		}

		// GetArrayNumber<int> reads slot 3 as an int array. The field reference is replaced, so
		// any array a script fetched earlier no longer reflects this field.
		obj.passiveBuffIDs = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		// Zero results: an assignment yields nothing back to Lua.
		return 0;
	}

	/// <summary>
	/// Write handler for actions, which expects a List&lt;ResSkillAction&gt; object rather than a
	/// plain Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_actions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// GetNetObject is asked for List<ResSkillAction>, and its result is cast. A non-null
		// object of another type makes the cast throw InvalidCastException. A null result passes
		// the cast and clears the field.
		obj.actions = (List<ResSkillAction>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<ResSkillAction>));
		return 0;
	}

	/// <summary>
	/// Write handler for rangeArgs, converting slot 3 to an int array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rangeArgs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name rangeArgs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index rangeArgs on a nil value");
			}
		}

		// The new array replaces rangeArgs wholesale. The previous array is not edited in place.
		obj.rangeArgs = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for triggerCounts. TriggerCountString is not updated here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_triggerCounts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerCounts");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerCounts on a nil value");
			}
		}

		// Replaces triggerCounts with the int array read from slot 3.
		obj.triggerCounts = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for triggerDelays.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_triggerDelays(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerDelays");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerDelays on a nil value");
			}
		}

		// Replaces triggerDelays with the int array from slot 3. TriggerDelayString is left
		// unchanged.
		obj.triggerDelays = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for triggerIntervals.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_triggerIntervals(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerIntervals");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerIntervals on a nil value");
			}
		}

		// Replaces triggerIntervals with the int array from slot 3.
		obj.triggerIntervals = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for triggerSounds. This is the only array setter that reads strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_triggerSounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name triggerSounds");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index triggerSounds on a nil value");
			}
		}

		// GetArrayString reads slot 3 as an array of strings. Numbers in the Lua array are not
		// requested as int here.
		obj.triggerSounds = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for skillDieEffects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skillDieEffects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name skillDieEffects");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index skillDieEffects on a nil value");
			}
		}

		// Replaces skillDieEffects with an int array from slot 3.
		obj.skillDieEffects = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for setPoints, which expects a .NET List of Vector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_setPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name setPoints");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index setPoints on a nil value");
			}
		}

		// Same unwrap-and-cast step as set_actions, but for List<UnityEngine.Vector3>. A
		// mismatched object type throws on the cast.
		obj.setPoints = (List<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<UnityEngine.Vector3>));
		return 0;
	}

	/// <summary>
	/// Write handler for SkillOffsetVec.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillOffsetVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillOffsetVec");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillOffsetVec on a nil value");
			}
		}

		// GetVector3 reads slot 3. Vector3 is a struct, so the field receives a copy, and later
		// changes to the Lua-side value do not reach it.
		obj.SkillOffsetVec = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for ID. The number-to-int conversion described here applies to every (int)
	/// setter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// The Lua number is cast to int, which drops any fraction toward zero: 7.9 is stored as 7
		// and -7.9 as -7.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// GetString reads slot 3 and the result replaces Name.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for GMToolname.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GMToolname(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name GMToolname");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index GMToolname on a nil value");
			}
		}

		// Replaces GMToolname with the string from slot 3.
		obj.GMToolname = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Icon, stored as text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Replaces Icon with the string from slot 3.
		obj.Icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Thumbnail. Although it sits beside Icon, it is numeric.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Thumbnail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Thumbnail");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Thumbnail on a nil value");
			}
		}

		// Truncated to int, so 3.5 becomes 3.
		obj.Thumbnail = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Desc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Replaces Desc with the string from slot 3.
		obj.Desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DescInGame.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DescInGame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DescInGame");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DescInGame on a nil value");
			}
		}

		// Replaces DescInGame with the string from slot 3.
		obj.DescInGame = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for MaxLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Truncated to int; a level of 10.99 is stored as 10.
		obj.MaxLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for AniType, which takes text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AniType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AniType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AniType on a nil value");
			}
		}

		// Replaces AniType with the string from slot 3.
		obj.AniType = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for PassiveBuffID, which takes a single string, unlike set_passiveBuffIDs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PassiveBuffID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name PassiveBuffID");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index PassiveBuffID on a nil value");
			}
		}

		// Replaces PassiveBuffID with the string from slot 3. The passiveBuffIDs array is not
		// touched.
		obj.PassiveBuffID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TargetMode, one of two enum setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TargetMode");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetMode on a nil value");
			}
		}

		// GetNetObject is asked for a TargetMode. The returned object is unboxed as int and then
		// converted to the enum. An object that cannot be unboxed as int makes the cast throw
		// InvalidCastException. The conversion does not check that the integer names a defined
		// member.
		obj.TargetMode = (TargetMode)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(TargetMode));
		return 0;
	}

	/// <summary>
	/// Write handler for SkillActions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillActions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillActions");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillActions on a nil value");
			}
		}

		// Stores the string from slot 3. Nothing else in this setter updates actions; InitActions
		// is a separate call.
		obj.SkillActions = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CriticalChance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CriticalChance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CriticalChance");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CriticalChance on a nil value");
			}
		}

		// Truncated to int: 12.5 is stored as 12, and any value strictly between -1 and 1 becomes
		// 0.
		obj.CriticalChance = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CriticalFactor, one of the two fields that keep fractions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CriticalFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CriticalFactor");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CriticalFactor on a nil value");
			}
		}

		// Cast to float instead of int, so 1.5 stays 1.5. The double value is rounded to the
		// nearest float.
		obj.CriticalFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DistanceMin.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DistanceMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DistanceMin");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DistanceMin on a nil value");
			}
		}

		// Truncated to int.
		obj.DistanceMin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DistanceMax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DistanceMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DistanceMax");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DistanceMax on a nil value");
			}
		}

		// Truncated to int. No check here relates it to DistanceMin.
		obj.DistanceMax = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DistanceMaxAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DistanceMaxAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DistanceMaxAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DistanceMaxAdd on a nil value");
			}
		}

		// Truncated to int.
		obj.DistanceMaxAdd = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Range, which takes text despite the numeric-sounding name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Range(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Range");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Range on a nil value");
			}
		}

		// GetString reads slot 3 into Range.
		obj.Range = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for RadiusAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RadiusAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name RadiusAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index RadiusAdd on a nil value");
			}
		}

		// Truncated to int.
		obj.RadiusAdd = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CDTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CDTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CDTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CDTime on a nil value");
			}
		}

		// Truncated to int; 1.75 becomes 1.
		obj.CDTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CDTimeAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CDTimeAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CDTimeAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CDTimeAdd on a nil value");
			}
		}

		// Truncated to int.
		obj.CDTimeAdd = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for ReloadTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReloadTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name ReloadTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ReloadTime on a nil value");
			}
		}

		// Truncated to int.
		obj.ReloadTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for ReloadTimeAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReloadTimeAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name ReloadTimeAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ReloadTimeAdd on a nil value");
			}
		}

		// Truncated to int.
		obj.ReloadTimeAdd = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Duration.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Duration");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		// Truncated to int.
		obj.Duration = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DurationAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DurationAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DurationAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DurationAdd on a nil value");
			}
		}

		// Truncated to int.
		obj.DurationAdd = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for MaxAmmo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxAmmo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name MaxAmmo");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxAmmo on a nil value");
			}
		}

		// Truncated to int.
		obj.MaxAmmo = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for MaxAmmoAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxAmmoAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name MaxAmmoAdd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxAmmoAdd on a nil value");
			}
		}

		// Truncated to int.
		obj.MaxAmmoAdd = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DamageRandPer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DamageRandPer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DamageRandPer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DamageRandPer on a nil value");
			}
		}

		// Truncated to int.
		obj.DamageRandPer = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for BulletID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name BulletID");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BulletID on a nil value");
			}
		}

		// Truncated to int.
		obj.BulletID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TriggerCountString. It leaves the triggerCounts array unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerCountString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerCountString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerCountString on a nil value");
			}
		}

		// Replaces TriggerCountString with the string from slot 3.
		obj.TriggerCountString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TriggerDelayString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerDelayString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerDelayString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerDelayString on a nil value");
			}
		}

		// Replaces TriggerDelayString with the string from slot 3.
		obj.TriggerDelayString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TriggerIntervalString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerIntervalString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerIntervalString");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerIntervalString on a nil value");
			}
		}

		// Replaces TriggerIntervalString with the string from slot 3.
		obj.TriggerIntervalString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for BulletSpeed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name BulletSpeed");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BulletSpeed on a nil value");
			}
		}

		// Truncated to int; 12.8 is stored as 12.
		obj.BulletSpeed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CastPointName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastPointName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastPointName");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastPointName on a nil value");
			}
		}

		// Replaces CastPointName with the string from slot 3.
		obj.CastPointName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DefaultAngle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultAngle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DefaultAngle");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DefaultAngle on a nil value");
			}
		}

		// Truncated to int, so an angle of 45.6 is stored as 45.
		obj.DefaultAngle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CastAngle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastAngle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastAngle");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastAngle on a nil value");
			}
		}

		// Truncated to int.
		obj.CastAngle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for NeedShake, the first boolean setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedShake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name NeedShake");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index NeedShake on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a boolean.
		obj.NeedShake = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DirectingEffect, numeric like the other effect setters down to
	/// TargetCritEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DirectingEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DirectingEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DirectingEffect on a nil value");
			}
		}

		// Truncated to int.
		obj.DirectingEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CastEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastEffect on a nil value");
			}
		}

		// Truncated to int.
		obj.CastEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TriggerEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerEffect on a nil value");
			}
		}

		// Truncated to int.
		obj.TriggerEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TargetEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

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

		// Truncated to int.
		obj.TargetEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for AOETargetEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AOETargetEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AOETargetEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AOETargetEffect on a nil value");
			}
		}

		// Truncated to int.
		obj.AOETargetEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TargetCritEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetCritEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TargetCritEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetCritEffect on a nil value");
			}
		}

		// Truncated to int.
		obj.TargetCritEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for CastSound, which takes text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name CastSound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CastSound on a nil value");
			}
		}

		// Replaces CastSound with the string from slot 3.
		obj.CastSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TriggerSound. It does not change the triggerSounds array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TriggerSound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TriggerSound on a nil value");
			}
		}

		// Replaces TriggerSound with the string from slot 3.
		obj.TriggerSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for TargetSound.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name TargetSound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TargetSound on a nil value");
			}
		}

		// Replaces TargetSound with the string from slot 3.
		obj.TargetSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for SkillDieSkeleton.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillDieSkeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillDieSkeleton");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillDieSkeleton on a nil value");
			}
		}

		// Replaces SkillDieSkeleton with the string from slot 3.
		obj.SkillDieSkeleton = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for SkillDieAni.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillDieAni(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillDieAni");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillDieAni on a nil value");
			}
		}

		// Replaces SkillDieAni with the string from slot 3.
		obj.SkillDieAni = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for SkillDieEffect, the text field, not the skillDieEffects array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillDieEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillDieEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillDieEffect on a nil value");
			}
		}

		// Replaces SkillDieEffect with the string from slot 3.
		obj.SkillDieEffect = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for AniRatio, which keeps fractions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AniRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AniRatio");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AniRatio on a nil value");
			}
		}

		// Cast to float, so 0.75 stays 0.75. Only float rounding applies.
		obj.AniRatio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for FloodCameraEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FloodCameraEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name FloodCameraEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FloodCameraEffect on a nil value");
			}
		}

		// Replaces FloodCameraEffect with the string from slot 3.
		obj.FloodCameraEffect = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for FloodStartEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FloodStartEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name FloodStartEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FloodStartEffect on a nil value");
			}
		}

		// Replaces FloodStartEffect with the string from slot 3.
		obj.FloodStartEffect = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for FloodEndEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FloodEndEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name FloodEndEffect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FloodEndEffect on a nil value");
			}
		}

		// Replaces FloodEndEffect with the string from slot 3.
		obj.FloodEndEffect = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for Displayorder.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Displayorder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name Displayorder");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Displayorder on a nil value");
			}
		}

		// Truncated to int.
		obj.Displayorder = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for DieType, the second enum setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DieType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name DieType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DieType on a nil value");
			}
		}

		// Same unbox-as-int-then-convert step as set_TargetMode, here for DieType. A boxed value
		// that is not int-compatible throws on the unbox.
		obj.DieType = (DieType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(DieType));
		return 0;
	}

	/// <summary>
	/// Write handler for IsMove. The flag setters from here to IsAction all read slot 3 with
	/// GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsMove");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsMove on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsMove.
		obj.IsMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsTurn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsTurn");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsTurn on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsTurn.
		obj.IsTurn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsJump.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsJump");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsJump on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsJump.
		obj.IsJump = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsAttack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsAttack");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsAttack on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsAttack.
		obj.IsAttack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsSkill");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsSkill on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsSkill.
		obj.IsSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsPlace.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsPlace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsPlace");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsPlace on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsPlace.
		obj.IsPlace = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsAction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsAction");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsAction on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsAction.
		obj.IsAction = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for SetPoint. It takes text and leaves the setPoints list as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SetPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SetPoint");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SetPoint on a nil value");
			}
		}

		// Replaces SetPoint with the string from slot 3.
		obj.SetPoint = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for IsOrder.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsOrder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name IsOrder");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsOrder on a nil value");
			}
		}

		// GetBoolean reads slot 3 into IsOrder.
		obj.IsOrder = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for SkillOffset, which takes text. SkillOffsetVec is not recomputed here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name SkillOffset");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SkillOffset on a nil value");
			}
		}

		// Replaces SkillOffset with the string from slot 3.
		obj.SkillOffset = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for BulletPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name BulletPosition");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BulletPosition on a nil value");
			}
		}

		// Replaces BulletPosition with the string from slot 3.
		obj.BulletPosition = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Write handler for AttackTime, the last field setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttackTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSkill obj = (ResSkill)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{ 
				return LuaDLL.luaL_error(L, "unknown member name AttackTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AttackTime on a nil value");
			}
		}

		// Truncated to int.
		obj.AttackTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Wrapper for ResSkill.InitActions. Lua must call it with colon syntax, skill:InitActions(s),
	/// so the object lands in slot 1 and the string in slot 2. A dot call without the object shifts
	/// both arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitActions(IntPtr L)
	{
		// The count passed is 2: the object plus one argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike the field handlers, this path fetches slot 1 through GetNetObjectSelf and passes
		// the type name, rather than using the getter-style null guard.
		ResSkill obj = (ResSkill)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResSkill");
		// The argument is read as a Lua string from slot 2 and handed unchanged to
		// ResSkill.InitActions.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.InitActions(arg0);
		// InitActions returns nothing to Lua, so zero results are reported.
		return 0;
	}

	/// <summary>
	/// Wrapper for GetTriggerSoundGroupName, called as skill:GetTriggerSoundGroupName(i). It yields
	/// one string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTriggerSoundGroupName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResSkill obj = (ResSkill)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResSkill");
		// The index is read as a number and truncated to int, so 2.7 is passed as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetTriggerSoundGroupName(arg0);
		// Pushes the returned string as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Wrapper for GetTriggerSoundFileName. It has the same shape as the group-name wrapper, with
	/// one int argument and one string result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTriggerSoundFileName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResSkill obj = (ResSkill)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResSkill");
		// The index from slot 2 is truncated toward zero before the call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetTriggerSoundFileName(arg0);
		// The one string result is pushed back to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
