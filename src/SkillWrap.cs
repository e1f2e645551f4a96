/*
 * Exposes the Skill class to Lua scripts through the LuaInterface binding. Register hands the
 * library a table of method callbacks and a table of field getter and setter pairs under the Lua
 * name "Skill". Each callback receives the raw Lua state and reads its arguments from the stack,
 * with the Skill instance at index 1. It forwards the call to the matching Skill member, pushes
 * any result and returns how many values it pushed. Field getters read the object from index 1,
 * and setters read the new value from index 3, which matches the table, key, value order of Lua's
 * index and assignment hooks. Methods with several C# overloads pick one by argument count and Lua
 * types, testing the branches in source order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Only the static members take part in the binding; the public constructor makes an instance with
/// no state of its own.
/// </summary>
public class SkillWrap
{
	public SkillWrap()
	{
	}
	/// <summary>
	/// Holds the Type of Skill, computed once when this class is first used, so GetClassType can
	/// push it on every call without evaluating typeof again.
	/// </summary>
	static Type classType = typeof(Skill);
			
	/// <summary>
	/// Must run against a live Lua state before any script refers to Skill. The strings in both
	/// tables are the keys scripts use, so renaming an entry here changes the Lua-facing API even
	/// if the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback. Two names differ from a Skill
		// member: "New" maps to _CreateSkill and "GetClassType" maps to the type accessor. Every
		// other name matches the Skill method it forwards to.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetCDLeftTime", GetCDLeftTime),
			new LuaMethod("GetPerCDLeftTime", GetPerCDLeftTime),
			new LuaMethod("Init", Init),
			new LuaMethod("ReSetAmmo", ReSetAmmo),
			new LuaMethod("AddAmmo", AddAmmo),
			new LuaMethod("InitActions", InitActions),
			new LuaMethod("Preload", Preload),
			new LuaMethod("CheckCD", CheckCD),
			new LuaMethod("CheckGlobalCD", CheckGlobalCD),
			new LuaMethod("CheckSkillCD", CheckSkillCD),
			new LuaMethod("CheckPrepare", CheckPrepare),
			new LuaMethod("CheckReloading", CheckReloading),
			new LuaMethod("GetBaseDistanceMin", GetBaseDistanceMin),
			new LuaMethod("GetBaseDistanceMax", GetBaseDistanceMax),
			new LuaMethod("GetBaseRange", GetBaseRange),
			new LuaMethod("GetBaseCastTime", GetBaseCastTime),
			new LuaMethod("GetBaseCoolDown", GetBaseCoolDown),
			new LuaMethod("GetBaseEnergy", GetBaseEnergy),
			new LuaMethod("CheckDistance", CheckDistance),
			new LuaMethod("Prepare", Prepare),
			new LuaMethod("GetRemainCDPercent", GetRemainCDPercent),
			new LuaMethod("ResetCD", ResetCD),
			new LuaMethod("GetActionName", GetActionName),
			new LuaMethod("OnBuffRelease", OnBuffRelease),
			new LuaMethod("Cast", Cast),
			new LuaMethod("SetSkillPos", SetSkillPos),
			new LuaMethod("Trigger", Trigger),
			new LuaMethod("BattleHandleSkill", BattleHandleSkill),
			new LuaMethod("ShowCastEffect", ShowCastEffect),
			new LuaMethod("ShowFireEffect", ShowFireEffect),
			new LuaMethod("DespawnDurationEffect", DespawnDurationEffect),
			new LuaMethod("ShowTargetEffect", ShowTargetEffect),
			new LuaMethod("SetAngle", SetAngle),
			new LuaMethod("UpdateWeaponPosition", UpdateWeaponPosition),
			new LuaMethod("SetCastTargetPos", SetCastTargetPos),
			new LuaMethod("CheckTargetMode", CheckTargetMode),
			new LuaMethod("OnUpdate", OnUpdate),
			new LuaMethod("New", _CreateSkill),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes a field read-only from Lua. DieSkeleton, ID, Owner, Res, Level,
		// TargetTrans, Actions, DurationEffect and CoolTime can be read through this table but not
		// assigned. The other seventeen entries have both a getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("_weaponPosition", get__weaponPosition, set__weaponPosition),
			new LuaField("_startPosition", get__startPosition, set__startPosition),
			new LuaField("_startBulletPosition", get__startBulletPosition, set__startBulletPosition),
			new LuaField("DieSkeleton", get_DieSkeleton, null),
			new LuaField("BulletCount", get_BulletCount, set_BulletCount),
			new LuaField("CurAmmo", get_CurAmmo, set_CurAmmo),
			new LuaField("ID", get_ID, null),
			new LuaField("Owner", get_Owner, null),
			new LuaField("Res", get_Res, null),
			new LuaField("Level", get_Level, null),
			new LuaField("StartPos", get_StartPos, set_StartPos),
			new LuaField("StartRot", get_StartRot, set_StartRot),
			new LuaField("CachedTrans", get_CachedTrans, set_CachedTrans),
			new LuaField("CurrDir", get_CurrDir, set_CurrDir),
			new LuaField("TargetTrans", get_TargetTrans, null),
			new LuaField("TargetPosition", get_TargetPosition, set_TargetPosition),
			new LuaField("Actions", get_Actions, null),
			new LuaField("ResDirectingEffect", get_ResDirectingEffect, set_ResDirectingEffect),
			new LuaField("ResCastEffect", get_ResCastEffect, set_ResCastEffect),
			new LuaField("ResTriggerEffect", get_ResTriggerEffect, set_ResTriggerEffect),
			new LuaField("ResTargetEffect", get_ResTargetEffect, set_ResTargetEffect),
			new LuaField("ResTargetCritEffect", get_ResTargetCritEffect, set_ResTargetCritEffect),
			new LuaField("DurationEffect", get_DurationEffect, null),
			new LuaField("BuffRunningCount", get_BuffRunningCount, set_BuffRunningCount),
			new LuaField("CastEffect", get_CastEffect, set_CastEffect),
			new LuaField("CoolTime", get_CoolTime, null),
		};
		// Registers the two tables under the Lua name "Skill" and passes System.Object as the base
		// type argument.
		LuaScriptMgr.RegisterLib(L, "Skill", typeof(Skill), methods, fields, typeof(System.Object));
	}
	
	/// <summary>
	/// Constructor callback behind Skill.New. Only the zero-argument form is handled, so a call
	/// such as Skill.New(1) falls through to the error below instead of building an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkill(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which is the number of arguments
		// the script passed to New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{   
			Skill obj = new Skill();
			LuaScriptMgr.PushObject(L, obj);
			// Returns 1 because exactly one value, the new Skill, was pushed.
			return 1;
		}
		// Raises a Lua error with this message in the calling script when any argument was given.
		LuaDLL.luaL_error(L, "invalid arguments to method: Skill.New");
		return 0;
	}
	
	/// <summary>
	/// Pushes the cached Type of Skill as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Getter for _weaponPosition. Like every getter below, it reads the instance from stack index
	/// 1, reports a Lua error if that is not a Skill, and otherwise pushes one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__weaponPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Casting a null reference leaves it null, which the check below catches. A non-null
		// object of another type would make this cast throw InvalidCastException instead.
		Skill self = (Skill)o;

		if (self == null)
		{
			// The message depends on the Lua type at index 1. A table means the script looked up
			// this name on a plain table that has no such member; any other type is reported as
			// indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _weaponPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _weaponPosition on a nil value");
		}

		// Vector3 is a struct, so the value passed to Push is a copy of the field at this moment,
		// and reassigning it in Lua goes through set__weaponPosition rather than this value.
		LuaScriptMgr.Push(L, self._weaponPosition);
		return 1;
	}
		
	/// <summary>
	/// Getter for _startPosition; it pushes a copy of the Vector3 in the same way as
	/// _weaponPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__startPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _startPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _startPosition on a nil value");
		}

		LuaScriptMgr.Push(L, self._startPosition);
		return 1;
	}
		
	/// <summary>
	/// Getter for _startBulletPosition, also a Vector3 copy; the matching setter is
	/// set__startBulletPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__startBulletPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _startBulletPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _startBulletPosition on a nil value");
		}

		LuaScriptMgr.Push(L, self._startBulletPosition);
		return 1;
	}
		
	/// <summary>
	/// Read-only from Lua. The value is cast to UnityEngine.Object so that Push resolves to its
	/// Unity-object overload at compile time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieSkeleton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieSkeleton");
			else
				LuaDLL.luaL_error(L, "attempt to index DieSkeleton on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)self.DieSkeleton);
		return 1;
	}
		
	/// <summary>
	/// Getter for BulletCount; the setter stores whatever integer Lua supplies, after truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BulletCount");
			else
				LuaDLL.luaL_error(L, "attempt to index BulletCount on a nil value");
		}

		LuaScriptMgr.Push(L, self.BulletCount);
		return 1;
	}
		
	/// <summary>
	/// Getter for CurAmmo. Besides AddAmmo and ReSetAmmo, Lua can also change this value directly
	/// through set_CurAmmo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurAmmo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurAmmo");
			else
				LuaDLL.luaL_error(L, "attempt to index CurAmmo on a nil value");
		}

		LuaScriptMgr.Push(L, self.CurAmmo);
		return 1;
	}
		
	/// <summary>
	/// Read-only ID; it has no setter in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ID");
			else
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		LuaScriptMgr.Push(L, self.ID);
		return 1;
	}
		
	/// <summary>
	/// Read-only Owner, pushed through PushObject, the general object path, rather than a typed
	/// Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Owner(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Owner");
			else
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.Owner);
		return 1;
	}
		
	/// <summary>
	/// Read-only Res, also pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Res(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Res");
			else
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.Res);
		return 1;
	}
		
	/// <summary>
	/// Read-only Level, pushed through the typed Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Level");
			else
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
		}

		LuaScriptMgr.Push(L, self.Level);
		return 1;
	}
		
	/// <summary>
	/// Getter for StartPos; a Vector3 copy, assignable through set_StartPos.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartPos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartPos");
			else
				LuaDLL.luaL_error(L, "attempt to index StartPos on a nil value");
		}

		LuaScriptMgr.Push(L, self.StartPos);
		return 1;
	}
		
	/// <summary>
	/// Getter for StartRot; a Quaternion copy that set_StartRot reads back with GetQuaternion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartRot(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartRot");
			else
				LuaDLL.luaL_error(L, "attempt to index StartRot on a nil value");
		}

		LuaScriptMgr.Push(L, self.StartRot);
		return 1;
	}
		
	/// <summary>
	/// Getter for CachedTrans. The Transform is cast to UnityEngine.Object so the Unity-object Push
	/// overload is chosen.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CachedTrans(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CachedTrans");
			else
				LuaDLL.luaL_error(L, "attempt to index CachedTrans on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)self.CachedTrans);
		return 1;
	}
		
	/// <summary>
	/// Getter for CurrDir, pushed as an MSDirection; the setter reads it back with GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrDir(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrDir");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrDir on a nil value");
		}

		LuaScriptMgr.Push(L, self.CurrDir);
		return 1;
	}
		
	/// <summary>
	/// Read-only TargetTrans, pushed through the Unity-object overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetTrans(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTrans");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetTrans on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)self.TargetTrans);
		return 1;
	}
		
	/// <summary>
	/// Getter for TargetPosition; a Vector3 copy that Lua can assign directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
		}

		LuaScriptMgr.Push(L, self.TargetPosition);
		return 1;
	}
		
	/// <summary>
	/// Read-only Actions. The field itself cannot be replaced from Lua; the getter hands out
	/// whatever object it holds through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Actions(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Actions");
			else
				LuaDLL.luaL_error(L, "attempt to index Actions on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.Actions);
		return 1;
	}
		
	/// <summary>
	/// Getter for ResDirectingEffect. This getter and the next four push a ResEffect through
	/// PushObject, and each has a setter that reads a ResEffect from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResDirectingEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResDirectingEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResDirectingEffect on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.ResDirectingEffect);
		return 1;
	}
		
	/// <summary>
	/// Getter for ResCastEffect, a ResEffect pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResCastEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResCastEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResCastEffect on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.ResCastEffect);
		return 1;
	}
		
	/// <summary>
	/// Getter for ResTriggerEffect, a ResEffect pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResTriggerEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResTriggerEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResTriggerEffect on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.ResTriggerEffect);
		return 1;
	}
		
	/// <summary>
	/// Getter for ResTargetEffect, a ResEffect pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResTargetEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResTargetEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResTargetEffect on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.ResTargetEffect);
		return 1;
	}
		
	/// <summary>
	/// Getter for ResTargetCritEffect, a ResEffect pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResTargetCritEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResTargetCritEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResTargetCritEffect on a nil value");
		}

		LuaScriptMgr.PushObject(L, self.ResTargetCritEffect);
		return 1;
	}
		
	/// <summary>
	/// Read-only DurationEffect, pushed as a UnityEngine.Object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DurationEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DurationEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index DurationEffect on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)self.DurationEffect);
		return 1;
	}
		
	/// <summary>
	/// Getter for BuffRunningCount; the setter below truncates fractional input.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffRunningCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BuffRunningCount");
			else
				LuaDLL.luaL_error(L, "attempt to index BuffRunningCount on a nil value");
		}

		LuaScriptMgr.Push(L, self.BuffRunningCount);
		return 1;
	}
		
	/// <summary>
	/// Getter for CastEffect, pushed as a UnityEngine.Object; the setter reads a GameObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CastEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index CastEffect on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)self.CastEffect);
		return 1;
	}
		
	/// <summary>
	/// Read-only CoolTime; no entry in the field table can assign it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CoolTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CoolTime");
			else
				LuaDLL.luaL_error(L, "attempt to index CoolTime on a nil value");
		}

		LuaScriptMgr.Push(L, self.CoolTime);
		return 1;
	}
		
	/// <summary>
	/// Setter for _weaponPosition. Each setter repeats the getter's check on index 1, takes the new
	/// value from index 3 (index 2 holds the key name), and returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__weaponPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _weaponPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _weaponPosition on a nil value");
		}

		// GetVector3 converts the Lua value at index 3 into a Vector3 before it is assigned.
		self._weaponPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for _startPosition, read from index 3 as a Vector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__startPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _startPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _startPosition on a nil value");
		}

		self._startPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for _startBulletPosition, read from index 3 as a Vector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__startBulletPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _startBulletPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _startBulletPosition on a nil value");
		}

		self._startBulletPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for BulletCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BulletCount");
			else
				LuaDLL.luaL_error(L, "attempt to index BulletCount on a nil value");
		}

		// Casting to int drops any fraction toward zero, so assigning 4.8 stores 4 and assigning
		// -1.5 stores -1.
		self.BulletCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurAmmo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurAmmo");
			else
				LuaDLL.luaL_error(L, "attempt to index CurAmmo on a nil value");
		}

		// CurAmmo takes the truncated number as given; this callback applies no range limit.
		self.CurAmmo = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartPos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartPos");
			else
				LuaDLL.luaL_error(L, "attempt to index StartPos on a nil value");
		}

		// Setter for StartPos, read as a Vector3.
		self.StartPos = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartRot(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartRot");
			else
				LuaDLL.luaL_error(L, "attempt to index StartRot on a nil value");
		}

		// GetQuaternion converts the value at index 3 for StartRot.
		self.StartRot = LuaScriptMgr.GetQuaternion(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CachedTrans(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CachedTrans");
			else
				LuaDLL.luaL_error(L, "attempt to index CachedTrans on a nil value");
		}

		// GetUnityObject is asked for a Transform at index 3, and the result is cast to Transform
		// before it is stored.
		self.CachedTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrDir(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrDir");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrDir on a nil value");
		}

		// GetNetObject is asked for an MSDirection. The explicit cast would throw if it returned
		// an object of another type.
		self.CurrDir = (MSDirection)LuaScriptMgr.GetNetObject(L, 3, typeof(MSDirection));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
		}

		self.TargetPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResDirectingEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResDirectingEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResDirectingEffect on a nil value");
		}

		// The ResEffect setters, this one and the three that follow, each fetch a ResEffect from
		// index 3 and cast it before assignment.
		self.ResDirectingEffect = (ResEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(ResEffect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResCastEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResCastEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResCastEffect on a nil value");
		}

		self.ResCastEffect = (ResEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(ResEffect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResTriggerEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResTriggerEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResTriggerEffect on a nil value");
		}

		self.ResTriggerEffect = (ResEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(ResEffect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResTargetEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResTargetEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResTargetEffect on a nil value");
		}

		self.ResTargetEffect = (ResEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(ResEffect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResTargetCritEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResTargetCritEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResTargetCritEffect on a nil value");
		}

		self.ResTargetCritEffect = (ResEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(ResEffect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuffRunningCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BuffRunningCount");
			else
				LuaDLL.luaL_error(L, "attempt to index BuffRunningCount on a nil value");
		}

		// Truncated to int in the same way as BulletCount and CurAmmo.
		self.BuffRunningCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Skill self = (Skill)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CastEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index CastEffect on a nil value");
		}

		// GetUnityObject is asked for a GameObject at index 3 for CastEffect.
		self.CastEffect = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	/// <summary>
	/// Fixed-signature method callbacks call CheckArgsCount first. The count includes the instance,
	/// so a colon call skill:GetCDLeftTime() passes 1, while a dot call skill.GetCDLeftTime()
	/// passes 0 and fails this check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCDLeftTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the Skill from index 1, the slot a colon call fills with the
		// receiver.
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Single o = obj.GetCDLeftTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Pushes the Single that GetPerCDLeftTime returns as one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPerCDLeftTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Single o = obj.GetPerCDLeftTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Expects the instance plus four arguments in this order: an MSUnitInfo object, two Int32
	/// values and an Int64. It pushes the Boolean that Init returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		MSUnitInfo arg0 = (MSUnitInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSUnitInfo));
		System.Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
		// The Int64 comes from a Lua number by cast. If that number is a double, integers above
		// 2^53 are already rounded before this line; for example, 9007199254740993 arrives as
		// 9007199254740992.
		System.Int64 arg3 = (Int64)LuaScriptMgr.GetNumber(L, 5);
		System.Boolean o = obj.Init(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// No result, so the callback returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReSetAmmo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.ReSetAmmo();
		return 0;
	}
        
	/// <summary>
	/// Takes the instance and one Int32; a fractional amount such as 2.5 reaches AddAmmo as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAmmo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddAmmo(arg0);
		return 0;
	}
        
	/// <summary>
	/// Pushes the Boolean from InitActions as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitActions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Boolean o = obj.InitActions();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Forwards to Preload and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Preload(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.Preload();
		return 0;
	}
        
	/// <summary>
	/// Pushes the Err value CheckCD returns. The Push overload is chosen from Err's compile-time
	/// type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCD(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		Err o = obj.CheckCD();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// The second argument is cast to Int64 and passed to CheckGlobalCD; the Err result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckGlobalCD(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int64 arg0 = (Int64)LuaScriptMgr.GetNumber(L, 2);
		Err o = obj.CheckGlobalCD(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Same shape as CheckGlobalCD: an Int64 argument and an Err result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckSkillCD(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int64 arg0 = (Int64)LuaScriptMgr.GetNumber(L, 2);
		Err o = obj.CheckSkillCD(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Takes no arguments beyond the instance and pushes the Err result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPrepare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		Err o = obj.CheckPrepare();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Takes no arguments beyond the instance and pushes the Err result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckReloading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		Err o = obj.CheckReloading();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Pushes an Int32; the same single-result shape is used by GetBaseDistanceMax,
	/// GetBaseCastTime, GetBaseCoolDown and GetBaseEnergy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseDistanceMin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 o = obj.GetBaseDistanceMin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseDistanceMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 o = obj.GetBaseDistanceMax();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// The only callback here that returns an array: the Int32[] goes through PushArray rather than
	/// Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32[] o = obj.GetBaseRange();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCastTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 o = obj.GetBaseCastTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCoolDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 o = obj.GetBaseCoolDown();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseEnergy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 o = obj.GetBaseEnergy();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Two CheckDistance overloads, both taking five stack slots. They are told apart by the type
	/// at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDistance(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both the count and the types must match. The first form takes two tables, read as
		// Vector3 positions, then two integers.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(LuaTable), typeof(LuaTable), typeof(Int32), typeof(Int32)))
		{
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			// lua_tonumber reads the raw number here and relies on the CheckTypes call above
			// instead of a checked getter.
			System.Int32 arg2 = (Int32)LuaDLL.lua_tonumber(L, 4);
			System.Int32 arg3 = (Int32)LuaDLL.lua_tonumber(L, 5);
			System.Int32 o = obj.CheckDistance(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(MSUnitObject), typeof(LuaTable), typeof(Int32), typeof(Int32)))
		{
			// The second form takes an MSUnitObject at index 2 instead of a position table. It is
			// tested only after the table form has failed to match.
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			System.Int32 arg2 = (Int32)LuaDLL.lua_tonumber(L, 4);
			System.Int32 arg3 = (Int32)LuaDLL.lua_tonumber(L, 5);
			System.Int32 o = obj.CheckDistance(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached when the count is not 5 or when neither type pattern matches.
		LuaDLL.luaL_error(L, "invalid arguments to method: Skill.CheckDistance");
		return 0;
	}

	/// <summary>
	/// Pushes the Err that Prepare returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Prepare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		Err o = obj.Prepare();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Pushes the Single from GetRemainCDPercent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemainCDPercent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Single o = obj.GetRemainCDPercent();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Forwards to ResetCD and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetCD(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.ResetCD();
		return 0;
	}
        
	/// <summary>
	/// Pushes the String from GetActionName as one Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.String o = obj.GetActionName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Takes the instance and a Buff fetched with GetNetObject, and returns no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBuffRelease(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		Buff arg0 = (Buff)LuaScriptMgr.GetNetObject(L, 2, typeof(Buff));
		obj.OnBuffRelease(arg0);
		return 0;
	}

	/// <summary>
	/// Three Cast forms, chosen by argument count and then by the type at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Cast(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// A single argument is taken as the instance without a CheckTypes test;
			// GetNetObjectSelf is the only check on it.
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			Err o = obj.Cast();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(LuaTable)))
		{
			// A table at index 2 is read as a Quaternion and passed to the rotation overload.
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
			Err o = obj.Cast(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(MSDirection)))
		{
			// An MSDirection object at index 2 selects the direction overload. It is tested only
			// after the table check has failed.
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			MSDirection arg0 = (MSDirection)LuaScriptMgr.GetLuaObject(L, 2);
			Err o = obj.Cast(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached for any other argument count or type combination.
		LuaDLL.luaL_error(L, "invalid arguments to method: Skill.Cast");
		return 0;
	}

	/// <summary>
	/// Forwards to SetSkillPos and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.SetSkillPos();
		return 0;
	}

	/// <summary>
	/// ResBullet is tested before a table, so the bullet overload handles index 2 whenever it holds
	/// a ResBullet object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Trigger(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(ResBullet)))
		{
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			ResBullet arg0 = (ResBullet)LuaScriptMgr.GetLuaObject(L, 2);
			Err o = obj.Trigger(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(LuaTable)))
		{
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			// A table at index 2 is read as a Vector3 position for the second Trigger overload.
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			Err o = obj.Trigger(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: Skill.Trigger");
		return 0;
	}
        
	/// <summary>
	/// Takes two Int32 values and pushes the IEnumerator that BattleHandleSkill returns. This
	/// callback calls no MoveNext on it, so stepping it is left to whoever receives it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleHandleSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.IEnumerator o = obj.BattleHandleSkill(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCastEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.ShowCastEffect();
		return 0;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFireEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.ShowFireEffect();
		return 0;
	}
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DespawnDurationEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.DespawnDurationEffect();
		return 0;
	}
        
	/// <summary>
	/// Needs seven stack slots: the instance, an MSUnitObject fetched as a Unity object, a Vector3,
	/// a Quaternion, a Boolean and two floats, passed on in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTargetEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 5);
		// The two trailing numbers are narrowed to float by cast before the call.
		System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		obj.ShowTargetEffect(arg0,arg1,arg2,arg3,arg4,arg5);
		return 0;
	}
        
	/// <summary>
	/// Forwards to SetAngle and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAngle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.SetAngle();
		return 0;
	}
        
	/// <summary>
	/// Forwards to UpdateWeaponPosition and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateWeaponPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.UpdateWeaponPosition();
		return 0;
	}

	/// <summary>
	/// Two SetCastTargetPos forms: a position table, or a Transform. Neither pushes a result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCastTargetPos(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(LuaTable)))
		{
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			// The table at index 2 is converted to a Vector3 for the position overload.
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.SetCastTargetPos(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Skill), typeof(UnityEngine.Transform)))
		{
			// The Transform form is tried only after the table test has failed.
			Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SetCastTargetPos(arg0);
			return 0;
		}
		// Reached when the count is not 2 or when index 2 is neither a table nor a Transform.
		LuaDLL.luaL_error(L, "invalid arguments to method: Skill.SetCastTargetPos");
		return 0;
	}
        
	/// <summary>
	/// Pushes the Boolean from CheckTargetMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTargetMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		System.Boolean o = obj.CheckTargetMode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
        
	/// <summary>
	/// Forwards a single OnUpdate call on the instance and pushes nothing. How often it runs
	/// depends entirely on how often Lua calls it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Skill obj = (Skill)LuaScriptMgr.GetNetObjectSelf(L, 1, "Skill");
		obj.OnUpdate();
		return 0;
	}
}
