/*
 * Exposes MSUIObject to Lua through LuaInterface. Register publishes the method table regs and the
 * field table fields under the name MSUIObject. Each callback reads its arguments from the Lua
 * stack, with the receiver at slot 1, and casts them to the C# types. It then calls the matching
 * MSUIObject member and returns how many values it pushed back. Lua cannot construct instances,
 * and overloads are chosen by the number of stack arguments.
 */
using System;
using LuaInterface;
using UnityEngine;

public class MSUIObjectWrap {
	/// <summary>
	/// Cached once so GetClassType can push the Type without calling typeof on every call.
	/// </summary>
	private static Type classType = typeof(MSUIObject);
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSUIObject(IntPtr L) {
		// luaL_error raises a Lua error, so MSUIObject.New in Lua fails instead of yielding an
		// object.
		LuaDLL.luaL_error(L, "MSUIObject class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The strings are the names Lua sees; __eq is the Lua equality metamethod and routes == to
	/// Lua_Eq.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("Init", Init),
		new LuaMethod("SetEnchant", SetEnchant),
		new LuaMethod("LoadSkeletonAnimation", LoadSkeletonAnimation),
		new LuaMethod("SetRenderQueue", SetRenderQueue),
		new LuaMethod("New", _CreateMSUIObject),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Behaviours is given no setter, while skeletonAnim has both accessors.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("skeletonAnim", get_skeletonAnim, set_skeletonAnim),
		new LuaField("Behaviours", get_Behaviours, null),
	};


	public static void Register(IntPtr L) {
		// MonoBehaviour is passed as the base type alongside the methods and fields.
		LuaScriptMgr.RegisterLib(L, "MSUIObject", typeof(MSUIObject), regs, fields, typeof(MonoBehaviour));
	}
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skeletonAnim(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		MSUIObject obj = (MSUIObject)o;
		
		// A table at slot 1 means an unknown member was looked up on a plain Lua table; anything
		// else is reported as indexing nil.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name skeletonAnim");
			else
				LuaDLL.luaL_error(L, "attempt to index skeletonAnim on a nil value");
		}

		LuaScriptMgr.Push(L, obj.skeletonAnim);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Behaviours(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUIObject obj = (MSUIObject)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Behaviours");
			else
				LuaDLL.luaL_error(L, "attempt to index Behaviours on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Behaviours);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skeletonAnim(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUIObject obj = (MSUIObject)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name skeletonAnim");
			else
				LuaDLL.luaL_error(L, "attempt to index skeletonAnim on a nil value");
		}

		// The assigned value is read from slot 3 and must be a SkeletonAnimation.
		obj.skeletonAnim = (SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonAnimation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L) {
		// The count includes the receiver: obj:Init() gives 1, and obj:Init(info) gives 2 and
		// selects the MSSlugInfo overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1) {
			MSUIObject obj = (MSUIObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUIObject");
			obj.Init();
			return 0;
		}
		else if (count == 2) {
			MSUIObject obj = (MSUIObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUIObject");
			MSSlugInfo arg0 = (MSSlugInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSSlugInfo));
			obj.Init(arg0);
			return 0;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUIObject.Init");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnchant(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUIObject obj = (MSUIObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUIObject");
		// The Lua number is truncated toward zero by the int cast, so 2.7 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetEnchant(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSkeletonAnimation(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// Three slots mean the receiver plus two strings; four slots add a third string for the
		// longer overload.
		if (count == 3) {
			MSUIObject obj = (MSUIObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUIObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.LoadSkeletonAnimation(arg0, arg1);
			return 0;
		}
		else if (count == 4) {
			MSUIObject obj = (MSUIObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUIObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			obj.LoadSkeletonAnimation(arg0, arg1, arg2);
			return 0;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: MSUIObject.LoadSkeletonAnimation");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRenderQueue(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUIObject obj = (MSUIObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSUIObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetRenderQueue(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for values that are not Unity objects, and Unity's overloaded ==
		// treats a destroyed object as equal to null. So two non-Unity values, or one destroyed
		// object and nil, compare true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
