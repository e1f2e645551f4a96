/*
 * Exposes MSUnitObject to Lua scripts through the LuaInterface binding layer. Register builds a
 * table of method callbacks and a table of field getter/setter pairs and hands both to
 * LuaScriptMgr.RegisterLib under the Lua name MSUnitObject, with MonoBehaviour given as the base
 * type. Each callback is a static function that takes the Lua state, reads its arguments from the
 * Lua stack, forwards them to the matching MSUnitObject member and returns how many values it
 * pushed back. Field accessors expect the unit in stack slot 1, and setters take the new value
 * from slot 3. Overloaded methods choose a target first by argument count and then, for most of
 * them, by argument types, and raise a Lua error when nothing matches. Apart from the cached class
 * Type, nothing is kept between calls.
 */
using System;
using LuaInterface;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static-only bridge: every callback and Register are static, so the class holds no per-instance
/// state and the only field is the cached Type.
/// </summary>
public class MSUnitObjectWrap
{
	/// <summary>
	/// Does nothing. Lua reaches the binding only through the static delegates that Register hands
	/// over, so creating an instance has no effect on it.
	/// </summary>
	public MSUnitObjectWrap()
	{
	}

	/// <summary>
	/// Set once per AppDomain when the class initialises. GetClassType returns it to Lua so that
	/// scripts can get the System.Type of MSUnitObject.
	/// </summary>
	static Type classType = typeof(MSUnitObject);

