/*
 * Exposes the Unity component SpawnType to Lua scripts through the LuaInterface bridge. Register
 * builds one table of method callbacks and one of member accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name "SpawnType" with MonoBehaviour as the base type.
 * Each callback gets only the Lua state pointer and reads its arguments from fixed stack slots. It
 * converts them to C# values, calls or touches the component, pushes any result and returns how
 * many values it pushed. Apart from the cached Type, nothing is kept between calls, and the
 * callbacks are reachable from Lua only after Register has run on that state.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class SpawnTypeWrap {
	/// <summary>
	/// Handed back by GetClassType; a static field, so every call pushes the same Type instance.
	/// </summary>
	private static Type classType = typeof(SpawnType);

	public static void Register(IntPtr L) {
		// Each entry pairs the name Lua code calls with a static callback below. "New" and "__eq"
		// are bound here too, so construction and equality tests from Lua also pass through this
		// class.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Prepare", Prepare),
			new LuaMethod("SpawnStart", SpawnStart),
			new LuaMethod("SpawnType1", SpawnType1),
			new LuaMethod("DelaySp", DelaySp),
			new LuaMethod("DelaySpAuto", DelaySpAuto),
			new LuaMethod("delayBroadcast", delayBroadcast),
			new LuaMethod("DelayBroadcast", DelayBroadcast),
			new LuaMethod("delayDespawnTime", delayDespawnTime),
			new LuaMethod("DelayRefreshMonster", DelayRefreshMonster),
			new LuaMethod("DelayDespawnTimeAuto", DelayDespawnTimeAuto),
			new LuaMethod("SpawnType2", SpawnType2),
			new LuaMethod("SpawnType3", SpawnType3),
			new LuaMethod("SpawnType4", SpawnType4),
			new LuaMethod("SpawnType5", SpawnType5),
			new LuaMethod("SpawnType5Fuc", SpawnType5Fuc),
			new LuaMethod("SpawnType6", SpawnType6),
			new LuaMethod("SpawnType7", SpawnType7),
			new LuaMethod("SpawnType8", SpawnType8),
			new LuaMethod("SpawnType_Boss", SpawnType_Boss),
			new LuaMethod("SpawnType_Boss_onAir", SpawnType_Boss_onAir),
			new LuaMethod("DelayAni", DelayAni),
			new LuaMethod("DelayAniSpawnTime", DelayAniSpawnTime),
			new LuaMethod("BossModeSpawnEnemySetting", BossModeSpawnEnemySetting),
			new LuaMethod("AutoSpawnEnable", AutoSpawnEnable),
			new LuaMethod("StartBossSpawn", StartBossSpawn),
			new LuaMethod("InitEnemy", InitEnemy),
			new LuaMethod("New", _CreateSpawnType),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry names the getter and setter run when Lua reads or assigns that member. AllDie
		// gets null for its setter, so it is exposed for reading only.
		LuaField[] fields = new LuaField[]{
			new LuaField("sector", get_sector, set_sector),
			new LuaField("EnemyIndex", get_EnemyIndex, set_EnemyIndex),
			new LuaField("SpawnEnemyIndex", get_SpawnEnemyIndex, set_SpawnEnemyIndex),
			new LuaField("SpawnEnemyTime", get_SpawnEnemyTime, set_SpawnEnemyTime),
			new LuaField("TriggerBox", get_TriggerBox, set_TriggerBox),
			new LuaField("SpawnEnemyObject", get_SpawnEnemyObject, set_SpawnEnemyObject),
			new LuaField("Enemy", get_Enemy, set_Enemy),
			new LuaField("SpawnEnemy", get_SpawnEnemy, set_SpawnEnemy),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("StartDelayTime", get_StartDelayTime, set_StartDelayTime),
			new LuaField("DelayTime", get_DelayTime, set_DelayTime),
			new LuaField("TriggerBoxCan", get_TriggerBoxCan, set_TriggerBoxCan),
			new LuaField("parachute", get_parachute, set_parachute),
			new LuaField("MaxAuto", get_MaxAuto, set_MaxAuto),
			new LuaField("AllDie", get_AllDie, null),
		};

		// Must run on a Lua state before any script there uses SpawnType, since the two tables
		// above reach Lua only through this call.
		LuaScriptMgr.RegisterLib(L, "SpawnType", typeof(SpawnType), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Bound to "New", it raises a Lua error on every call, so scripts cannot construct a
	/// SpawnType. Unity components are not created with new in any case. Returning 0 means nothing
	/// was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSpawnType(IntPtr L) {
		LuaDLL.luaL_error(L, "SpawnType class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// One result: the cached Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sector(IntPtr L) {
		// Slot 1 holds the Lua value being indexed; GetLuaObject maps it back to the C# object it
		// wraps.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		// A null object gets one of two messages. If slot 1 is a Lua table, the message reports an
		// unknown member name; for anything else, it reports that the script indexed nil, such as
		// a variable never assigned. Every accessor below opens with this same check.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sector");
			else
				LuaDLL.luaL_error(L, "attempt to index sector on a nil value");
		}
		// Pushes the int as a Lua number; returning 1 tells Lua that one value is on the stack.
		LuaScriptMgr.Push(L, obj.sector);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnemyIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index EnemyIndex on a nil value");
		}
		// EnemyIndex is an int array, as set_EnemyIndex shows, so it goes through PushArray rather
		// than Push. SpawnEnemyIndex and SpawnEnemyTime are handled the same way.
		LuaScriptMgr.PushArray(L, obj.EnemyIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnEnemyIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemyIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemyIndex on a nil value");
		}
		LuaScriptMgr.PushArray(L, obj.SpawnEnemyIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnEnemyTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemyTime");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemyTime on a nil value");
		}
		// This array holds floats, as set_SpawnEnemyTime's GetArrayNumber<float> shows, while the
		// two index arrays hold ints.
		LuaScriptMgr.PushArray(L, obj.SpawnEnemyTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerBox(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerBox");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerBox on a nil value");
		}
		// A single GameObject reference, pushed with the plain Push overload like SpawnEnemyObject
		// below.
		LuaScriptMgr.Push(L, obj.TriggerBox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnEnemyObject(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemyObject");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemyObject on a nil value");
		}
		LuaScriptMgr.Push(L, obj.SpawnEnemyObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enemy(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Enemy");
			else
				LuaDLL.luaL_error(L, "attempt to index Enemy on a nil value");
		}
		// Enemy is a List<GameObject>, the type set_Enemy casts to, so it goes through PushObject
		// instead of PushArray. SpawnEnemy below is pushed the same way.
		LuaScriptMgr.PushObject(L, obj.Enemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnEnemy(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemy");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemy on a nil value");
		}
		LuaScriptMgr.PushObject(L, obj.SpawnEnemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Type");
			else
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
		}
		// Type is the nested enum SpawnType.Spawn_Type; set_Type reads it back through
		// GetNetObject.
		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartDelayTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartDelayTime");
			else
				LuaDLL.luaL_error(L, "attempt to index StartDelayTime on a nil value");
		}
		// StartDelayTime and DelayTime are floats, pushed as Lua numbers.
		LuaScriptMgr.Push(L, obj.StartDelayTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DelayTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DelayTime");
			else
				LuaDLL.luaL_error(L, "attempt to index DelayTime on a nil value");
		}
		LuaScriptMgr.Push(L, obj.DelayTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerBoxCan(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerBoxCan");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerBoxCan on a nil value");
		}
		// A bool, so Lua sees true or false.
		LuaScriptMgr.Push(L, obj.TriggerBoxCan);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_parachute(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name parachute");
			else
				LuaDLL.luaL_error(L, "attempt to index parachute on a nil value");
		}
		// parachute is an int, like sector and MaxAuto.
		LuaScriptMgr.Push(L, obj.parachute);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxAuto(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxAuto");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxAuto on a nil value");
		}
		LuaScriptMgr.Push(L, obj.MaxAuto);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllDie(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AllDie");
			else
				LuaDLL.luaL_error(L, "attempt to index AllDie on a nil value");
		}
		// With no setter in the field table, an assignment to AllDie from Lua is not routed to any
		// code in this class.
		LuaScriptMgr.Push(L, obj.AllDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sector(IntPtr L) {
		// Setters open with the same null check. The object is in slot 1, the member key in slot 2
		// and the new value in slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sector");
			else
				LuaDLL.luaL_error(L, "attempt to index sector on a nil value");
		}
		// The cast to int truncates toward zero: a Lua value of 2.9 stores 2, and -1.5 stores -1.
		obj.sector = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnemyIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index EnemyIndex on a nil value");
		}
		// Reads a Lua array from slot 3 and converts each element to int. The field then refers to
		// the new array rather than having entries edited in place.
		obj.EnemyIndex = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnEnemyIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemyIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemyIndex on a nil value");
		}
		obj.SpawnEnemyIndex = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnEnemyTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemyTime");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemyTime on a nil value");
		}
		// Same as set_EnemyIndex but with float elements.
		obj.SpawnEnemyTime = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerBox(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerBox");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerBox on a nil value");
		}
		// GetUnityObject is asked for a GameObject, and the result is cast to GameObject for the
		// field.
		obj.TriggerBox = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnEnemyObject(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemyObject");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemyObject on a nil value");
		}
		obj.SpawnEnemyObject = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Enemy(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Enemy");
			else
				LuaDLL.luaL_error(L, "attempt to index Enemy on a nil value");
		}
		// Lists come through GetNetObject with List<GameObject> as the expected type; SpawnEnemy
		// below uses the same path.
		obj.Enemy = (List<GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnEnemy(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpawnEnemy");
			else
				LuaDLL.luaL_error(L, "attempt to index SpawnEnemy on a nil value");
		}
		obj.SpawnEnemy = (List<GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Type");
			else
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
		}
		// GetNetObject returns the enum boxed as object. It is unboxed to int and then converted
		// back into Spawn_Type.
		obj.Type = (SpawnType.Spawn_Type)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(SpawnType.Spawn_Type));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartDelayTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartDelayTime");
			else
				LuaDLL.luaL_error(L, "attempt to index StartDelayTime on a nil value");
		}
		// Lua numbers arrive as double, and narrowing to float can lose precision; 0.1, for
		// example, is stored as the nearest float.
		obj.StartDelayTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DelayTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DelayTime");
			else
				LuaDLL.luaL_error(L, "attempt to index DelayTime on a nil value");
		}
		obj.DelayTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerBoxCan(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerBoxCan");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerBoxCan on a nil value");
		}
		// Slot 3 is read as a Lua boolean for this flag.
		obj.TriggerBoxCan = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_parachute(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name parachute");
			else
				LuaDLL.luaL_error(L, "attempt to index parachute on a nil value");
		}
		// Same truncation as sector: 1.0 and 1.7 both store 1.
		obj.parachute = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxAuto(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SpawnType obj = (SpawnType)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxAuto");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxAuto on a nil value");
		}
		// MaxAuto is truncated the same way, so 4.9 stores 4.
		obj.MaxAuto = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Prepare(IntPtr L) {
		// The count includes the object in slot 1, so 1 means a call with no further arguments, as
		// in obj:Prepare().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is fetched as the SpawnType receiver of the method call.
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.Prepare();
		// Nothing is pushed, so the Lua call returns no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnStart(IntPtr L) {
		// Same shape as Prepare: check the count, take the receiver from slot 1, call, and return
		// no results.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType1(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Same shape again; the C# method runs to completion before control returns to Lua.
		obj.SpawnType1();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelaySp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// DelaySp and DelaySpAuto below take no arguments and return nothing to Lua.
		obj.DelaySp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelaySpAuto(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.DelaySpAuto();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int delayBroadcast(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// The C# method returns an IEnumerator, which is pushed back as the single result. This
		// wrapper neither starts nor advances it, so running it is up to the Lua caller.
		System.Collections.IEnumerator o = obj.delayBroadcast();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayBroadcast(IntPtr L) {
		// Two slots: the receiver plus one number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// The argument is read as a number and truncated to int, whatever the local is called, so
		// 3.8 is passed as 3.
		int str = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.IEnumerator o = obj.DelayBroadcast(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int delayDespawnTime(IntPtr L) {
		// Three slots: the receiver, a GameObject in slot 2 and a number in slot 3. The reads
		// follow the order of the C# parameters.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.IEnumerator o = obj.delayDespawnTime(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayRefreshMonster(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Slot 2 is truncated to int and slot 3 narrowed to float before the call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.IEnumerator o = obj.DelayRefreshMonster(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayDespawnTimeAuto(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// Same argument layout as delayDespawnTime, and the enumerator is again returned
		// unstarted.
		System.Collections.IEnumerator o = obj.DelayDespawnTimeAuto(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType2(IntPtr L) {
		// SpawnType2 through SpawnType8 and the two boss variants below share this shape: only the
		// receiver is accepted, the component method runs, and nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType2();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType3(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType3();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType4(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType4();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType5(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType5();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType5Fuc(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// SpawnType5Fuc is bound separately from SpawnType5, each under its own name, so Lua can
		// call either one.
		obj.SpawnType5Fuc();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType6(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType6();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType7(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType7();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType8(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType8();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType_Boss(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Boss variant with the same no-argument, no-result shape.
		obj.SpawnType_Boss();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnType_Boss_onAir(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		obj.SpawnType_Boss_onAir();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayAni(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Returns nothing to Lua, unlike DelayAniSpawnTime below, which hands back an enumerator.
		obj.DelayAni();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayAniSpawnTime(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// Takes a GameObject and a float like delayDespawnTime and pushes the resulting
		// IEnumerator without running it.
		System.Collections.IEnumerator o = obj.DelayAniSpawnTime(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BossModeSpawnEnemySetting(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// The single int argument is truncated from the Lua number, so 2.5 passes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.BossModeSpawnEnemySetting(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AutoSpawnEnable(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Receiver only, no result.
		obj.AutoSpawnEnable();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartBossSpawn(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Receiver only, no result.
		obj.StartBossSpawn();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitEnemy(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpawnType obj = (SpawnType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnType");
		// Receiver only, no result.
		obj.InitEnemy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		// Bound to __eq; Lua passes both operands, hence exactly two slots.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null instead of throwing when the value is not a UnityEngine.Object.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, so Unity's rules apply, including that a
		// destroyed object compares equal to null.
		bool o = obj1 == obj2;
		// Pushes the bool as the one result of the comparison.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
