/*
 * Exposes ItemObject to Lua through LuaScriptMgr.RegisterLib, naming MSUnitObject as the parent
 * type. Register pairs each Lua name with a callback. SectorID, TemplateIDForEditor and HitObject
 * each have a getter and a setter, while ItemInfo, Res and IsDead have only a getter. Methods
 * fetch self with GetUnityObjectSelf after checking the exact stack size, so a call such as
 * obj:Method(...) must pass self in the first slot. Lua cannot create an ItemObject, because New
 * always raises an error. An __eq entry gives Lua equality through Unity's object comparison.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ItemObjectWrap
{
	public ItemObjectWrap()
	{
	}
	/// <summary>
	/// Cached Type returned to Lua by GetClassType; it is assigned once, when the type initializes.
	/// </summary>
	private static Type classType = typeof(ItemObject);

	/// <summary>
	/// Builds both arrays fresh on each call and passes them to RegisterLib with the Lua name and
	/// the parent type; it has to run on a Lua state before scripts there can use ItemObject.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("GetSkeletonAniPath", new LuaInterface.LuaCSFunction(GetSkeletonAniPath)), 
			new LuaMethod("Init", new LuaInterface.LuaCSFunction(Init)), 
			new LuaMethod("InitAI", new LuaInterface.LuaCSFunction(InitAI)), 
			new LuaMethod("WarningEndTime", new LuaInterface.LuaCSFunction(WarningEndTime)), 
			new LuaMethod("WarningTime", new LuaInterface.LuaCSFunction(WarningTime)), 
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateItemObject)), 
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)), 
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq))
		};

		// Entries with a null setter have no assignment callback, so those fields are read-only
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ItemInfo", new LuaInterface.LuaCSFunction(get_ItemInfo), null), 
			new LuaField("Res", new LuaInterface.LuaCSFunction(get_Res), null), 
			new LuaField("SectorID", new LuaInterface.LuaCSFunction(get_SectorID), new LuaInterface.LuaCSFunction(set_SectorID)), 
			new LuaField("TemplateIDForEditor", new LuaInterface.LuaCSFunction(get_TemplateIDForEditor), new LuaInterface.LuaCSFunction(set_TemplateIDForEditor)), 
			new LuaField("HitObject", new LuaInterface.LuaCSFunction(get_HitObject), new LuaInterface.LuaCSFunction(set_HitObject)), 
			new LuaField("IsDead", new LuaInterface.LuaCSFunction(get_IsDead), null)
		};

		LuaScriptMgr.RegisterLib(L, "ItemObject", typeof(ItemObject), reg, fields, typeof(MSUnitObject));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateItemObject(System.IntPtr L)
	{
		// Every call to ItemObject.New(), with or without arguments, reaches this error and pushes
		// nothing.
		LuaInterface.LuaDLL.luaL_error(L, "ItemObject class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ItemInfo(IntPtr L)
	{
		// A getter runs as an index lookup with the wrapped object at stack index 1 and the key at
		// index 2; only index 1 is read here.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			// The error text separates a lookup on a plain Lua table, reported as an unknown
			// member, from one on nil or another value, reported as a nil index.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ItemInfo");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ItemInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, returnValue.ItemInfo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Res");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, returnValue.Res);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SectorID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, returnValue.SectorID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TemplateIDForEditor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, returnValue.TemplateIDForEditor);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HitObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HitObject");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HitObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, returnValue.HitObject);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsDead(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDead");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, returnValue.IsDead);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SectorID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		// The new value is the third stack slot, after the object and the key; the number is cast
		// to int, so 4.5 stores 4.
		returnValue.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TemplateIDForEditor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		// This uses the same cast as SectorID: a fractional Lua number loses its fraction, so 7.8
		// stores 7.
		returnValue.TemplateIDForEditor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HitObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ItemObject returnValue = (ItemObject)obj;

		if (returnValue == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HitObject");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HitObject on a nil value");
			}
		}

		// HitObject is read with GetUnityObject rather than GetNetObject, matching its
		// MSUnitObject type, which is also the parent type given to RegisterLib.
		returnValue.HitObject = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSkeletonAniPath(IntPtr L)
	{
		// Only self may be passed; obj:GetSkeletonAniPath() with any extra argument fails the
		// count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemObject obj = (ItemObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ItemObject");
		string o = obj.GetSkeletonAniPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Two slots are expected, self and the ItemInfo, as in item:Init(info); the ItemInfo is
		// fetched as a plain .NET object, while self is fetched as a Unity object.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemObject obj = (ItemObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ItemObject");
		ItemInfo arg0 = (ItemInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemInfo));
		obj.Init(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// InitAI takes no arguments; the count of one covers self only.
		ItemObject obj = (ItemObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ItemObject");
		obj.InitAI();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WarningEndTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemObject obj = (ItemObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ItemObject");
		// The int result is pushed back as a single Lua value, giving a return count of 1.
		int o = obj.WarningEndTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WarningTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemObject obj = (ItemObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ItemObject");
		// WarningTime follows the same pattern as WarningEndTime: one slot for self and one int
		// result.
		int o = obj.WarningTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// __eq receives both operands, so exactly two slots are expected.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both operands are typed UnityEngine.Object, so Unity's overloaded == applies: a
		// destroyed object equals null, and two operands that both became null compare true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
