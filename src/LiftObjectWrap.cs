/*
 * Binds LiftObject instances to Lua scripts as the LiftObject type, registered with MSUnitObject
 * as its base type. Register pairs each exposed member with a static callback. Property getters
 * and setters take the target object from stack slot 1. Method callbacks check the argument count,
 * resolve self with GetUnityObjectSelf and read their arguments from slot 2 onward. New always
 * raises an error rather than building an instance, and == between two wrapped objects goes
 * through Unity's object comparison.
 */
using System;
using LuaInterface;


public class LiftObjectWrap
{
	public LiftObjectWrap()
	{
	}

	/// <summary>
	/// The cached Type is pushed by GetClassType, so each call returns the same Type object.
	/// </summary>
	private static Type classType = typeof(LiftObject);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("StartPassiveSkillBuffs", StartPassiveSkillBuffs),
			new LuaMethod("EnableBlockFall", EnableBlockFall),
			new LuaMethod("InitAI", InitAI),
			new LuaMethod("OnMoveEnd", OnMoveEnd),
			new LuaMethod("HideColliders", HideColliders),
			new LuaMethod("New", _CreateLiftObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Entries with a null setter are read-only from Lua; PvpMoveEnd, SectorID,
		// TemplateIDForEditor and HasMoved are the only writable ones.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PvpMoveEnd", get_PvpMoveEnd, set_PvpMoveEnd),
			new LuaField("TowerMove", get_TowerMove, null),
			new LuaField("LiftWith", get_LiftWith, null),
			new LuaField("SectorID", get_SectorID, set_SectorID),
			new LuaField("TemplateIDForEditor", get_TemplateIDForEditor, set_TemplateIDForEditor),
			new LuaField("HasMoved", get_HasMoved, set_HasMoved),
			new LuaField("Res", get_Res, null),
			new LuaField("SteppingStone", get_SteppingStone, null),
			new LuaField("AccelerateMove", get_AccelerateMove, null),
			new LuaField("IsDead", get_IsDead, null),
			new LuaField("MoveSpeed", get_MoveSpeed, null),
			new LuaField("TargetPos", get_TargetPos, null),
			new LuaField("Name", get_Name, null),
		};

		// typeof(MSUnitObject) is given as the base type here, where LiftObjectTableWrap passes
		// object.
		LuaScriptMgr.RegisterLib(L, "LiftObject", typeof(LiftObject), regs, fields, typeof(MSUnitObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLiftObject(IntPtr L)
	{
		// This always raises a Lua error, so LiftObject.New() in a script fails whatever arguments
		// it gets.
		LuaDLL.luaL_error(L, "LiftObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PvpMoveEnd(IntPtr L)
	{
		// Slot 1 holds the indexed object, and GetLuaObject resolves it to its C# instance. The
		// explicit cast throws InvalidCastException if that instance is some other non-null type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		// A null target is reported in one of two ways. If slot 1 is a Lua table, the member name
		// is treated as unknown; otherwise the script indexed a nil value. luaL_error raises a Lua
		// error and does not return, so obj.PvpMoveEnd below is not read through a null obj.
		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PvpMoveEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index PvpMoveEnd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.PvpMoveEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TowerMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		// This is the same null-target check as in get_PvpMoveEnd; each accessor repeats it with
		// its own member name in the message.
		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TowerMove");
			else
				LuaDLL.luaL_error(L, "attempt to index TowerMove on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TowerMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LiftWith(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LiftWith");
			else
				LuaDLL.luaL_error(L, "attempt to index LiftWith on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LiftWith);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			else
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SectorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateIDForEditor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			else
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TemplateIDForEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasMoved(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HasMoved");
			else
				LuaDLL.luaL_error(L, "attempt to index HasMoved on a nil value");
		}

		LuaScriptMgr.Push(L, obj.HasMoved);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Res");
			else
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
		}

		// Res is pushed with PushObject, the same call LiftObjectTableWrap uses for its
		// non-primitive results.
		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SteppingStone(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SteppingStone");
			else
				LuaDLL.luaL_error(L, "attempt to index SteppingStone on a nil value");
		}

		// The cast to UnityEngine.Object selects the Push overload for Unity objects, and
		// AccelerateMove below is pushed the same way.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.SteppingStone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccelerateMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AccelerateMove");
			else
				LuaDLL.luaL_error(L, "attempt to index AccelerateMove on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.AccelerateMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsDead");
			else
				LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsDead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPos");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPos on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TargetPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PvpMoveEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PvpMoveEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index PvpMoveEnd on a nil value");
		}

		// Setters read the new value from slot 3, after the target in slot 1 and the key in slot
		// 2.
		obj.PvpMoveEnd = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			else
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
		}

		// The Lua number is truncated toward zero before it is stored, so assigning 12.7 stores 12
		// and -1.5 stores -1.
		obj.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TemplateIDForEditor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			else
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
		}

		obj.TemplateIDForEditor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasMoved(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LiftObject obj = (LiftObject)o;

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HasMoved");
			else
				LuaDLL.luaL_error(L, "attempt to index HasMoved on a nil value");
		}

		// GetBoolean reads the value in slot 3; the null check above has already rejected a nil
		// target.
		obj.HasMoved = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// The count of 2 includes self: obj:Init(id) puts the object in slot 1 and the number in
		// slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike the property accessors, the methods resolve self with GetUnityObjectSelf instead
		// of GetLuaObject followed by a null check.
		LiftObject obj = (LiftObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LiftObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.Init(arg0);
		// The bool returned by Init goes back to Lua as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartPassiveSkillBuffs(IntPtr L)
	{
		// A count of 1 means self only; StartPassiveSkillBuffs, InitAI and OnMoveEnd take no
		// script arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LiftObject obj = (LiftObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LiftObject");
		obj.StartPassiveSkillBuffs();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableBlockFall(IntPtr L)
	{
		// The three slots hold self, a boolean flag, and a BlockWall resolved from slot 3 through
		// GetNetObject.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LiftObject obj = (LiftObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LiftObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		BlockWall arg1 = (BlockWall)LuaScriptMgr.GetNetObject(L, 3, typeof(BlockWall));
		obj.EnableBlockFall(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LiftObject obj = (LiftObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LiftObject");
		obj.InitAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LiftObject obj = (LiftObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LiftObject");
		obj.OnMoveEnd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideColliders(IntPtr L)
	{
		// The two slots hold self and the boolean passed on to HideColliders.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LiftObject obj = (LiftObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LiftObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideColliders(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// This callback is registered as the __eq metamethod, so Lua's == on two LiftObject values
		// calls here with both operands.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts give null for any operand that is not a UnityEngine.Object, so such an
		// operand compares like a null reference.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses Unity's overloaded == on UnityEngine.Object rather than a plain reference
		// check, so a destroyed object also compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
