/*
 * Exposes the C# TriggerAffterAttack class to Lua scripts through LuaInterface so scripts can read
 * its members and call its DoAction method. Register builds a table of methods and a table of
 * field accessors and hands both to LuaScriptMgr.RegisterLib, which must happen before any script
 * uses the type. Every callback is static, takes the Lua state and reads its arguments from the
 * Lua stack. The field callbacks fetch the wrapped object from stack slot 1, raise a Lua error if
 * it is missing, and then either push one member or assign one from slot 3. Six members can be
 * written; the remaining ones are read-only from Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members; Register is its one public entry point, and every other method is
/// reached only through the delegates it registers.
/// </summary>
public class TriggerAffterAttackWrap {
	/// <summary>
	/// Builds both tables and registers them in one call; each delegate stored here must keep the
	/// LuaCSFunction shape of taking the state and returning how many values it pushed onto the
	/// stack.
	/// </summary>
	public static void Register(IntPtr L) {
		// Maps Lua-visible method names to the callbacks below; "New" points at a callback that
		// only raises an error, and "__eq" supplies the equality metamethod for these objects.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("DoAction", DoAction),
			new LuaMethod("New", _CreateTriggerAffterAttack),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a Lua member name with a getter and a setter; the first six are
		// writable, while an entry with a null setter registers no setter, so Lua can read that
		// member but this wrapper gives it no way to assign it.
		LuaField[] fields = new LuaField[] {
			new LuaField("BulletName", get_BulletName, set_BulletName),
			new LuaField("ForceDepth", get_ForceDepth, set_ForceDepth),
			new LuaField("SpawnDepth", get_SpawnDepth, set_SpawnDepth),
			new LuaField("_targetTrans", get__targetTrans, set__targetTrans),
			new LuaField("_targetPosition", get__targetPosition, set__targetPosition),
			new LuaField("delayFileTime", get_delayFileTime, set_delayFileTime),
			new LuaField("BulletType", get_BulletType, null),
			new LuaField("StartPosition", get_StartPosition, null),
			new LuaField("StartTrans", get_StartTrans, null),
			new LuaField("TargetTrans", get_TargetTrans, null),
			new LuaField("TargetPosition", get_TargetPosition, null),
			new LuaField("SourceObject", get_SourceObject, null),
			new LuaField("AttackType", get_AttackType, null),
			new LuaField("WeaponDieSkeleton", get_WeaponDieSkeleton, null),
			new LuaField("WeaponDieAni", get_WeaponDieAni, null),
			new LuaField("WeaponDieEffect", get_WeaponDieEffect, null),
			new LuaField("Damage", get_Damage, null),
			new LuaField("CriticalDamagePercent", get_CriticalDamagePercent, null),
			new LuaField("AttackerLevel", get_AttackerLevel, null),
			new LuaField("FireRate", get_FireRate, null),
			new LuaField("WeaponDamageCorrect", get_WeaponDamageCorrect, null),
			new LuaField("SkillPower", get_SkillPower, null),
			new LuaField("ReducePercent", get_ReducePercent, null),
			new LuaField("Critical", get_Critical, null),
			new LuaField("KeepAttackDamage", get_KeepAttackDamage, null),
			new LuaField("TargetTags", get_TargetTags, null),
			new LuaField("SourceTargetTags", get_SourceTargetTags, null),
			new LuaField("DebuffPercent", get_DebuffPercent, null),
			new LuaField("MinDamagePercent", get_MinDamagePercent, null),
			new LuaField("MaxDamagePercent", get_MaxDamagePercent, null),
			new LuaField("CurrentFloor", get_CurrentFloor, null),
			new LuaField("DebuffStatus", get_DebuffStatus, null),
			new LuaField("MSObjectType", get_MSObjectType, null),
			new LuaField("KeepAttackTime", get_KeepAttackTime, null),
			new LuaField("AreaSize", get_AreaSize, null),
		};

		// Registers under the Lua name "TriggerAffterAttack" together with the C# type, and passes
		// GTriggerAction as the final type argument of the registration.
		LuaScriptMgr.RegisterLib(L, "TriggerAffterAttack", typeof(TriggerAffterAttack), regs, fields, typeof(GTriggerAction));
	}

	/// <summary>
	/// Type object that GetClassType pushes to Lua as the handle for the C# class.
	/// </summary>
	static Type classType = typeof(TriggerAffterAttack);

	/// <summary>
	/// The attribute marks a static method that native Lua code calls back into, which AOT-compiled
	/// Unity builds need in order to produce a callable entry point.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTriggerAffterAttack(IntPtr L) {
		// luaL_error raises a Lua error and does not return, so calling New from Lua always fails;
		// scripts can only work with instances that C# code has already pushed to them.
		LuaDLL.luaL_error(L, "TriggerAffterAttack class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes exactly one value, and the return value of 1 tells Lua how many results the call
		// produced.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every get_ callback below has this shape: slot 1 holds the object being indexed, one member
	/// is read from it, and its value is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletName(IntPtr L) {
		// GetLuaObject maps the value in slot 1 back to its C# object; a null result means slot 1
		// did not resolve to a wrapped instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		// Guard before dereferencing obj: the error text depends on the Lua type in slot 1, so a
		// table used as the object is reported as an unknown member and anything else, such as
		// nil, as indexing a nil value.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				// luaL_error does not return, so the Push below runs only when obj is non-null.
				LuaDLL.luaL_error(L, "unknown member name BulletName");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
			}
		}

		// The Push overload is chosen from the static type of the member, which decides how the
		// value is converted into a Lua value.
		LuaScriptMgr.Push(L, obj.BulletName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForceDepth(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ForceDepth");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ForceDepth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ForceDepth);
		return 1;
	}

	/// <summary>
	/// Pushes the stored float as a Lua number; a value written through set_SpawnDepth reads back
	/// already narrowed to float precision.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnDepth(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SpawnDepth");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SpawnDepth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SpawnDepth);
		return 1;
	}

	/// <summary>
	/// _targetTrans is one of the writable members, so this returns whatever Transform
	/// set__targetTrans stored last.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__targetTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name _targetTrans");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index _targetTrans on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._targetTrans);
		return 1;
	}

	/// <summary>
	/// Vector3 is a struct, so the value pushed here is a copy; editing the result in Lua does not
	/// write through to the field unless it is assigned back through set__targetPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__targetPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name _targetPosition");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index _targetPosition on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._targetPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_delayFileTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name delayFileTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index delayFileTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.delayFileTime);
		return 1;
	}

	/// <summary>
	/// From here on the getters serve the read-only entries in Register; they share the same guard
	/// and differ only in the member they push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BulletType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BulletType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BulletType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name StartPosition");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index StartPosition on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name StartTrans");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index StartTrans on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TargetTrans");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TargetTrans on a nil value");
			}
		}

		// TargetTrans is read-only in this wrapper and is a separate member from the writable
		// _targetTrans; a Lua assignment can go only to the latter.
		LuaScriptMgr.Push(L, obj.TargetTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
			}
		}

		// Likewise TargetPosition is a separate member from _targetPosition, and only
		// _targetPosition has a setter here.
		LuaScriptMgr.Push(L, obj.TargetPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SourceObject(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SourceObject");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SourceObject on a nil value");
			}
		}

		// Uses PushObject rather than Push, so SourceObject goes to Lua as a general object
		// reference instead of through a type-specific Push overload.
		LuaScriptMgr.PushObject(L, obj.SourceObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AttackType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AttackType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AttackType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDieSkeleton(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name WeaponDieSkeleton");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index WeaponDieSkeleton on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponDieSkeleton);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDieAni(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name WeaponDieAni");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index WeaponDieAni on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponDieAni);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDieEffect(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name WeaponDieEffect");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index WeaponDieEffect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponDieEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Damage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Damage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CriticalDamagePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CriticalDamagePercent");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CriticalDamagePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CriticalDamagePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackerLevel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AttackerLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AttackerLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AttackerLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FireRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FireRate");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FireRate on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FireRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponDamageCorrect(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name WeaponDamageCorrect");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index WeaponDamageCorrect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponDamageCorrect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillPower(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SkillPower");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SkillPower on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkillPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReducePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ReducePercent");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ReducePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ReducePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Critical(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Critical");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepAttackDamage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name KeepAttackDamage");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index KeepAttackDamage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.KeepAttackDamage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetTags(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TargetTags");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TargetTags on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetTags);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SourceTargetTags(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SourceTargetTags");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SourceTargetTags on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SourceTargetTags);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebuffPercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name DebuffPercent");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index DebuffPercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DebuffPercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinDamagePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MinDamagePercent");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MinDamagePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MinDamagePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxDamagePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MaxDamagePercent");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MaxDamagePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxDamagePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentFloor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentFloor");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentFloor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentFloor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebuffStatus(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name DebuffStatus");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index DebuffStatus on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DebuffStatus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MSObjectType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MSObjectType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepAttackTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name KeepAttackTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index KeepAttackTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.KeepAttackTime);
		return 1;
	}

	/// <summary>
	/// Last read-only getter; adding another read-only member needs a callback of this shape plus a
	/// LuaField entry with a null setter in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreaSize(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AreaSize");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AreaSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AreaSize);
		return 1;
	}

	/// <summary>
	/// Setters repeat the getters' guard, then take the value to assign from slot 3, which follows
	/// the object in slot 1; they push nothing and return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BulletName");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
			}
		}

		// GetString reads slot 3 as a string for the assignment.
		obj.BulletName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForceDepth(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ForceDepth");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ForceDepth on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a Lua boolean for the ForceDepth flag.
		obj.ForceDepth = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnDepth(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SpawnDepth");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SpawnDepth on a nil value");
			}
		}

		// GetNumber returns a double because Lua numbers are doubles, so the cast narrows to
		// float; for example, 0.1 set from Lua is stored as about 0.100000001.
		obj.SpawnDepth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__targetTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name _targetTrans");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index _targetTrans on a nil value");
			}
		}

		// GetUnityObject is given the Transform type for the conversion, and the result is cast to
		// Transform before it is stored.
		obj._targetTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__targetPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name _targetPosition");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index _targetPosition on a nil value");
			}
		}

		// GetVector3 builds a Vector3 from the Lua value in slot 3; since Vector3 is a struct,
		// later edits to the Lua-side value do not reach the stored field.
		obj._targetPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_delayFileTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerAffterAttack obj = (TriggerAffterAttack)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name delayFileTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index delayFileTime on a nil value");
			}
		}

		// The same double-to-float narrowing as in set_SpawnDepth applies to delayFileTime.
		obj.delayFileTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Lua calls this as obj:DoAction(transform), so slot 1 holds the receiver and slot 2 the
	/// Transform argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAction(IntPtr L) {
		// CheckArgsCount expects exactly two values on the stack, the receiver included, so
		// dropping the receiver by calling with a dot and one argument fails here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike the field callbacks, the receiver is fetched with GetUnityObjectSelf and the
		// class name instead of GetLuaObject followed by a manual null check.
		TriggerAffterAttack obj = (TriggerAffterAttack)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerAffterAttack");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// Forwards the call to the C# instance, so everything the call does comes from
		// TriggerAffterAttack.DoAction.
		obj.DoAction(arg0);
		// Returns 0 because the call hands no result back to Lua.
		return 0;
	}

	/// <summary>
	/// Backs the __eq metamethod registered in Register, which Lua uses when == compares two of
	/// these wrapped objects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for any value that is not a UnityEngine.Object instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so this compares engine object identity, and a
		// destroyed object compares equal to null.
		bool o = obj1 == obj2;
		// Pushes the boolean as the single result that Lua uses as the outcome of the comparison.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
