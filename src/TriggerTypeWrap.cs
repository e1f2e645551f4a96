/*
 * Makes the TriggerType component usable from Lua, with MonoBehaviour as its registered parent
 * type. Register publishes seven instance methods that take no arguments beyond self, plus New,
 * GetClassType and __eq. It also publishes eight fields, each with a getter and a setter. Getters
 * read the object from stack slot 1 and push one value, choosing Push, PushArray or PushObject by
 * field type. Setters read the new value from slot 3 and convert it to the field's C# type. A null
 * object in slot 1 always raises a Lua error before any field is touched.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class TriggerTypeWrap
{
	/// <summary>
	/// Cached Type returned to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(TriggerType);

	public static void Register(IntPtr L)
	{
		// Prepare and trigger_type_01 to trigger_type_06 share one call shape: a single self
		// argument, no result.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Prepare", Prepare),
			new LuaMethod("trigger_type_01", trigger_type_01),
			new LuaMethod("trigger_type_02", trigger_type_02),
			new LuaMethod("trigger_type_03", trigger_type_03),
			new LuaMethod("trigger_type_04", trigger_type_04),
			new LuaMethod("trigger_type_05", trigger_type_05),
			new LuaMethod("trigger_type_06", trigger_type_06),
			new LuaMethod("New", _CreateTriggerType),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		// Field names here must match the C# members, because each name routes Lua reads and
		// writes to the paired callbacks below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("sector", get_sector, set_sector),
			new LuaField("EnemyIndex", get_EnemyIndex, set_EnemyIndex),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("Enemy", get_Enemy, set_Enemy),
			new LuaField("TriggerBox", get_TriggerBox, set_TriggerBox),
			new LuaField("TriggerBoxCan", get_TriggerBoxCan, set_TriggerBoxCan),
			new LuaField("DumZom", get_DumZom, set_DumZom),
			new LuaField("TriggerDelayTime", get_TriggerDelayTime, set_TriggerDelayTime)
		};
		LuaScriptMgr.RegisterLib(L, "TriggerType", typeof(TriggerType), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTriggerType(IntPtr L)
	{
		// Calling New from Lua always fails, so TriggerType objects reach Lua only from C#.
		LuaDLL.luaL_error(L, "TriggerType class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sector(IntPtr L)
	{
		// A nil self yields null here. A non-null object of another type makes the cast throw.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			// A table in slot 1 means indexing a Lua table that lacks the member, so the error
			// text differs from the nil case.
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sector on a nil value");
			}
		}
		LuaScriptMgr.Push(L, triggerType.sector);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnemyIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyIndex on a nil value");
			}
		}
		// The array is pushed with PushArray, the counterpart of GetArrayNumber<int> in
		// set_EnemyIndex.
		LuaScriptMgr.PushArray(L, triggerType.EnemyIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}
		// The enum value is pushed as is. set_Type expects the same kind of value back, read
		// through GetNetObject.
		LuaScriptMgr.Push(L, triggerType.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enemy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enemy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enemy on a nil value");
			}
		}
		// The list is pushed with PushObject as a wrapped .NET object, so Lua works on this same
		// list rather than a table copy.
		LuaScriptMgr.PushObject(L, triggerType.Enemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TriggerBox(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerBox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerBox on a nil value");
			}
		}
		// The GameObject is pushed as a Unity object, matching set_TriggerBox, which reads it back
		// with GetUnityObject.
		LuaScriptMgr.Push(L, triggerType.TriggerBox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TriggerBoxCan(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerBoxCan");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerBoxCan on a nil value");
			}
		}
		LuaScriptMgr.Push(L, triggerType.TriggerBoxCan);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DumZom(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DumZom");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DumZom on a nil value");
			}
		}
		// Like Enemy, the list is pushed with PushObject rather than converted to a Lua table.
		LuaScriptMgr.PushObject(L, triggerType.DumZom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TriggerDelayTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerDelayTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerDelayTime on a nil value");
			}
		}
		// The float is pushed as a Lua number, so reading after set_TriggerDelayTime returns the
		// narrowed value.
		LuaScriptMgr.Push(L, triggerType.TriggerDelayTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sector(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sector on a nil value");
			}
		}
		// Lua numbers are doubles, and the int cast truncates toward zero: 2.7 becomes 2 and -2.7
		// becomes -2.
		triggerType.sector = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EnemyIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyIndex on a nil value");
			}
		}
		// A Lua array of numbers is read into a new int[] that replaces the current array.
		triggerType.EnemyIndex = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}
		// Slot 3 must hold a Trigger_Type value. The boxed enum is unboxed through int and
		// converted back to Trigger_Type.
		triggerType.Type = (TriggerType.Trigger_Type)((int)LuaScriptMgr.GetNetObject(L, 3, typeof(TriggerType.Trigger_Type)));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Enemy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enemy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enemy on a nil value");
			}
		}
		// Slot 3 must hold a wrapped List<GameObject>, such as one obtained from get_Enemy. A
		// plain Lua table is not converted to a list here.
		triggerType.Enemy = (List<GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TriggerBox(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerBox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerBox on a nil value");
			}
		}
		// The value is read as a Unity object of type GameObject from slot 3.
		triggerType.TriggerBox = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TriggerBoxCan(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerBoxCan");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerBoxCan on a nil value");
			}
		}
		// The value in slot 3 is converted to a C# bool.
		triggerType.TriggerBoxCan = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DumZom(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DumZom");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DumZom on a nil value");
			}
		}
		// Slot 3 must hold a wrapped List<int>, as returned by get_DumZom. The field takes that
		// list itself.
		triggerType.DumZom = (List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TriggerDelayTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerType triggerType = (TriggerType)obj;
		if (triggerType == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerDelayTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerDelayTime on a nil value");
			}
		}
		// The value is narrowed from double to float, so precision beyond float is lost.
		triggerType.TriggerDelayTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Prepare(IntPtr L)
	{
		// The count includes self, so obj:Prepare() passes the check and obj:Prepare(x) fails it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.Prepare();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trigger_type_01(IntPtr L)
	{
		// The same one-argument check and self lookup as Prepare, followed by the matching
		// instance call. Nothing is pushed, so 0 is returned.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.trigger_type_01();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trigger_type_02(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.trigger_type_02();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trigger_type_03(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.trigger_type_03();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trigger_type_04(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.trigger_type_04();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trigger_type_05(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.trigger_type_05();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trigger_type_06(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TriggerType triggerType = (TriggerType)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerType");
		triggerType.trigger_type_06();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values become null through as, and Unity's overloaded == then compares. Two
		// non-Unity values therefore compare equal, and a destroyed object equals null.
		UnityEngine.Object v = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = v == obj;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
