/*
 * Exposes HeroObject to Lua with the same register-then-callback pattern as the HeroInfo wrapper.
 * Here instances are read with GetUnityObjectSelf, and equality gets its own __eq handler that
 * compares them as UnityEngine.Object values. New is registered but always raises an error, so
 * scripts cannot build one through it. The other calls pass a HeroInfo in through Init, start
 * InitAI, and query skill flags, collider shape and the animation path. Both exposed fields are
 * read-only from Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

public class HeroObjectWrap
{
	static Type classType = typeof(HeroObject);
	
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("InitAI", InitAI),
			new LuaMethod("GetSkeletonAniPath", GetSkeletonAniPath),
			new LuaMethod("IsMainSkill", IsMainSkill),
			new LuaMethod("IsMeleeSkill", IsMeleeSkill),
			new LuaMethod("IsAssistSkill", IsAssistSkill),
			new LuaMethod("GetColliderCenter", GetColliderCenter),
			new LuaMethod("GetColliderRadius", GetColliderRadius),
			new LuaMethod("GetColliderHeight", GetColliderHeight),
			new LuaMethod("GetColliderDirection", GetColliderDirection),
			new LuaMethod("IsManual", IsManual),
			new LuaMethod("New", _CreateHeroObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("HeroInfo", get_HeroInfo, null),
			new LuaField("Res", get_Res, null),
		};

		// MSUnitObject fills the parent-type argument.
		LuaScriptMgr.RegisterLib(L, "HeroObject", typeof(HeroObject), regs, fields, typeof(MSUnitObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroObject(IntPtr L)
	{
		// Raises a Lua error on every call, whatever the arguments.
		LuaDLL.luaL_error(L, "HeroObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroObject obj = (HeroObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroInfo on a nil value");
			}
		}
		// Pushes the object's HeroInfo property through PushObject; obj is non-null here because
		// luaL_error does not return.
		LuaScriptMgr.PushObject(L, obj.HeroInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroObject obj = (HeroObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Res");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf reads the instance in place of the GetNetObjectSelf used for
		// HeroInfo, and slot 2 is converted to the HeroInfo passed to Init.
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		HeroInfo arg0 = (HeroInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(HeroInfo));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		obj.InitAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkeletonAniPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		string o = obj.GetSkeletonAniPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		bool o = obj.IsMainSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMeleeSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		bool o = obj.IsMeleeSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		bool o = obj.IsAssistSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		// The collider center comes back as a string, not a vector, and reaches Lua as a string.
		string o = obj.GetColliderCenter();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		float o = obj.GetColliderRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		float o = obj.GetColliderHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		// The collider direction is an int and reaches Lua as a number.
		int o = obj.GetColliderDirection();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsManual(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroObject obj = (HeroObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroObject");
		bool o = obj.IsManual();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn anything that is not a UnityEngine.Object into null, and the
		// comparison uses UnityEngine.Object's overloaded ==, which treats a destroyed object as
		// equal to null. Two non-Unity arguments therefore both become null and compare true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
