/*
 * Lets Lua scripts use MSWeapon, a component registered with MonoBehaviour as its base, through
 * LuaScriptMgr. Register builds two tables, one of callable methods and one of named fields, and
 * each entry is backed by a static callback here. A field callback takes the target from stack
 * slot 1 and raises a Lua error when that unwraps to null. It then pushes one member, or assigns
 * one member from slot 3. A method callback checks the argument count or types, unwraps self,
 * calls the matching MSWeapon method and returns the number of values it pushed. Register must run
 * on a Lua state before scripts can reach any of these callbacks.
 */
using System;
using LuaInterface;

public class MSWeaponWrap
{
	/// <summary>
	/// GetClassType pushes this Type object to Lua. It is the same type that Register passes to
	/// RegisterLib.
	/// </summary>
	static Type classType = typeof(MSWeapon);

	/// <summary>
	/// Scripts see the string in each entry, not the C# callback name. Renaming a callback needs no
	/// Lua change, but changing a string breaks every script that uses the old name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Most entries forward to an MSWeapon method of the same name. New is sent to a handler
		// that only raises an error, and __eq is the Lua metamethod name behind == on wrapped
		// weapons.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OpenPassiveBullet", OpenPassiveBullet),
			new LuaMethod("ClosePassiveBullet", ClosePassiveBullet),
			new LuaMethod("EnableFire", EnableFire),
			new LuaMethod("DisableFire", DisableFire),
			new LuaMethod("Fire", Fire),
			new LuaMethod("GetStartPosition", GetStartPosition),
			new LuaMethod("UpdateWeaponPosition", UpdateWeaponPosition),
			new LuaMethod("FireTarget", FireTarget),
			new LuaMethod("SetAutoLook", SetAutoLook),
			new LuaMethod("EnableAttack", EnableAttack),
			new LuaMethod("HideDefaultEffect", HideDefaultEffect),
			new LuaMethod("CheckMagzine", CheckMagzine),
			new LuaMethod("New", _CreateMSWeapon),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A field with a null setter, such as IsInit or Damage, has no write callback in this
		// table. A field with a set_ callback can be assigned from Lua. Making a field writable
		// takes a new set_ callback in place of the null.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isSpawnManager", get_isSpawnManager, set_isSpawnManager),
			new LuaField("HUD", get_HUD, set_HUD),
			new LuaField("_weaponPosition", get__weaponPosition, set__weaponPosition),
			new LuaField("IsInit", get_IsInit, null),
			new LuaField("Property", get_Property, set_Property),
			new LuaField("DamageRadius", get_DamageRadius, null),
			new LuaField("AttackRadius", get_AttackRadius, set_AttackRadius),
			new LuaField("IsSearchTarget", get_IsSearchTarget, set_IsSearchTarget),
			new LuaField("IsPassiveBullet", get_IsPassiveBullet, set_IsPassiveBullet),
			new LuaField("FireRate", get_FireRate, set_FireRate),
			new LuaField("ReloadTime", get_ReloadTime, null),
			new LuaField("Magazine", get_Magazine, null),
			new LuaField("BulletSpeed", get_BulletSpeed, null),
			new LuaField("MinDamagePercent", get_MinDamagePercent, null),
			new LuaField("MaxDamagePercent", get_MaxDamagePercent, null),
			new LuaField("CriticalDamagePercent", get_CriticalDamagePercent, null),
			new LuaField("SkillPower", get_SkillPower, null),
			new LuaField("DebuffStatus", get_DebuffStatus, null),
			new LuaField("MSObjectType", get_MSObjectType, set_MSObjectType),
			new LuaField("AttackerLevel", get_AttackerLevel, null),
			new LuaField("ReducePercent", get_ReducePercent, null),
			new LuaField("Critical", get_Critical, null),
			new LuaField("WeaponDamageCorrect", get_WeaponDamageCorrect, null),
			new LuaField("WeaponDamage", get_WeaponDamage, null),
			new LuaField("OwnerDamage", get_OwnerDamage, set_OwnerDamage),
			new LuaField("MinAttackRadius", get_MinAttackRadius, null),
			new LuaField("TargetingTransform", get_TargetingTransform, null),
			new LuaField("IsReloading", get_IsReloading, null),
			new LuaField("IsEnableFire", get_IsEnableFire, null),
			new LuaField("BulletName", get_BulletName, null),
			new LuaField("Speed", get_Speed, null),
			new LuaField("StartPosition", get_StartPosition, set_StartPosition),
			new LuaField("StartRotation", get_StartRotation, set_StartRotation),
			new LuaField("TargetTrans", get_TargetTrans, null),
			new LuaField("TargetPosition", get_TargetPosition, set_TargetPosition),
			new LuaField("KeepAttackDamage", get_KeepAttackDamage, null),
			new LuaField("TargetTags", get_TargetTags, set_TargetTags),
			new LuaField("CurrentFloor", get_CurrentFloor, null),
			new LuaField("SourceObject", get_SourceObject, null),
			new LuaField("AttackType", get_AttackType, null),
			new LuaField("WeaponDieSkeleton", get_WeaponDieSkeleton, null),
			new LuaField("WeaponDieAni", get_WeaponDieAni, null),
			new LuaField("WeaponDieEffect", get_WeaponDieEffect, null),
			new LuaField("SourceTargetTags", get_SourceTargetTags, set_SourceTargetTags),
			new LuaField("Damage", get_Damage, null),
			new LuaField("DebuffPercent", get_DebuffPercent, null),
			new LuaField("StartTrans", get_StartTrans, set_StartTrans),
			new LuaField("KeepAttackTime", get_KeepAttackTime, null),
			new LuaField("AreaSize", get_AreaSize, null),
		};

		// Registers both tables under the Lua name MSWeapon and records MonoBehaviour as the base
		// type for this registration.
		LuaScriptMgr.RegisterLib(L, "MSWeapon", typeof(MSWeapon), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Backs MSWeapon.New and always raises a Lua error, so scripts cannot create a weapon from
	/// this table. They have to work with instances handed to them by other calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSWeapon(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MSWeapon class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns 1 because exactly one value, the cached Type, is left on the stack for Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter. Slot 1 holds the value being indexed, and GetLuaObject unwraps it to the C#
	/// object it wraps. Every get_ and set_ callback below repeats this shape: only the member name
	/// and the push or read call change.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isSpawnManager(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A null target is split by its Lua type. A table in slot 1 gets the unknown-member
			// message, and any other type, nil included, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isSpawnManager");
			else
				LuaDLL.luaL_error(L, "attempt to index isSpawnManager on a nil value");
		}

		// set_isSpawnManager reads this member with GetBoolean. Returning 1 tells Lua that one
		// result is on the stack.
		LuaScriptMgr.Push(L, o.isSpawnManager);
		return 1;
	}

	/// <summary>
	/// set_HUD stores a WeaponReloadIcon here, obtained through GetUnityObject. The getter pushes
	/// whatever the member currently holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HUD(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HUD");
			else
				LuaDLL.luaL_error(L, "attempt to index HUD on a nil value");
		}

		LuaScriptMgr.Push(L, o.HUD);
		return 1;
	}

	/// <summary>
	/// The underscore is part of the Lua name too, so scripts write weapon._weaponPosition.
	/// set__weaponPosition fills it with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__weaponPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _weaponPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _weaponPosition on a nil value");
		}

		LuaScriptMgr.Push(L, o._weaponPosition);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, because Register passes null as its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsInit");
			else
				LuaDLL.luaL_error(L, "attempt to index IsInit on a nil value");
		}

		LuaScriptMgr.Push(L, o.IsInit);
		return 1;
	}

	/// <summary>
	/// Pushed with PushObject rather than a typed Push overload. set_Property accepts an
	/// MSWeaponInfo through GetNetObject, so this member travels as a general .NET object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Property(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Property");
			else
				LuaDLL.luaL_error(L, "attempt to index Property on a nil value");
		}

		LuaScriptMgr.PushObject(L, o.Property);
		return 1;
	}

	/// <summary>
	/// Read-only: Register gives DamageRadius no setter, unlike AttackRadius below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageRadius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DamageRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index DamageRadius on a nil value");
		}

		LuaScriptMgr.Push(L, o.DamageRadius);
		return 1;
	}

	/// <summary>
	/// Writable. set_AttackRadius narrows the incoming Lua number to float before storing it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackRadius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackRadius on a nil value");
		}

		LuaScriptMgr.Push(L, o.AttackRadius);
		return 1;
	}

	/// <summary>
	/// Writable. set_IsSearchTarget stores the value that GetBoolean reads from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSearchTarget(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSearchTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSearchTarget on a nil value");
		}

		LuaScriptMgr.Push(L, o.IsSearchTarget);
		return 1;
	}

	/// <summary>
	/// Writable. set_IsPassiveBullet assigns the member directly and makes no other MSWeapon call.
	/// OpenPassiveBullet and ClosePassiveBullet are separate method entries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPassiveBullet(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsPassiveBullet");
			else
				LuaDLL.luaL_error(L, "attempt to index IsPassiveBullet on a nil value");
		}

		LuaScriptMgr.Push(L, o.IsPassiveBullet);
		return 1;
	}

	/// <summary>
	/// Writable through set_FireRate, which narrows the Lua number to float in the same way as
	/// AttackRadius.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FireRate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FireRate");
			else
				LuaDLL.luaL_error(L, "attempt to index FireRate on a nil value");
		}

		LuaScriptMgr.Push(L, o.FireRate);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReloadTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReloadTime");
			else
				LuaDLL.luaL_error(L, "attempt to index ReloadTime on a nil value");
		}

		LuaScriptMgr.Push(L, o.ReloadTime);
		return 1;
	}

	/// <summary>
	/// Read-only. The method entry CheckMagzine, with that spelling, is registered separately in
	/// the method table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Magazine(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Magazine");
			else
				LuaDLL.luaL_error(L, "attempt to index Magazine on a nil value");
		}

		LuaScriptMgr.Push(L, o.Magazine);
		return 1;
	}

	/// <summary>
	/// Read-only. This is a different member from Speed, which is also exposed read-only further
	/// down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BulletSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index BulletSpeed on a nil value");
		}

		LuaScriptMgr.Push(L, o.BulletSpeed);
		return 1;
	}

	/// <summary>
	/// Read-only. This wrapper only reports the value and does not compare it with
	/// MaxDamagePercent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinDamagePercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MinDamagePercent");
			else
				LuaDLL.luaL_error(L, "attempt to index MinDamagePercent on a nil value");
		}

		LuaScriptMgr.Push(L, o.MinDamagePercent);
		return 1;
	}

	/// <summary>
	/// Read-only counterpart of MinDamagePercent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxDamagePercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxDamagePercent");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxDamagePercent on a nil value");
		}

		LuaScriptMgr.Push(L, o.MaxDamagePercent);
		return 1;
	}

	/// <summary>
	/// Read-only. Critical, a separate member, has its own getter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CriticalDamagePercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CriticalDamagePercent");
			else
				LuaDLL.luaL_error(L, "attempt to index CriticalDamagePercent on a nil value");
		}

		LuaScriptMgr.Push(L, o.CriticalDamagePercent);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillPower(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SkillPower");
			else
				LuaDLL.luaL_error(L, "attempt to index SkillPower on a nil value");
		}

		LuaScriptMgr.Push(L, o.SkillPower);
		return 1;
	}

	/// <summary>
	/// Read-only. DebuffPercent, a separate member, is exposed further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebuffStatus(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DebuffStatus");
			else
				LuaDLL.luaL_error(L, "attempt to index DebuffStatus on a nil value");
		}

		LuaScriptMgr.Push(L, o.DebuffStatus);
		return 1;
	}

	/// <summary>
	/// Writable. set_MSObjectType truncates the incoming Lua number to int before storing it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MSObjectType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			else
				LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
		}

		LuaScriptMgr.Push(L, o.MSObjectType);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackerLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackerLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackerLevel on a nil value");
		}

		LuaScriptMgr.Push(L, o.AttackerLevel);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReducePercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReducePercent");
			else
				LuaDLL.luaL_error(L, "attempt to index ReducePercent on a nil value");
		}

		LuaScriptMgr.Push(L, o.ReducePercent);
		return 1;
	}

	/// <summary>
	/// Read-only. Each get_ callback reads only its own member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Critical(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Critical");
			else
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
		}

		LuaScriptMgr.Push(L, o.Critical);
		return 1;
	}

	/// <summary>
	/// Read-only. Distinct from WeaponDamage, which has its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDamageCorrect(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDamageCorrect");
			else
				LuaDLL.luaL_error(L, "attempt to index WeaponDamageCorrect on a nil value");
		}

		LuaScriptMgr.Push(L, o.WeaponDamageCorrect);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDamage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDamage");
			else
				LuaDLL.luaL_error(L, "attempt to index WeaponDamage on a nil value");
		}

		LuaScriptMgr.Push(L, o.WeaponDamage);
		return 1;
	}

	/// <summary>
	/// Writable. set_OwnerDamage truncates the incoming number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerDamage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OwnerDamage");
			else
				LuaDLL.luaL_error(L, "attempt to index OwnerDamage on a nil value");
		}

		LuaScriptMgr.Push(L, o.OwnerDamage);
		return 1;
	}

	/// <summary>
	/// Read-only. AttackRadius is writable, and nothing in this wrapper checks one radius against
	/// the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinAttackRadius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MinAttackRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index MinAttackRadius on a nil value");
		}

		LuaScriptMgr.Push(L, o.MinAttackRadius);
		return 1;
	}

	/// <summary>
	/// Read-only. Distinct from TargetTrans and from the writable StartTrans.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetingTransform(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetingTransform");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetingTransform on a nil value");
		}

		LuaScriptMgr.Push(L, o.TargetingTransform);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsReloading(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsReloading");
			else
				LuaDLL.luaL_error(L, "attempt to index IsReloading on a nil value");
		}

		LuaScriptMgr.Push(L, o.IsReloading);
		return 1;
	}

	/// <summary>
	/// Read-only. EnableFire and DisableFire are separate method entries, and this getter only
	/// reports the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEnableFire(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsEnableFire");
			else
				LuaDLL.luaL_error(L, "attempt to index IsEnableFire on a nil value");
		}

		LuaScriptMgr.Push(L, o.IsEnableFire);
		return 1;
	}

	/// <summary>
	/// Read-only. Pushed through the Push overload chosen for the member's declared type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BulletName");
			else
				LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
		}

		LuaScriptMgr.Push(L, o.BulletName);
		return 1;
	}

	/// <summary>
	/// Read-only. Distinct from BulletSpeed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Speed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Speed");
			else
				LuaDLL.luaL_error(L, "attempt to index Speed on a nil value");
		}

		LuaScriptMgr.Push(L, o.Speed);
		return 1;
	}

	/// <summary>
	/// Writable through set_StartPosition via GetVector3. The method GetStartPosition is a separate
	/// entry and calls into MSWeapon instead of reading this member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index StartPosition on a nil value");
		}

		LuaScriptMgr.Push(L, o.StartPosition);
		return 1;
	}

	/// <summary>
	/// Writable. set_StartRotation reads the new value with GetQuaternion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartRotation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartRotation");
			else
				LuaDLL.luaL_error(L, "attempt to index StartRotation on a nil value");
		}

		LuaScriptMgr.Push(L, o.StartRotation);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetTrans(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTrans");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetTrans on a nil value");
		}

		LuaScriptMgr.Push(L, o.TargetTrans);
		return 1;
	}

	/// <summary>
	/// Writable through set_TargetPosition, which reads a Lua vector with GetVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
		}

		LuaScriptMgr.Push(L, o.TargetPosition);
		return 1;
	}

	/// <summary>
	/// Read-only. KeepAttackTime is exposed separately near the end.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepAttackDamage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name KeepAttackDamage");
			else
				LuaDLL.luaL_error(L, "attempt to index KeepAttackDamage on a nil value");
		}

		LuaScriptMgr.Push(L, o.KeepAttackDamage);
		return 1;
	}

	/// <summary>
	/// Writable. set_TargetTags converts the incoming value to EObjectTags.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetTags(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTags");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetTags on a nil value");
		}

		LuaScriptMgr.Push(L, o.TargetTags);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentFloor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentFloor");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentFloor on a nil value");
		}

		LuaScriptMgr.Push(L, o.CurrentFloor);
		return 1;
	}

	/// <summary>
	/// Pushed with PushObject, the same route used for Property, rather than a typed Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SourceObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SourceObject");
			else
				LuaDLL.luaL_error(L, "attempt to index SourceObject on a nil value");
		}

		LuaScriptMgr.PushObject(L, o.SourceObject);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackType");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackType on a nil value");
		}

		LuaScriptMgr.Push(L, o.AttackType);
		return 1;
	}

	/// <summary>
	/// Read-only. It is one of three WeaponDie members, each with its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDieSkeleton(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDieSkeleton");
			else
				LuaDLL.luaL_error(L, "attempt to index WeaponDieSkeleton on a nil value");
		}

		LuaScriptMgr.Push(L, o.WeaponDieSkeleton);
		return 1;
	}

	/// <summary>
	/// Read-only, second of the three WeaponDie members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDieAni(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDieAni");
			else
				LuaDLL.luaL_error(L, "attempt to index WeaponDieAni on a nil value");
		}

		LuaScriptMgr.Push(L, o.WeaponDieAni);
		return 1;
	}

	/// <summary>
	/// Read-only, last of the three WeaponDie members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDieEffect(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDieEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index WeaponDieEffect on a nil value");
		}

		LuaScriptMgr.Push(L, o.WeaponDieEffect);
		return 1;
	}

	/// <summary>
	/// Writable. set_SourceTargetTags converts to EObjectTags the same way TargetTags does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SourceTargetTags(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SourceTargetTags");
			else
				LuaDLL.luaL_error(L, "attempt to index SourceTargetTags on a nil value");
		}

		LuaScriptMgr.Push(L, o.SourceTargetTags);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Damage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Damage");
			else
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
		}

		LuaScriptMgr.Push(L, o.Damage);
		return 1;
	}

	/// <summary>
	/// Read-only. Distinct from DebuffStatus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebuffPercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DebuffPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index DebuffPercent on a nil value");
		}

		LuaScriptMgr.Push(L, o.DebuffPercent);
		return 1;
	}

	/// <summary>
	/// Writable. set_StartTrans expects a Unity Transform in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTrans(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartTrans");
			else
				LuaDLL.luaL_error(L, "attempt to index StartTrans on a nil value");
		}

		LuaScriptMgr.Push(L, o.StartTrans);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepAttackTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name KeepAttackTime");
			else
				LuaDLL.luaL_error(L, "attempt to index KeepAttackTime on a nil value");
		}

		LuaScriptMgr.Push(L, o.KeepAttackTime);
		return 1;
	}

	/// <summary>
	/// Read-only, and the last getter listed in Register's field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreaSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AreaSize");
			else
				LuaDLL.luaL_error(L, "attempt to index AreaSize on a nil value");
		}

		LuaScriptMgr.Push(L, o.AreaSize);
		return 1;
	}

	/// <summary>
	/// Setter shape. It runs the same null check as the getters, then reads the new value from slot
	/// 3, because the assignment puts the object at 1, the key at 2 and the value at 3. It returns
	/// 0 because an assignment hands nothing back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isSpawnManager(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isSpawnManager");
			else
				LuaDLL.luaL_error(L, "attempt to index isSpawnManager on a nil value");
		}

		o.isSpawnManager = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HUD(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HUD");
			else
				LuaDLL.luaL_error(L, "attempt to index HUD on a nil value");
		}

		// GetUnityObject is asked for a WeaponReloadIcon in slot 3, and the result is cast to that
		// type before assignment.
		o.HUD = (WeaponReloadIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(WeaponReloadIcon));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__weaponPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _weaponPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index _weaponPosition on a nil value");
		}

		// GetVector3 turns the Lua vector in slot 3 into a UnityEngine.Vector3, which is then
		// stored.
		o._weaponPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Property(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Property");
			else
				LuaDLL.luaL_error(L, "attempt to index Property on a nil value");
		}

		// GetNetObject is given MSWeaponInfo as the expected type, and the result is cast to that
		// type.
		o.Property = (MSWeaponInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSWeaponInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttackRadius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackRadius on a nil value");
		}

		// The cast narrows Lua's double to float. 2.5 is kept exactly, while 0.1 becomes the
		// nearest float, about 0.100000001.
		o.AttackRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSearchTarget(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSearchTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSearchTarget on a nil value");
		}

		o.IsSearchTarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsPassiveBullet(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsPassiveBullet");
			else
				LuaDLL.luaL_error(L, "attempt to index IsPassiveBullet on a nil value");
		}

		o.IsPassiveBullet = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FireRate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FireRate");
			else
				LuaDLL.luaL_error(L, "attempt to index FireRate on a nil value");
		}

		// Same float narrowing as AttackRadius. For example, 0.25 passes through unchanged.
		o.FireRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MSObjectType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			else
				LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
		}

		// The explicit double-to-int cast truncates toward zero, so 3.9 is stored as 3 and -1.5 as
		// -1.
		o.MSObjectType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OwnerDamage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OwnerDamage");
			else
				LuaDLL.luaL_error(L, "attempt to index OwnerDamage on a nil value");
		}

		// Truncates like MSObjectType, so a fractional value such as 12.7 is stored as 12.
		o.OwnerDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index StartPosition on a nil value");
		}

		o.StartPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartRotation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartRotation");
			else
				LuaDLL.luaL_error(L, "attempt to index StartRotation on a nil value");
		}

		// GetQuaternion reads slot 3 as a UnityEngine.Quaternion.
		o.StartRotation = LuaScriptMgr.GetQuaternion(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
		}

		o.TargetPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetTags(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTags");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetTags on a nil value");
		}

		// GetNetObject returns a boxed value, which is unboxed as int and then converted to
		// EObjectTags. The stored value is that integer, whether or not it matches a named member
		// of the enum.
		o.TargetTags = (EObjectTags)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(EObjectTags));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SourceTargetTags(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SourceTargetTags");
			else
				LuaDLL.luaL_error(L, "attempt to index SourceTargetTags on a nil value");
		}

		// Same unbox-then-convert route as set_TargetTags.
		o.SourceTargetTags = (EObjectTags)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(EObjectTags));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartTrans(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeapon o = (MSWeapon)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartTrans");
			else
				LuaDLL.luaL_error(L, "attempt to index StartTrans on a nil value");
		}

		// GetUnityObject is asked for a Transform in slot 3, and the result is cast to Transform.
		o.StartTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	/// <summary>
	/// CheckArgsCount counts self. A call written weapon:OpenPassiveBullet(name, flag) leaves
	/// exactly 3 slots: the weapon, the string and the bool. Any other count is rejected before
	/// MSWeapon is reached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenPassiveBullet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.OpenPassiveBullet(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Takes only self, so the count must be exactly 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClosePassiveBullet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		obj.ClosePassiveBullet();
		return 0;
	}

	/// <summary>
	/// Self-only call. It pushes nothing and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		obj.EnableFire();
		return 0;
	}

	/// <summary>
	/// Self-only counterpart of EnableFire. It also pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		obj.DisableFire();
		return 0;
	}

	/// <summary>
	/// Chooses among five MSWeapon.Fire overloads by stack size and argument types. Vector3 and
	/// Quaternion arrive as Lua tables, so the type checks name LuaTable for them. Branch order
	/// matters: with two slots MSDirection is tested before a table, and with three slots the
	/// table-table pair is tested before table-MSDirection.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Fire(IntPtr L)
	{
		// lua_gettop gives the number of stack slots, self included.
		int count = LuaDLL.lua_gettop(L);

		// weapon:Fire() leaves only self, so count is 1 and the parameterless overload runs. The
		// GameObject it returns is pushed.
		if (count == 1)
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			UnityEngine.GameObject o = obj.Fire();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSWeapon), typeof(MSDirection)))
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			MSDirection arg0 = (MSDirection)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject o = obj.Fire(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSWeapon), typeof(LuaInterface.LuaTable)))
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.GameObject o = obj.Fire(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSWeapon), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable)))
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Quaternion arg1 = LuaScriptMgr.GetQuaternion(L, 3);
			UnityEngine.GameObject o = obj.Fire(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSWeapon), typeof(LuaInterface.LuaTable), typeof(MSDirection)))
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			MSDirection arg1 = (MSDirection)LuaScriptMgr.GetLuaObject(L, 3);
			obj.Fire(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSWeapon.Fire");
			return 0;
		}
	}

	/// <summary>
	/// Self-only call. It pushes the Vector3 returned by MSWeapon.GetStartPosition, which is
	/// separate from the StartPosition field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStartPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		UnityEngine.Vector3 o = obj.GetStartPosition();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Self-only call with no result pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateWeaponPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		obj.UpdateWeaponPosition();
		return 0;
	}

	/// <summary>
	/// Two overloads, both with two slots. A vector table is tested before a Transform. Neither
	/// branch pushes a value, so Lua gets no results, and any other shape raises an error naming
	/// FireTarget.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireTarget(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSWeapon), typeof(LuaInterface.LuaTable)))
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.FireTarget(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSWeapon), typeof(UnityEngine.Transform)))
		{
			MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			obj.FireTarget(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSWeapon.FireTarget");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the SearchTarget returned by MSWeapon.SetAutoLook as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAutoLook(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		SearchTarget o = obj.SetAutoLook();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is fetched as a GameObject through GetUnityObject. The bool returned by EnableAttack
	/// is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		System.Boolean o = obj.EnableAttack(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads the MSDirection through GetNetObject with an explicit type. Fire instead confirms the
	/// type with CheckTypes and then uses GetLuaObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideDefaultEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		MSDirection arg0 = (MSDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
		obj.HideDefaultEffect(arg0);
		return 0;
	}

	/// <summary>
	/// The Lua name keeps the spelling CheckMagzine, matching the MSWeapon method, so scripts must
	/// use exactly that name. Slot 2 is read as a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckMagzine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSWeapon obj = (MSWeapon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSWeapon");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.CheckMagzine(arg0);
		return 0;
	}

	/// <summary>
	/// Backs __eq. Each operand is cast with as, so a value that is not a UnityEngine.Object
	/// becomes null. The comparison then uses UnityEngine.Object's overloaded ==, under which a
	/// destroyed object counts as null. For example, two destroyed weapons compare equal, and two
	/// references to the same live weapon compare equal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