	/// <summary>
	/// Script access to every MSUnitObject name listed below depends on this call having run for
	/// state L. Each LuaMethod pairs a Lua-visible name with a static callback, and each LuaField
	/// pairs a name with a getter and a setter, either of which may be null.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua method name to callback. Most names match the MSUnitObject member they forward to.
		// New is bound to a callback that always raises an error, GetClassType returns the Type,
		// and __eq, the Lua equality metamethod name, is bound to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Exit", Exit),
			new LuaMethod("RemoveAllBuffEffect", RemoveAllBuffEffect),
			new LuaMethod("Clear", Clear),
			new LuaMethod("SetSkillAngles", SetSkillAngles),
			new LuaMethod("RefreshAttr", RefreshAttr),
			new LuaMethod("SetAttr", SetAttr),
			new LuaMethod("AddAttr", AddAttr),
			new LuaMethod("GetAttr", GetAttr),
			new LuaMethod("GetHp", GetHp),
			new LuaMethod("GetAttackPower", GetAttackPower),
			new LuaMethod("GetAttackSpeed", GetAttackSpeed),
			new LuaMethod("GetArmor", GetArmor),
			new LuaMethod("GetMoveSpeed", GetMoveSpeed),
			new LuaMethod("GetHate", GetHate),
			new LuaMethod("GetClass", GetClass),
			new LuaMethod("GetSkill", GetSkill),
			new LuaMethod("GetMaxHp", GetMaxHp),
			new LuaMethod("ShowLifeLine", ShowLifeLine),
			new LuaMethod("GetUnitInfo", GetUnitInfo),
			new LuaMethod("Die", Die),
			new LuaMethod("GetBaseRadius", GetBaseRadius),
			new LuaMethod("GetBaseExp", GetBaseExp),
			new LuaMethod("GetBuff", GetBuff),
			new LuaMethod("Pause", Pause),
			new LuaMethod("Resume", Resume),
			new LuaMethod("AddBuff", AddBuff),
			new LuaMethod("AddEffect", AddEffect),
			new LuaMethod("RemoveEffect", RemoveEffect),
			new LuaMethod("ChangeAction", ChangeAction),
			new LuaMethod("GetBeAttackedOffset", GetBeAttackedOffset),
			new LuaMethod("GetBeAttackedPoint", GetBeAttackedPoint),
			new LuaMethod("OnAttack", OnAttack),
			new LuaMethod("BeforeDamage", BeforeDamage),
			new LuaMethod("AfterDamaged", AfterDamaged),
			new LuaMethod("BeforeDamageTarget", BeforeDamageTarget),
			new LuaMethod("AfterDamageTarget", AfterDamageTarget),
			new LuaMethod("OnCastSkill", OnCastSkill),
			new LuaMethod("GetBaseId", GetBaseId),
			new LuaMethod("Shake", Shake),
			new LuaMethod("LevelUp", LevelUp),
			new LuaMethod("RefreshPassiveSkills", RefreshPassiveSkills),
			new LuaMethod("InitPassiveSkillBuffs", InitPassiveSkillBuffs),
			new LuaMethod("InitTalentSkillBuffs", InitTalentSkillBuffs),
			new LuaMethod("StartPassiveSkillBuffs", StartPassiveSkillBuffs),
			new LuaMethod("StartTalentSkillBuffs", StartTalentSkillBuffs),
			new LuaMethod("RefreshTalentSkills", RefreshTalentSkills),
			new LuaMethod("StartAllPassiveSkillBuffs", StartAllPassiveSkillBuffs),
			new LuaMethod("GetRadius", GetRadius),
			new LuaMethod("GetFireRange", GetFireRange),
			new LuaMethod("ClearTarget", ClearTarget),
			new LuaMethod("ClearAnimation", ClearAnimation),
			new LuaMethod("HandleDamage", HandleDamage),
			new LuaMethod("SetCollier", SetCollier),
			new LuaMethod("SetTransportation", SetTransportation),
			new LuaMethod("DisableTransportation", DisableTransportation),
			new LuaMethod("SetModelDirection", SetModelDirection),
			new LuaMethod("InitAI", InitAI),
			new LuaMethod("StartAI", StartAI),
			new LuaMethod("StopAI", StopAI),
			new LuaMethod("OnPause", OnPause),
			new LuaMethod("GetSkeletonAniPath", GetSkeletonAniPath),
			new LuaMethod("InitializeAfterLoadData", InitializeAfterLoadData),
			new LuaMethod("IsMainSkill", IsMainSkill),
			new LuaMethod("IsMeleeSkill", IsMeleeSkill),
			new LuaMethod("IsAssistSkill", IsAssistSkill),
			new LuaMethod("ClearCommander", ClearCommander),
			new LuaMethod("LockController", LockController),
			new LuaMethod("PauseController", PauseController),
			new LuaMethod("ResumeController", ResumeController),
			new LuaMethod("GetColliderCenter", GetColliderCenter),
			new LuaMethod("GetColliderRadius", GetColliderRadius),
			new LuaMethod("GetColliderHeight", GetColliderHeight),
			new LuaMethod("GetColliderWidth", GetColliderWidth),
			new LuaMethod("GetColliderDirection", GetColliderDirection),
			new LuaMethod("SelectSkill", SelectSkill),
			new LuaMethod("GetMainSkill", GetMainSkill),
			new LuaMethod("GetMeleeSkill", GetMeleeSkill),
			new LuaMethod("GetAssistSkill", GetAssistSkill),
			new LuaMethod("ChangeMainSkill", ChangeMainSkill),
			new LuaMethod("ResetMainSkill", ResetMainSkill),
			new LuaMethod("ChangeAssistSkill", ChangeAssistSkill),
			new LuaMethod("ResetAssistSkill", ResetAssistSkill),
			new LuaMethod("FindBone", FindBone),
			new LuaMethod("SetStartTime", SetStartTime),
			new LuaMethod("TimePause", TimePause),
			new LuaMethod("OnUpdateTime", OnUpdateTime),
			new LuaMethod("IsManual", IsManual),
			new LuaMethod("IsValid", IsValid),
			new LuaMethod("UpdateCurSector", UpdateCurSector),
			new LuaMethod("IsHardEnemy", IsHardEnemy),
			new LuaMethod("IsEnemyOutSideViewBySide", IsEnemyOutSideViewBySide),
			new LuaMethod("IsAniDirty", IsAniDirty),
			new LuaMethod("ResetAniDirty", ResetAniDirty),
			new LuaMethod("New", _CreateMSUnitObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Property table: the second argument is the getter and the third is the setter. A null
		// getter makes a member write-only from Lua, as with SkinName. A null setter makes it
		// read-only, as with ResUnit, Name, Weapons, IsDead and Commander. What happens when a
		// script uses the missing direction is decided by RegisterLib.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnSetHP", get_OnSetHP, set_OnSetHP),
			new LuaField("m_loadedInScene", get_m_loadedInScene, set_m_loadedInScene),
			new LuaField("PVPFloor", get_PVPFloor, set_PVPFloor),
			new LuaField("SitHeightRatio", get_SitHeightRatio, null),
			new LuaField("GrovelHeightRatio", get_GrovelHeightRatio, null),
			new LuaField("IsCanMove", get_IsCanMove, set_IsCanMove),
			new LuaField("IsCanTurn", get_IsCanTurn, set_IsCanTurn),
			new LuaField("IsCanJump", get_IsCanJump, set_IsCanJump),
			new LuaField("IsCanAttack", get_IsCanAttack, set_IsCanAttack),
			new LuaField("IsCanSkill", get_IsCanSkill, set_IsCanSkill),
			new LuaField("DeadTimestamp", get_DeadTimestamp, set_DeadTimestamp),
			new LuaField("FiredBulletCount", get_FiredBulletCount, set_FiredBulletCount),
			new LuaField("ID", get_ID, set_ID),
			new LuaField("ResUnit", get_ResUnit, null),
			new LuaField("Name", get_Name, null),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("TemplateID", get_TemplateID, set_TemplateID),
			new LuaField("Targets", get_Targets, set_Targets),
			new LuaField("Target", get_Target, set_Target),
			new LuaField("SkinName", null, set_SkinName),
			new LuaField("MainModel", get_MainModel, set_MainModel),
			new LuaField("ModelList", get_ModelList, null),
			new LuaField("StateID", get_StateID, set_StateID),
			new LuaField("LastStateID", get_LastStateID, set_LastStateID),
			new LuaField("IsStateDirty", get_IsStateDirty, set_IsStateDirty),
			new LuaField("UserFlag", get_UserFlag, set_UserFlag),
			new LuaField("CurDirection", get_CurDirection, set_CurDirection),
			new LuaField("ReversedDirection", get_ReversedDirection, null),
			new LuaField("IsDirChanged", get_IsDirChanged, set_IsDirChanged),
			new LuaField("DirectionProvider", get_DirectionProvider, null),
			new LuaField("Weapons", get_Weapons, null),
			new LuaField("IsInitializeAfterLoadData", get_IsInitializeAfterLoadData, null),
			new LuaField("AITree", get_AITree, null),
			new LuaField("FactionType", get_FactionType, set_FactionType),
			new LuaField("UnitType", get_UnitType, set_UnitType),
			new LuaField("CachedTrans", get_CachedTrans, null),
			new LuaField("Center", get_Center, null),
			new LuaField("Motion", get_Motion, null),
			new LuaField("UnitShow", get_UnitShow, null),
			new LuaField("WeaponBone", get_WeaponBone, set_WeaponBone),
			new LuaField("ReadySkill", get_ReadySkill, set_ReadySkill),
			new LuaField("PrecastingSkill", get_PrecastingSkill, set_PrecastingSkill),
			new LuaField("CastingSkill", get_CastingSkill, set_CastingSkill),
			new LuaField("CastingSkillID", get_CastingSkillID, set_CastingSkillID),
			new LuaField("Controller", get_Controller, set_Controller),
			new LuaField("SkillDirection", get_SkillDirection, set_SkillDirection),
			new LuaField("SectorID", get_SectorID, set_SectorID),
			new LuaField("HasSoughtTarget", get_HasSoughtTarget, set_HasSoughtTarget),
			new LuaField("IsFirstSought", get_IsFirstSought, set_IsFirstSought),
			new LuaField("DistanceOffset", get_DistanceOffset, set_DistanceOffset),
			new LuaField("DamagedSkill", get_DamagedSkill, null),
			new LuaField("DamagedCaster", get_DamagedCaster, null),
			new LuaField("IsReady", get_IsReady, set_IsReady),
			new LuaField("Buffs", get_Buffs, null),
			new LuaField("BuffList", get_BuffList, null),
			new LuaField("ActiveBuffs", get_ActiveBuffs, null),
			new LuaField("PassiveBuffs", get_PassiveBuffs, null),
			new LuaField("ChangedSkillBuffs", get_ChangedSkillBuffs, null),
			new LuaField("HasParachute", get_HasParachute, set_HasParachute),
			new LuaField("BuffEffectList", get_BuffEffectList, null),
			new LuaField("hasEntrance", get_hasEntrance, set_hasEntrance),
			new LuaField("IsIgnoreHit", get_IsIgnoreHit, set_IsIgnoreHit),
			new LuaField("IsRunning", get_IsRunning, set_IsRunning),
			new LuaField("IsSkillChanged", get_IsSkillChanged, set_IsSkillChanged),
			new LuaField("PushingTarget", get_PushingTarget, set_PushingTarget),
			new LuaField("IsPushed", get_IsPushed, set_IsPushed),
			new LuaField("BodyCollider", get_BodyCollider, null),
			new LuaField("BaseObject", get_BaseObject, null),
			new LuaField("IsDead", get_IsDead, null),
			new LuaField("Commander", get_Commander, null),
		};

