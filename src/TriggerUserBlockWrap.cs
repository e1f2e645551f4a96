/*
 * Makes TriggerUserBlock usable from Lua, with MonoBehaviour as its parent type. It exposes one
 * field, Block, through a getter and a setter, alongside New, GetClassType and __eq. Both
 * accessors raise a Lua error when slot 1 holds no object. Otherwise they read or replace Block.
 */
using System;
using LuaInterface;
using UnityEngine;

public class TriggerUserBlockWrap
{
	private static Type classType = typeof(TriggerUserBlock);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateTriggerUserBlock),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Block", get_Block, set_Block)
		};
		LuaScriptMgr.RegisterLib(L, "TriggerUserBlock", typeof(TriggerUserBlock), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTriggerUserBlock(IntPtr L)
	{
		// Lua cannot create this component, because New always raises an error.
		LuaDLL.luaL_error(L, "TriggerUserBlock class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Block(IntPtr L)
	{
		// A nil or non-wrapped first argument yields null and leads to one of the two errors
		// below. A wrong non-null type makes the cast throw.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerUserBlock triggerUserBlock = (TriggerUserBlock)obj;
		if (triggerUserBlock == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Block");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Block on a nil value");
			}
		}
		LuaScriptMgr.Push(L, triggerUserBlock.Block);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Block(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TriggerUserBlock triggerUserBlock = (TriggerUserBlock)obj;
		if (triggerUserBlock == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Block");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Block on a nil value");
			}
		}
		// The new GameObject comes from slot 3, after the object and the field name.
		triggerUserBlock.Block = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not UnityEngine.Object become null, so two of them compare as equal.
		UnityEngine.Object v = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = v == obj;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
