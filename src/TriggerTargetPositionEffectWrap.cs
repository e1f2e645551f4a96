/*
 * Makes TriggerTargetPositionEffect usable from Lua. Register builds a method table and a field
 * table of callbacks and hands both to LuaScriptMgr.RegisterLib under the Lua name
 * TriggerTargetPositionEffect, with GTriggerAction as the parent type. Each callback reads its
 * arguments from the Lua stack L, works on the C# object and returns how many results it pushed.
 * Every field accessor takes the object from stack slot 1. If that object is null, it raises a Lua
 * error whose text depends on whether slot 1 held a table.
 */
using System;
using LuaInterface;
using UnityEngine;

public class TriggerTargetPositionEffectWrap
{
	/// <summary>
	/// Type pushed to Lua by GetClassType, computed once when the wrapper class is initialised.
	/// </summary>
	private static Type classType = typeof(TriggerTargetPositionEffect);

	public static void Register(IntPtr L)
	{
		// The strings are the keys Lua code uses, and each delegate is the callback defined below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DoAction", DoAction),
			new LuaMethod("New", _CreateTriggerTargetPositionEffect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		// Each entry pairs a getter and a setter, so both reading and assigning the named field
		// from Lua reach C#.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ForceDepth", get_ForceDepth, set_ForceDepth),
			new LuaField("SpawnDepth", get_SpawnDepth, set_SpawnDepth),
			new LuaField("EffectName", get_EffectName, set_EffectName)
		};
		LuaScriptMgr.RegisterLib(L, "TriggerTargetPositionEffect", typeof(TriggerTargetPositionEffect), regs, fields, typeof(GTriggerAction));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTriggerTargetPositionEffect(IntPtr L)
	{
		// Lua cannot construct this type, because New always raises an error. Instances must be
		// handed to Lua by C# code that already holds them.
		LuaDLL.luaL_error(L, "TriggerTargetPositionEffect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ForceDepth(IntPtr L)
	{
		// A nil first argument gives a null object here. A non-null object of another type makes
		// the cast below throw instead.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)obj;
		if (triggerTargetPositionEffect == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			// A table in slot 1 means plain Lua data lacking this field, so the error names the
			// member rather than blaming nil.
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForceDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForceDepth on a nil value");
			}
		}
		// One boolean result is pushed, hence the return value of 1.
		LuaScriptMgr.Push(L, triggerTargetPositionEffect.ForceDepth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SpawnDepth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)obj;
		if (triggerTargetPositionEffect == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpawnDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpawnDepth on a nil value");
			}
		}
		LuaScriptMgr.Push(L, triggerTargetPositionEffect.SpawnDepth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EffectName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)obj;
		if (triggerTargetPositionEffect == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, triggerTargetPositionEffect.EffectName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ForceDepth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)obj;
		if (triggerTargetPositionEffect == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForceDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForceDepth on a nil value");
			}
		}
		// Slot 2 is skipped and the assigned value is read from slot 3. Nothing is pushed, so the
		// result count is 0.
		triggerTargetPositionEffect.ForceDepth = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SpawnDepth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)obj;
		if (triggerTargetPositionEffect == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpawnDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpawnDepth on a nil value");
			}
		}
		// Lua numbers arrive as double and are narrowed to float, so 0.1 is stored as the nearest
		// float, about 0.100000001.
		triggerTargetPositionEffect.SpawnDepth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EffectName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)obj;
		if (triggerTargetPositionEffect == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectName on a nil value");
			}
		}
		triggerTargetPositionEffect.EffectName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoAction(IntPtr L)
	{
		// Exactly two arguments are required: the effect itself, as with obj:DoAction(t), and the
		// Transform passed on to DoAction.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TriggerTargetPositionEffect triggerTargetPositionEffect = (TriggerTargetPositionEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TriggerTargetPositionEffect");
		Transform trans = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		triggerTargetPositionEffect.DoAction(trans);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as operator turns anything that is not a UnityEngine.Object into null. Two such
		// values therefore both become null and compare equal, yielding true.
		UnityEngine.Object v = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so a destroyed object also compares equal to null.
		bool o = v == obj;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