		// Passes both tables along with MonoBehaviour as the parent type. The string here is the
		// name scripts use, so changing it breaks every script reference to MSUnitObject.
		LuaScriptMgr.RegisterLib(L, "MSUnitObject", typeof(MSUnitObject), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback lets native Lua code call this static method under ahead-of-time
	/// compilation. Every callback here has the LuaCSFunction shape: it takes the state and returns
	/// the number of results it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSUnitObject(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so a script calling
		// MSUnitObject.New always fails here. The return below exists only to satisfy the C#
		// compiler.
		LuaDLL.luaL_error(L, "MSUnitObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself as the single result, so scripts can compare or
		// inspect the bound type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by every get_ callback below. Slot 1 holds the unit, which is
	/// converted to a C# object and cast. If that gives null, a Lua error is raised whose text
	/// depends on the Lua type of slot 1; otherwise the member is pushed and 1 is returned. Here
	/// the value pushed is the SetHP delegate in OnSetHP, which may be a wrapper around a Lua
	/// function installed by set_OnSetHP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSetHP(IntPtr L)
	{
		// Slot 1 is the value being indexed, that is, whatever stood left of the dot in the Lua
		// expression.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, not an "as" cast. A non-null object of another type throws
		// InvalidCastException instead of reaching the null branch.
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			// Only the Lua type of slot 1 is looked at, and only to choose the error text.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table in slot 1 cannot be a unit, so the error reports the member as
			// unknown on that table rather than as a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSetHP");
			}
			else
			{
				// Any other value without a unit, nil included, gets the nil-index message. Since
				// luaL_error does not return, the push below never runs with a null obj.
				LuaDLL.luaL_error(L, "attempt to index OnSetHP on a nil value");
			}
		}

		// Pushes the delegate as a Lua value. Lua sees nil-like behaviour only if OnSetHP has
		// never been assigned.
		LuaScriptMgr.Push(L, obj.OnSetHP);
		return 1;
	}

