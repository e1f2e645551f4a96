/*
 * Exposes SlugController to Lua by registering a library named "SlugController" whose method and
 * field tables map Lua names to the static callbacks below. Each callback reads its arguments from
 * the Lua stack, with the controller instance always at index 1, converts them to C# types and
 * forwards them to the matching SlugController member. It then pushes any result and returns how
 * many values it pushed. Field getters and setters share one null check that turns a missing
 * instance into a Lua error before any member access. Register must run on a Lua state before
 * scripts can use the library.
 */
using System;
using LuaInterface;

public class SlugControllerWrap
{
	/// <summary>
	/// Builds the Lua-visible method and field tables and registers them on state L, so it must run
	/// before any script indexes SlugController.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the Lua-side name with the callback that serves it. "New" is routed to
		// a callback that raises an error, and "__eq" supplies the equality metamethod, so Lua ==
		// on two controllers runs Lua_Eq instead of Lua's default comparison.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("IgnoreCameraBlockCollisions", IgnoreCameraBlockCollisions),
			new LuaMethod("ResetAI", ResetAI),
			new LuaMethod("PauseController", PauseController),
			new LuaMethod("ResumeController", ResumeController),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("SetDefineRangedWeapon", SetDefineRangedWeapon),
			new LuaMethod("IsChangeWeapon", IsChangeWeapon),
			new LuaMethod("UpdateChangeWeapon", UpdateChangeWeapon),
			new LuaMethod("ChangeWeapon", ChangeWeapon),
			new LuaMethod("restoreDefineWeapon", restoreDefineWeapon),
			new LuaMethod("OnSemiAuto", OnSemiAuto),
			new LuaMethod("OnMoveLeft", OnMoveLeft),
			new LuaMethod("OnReleaseMoveLeft", OnReleaseMoveLeft),
			new LuaMethod("OnMoveRight", OnMoveRight),
			new LuaMethod("OnReleaseMoveRight", OnReleaseMoveRight),
			new LuaMethod("OnMoveStop", OnMoveStop),
			new LuaMethod("OnPress_MainWeaponFire", OnPress_MainWeaponFire),
			new LuaMethod("OnRelease_MainWeaponFire", OnRelease_MainWeaponFire),
			new LuaMethod("OnSitDown", OnSitDown),
			new LuaMethod("OnMoveUp", OnMoveUp),
			new LuaMethod("OnJump", OnJump),
			new LuaMethod("CanHoldJump", CanHoldJump),
			new LuaMethod("OnRelease_Jump", OnRelease_Jump),
			new LuaMethod("OnReturnFromSit", OnReturnFromSit),
			new LuaMethod("OnReturnFromUp", OnReturnFromUp),
			new LuaMethod("OnPress_SubWeaponFire", OnPress_SubWeaponFire),
			new LuaMethod("OnRelease_SubWeaponFire", OnRelease_SubWeaponFire),
			new LuaMethod("UserSkill", UserSkill),
			new LuaMethod("SetSkillAniPlay", SetSkillAniPlay),
			new LuaMethod("SkillAniEnd", SkillAniEnd),
			new LuaMethod("isJumping", isJumping),
			new LuaMethod("isUserSkill", isUserSkill),
			new LuaMethod("isReleaseSkill", isReleaseSkill),
			new LuaMethod("SkillIsMove", SkillIsMove),
			new LuaMethod("SkillIsTurn", SkillIsTurn),
			new LuaMethod("SkillIsJump", SkillIsJump),
			new LuaMethod("SkillIsAttack", SkillIsAttack),
			new LuaMethod("SkillIsSkill", SkillIsSkill),
			new LuaMethod("ActivationPassiveBuff", ActivationPassiveBuff),
			new LuaMethod("PassiveBulletInit", PassiveBulletInit),
			new LuaMethod("PassiveBulletOpen", PassiveBulletOpen),
			new LuaMethod("PassiveBulletClose", PassiveBulletClose),
			new LuaMethod("PassiveBulletFire", PassiveBulletFire),
			new LuaMethod("InitSlugUpper", InitSlugUpper),
			new LuaMethod("ChangeUpperState", ChangeUpperState),
			new LuaMethod("GetSlugUpperState", GetSlugUpperState),
			new LuaMethod("New", _CreateSlugController),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Each field gives a getter and a setter, and a null slot removes that direction of
		// access. SlugData and SlugObjectUpper can only be read from Lua, while EnableTeleport and
		// ForceMoveToHero can only be written. All other fields support both directions.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("m_mainWLookTarget", get_m_mainWLookTarget, set_m_mainWLookTarget),
			new LuaField("useAI", get_useAI, set_useAI),
			new LuaField("UseSkillInfo", get_UseSkillInfo, set_UseSkillInfo),
			new LuaField("SlugData", get_SlugData, null),
			new LuaField("IsMeleeWeapon", get_IsMeleeWeapon, set_IsMeleeWeapon),
			new LuaField("StopForSkill", get_StopForSkill, set_StopForSkill),
			new LuaField("IsFriendSlug", get_IsFriendSlug, set_IsFriendSlug),
			new LuaField("FollowDistanceForFriendSlug", get_FollowDistanceForFriendSlug, set_FollowDistanceForFriendSlug),
			new LuaField("EnableTeleport", null, set_EnableTeleport),
			new LuaField("ForceMoveToHero", null, set_ForceMoveToHero),
			new LuaField("LockIgnoreCameraCollision", get_LockIgnoreCameraCollision, set_LockIgnoreCameraCollision),
			new LuaField("IsFloodAttackMode", get_IsFloodAttackMode, set_IsFloodAttackMode),
			new LuaField("SlugObjectUpper", get_SlugObjectUpper, null),
		};

		// MSControllerBase is passed as the parent type of the registered library, so
		// SlugController is registered together with its base type.
		LuaScriptMgr.RegisterLib(L, "SlugController", typeof(SlugController), methods, fields, typeof(MSControllerBase));
	}

	/// <summary>
	/// Cached once per type, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(SlugController);

	/// <summary>
	/// Every callback carries this attribute so it can be handed to native Lua as a function
	/// pointer on ahead-of-time compiled platforms. Keep it on any callback you add.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSlugController(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so a Lua call to
		// SlugController.New always fails with this message and the return below is never reached
		// in practice.
		LuaDLL.luaL_error(L, "SlugController class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type and reports one result to Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_mainWLookTarget(IntPtr L)
	{
		// In a field getter, stack index 1 holds the object being indexed. The key at index 2 is
		// never read, because each getter is bound to exactly one field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// An explicit cast, so a non-null object of another type throws InvalidCastException here.
		// Only null reaches the check below.
		SlugController obj = (SlugController)o;
		
		// A null instance is reported as a Lua error instead of letting the field access throw a
		// NullReferenceException.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			// The message depends on the Lua type at index 1. A table produces "unknown member
			// name", and any other value, including nil, produces "attempt to index ... on a nil
			// value".
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_mainWLookTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_mainWLookTarget on a nil value");
			}
		}
		
		// Reached only with a non-null obj, because luaL_error above does not return. Pushes the
		// look-at target through the generic Push.
		LuaScriptMgr.Push(L, obj.m_mainWLookTarget);
		// One return value, the field's current content.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useAI(IntPtr L)
	{
		// Same lookup and null check as the m_mainWLookTarget getter, so obj is non-null when
		// useAI is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name useAI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index useAI on a nil value");
			}
		}
		
		// Pushes the bool useAI, which Lua receives as a boolean.
		LuaScriptMgr.Push(L, obj.useAI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseSkillInfo(IntPtr L)
	{
		// Same instance check as the other getters, which guards the UseSkillInfo read below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UseSkillInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UseSkillInfo on a nil value");
			}
		}
		
		// Pushes the MSSkill currently stored in UseSkillInfo. The setter for this field reads the
		// replacement value from stack index 3.
		LuaScriptMgr.Push(L, obj.UseSkillInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugData(IntPtr L)
	{
		// Read-only field: the Register table gives SlugData no setter, so Lua can inspect it but
		// not replace it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugData on a nil value");
			}
		}
		
		// The cast to UnityEngine.Object chooses the Push overload for Unity objects, so SlugData
		// reaches Lua through that path and not the generic one.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.SlugData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMeleeWeapon(IntPtr L)
	{
		// Same instance check as the other getters, which guards the IsMeleeWeapon read below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMeleeWeapon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMeleeWeapon on a nil value");
			}
		}
		
		// Pushes IsMeleeWeapon as a Lua boolean. Scripts can also overwrite it through
		// set_IsMeleeWeapon.
		LuaScriptMgr.Push(L, obj.IsMeleeWeapon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StopForSkill(IntPtr L)
	{
		// Same lookup and error messages as the other getters, applied to StopForSkill.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StopForSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StopForSkill on a nil value");
			}
		}
		
		// Pushes StopForSkill as a boolean for scripts to query.
		LuaScriptMgr.Push(L, obj.StopForSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFriendSlug(IntPtr L)
	{
		// Same instance check as the other getters, which guards the IsFriendSlug read below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFriendSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFriendSlug on a nil value");
			}
		}
		
		// Pushes IsFriendSlug as a Lua boolean.
		LuaScriptMgr.Push(L, obj.IsFriendSlug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FollowDistanceForFriendSlug(IntPtr L)
	{
		// Same lookup and error messages as the other getters, applied to
		// FollowDistanceForFriendSlug.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FollowDistanceForFriendSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FollowDistanceForFriendSlug on a nil value");
			}
		}
		
		// Pushes FollowDistanceForFriendSlug, which Lua receives as a number.
		LuaScriptMgr.Push(L, obj.FollowDistanceForFriendSlug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LockIgnoreCameraCollision(IntPtr L)
	{
		// Same instance check as the other getters, which guards the LockIgnoreCameraCollision
		// read below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockIgnoreCameraCollision");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockIgnoreCameraCollision on a nil value");
			}
		}
		
		// Pushes LockIgnoreCameraCollision as a boolean. IgnoreCameraBlockCollisions is a separate
		// method call and is not routed through this field.
		LuaScriptMgr.Push(L, obj.LockIgnoreCameraCollision);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFloodAttackMode(IntPtr L)
	{
		// Same lookup and error messages as the other getters, applied to IsFloodAttackMode.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFloodAttackMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFloodAttackMode on a nil value");
			}
		}
		
		// Pushes IsFloodAttackMode as a Lua boolean.
		LuaScriptMgr.Push(L, obj.IsFloodAttackMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugObjectUpper(IntPtr L)
	{
		// Read-only field: Register gives SlugObjectUpper no setter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugObjectUpper");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugObjectUpper on a nil value");
			}
		}
		
		// Pushes SlugObjectUpper through the generic Push, unlike SlugData, which is cast to
		// UnityEngine.Object first.
		LuaScriptMgr.Push(L, obj.SlugObjectUpper);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_mainWLookTarget(IntPtr L)
	{
		// Field setters use the same null check as the getters, so assigning to a nil or missing
		// instance raises a Lua error before any write.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_mainWLookTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_mainWLookTarget on a nil value");
			}
		}
		
		// In an assignment, the stack holds the object, the key and then the new value, so the
		// value is read from index 3. GetUnityObject is given the target type
		// GObjectLookAtTargetDetail, and the result is cast to that type before it is stored.
		obj.m_mainWLookTarget = (GObjectLookAtTargetDetail)LuaScriptMgr.GetUnityObject(L, 3, typeof(GObjectLookAtTargetDetail));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useAI(IntPtr L)
	{
		// Same instance check as the other setters, so obj is non-null by the time useAI is
		// written.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name useAI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index useAI on a nil value");
			}
		}
		
		// The new value at index 3 is read with GetBoolean and written straight to useAI.
		obj.useAI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseSkillInfo(IntPtr L)
	{
		// Same instance check as the other setters, which guards the UseSkillInfo write below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UseSkillInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UseSkillInfo on a nil value");
			}
		}
		
		// Reads an MSSkill from index 3 as a Unity object and stores it. The same type is passed
		// to UserSkill and isUserSkill.
		obj.UseSkillInfo = (MSSkill)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSSkill));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsMeleeWeapon(IntPtr L)
	{
		// Same instance check as the other setters, which guards the IsMeleeWeapon write below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMeleeWeapon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMeleeWeapon on a nil value");
			}
		}
		
		// Overwrites IsMeleeWeapon with the boolean at index 3. Nothing in this wrapper ties the
		// flag to the weapon methods.
		obj.IsMeleeWeapon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StopForSkill(IntPtr L)
	{
		// Same instance check as the other setters, which guards the StopForSkill write below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StopForSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StopForSkill on a nil value");
			}
		}
		
		// Stores the boolean at index 3 in StopForSkill.
		obj.StopForSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFriendSlug(IntPtr L)
	{
		// Same instance check as the other setters, which guards the IsFriendSlug write below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFriendSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFriendSlug on a nil value");
			}
		}
		
		// Stores the boolean at index 3 in IsFriendSlug.
		obj.IsFriendSlug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FollowDistanceForFriendSlug(IntPtr L)
	{
		// Same instance check as the other setters, which guards the distance write below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FollowDistanceForFriendSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FollowDistanceForFriendSlug on a nil value");
			}
		}
		
		// GetNumber returns a Lua number as a double, which is narrowed to float here. Values with
		// more precision than a float can hold are rounded, for example 1.0000000001 is stored as
		// 1.0.
		obj.FollowDistanceForFriendSlug = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableTeleport(IntPtr L)
	{
		// Write-only field: Register gives EnableTeleport no getter, so this setter is its only
		// Lua path.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableTeleport");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableTeleport on a nil value");
			}
		}
		
		// Stores the boolean at index 3. Scripts cannot read the value back through this binding.
		obj.EnableTeleport = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForceMoveToHero(IntPtr L)
	{
		// Write-only field: Register gives ForceMoveToHero no getter, so this setter is its only
		// Lua path.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForceMoveToHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForceMoveToHero on a nil value");
			}
		}
		
		// Stores the boolean at index 3 in ForceMoveToHero.
		obj.ForceMoveToHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LockIgnoreCameraCollision(IntPtr L)
	{
		// Same instance check as the other setters, which guards the LockIgnoreCameraCollision
		// write below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockIgnoreCameraCollision");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockIgnoreCameraCollision on a nil value");
			}
		}
		
		// Stores the boolean at index 3 in LockIgnoreCameraCollision.
		obj.LockIgnoreCameraCollision = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFloodAttackMode(IntPtr L)
	{
		// Same instance check as the other setters, which guards the IsFloodAttackMode write
		// below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugController obj = (SlugController)o;
		
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFloodAttackMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFloodAttackMode on a nil value");
			}
		}
		
		// Stores the boolean at index 3 in IsFloodAttackMode.
		obj.IsFloodAttackMode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IgnoreCameraBlockCollisions(IntPtr L)
	{
		// For method callbacks, the expected count includes the instance. A colon call such as
		// c:IgnoreCameraBlockCollisions(true) supplies 2 arguments, the instance and the flag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Fetches and type-checks the instance at index 1 under the name "SlugController", then
		// forwards the boolean at index 2.
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.IgnoreCameraBlockCollisions(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAI(IntPtr L)
	{
		// A count of 1 means only the instance. Methods with no parameters must be called with
		// colon syntax and no extra arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.ResetAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseController(IntPtr L)
	{
		// Takes only the instance. PauseController and ResumeController are exposed as separate
		// calls, and this wrapper keeps no pause state of its own.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.PauseController();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.ResumeController();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		// Forwards directly to SlugController.Initialize. This wrapper adds no ordering check
		// before the other methods can be called.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.Initialize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDefineRangedWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// The weapon at index 2 is fetched as a Unity object of type MSWeapon and cast to that
		// type before the call.
		MSWeapon arg0 = (MSWeapon)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSWeapon));
		obj.SetDefineRangedWeapon(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsChangeWeapon(IntPtr L)
	{
		// Takes three arguments: the instance and two numbers.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Each number is converted to int by truncating toward zero, so 2.9 becomes 2 and -1.5
		// becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsChangeWeapon(arg0,arg1);
		// The bool result is pushed back to Lua as its single return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateChangeWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.UpdateChangeWeapon();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeWeapon(IntPtr L)
	{
		// Takes the same two integer arguments as IsChangeWeapon, truncated the same way, and
		// returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ChangeWeapon(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int restoreDefineWeapon(IntPtr L)
	{
		// Lua sees this method under the same lower-case name that SlugController uses.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.restoreDefineWeapon();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSemiAuto(IntPtr L)
	{
		// Takes only the instance and forwards to OnSemiAuto.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnSemiAuto();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveLeft(IntPtr L)
	{
		// Takes two arguments: the instance and a joystick parameter.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// JoyStickParam is fetched with GetNetObject, the path for plain .NET objects, and not
		// with the Unity-object getter used for weapons and skills.
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnMoveLeft(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReleaseMoveLeft(IntPtr L)
	{
		// Release handlers take no joystick data, only the instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnReleaseMoveLeft();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Reads the JoyStickParam in the same way as OnMoveLeft.
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnMoveRight(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReleaseMoveRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnReleaseMoveRight();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveStop(IntPtr L)
	{
		// Takes only the instance and forwards to OnMoveStop.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnMoveStop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPress_MainWeaponFire(IntPtr L)
	{
		// Press and release of the main weapon fire are separate calls, each taking only the
		// instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnPress_MainWeaponFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRelease_MainWeaponFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnRelease_MainWeaponFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSitDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Sitting down receives a JoyStickParam in the same way as the move handlers.
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnSitDown(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Reads the JoyStickParam in the same way as OnSitDown.
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnMoveUp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnJump(IntPtr L)
	{
		// Unlike OnSitDown and OnMoveUp, jumping takes no joystick argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnJump();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanHoldJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Returns a boolean to Lua, unlike the press and release handlers, which push nothing.
		bool o = obj.CanHoldJump();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRelease_Jump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnRelease_Jump();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReturnFromSit(IntPtr L)
	{
		// Returning from sit and from up are separate calls, each taking only the instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnReturnFromSit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReturnFromUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnReturnFromUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPress_SubWeaponFire(IntPtr L)
	{
		// Press and release of the sub weapon fire take only the instance, like the main weapon
		// pair.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnPress_SubWeaponFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRelease_SubWeaponFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.OnRelease_SubWeaponFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// The skill at index 2 is fetched as a Unity object of type MSSkill, the same type stored
		// in the UseSkillInfo field.
		MSSkill arg0 = (MSSkill)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSSkill));
		obj.UserSkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillAniPlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.SetSkillAniPlay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillAniEnd(IntPtr L)
	{
		// Takes two arguments: the instance and a number, which is passed on as a float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// SlugController.SkillAniEnd returns an IEnumerator, and this wrapper pushes that
		// enumerator to Lua without starting or advancing it.
		System.Collections.IEnumerator o = obj.SkillAniEnd(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isJumping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Returns the jumping state to Lua as a boolean.
		bool o = obj.isJumping();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isUserSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Reads an MSSkill argument in the same way as UserSkill, then pushes the bool result.
		MSSkill arg0 = (MSSkill)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSSkill));
		bool o = obj.isUserSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isReleaseSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// The parameterless skill queries in this and the next callbacks each return a single
		// boolean to Lua.
		bool o = obj.isReleaseSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillIsMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		bool o = obj.SkillIsMove();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillIsTurn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		bool o = obj.SkillIsTurn();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillIsJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		bool o = obj.SkillIsJump();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillIsAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		bool o = obj.SkillIsAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillIsSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		bool o = obj.SkillIsSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActivationPassiveBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.ActivationPassiveBuff();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PassiveBulletInit(IntPtr L)
	{
		// Takes only the instance. The other passive-bullet calls (open, close and fire) are
		// exposed separately.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.PassiveBulletInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PassiveBulletOpen(IntPtr L)
	{
		// Six arguments: the instance followed by five parameters (a string, an int, a bool and
		// two more ints).
		LuaScriptMgr.CheckArgsCount(L, 6);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The int arguments at indexes 3, 5 and 6 are truncated toward zero in the same way as the
		// weapon-change arguments.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.PassiveBulletOpen(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PassiveBulletClose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.PassiveBulletClose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PassiveBulletFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.PassiveBulletFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSlugUpper(IntPtr L)
	{
		// Takes only the instance and forwards to InitSlugUpper.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		obj.InitSlugUpper();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeUpperState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// The state value is fetched as a .NET object, unboxed as int and then cast to StateType,
		// so it must arrive boxed as an int-compatible value.
		StateType arg0 = (StateType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(StateType));
		obj.ChangeUpperState(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSlugUpperState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugController obj = (SlugController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlugController");
		// Pushes the SlugUpperStateController returned by the controller as one result.
		SlugUpperStateController o = obj.GetSlugUpperState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are read with `as`, so any value that is not a UnityEngine.Object becomes
		// null instead of throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both sides are typed as UnityEngine.Object, so this comparison uses that type's
		// overloaded equality operator and not reference equality on object.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