	/// <summary>
	/// Same guard as get_OnSetHP. The value read here is the one set_m_loadedInScene writes from a
	/// Lua boolean through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_loadedInScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_loadedInScene");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_loadedInScene on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_loadedInScene);
		return 1;
	}

	/// <summary>
	/// Reads PVPFloor. set_PVPFloor stores it as an int cut down from the Lua number, so a script
	/// that writes 2.8 reads back 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVPFloor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVPFloor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVPFloor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PVPFloor);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua: the field table gives SitHeightRatio no setter, so this getter is the
	/// only script access to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SitHeightRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SitHeightRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SitHeightRatio on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SitHeightRatio);
		return 1;
	}

	/// <summary>
	/// Read-only like SitHeightRatio. Scripts can read GrovelHeightRatio but no setter is
	/// registered for it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GrovelHeightRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GrovelHeightRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GrovelHeightRatio on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GrovelHeightRatio);
		return 1;
	}

	/// <summary>
	/// IsCanMove, IsCanTurn, IsCanJump, IsCanAttack and IsCanSkill each have a getter here and a
	/// GetBoolean setter further down. A value written from Lua therefore reads back as the same
	/// boolean unless other code changes the flag in between.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanMove on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanMove);
		return 1;
	}

	/// <summary>
	/// Reads IsCanTurn through the same slot-1 guard. Its setter, set_IsCanTurn, converts slot 3
	/// with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanTurn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanTurn on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanTurn);
		return 1;
	}

	/// <summary>
	/// Reads IsCanJump. The matching setter uses GetBoolean, so the flag is always a C# bool on the
	/// object side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanJump");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanJump on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanJump);
		return 1;
	}

	/// <summary>
	/// Reads IsCanAttack. It is paired in the field table with set_IsCanAttack, which is likewise
	/// written from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanAttack);
		return 1;
	}

	/// <summary>
	/// Reads IsCanSkill, the last of the IsCan flags exposed with both directions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCanSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsCanSkill);
		return 1;
	}

	/// <summary>
	/// set_DeadTimestamp narrows the Lua double to float, so the value read here can differ from
	/// what was written in its low digits. For example, 0.1 is stored as float and comes back as
	/// about 0.100000001490116.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeadTimestamp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeadTimestamp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeadTimestamp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DeadTimestamp);
		return 1;
	}

	/// <summary>
	/// Reads FiredBulletCount. The setter truncates the Lua number to int, so 4.9 is stored and
	/// read back as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FiredBulletCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FiredBulletCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FiredBulletCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FiredBulletCount);
		return 1;
	}

	/// <summary>
	/// ID is both readable and writable from Lua. set_ID truncates the assigned number toward zero
	/// before storing it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	/// <summary>
	/// Read-only, since the field table has no setter for it. It is pushed with PushObject rather
	/// than the Push overloads most value members use.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUnit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResUnit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResUnit on a nil value");
			}
		}

		// PushObject is the helper chosen for this member; the other read-only object members such
		// as ModelList and Motion also use it.
		LuaScriptMgr.PushObject(L, obj.ResUnit);
		return 1;
	}

	/// <summary>
	/// Name is exposed for reading only, with no setter in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	/// <summary>
	/// Level can be set directly from Lua through set_Level, which truncates the number. LevelUp is
	/// a separate registered method and does not go through this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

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

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	/// <summary>
	/// Reads TemplateID. Its setter stores an int truncated from the Lua number, the same way as ID
	/// and Level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TemplateID);
		return 1;
	}

	/// <summary>
	/// Pushes the Targets collection with PushObject. set_Targets accepts only a
	/// List&lt;MSUnitObject&gt; taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Targets(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Targets");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Targets on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Targets);
		return 1;
	}

	/// <summary>
	/// Reads the single Target. set_Target converts slot 3 with GetUnityObject typed as
	/// MSUnitObject, unlike Targets, which uses GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Target);
		return 1;
	}

	/// <summary>
	/// Reads MainModel. Its setter expects a SkeletonAnimation taken through GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainModel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MainModel);
		return 1;
	}

	/// <summary>
	/// ModelList is read-only from Lua and is pushed as an object. The FindBone method takes a
	/// List&lt;SkeletonAnimation&gt; from scripts separately.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ModelList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ModelList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ModelList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ModelList);
		return 1;
	}

	/// <summary>
	/// Reads StateID. set_StateID expects a StateID value passed as a C# object and casts it with
	/// GetNetObject, not a plain Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StateID);
		return 1;
	}

	/// <summary>
	/// Reads LastStateID. It is written the same way as StateID, through GetNetObject typed as
	/// StateID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastStateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastStateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastStateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LastStateID);
		return 1;
	}

	/// <summary>
	/// Reads IsStateDirty. It is a bool on both sides, written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStateDirty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsStateDirty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsStateDirty on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsStateDirty);
		return 1;
	}

	/// <summary>
	/// Reads UserFlag. The setter truncates the Lua number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserFlag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserFlag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserFlag on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UserFlag);
		return 1;
	}

	/// <summary>
	/// Reads CurDirection. set_CurDirection takes an MSDirection through GetNetObject, and the
	/// related ReversedDirection is read-only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurDirection on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurDirection);
		return 1;
	}

	/// <summary>
	/// No setter is registered for ReversedDirection, so scripts can only read it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReversedDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReversedDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReversedDirection on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ReversedDirection);
		return 1;
	}

	/// <summary>
	/// Reads IsDirChanged. It is a bool written through GetBoolean in set_IsDirChanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDirChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDirChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDirChanged on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDirChanged);
		return 1;
	}

	/// <summary>
	/// Read-only object member pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DirectionProvider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DirectionProvider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DirectionProvider on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.DirectionProvider);
		return 1;
	}

	/// <summary>
	/// The only getter that uses PushArray, matching Weapons being an array member. It is read-only
	/// from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapons");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapons on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.Weapons);
		return 1;
	}

	/// <summary>
	/// Read-only flag. The InitializeAfterLoadData method is registered separately and is the
	/// Lua-visible call with the matching name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInitializeAfterLoadData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInitializeAfterLoadData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInitializeAfterLoadData on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsInitializeAfterLoadData);
		return 1;
	}

	/// <summary>
	/// AITree is read-only. InitAI, StartAI and StopAI are the registered methods that act on AI
	/// from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AITree(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AITree");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AITree on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AITree);
		return 1;
	}

	/// <summary>
	/// Reads FactionType. The setter casts a FactionType object from slot 3 through GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FactionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FactionType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FactionType);
		return 1;
	}

	/// <summary>
	/// Reads UnitType. It is written through GetNetObject typed as UnitType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnitType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnitType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UnitType);
		return 1;
	}

	/// <summary>
	/// Read-only member pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CachedTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CachedTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CachedTrans on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CachedTrans);
		return 1;
	}

	/// <summary>
	/// Read-only member. No setter is registered for Center.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Center(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Center");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Center on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Center);
		return 1;
	}

	/// <summary>
	/// Read-only and pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Motion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Motion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Motion on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Motion);
		return 1;
	}

	/// <summary>
	/// Read-only and pushed with PushObject, like Motion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnitShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnitShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitShow on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.UnitShow);
		return 1;
	}

	/// <summary>
	/// Pushed with PushObject. set_WeaponBone takes a Spine.Bone, the same type FindBone returns,
	/// so a script can pass a FindBone result straight into WeaponBone.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponBone(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponBone");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponBone on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.WeaponBone);
		return 1;
	}

	/// <summary>
	/// ReadySkill, PrecastingSkill and CastingSkill are three Skill members. Each is read with
	/// PushObject and written through GetNetObject typed as Skill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReadySkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReadySkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReadySkill on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ReadySkill);
		return 1;
	}

	/// <summary>
	/// Reads PrecastingSkill; see the note on get_ReadySkill for how the three Skill members are
	/// read and written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrecastingSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PrecastingSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PrecastingSkill on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.PrecastingSkill);
		return 1;
	}

	/// <summary>
	/// Reads CastingSkill. Its numeric counterpart CastingSkillID is a separate int member with its
	/// own accessors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CastingSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingSkill on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.CastingSkill);
		return 1;
	}

	/// <summary>
	/// Reads CastingSkillID. Writing it goes through an int truncation and does not touch
	/// CastingSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingSkillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CastingSkillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingSkillID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CastingSkillID);
		return 1;
	}

	/// <summary>
	/// Reads Controller. set_Controller accepts a HeroController through GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Controller(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Controller");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Controller on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Controller);
		return 1;
	}

	/// <summary>
	/// Reads SkillDirection. Its setter expects a Transform through GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillDirection on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkillDirection);
		return 1;
	}

	/// <summary>
	/// Reads SectorID. The setter stores a truncated int, and UpdateCurSector is the separate
	/// method registered under the matching name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SectorID);
		return 1;
	}

	/// <summary>
	/// Reads HasSoughtTarget. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasSoughtTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasSoughtTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasSoughtTarget on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HasSoughtTarget);
		return 1;
	}

	/// <summary>
	/// Reads IsFirstSought. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFirstSought(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFirstSought");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFirstSought on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsFirstSought);
		return 1;
	}

	/// <summary>
	/// Reads DistanceOffset. The setter truncates to int, so 1.5 written from Lua reads back as 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DistanceOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DistanceOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DistanceOffset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DistanceOffset);
		return 1;
	}

	/// <summary>
	/// Read-only and pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamagedSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DamagedSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DamagedSkill on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.DamagedSkill);
		return 1;
	}

	/// <summary>
	/// Read-only. Unlike DamagedSkill it is pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamagedCaster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DamagedCaster");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DamagedCaster on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DamagedCaster);
		return 1;
	}

	/// <summary>
	/// Reads IsReady. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsReady(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsReady");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsReady on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsReady);
		return 1;
	}

	/// <summary>
	/// Buffs, BuffList, ActiveBuffs, PassiveBuffs and ChangedSkillBuffs are all read-only from Lua
	/// and pushed with PushObject. Scripts cannot replace any of them through a field assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Buffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Buffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Buffs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Buffs);
		return 1;
	}

	/// <summary>
	/// Read-only buff collection. No setter is registered for BuffList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.BuffList);
		return 1;
	}

	/// <summary>
	/// Read-only buff collection. No setter is registered for ActiveBuffs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveBuffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActiveBuffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActiveBuffs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ActiveBuffs);
		return 1;
	}

	/// <summary>
	/// Read-only buff collection. No setter is registered for PassiveBuffs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PassiveBuffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PassiveBuffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PassiveBuffs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.PassiveBuffs);
		return 1;
	}

	/// <summary>
	/// Read-only buff collection. No setter is registered for ChangedSkillBuffs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangedSkillBuffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangedSkillBuffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangedSkillBuffs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ChangedSkillBuffs);
		return 1;
	}

	/// <summary>
	/// Reads HasParachute. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasParachute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasParachute");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasParachute on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HasParachute);
		return 1;
	}

	/// <summary>
	/// Read-only. The registered RemoveAllBuffEffect method is the Lua-side call under the related
	/// name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffEffectList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffEffectList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffEffectList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.BuffEffectList);
		return 1;
	}

	/// <summary>
	/// The Lua-visible name keeps the lower-case hasEntrance exactly as the C# member has it, so
	/// scripts must use the same case.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasEntrance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hasEntrance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hasEntrance on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.hasEntrance);
		return 1;
	}

	/// <summary>
	/// Reads IsIgnoreHit. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsIgnoreHit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsIgnoreHit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsIgnoreHit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsIgnoreHit);
		return 1;
	}

	/// <summary>
	/// Reads IsRunning. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRunning(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRunning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRunning on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRunning);
		return 1;
	}

	/// <summary>
	/// Reads IsSkillChanged. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSkillChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkillChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkillChanged on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSkillChanged);
		return 1;
	}

	/// <summary>
	/// Reads PushingTarget with Push. Its setter expects an MSUnitObject through GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PushingTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PushingTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PushingTarget on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PushingTarget);
		return 1;
	}

	/// <summary>
	/// Reads IsPushed. It is a bool written through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPushed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPushed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPushed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsPushed);
		return 1;
	}

	/// <summary>
	/// Read-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyCollider on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BodyCollider);
		return 1;
	}

	/// <summary>
	/// Read-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BaseObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BaseObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BaseObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BaseObject);
		return 1;
	}

	/// <summary>
	/// Read-only. Scripts cannot set IsDead directly, and Die is the registered method under the
	/// related name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDead);
		return 1;
	}

	/// <summary>
	/// Read-only. ClearCommander is the registered method under the related name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Commander(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Commander");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Commander on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Commander);
		return 1;
	}

	/// <summary>
	/// Setter for the OnSetHP delegate. It accepts either a SetHP delegate passed as a C# object or
	/// a Lua function, which is wrapped so that C# can invoke it like any other SetHP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSetHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSetHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSetHP on a nil value");
			}
		}

		// Slot 3 holds the value being assigned. Its Lua type alone decides which of the two
		// conversions below is used.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Any non-function value, such as a SetHP delegate obtained from C#, goes through
			 // GetNetObject with the delegate type and is cast directly.
			 obj.OnSetHP = (MSUnitObject.SetHP)LuaScriptMgr.GetNetObject(L, 3, typeof(MSUnitObject.SetHP));
		}	
		else
		{
			// The LuaFunction reference is captured by the closure below, so it stays reachable
			// for as long as the delegate stays stored in OnSetHP.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The (Single, Boolean) parameters must match MSUnitObject.SetHP for this lambda to
			// convert to it. The closure also captures L, so the Lua function always runs on the
			// state that assigned it.
			obj.OnSetHP = (System.Single param0, System.Boolean param1) =>
			{
				// BeginPCall records the stack top so that EndPCall can restore it. The two pushes
				// become the Lua function's arguments in order; for example, OnSetHP(75.5, true)
				// calls the script function with 75.5 and true, and PCall is told the argument
				// count is 2.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}
		// Setters push nothing, so 0 results go back to Lua.
		return 0;
	}

	/// <summary>
	/// Setter pattern used by every set_ callback below: the same slot-1 guard and messages as the
	/// getters, then slot 3 converted to the member's type and assigned. Boolean members such as
	/// this one go through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_loadedInScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_loadedInScene");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_loadedInScene on a nil value");
			}
		}

		obj.m_loadedInScene = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVPFloor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVPFloor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVPFloor on a nil value");
			}
		}

		// The (int) cast on the Lua double truncates toward zero, so 3.7 becomes 3 and -3.7
		// becomes -3. Values beyond int range give an unspecified result under C#'s unchecked
		// conversion.
		obj.PVPFloor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanMove on a nil value");
			}
		}

		// Each IsCan flag setter has the same shape and differs only in the member assigned.
		obj.IsCanMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanTurn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanTurn on a nil value");
			}
		}

		obj.IsCanTurn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanJump");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanJump on a nil value");
			}
		}

		obj.IsCanJump = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanAttack on a nil value");
			}
		}

		obj.IsCanAttack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCanSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCanSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCanSkill on a nil value");
			}
		}

		obj.IsCanSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeadTimestamp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeadTimestamp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeadTimestamp on a nil value");
			}
		}

		// Narrowed from double to float. Large timestamps lose precision; for example, 16777217 is
		// stored as 16777216.
		obj.DeadTimestamp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FiredBulletCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FiredBulletCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FiredBulletCount on a nil value");
			}
		}

		// Truncated to int before storing, so fractional counts from Lua are dropped.
		obj.FiredBulletCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// Truncates the Lua number, so ID 12.9 is stored as 12.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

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

		// Direct assignment to Level, truncated to int. It does not go through LevelUp.
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
			}
		}

		// TemplateID is truncated to int like ID.
		obj.TemplateID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Targets(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Targets");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Targets on a nil value");
			}
		}

		// GetNetObject is asked for a List<MSUnitObject>. Any other object in slot 3 makes the
		// cast throw rather than assign.
		obj.Targets = (System.Collections.Generic.List<MSUnitObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<MSUnitObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		// Target is read through GetUnityObject, the path used in this file for MSUnitObject and
		// other Unity component arguments.
		obj.Target = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		return 0;
	}

	/// <summary>
	/// SkinName is write-only from Lua: the field table registers no getter, so scripts can assign
	/// it but cannot read it back through this binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkinName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkinName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkinName on a nil value");
			}
		}

		// GetString reads slot 3 as the skin name string.
		obj.SkinName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MainModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainModel on a nil value");
			}
		}

		// Expects a SkeletonAnimation component in slot 3, converted through GetUnityObject.
		obj.MainModel = (SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonAnimation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StateID on a nil value");
			}
		}

		// Enum members arrive as C# objects through GetNetObject and are unboxed by the cast. A
		// bare Lua number in slot 3 goes through whatever conversion GetNetObject applies for the
		// StateID type.
		obj.StateID = (StateID)LuaScriptMgr.GetNetObject(L, 3, typeof(StateID));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastStateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastStateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastStateID on a nil value");
			}
		}

		// Same conversion as set_StateID, applied to LastStateID.
		obj.LastStateID = (StateID)LuaScriptMgr.GetNetObject(L, 3, typeof(StateID));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsStateDirty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsStateDirty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsStateDirty on a nil value");
			}
		}

		obj.IsStateDirty = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserFlag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserFlag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserFlag on a nil value");
			}
		}

		// UserFlag is truncated to int.
		obj.UserFlag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurDirection on a nil value");
			}
		}

		// Converted through GetNetObject typed as MSDirection. This assignment does not set
		// IsDirChanged, which has its own setter.
		obj.CurDirection = (MSDirection)LuaScriptMgr.GetNetObject(L, 3, typeof(MSDirection));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDirChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDirChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDirChanged on a nil value");
			}
		}

		obj.IsDirChanged = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FactionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FactionType on a nil value");
			}
		}

		// Same enum conversion as StateID, typed as FactionType.
		obj.FactionType = (FactionType)LuaScriptMgr.GetNetObject(L, 3, typeof(FactionType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnitType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnitType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitType on a nil value");
			}
		}

		// Same enum conversion, typed as UnitType.
		obj.UnitType = (UnitType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnitType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponBone(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponBone");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponBone on a nil value");
			}
		}

		// Spine.Bone is a plain object rather than a Unity component, so it goes through
		// GetNetObject instead of GetUnityObject.
		obj.WeaponBone = (Spine.Bone)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.Bone));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReadySkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReadySkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReadySkill on a nil value");
			}
		}

		// ReadySkill, PrecastingSkill and CastingSkill share this GetNetObject conversion typed as
		// Skill.
		obj.ReadySkill = (Skill)LuaScriptMgr.GetNetObject(L, 3, typeof(Skill));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PrecastingSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PrecastingSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PrecastingSkill on a nil value");
			}
		}

		obj.PrecastingSkill = (Skill)LuaScriptMgr.GetNetObject(L, 3, typeof(Skill));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastingSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CastingSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingSkill on a nil value");
			}
		}

		obj.CastingSkill = (Skill)LuaScriptMgr.GetNetObject(L, 3, typeof(Skill));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastingSkillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CastingSkillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingSkillID on a nil value");
			}
		}

		// CastingSkillID is truncated to int and set on its own, independent of CastingSkill.
		obj.CastingSkillID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Controller(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Controller");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Controller on a nil value");
			}
		}

		// Expects a HeroController component in slot 3. LockController, PauseController and
		// ResumeController separately take a general MonoBehaviour.
		obj.Controller = (HeroController)LuaScriptMgr.GetUnityObject(L, 3, typeof(HeroController));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillDirection on a nil value");
			}
		}

		// Expects a Transform in slot 3.
		obj.SkillDirection = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		// SectorID is truncated to int. Calling UpdateCurSector is the other path that may change
		// it on the C# side.
		obj.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasSoughtTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasSoughtTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasSoughtTarget on a nil value");
			}
		}

		obj.HasSoughtTarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFirstSought(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFirstSought");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFirstSought on a nil value");
			}
		}

		obj.IsFirstSought = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DistanceOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DistanceOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DistanceOffset on a nil value");
			}
		}

		// DistanceOffset is stored as an int, so 1.5 from Lua becomes 1.
		obj.DistanceOffset = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsReady(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsReady");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsReady on a nil value");
			}
		}

		obj.IsReady = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasParachute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasParachute");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasParachute on a nil value");
			}
		}

		obj.HasParachute = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasEntrance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hasEntrance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hasEntrance on a nil value");
			}
		}

		obj.hasEntrance = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsIgnoreHit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsIgnoreHit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsIgnoreHit on a nil value");
			}
		}

		obj.IsIgnoreHit = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRunning(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRunning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRunning on a nil value");
			}
		}

		obj.IsRunning = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSkillChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkillChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkillChanged on a nil value");
			}
		}

		obj.IsSkillChanged = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PushingTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PushingTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PushingTarget on a nil value");
			}
		}

		// Same GetUnityObject conversion as set_Target.
		obj.PushingTarget = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsPushed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitObject obj = (MSUnitObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPushed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPushed on a nil value");
			}
		}

		obj.IsPushed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method pattern for the fixed-arity calls below. CheckArgsCount requires the exact number of
	/// Lua arguments including self, so obj:Exit() passes with 1 argument while obj.Exit() without
	/// self fails the check. GetUnityObjectSelf then fetches slot 1 as the unit, using the type
	/// name for error reporting.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.Exit();
		return 0;
	}

	/// <summary>
	/// Single-argument call that forwards to RemoveAllBuffEffect and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllBuffEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.RemoveAllBuffEffect();
		return 0;
	}

	/// <summary>
	/// Forwards to Clear with only self and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Takes no arguments beyond self and forwards to SetSkillAngles.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillAngles(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.SetSkillAngles();
		return 0;
	}

	/// <summary>
	/// Forwards to RefreshAttr and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshAttr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.RefreshAttr();
		return 0;
	}

	/// <summary>
	/// Overloaded by the type of slot 2. Both forms need exactly 3 Lua values: self, a key and a
	/// number. CheckTypes checks the slots starting at slot 1, and the string form is tried first,
	/// so obj:SetAttr(name, 100) with a string name takes the first branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(string), typeof(double)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// CheckTypes has already confirmed that slot 3 is a number, so lua_tonumber reads it
			// directly as a double.
			double arg1 = LuaDLL.lua_tonumber(L, 3);
			obj.SetAttr(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(AttrID), typeof(double)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			// The second form needs an AttrID object in slot 2, cast from GetLuaObject.
			AttrID arg0 = (AttrID)LuaScriptMgr.GetLuaObject(L, 2);
			double arg1 = LuaDLL.lua_tonumber(L, 3);
			obj.SetAttr(arg0,arg1);
			return 0;
		}
		else
		{
			// Reached for any other count or type mix, for example obj:SetAttr(100) with 2 values.
			// luaL_error does not return, so the return 0 below is never reached after it.
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.SetAttr");
		}

		return 0;
	}

	/// <summary>
	/// Same dispatch shape as SetAttr: a string key is tried before an AttrID key, with a double
	/// value in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAttr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(string), typeof(double)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			double arg1 = LuaDLL.lua_tonumber(L, 3);
			obj.AddAttr(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(AttrID), typeof(double)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			AttrID arg0 = (AttrID)LuaScriptMgr.GetLuaObject(L, 2);
			double arg1 = LuaDLL.lua_tonumber(L, 3);
			obj.AddAttr(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.AddAttr");
		}

		return 0;
	}

	/// <summary>
	/// Two-value overload on the key type, string first and then AttrID. Each branch pushes the
	/// double result and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(string)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			double o = obj.GetAttr(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(AttrID)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			AttrID arg0 = (AttrID)LuaScriptMgr.GetLuaObject(L, 2);
			double o = obj.GetAttr(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.GetAttr");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the int result. Lua receives it as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int o = obj.GetHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The float result is pushed and becomes a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttackPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetAttackPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns a double, unlike GetAttackPower and GetMoveSpeed, which return float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttackSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		double o = obj.GetAttackSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the double armor value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetArmor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		double o = obj.GetArmor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float move speed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMoveSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetMoveSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the double result of GetHate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		double o = obj.GetHate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes an int from GetClass.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClass(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int o = obj.GetClass();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is truncated to int as the skill key. The Skill result is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Skill o = obj.GetSkill(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the int result of GetMaxHp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int o = obj.GetMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is converted with GetBoolean and passed to ShowLifeLine.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowLifeLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ShowLifeLine(arg0);
		return 0;
	}

	/// <summary>
	/// The MSUnitInfo result is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnitInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MSUnitInfo o = obj.GetUnitInfo();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to Die with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Die(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.Die();
		return 0;
	}

	/// <summary>
	/// Pushes the float result of GetBaseRadius.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetBaseRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the int result of GetBaseExp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int o = obj.GetBaseExp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The buff id in slot 2 is truncated to int. The Buff result is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Buff o = obj.GetBuff(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pause and Resume are both single-argument calls with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.Pause();
		return 0;
	}

	/// <summary>
	/// Forwards to Resume with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.Resume();
		return 0;
	}

	/// <summary>
	/// Exactly 6 Lua values are required: self, two ints, a unit, a bool and a SkillAction, as in
	/// obj:AddBuff(a, b, caster, flag, action). The Err result is pushed back so that scripts can
	/// inspect it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The unit argument in slot 4 is converted through GetUnityObject.
		MSUnitObject arg2 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 4, typeof(MSUnitObject));
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		SkillAction arg4 = (SkillAction)LuaScriptMgr.GetNetObject(L, 6, typeof(SkillAction));
		Err o = obj.AddBuff(arg0,arg1,arg2,arg3,arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Overloaded on slot 2: a ResEffect object is tried before an int id. In both forms slot 3
	/// must be a Lua table, which GetQuaternion converts to a Quaternion. The GameObject returned
	/// by AddEffect is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEffect(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(ResEffect), typeof(LuaTable)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			ResEffect arg0 = (ResEffect)LuaScriptMgr.GetLuaObject(L, 2);
			Quaternion arg1 = LuaScriptMgr.GetQuaternion(L, 3);
			GameObject o = obj.AddEffect(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(int), typeof(LuaTable)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			// The int form truncates the slot-2 number, so id 7.0 and id 7.9 both reach AddEffect
			// as 7.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			Quaternion arg1 = LuaScriptMgr.GetQuaternion(L, 3);
			GameObject o = obj.AddEffect(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.AddEffect");
		}

		return 0;
	}

	/// <summary>
	/// Overloaded on slot 2: a GameObject is tried first, then an int id. Both forms take exactly 2
	/// values and push nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEffect(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(GameObject)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.RemoveEffect(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(int)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.RemoveEffect(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.RemoveEffect");
		}

		return 0;
	}

	/// <summary>
	/// Slot 2 is read with GetLuaString, a different helper from the GetString used elsewhere in
	/// this file.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ChangeAction(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the Vector3 returned by GetBeAttackedOffset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBeAttackedOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Vector3 o = obj.GetBeAttackedOffset();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Vector3 returned by GetBeAttackedPoint.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBeAttackedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Vector3 o = obj.GetBeAttackedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a unit in slot 2 through GetUnityObject and a ResSkill in slot 3 through GetNetObject,
	/// then forwards both to OnAttack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		ResSkill arg1 = (ResSkill)LuaScriptMgr.GetNetObject(L, 3, typeof(ResSkill));
		obj.OnAttack(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// BeforeDamage, AfterDamaged, BeforeDamageTarget and AfterDamageTarget each take exactly one
	/// Damage object in slot 2. Calling them from Lua runs the C# member directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeDamage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Damage arg0 = (Damage)LuaScriptMgr.GetNetObject(L, 2, typeof(Damage));
		obj.BeforeDamage(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards a Damage object from slot 2 to AfterDamaged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AfterDamaged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Damage arg0 = (Damage)LuaScriptMgr.GetNetObject(L, 2, typeof(Damage));
		obj.AfterDamaged(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards a Damage object from slot 2 to BeforeDamageTarget.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeDamageTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Damage arg0 = (Damage)LuaScriptMgr.GetNetObject(L, 2, typeof(Damage));
		obj.BeforeDamageTarget(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards a Damage object from slot 2 to AfterDamageTarget.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AfterDamageTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Damage arg0 = (Damage)LuaScriptMgr.GetNetObject(L, 2, typeof(Damage));
		obj.AfterDamageTarget(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a Skill object in slot 2 and forwards it to OnCastSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCastSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Skill arg0 = (Skill)LuaScriptMgr.GetNetObject(L, 2, typeof(Skill));
		obj.OnCastSkill(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the int result of GetBaseId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int o = obj.GetBaseId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to Shake with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Shake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.Shake();
		return 0;
	}

	/// <summary>
	/// Forwards to LevelUp. This is separate from assigning the Level field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LevelUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.LevelUp();
		return 0;
	}

	/// <summary>
	/// Forwards to RefreshPassiveSkills with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshPassiveSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.RefreshPassiveSkills();
		return 0;
	}

	/// <summary>
	/// Dispatches on argument count only, without CheckTypes. With 1 value it calls the
	/// parameterless form; with 3 it reads a bool and a Dictionary&lt;int, Skill&gt;. Wrong types
	/// in the 3-value form fail inside GetNetObject or the cast rather than in the error branch,
	/// and a 2-value call reaches the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPassiveSkillBuffs(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			obj.InitPassiveSkillBuffs();
			return 0;
		}
		else if (count == 3)
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			Dictionary<int, Skill> arg1 = (Dictionary<int, Skill>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, Skill>));
			obj.InitPassiveSkillBuffs(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.InitPassiveSkillBuffs");
		}

		return 0;
	}

	/// <summary>
	/// Same count-only dispatch as InitPassiveSkillBuffs: 1 value for the parameterless form, 3
	/// values for the bool and Dictionary&lt;int, Skill&gt; form, and any other count raises an
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTalentSkillBuffs(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			obj.InitTalentSkillBuffs();
			return 0;
		}
		else if (count == 3)
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			Dictionary<int, Skill> arg1 = (Dictionary<int, Skill>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<int, Skill>));
			obj.InitTalentSkillBuffs(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.InitTalentSkillBuffs");
		}

		return 0;
	}

	/// <summary>
	/// Forwards to StartPassiveSkillBuffs with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartPassiveSkillBuffs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.StartPassiveSkillBuffs();
		return 0;
	}

	/// <summary>
	/// Forwards to StartTalentSkillBuffs with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTalentSkillBuffs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.StartTalentSkillBuffs();
		return 0;
	}

	/// <summary>
	/// Forwards to RefreshTalentSkills with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshTalentSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.RefreshTalentSkills();
		return 0;
	}

	/// <summary>
	/// Forwards to StartAllPassiveSkillBuffs, a separate entry from StartPassiveSkillBuffs and
	/// StartTalentSkillBuffs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartAllPassiveSkillBuffs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.StartAllPassiveSkillBuffs();
		return 0;
	}

	/// <summary>
	/// Pushes the float result of GetRadius.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float result of GetFireRange.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFireRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetFireRange();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to ClearTarget and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.ClearTarget();
		return 0;
	}

	/// <summary>
	/// Forwards to ClearAnimation and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.ClearAnimation();
		return 0;
	}

	/// <summary>
	/// Takes a unit in slot 2 and a Damage object in slot 3. Exactly 3 values are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleDamage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		Damage arg1 = (Damage)LuaScriptMgr.GetNetObject(L, 3, typeof(Damage));
		obj.HandleDamage(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// The Lua name SetCollier is kept exactly as the C# member is spelled. It takes a string from
	/// GetLuaString and two floats narrowed from Lua numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCollier(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.SetCollier(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Overloaded on slot types, and both forms need 4 values. With Lua tables in slots 2 and 4
	/// they are read as Vector3 values; with strings in those slots the string form is used. The
	/// middle float is narrowed from the Lua number in both forms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTransportation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(LuaTable), typeof(float), typeof(LuaTable)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
			obj.SetTransportation(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(string), typeof(float), typeof(string)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			string arg2 = LuaScriptMgr.GetString(L, 4);
			obj.SetTransportation(arg0,arg1,arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.SetTransportation");
		}

		return 0;
	}

	/// <summary>
	/// Forwards to DisableTransportation and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableTransportation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.DisableTransportation();
		return 0;
	}

	/// <summary>
	/// Slot 2 must carry an MSDirection, converted through GetNetObject and passed to
	/// SetModelDirection.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MSDirection arg0 = (MSDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
		obj.SetModelDirection(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to InitAI with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.InitAI();
		return 0;
	}

	/// <summary>
	/// Forwards to StartAI with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.StartAI();
		return 0;
	}

	/// <summary>
	/// Unlike InitAI and StartAI, StopAI needs a boolean in slot 2, so obj:StopAI() without it
	/// fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.StopAI(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 2 is read with GetBoolean and forwarded to OnPause.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnPause(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the string result of GetSkeletonAniPath.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkeletonAniPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		string o = obj.GetSkeletonAniPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to InitializeAfterLoadData. The IsInitializeAfterLoadData field is read-only from
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitializeAfterLoadData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.InitializeAfterLoadData();
		return 0;
	}

	/// <summary>
	/// IsMainSkill, IsMeleeSkill and IsAssistSkill each push one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsMainSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the boolean result of IsMeleeSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMeleeSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsMeleeSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the boolean result of IsAssistSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsAssistSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to ClearCommander. The Commander field is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCommander(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.ClearCommander();
		return 0;
	}

	/// <summary>
	/// Takes any MonoBehaviour in slot 2 and returns nothing. PauseController and ResumeController
	/// take the same kind of argument but push a boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MonoBehaviour arg0 = (MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(MonoBehaviour));
		obj.LockController(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a MonoBehaviour in slot 2 and pushes the boolean returned by PauseController.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MonoBehaviour arg0 = (MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(MonoBehaviour));
		bool o = obj.PauseController(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a MonoBehaviour in slot 2 and pushes the boolean returned by ResumeController.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		MonoBehaviour arg0 = (MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(MonoBehaviour));
		bool o = obj.ResumeController(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetColliderCenter returns a string, not a vector, and that string is what Lua receives.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		string o = obj.GetColliderCenter();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float result of GetColliderRadius.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetColliderRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float result of GetColliderHeight.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetColliderHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float result of GetColliderWidth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float o = obj.GetColliderWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The collider direction comes back to Lua as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int o = obj.GetColliderDirection();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Overloaded on slot 2: an int index is tried before a Skill object, so a number always
	/// selects the int form. Both forms need exactly 2 values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectSkill(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(int)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SelectSkill(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(Skill)))
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			Skill arg0 = (Skill)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SelectSkill(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.SelectSkill");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the Skill returned by GetMainSkill with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Skill returned by GetMeleeSkill with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMeleeSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Skill o = obj.GetMeleeSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Skill returned by GetAssistSkill with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		Skill o = obj.GetAssistSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The new main skill id in slot 2 is truncated to int. ResetMainSkill is the separate
	/// no-argument call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeMainSkill(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to ResetMainSkill with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.ResetMainSkill();
		return 0;
	}

	/// <summary>
	/// Same shape as ChangeMainSkill but for the assist skill: an int id in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeAssistSkill(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to ResetAssistSkill with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.ResetAssistSkill();
		return 0;
	}

	/// <summary>
	/// Dispatches on count only. With 3 values it takes a bone name and a model list; with 4 it
	/// also takes a SkeletonAnimation in slot 3. The Spine.Bone found is pushed with PushObject.
	/// Slot types are not checked before conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindBone(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			List<SkeletonAnimation> arg1 = (List<SkeletonAnimation>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<SkeletonAnimation>));
			Spine.Bone o = obj.FindBone(arg0,arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			SkeletonAnimation arg1 = (SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonAnimation));
			List<SkeletonAnimation> arg2 = (List<SkeletonAnimation>)LuaScriptMgr.GetNetObject(L, 4, typeof(List<SkeletonAnimation>));
			Spine.Bone o = obj.FindBone(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitObject.FindBone");
		}

		return 0;
	}

	/// <summary>
	/// Needs exactly 5 values: self, a float, a bool and two more floats, with each number narrowed
	/// from a Lua double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStartTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.SetStartTime(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Slot 2 is read with GetBoolean and forwarded to TimePause.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimePause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.TimePause(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the boolean returned by OnUpdateTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUpdateTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.OnUpdateTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the boolean result of IsManual.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsManual(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsManual();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the boolean result of IsValid.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsValid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsValid();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to UpdateCurSector and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateCurSector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.UpdateCurSector();
		return 0;
	}

	/// <summary>
	/// Pushes the boolean result of IsHardEnemy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHardEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsHardEnemy();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The side value in slot 2 is truncated to int before the check, and the boolean result is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnemyOutSideViewBySide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsEnemyOutSideViewBySide(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the boolean result of IsAniDirty.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAniDirty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		bool o = obj.IsAniDirty();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to ResetAniDirty and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAniDirty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUnitObject");
		obj.ResetAniDirty();
		return 0;
	}

	/// <summary>
	/// Backs the __eq entry. Both operands are fetched and compared as UnityEngine.Object, so the
	/// result follows Unity's equality operator rather than C# reference equality.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" conversion turns anything that is not a UnityEngine.Object into null rather
		// than throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Because non-Unity values become null, two such operands compare as equal: null == null
		// is true. A unit compared with any non-Unity value compares as unequal.
		bool o = (obj1 == obj2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
