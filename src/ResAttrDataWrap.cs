/*
 * Exposes the C# type ResAttrData to Lua as a library named "ResAttrData": Register builds two
 * callable methods and sixteen fields, each field bound to one getter and one setter callback, and
 * hands them to LuaScriptMgr.RegisterLib. Every callback receives the Lua state pointer, reads its
 * arguments from the Lua stack and returns how many results it pushed. Getters and setters share
 * one pattern: fetch the C# object from stack slot 1, raise a Lua error if it comes back null,
 * then either push one member value or write a number taken from stack slot 3. These bindings
 * exist for a state only after Register has run on it.
 */
using System;
using LuaInterface;

/// <summary>
/// Every member is static; the only state kept between calls is the cached classType.
/// </summary>
public class ResAttrDataWrap
{
	/// <summary>
	/// Set once when the class is first used, then handed back unchanged by every GetClassType
	/// call.
	/// </summary>
	private static Type classType = typeof(ResAttrData);

	/// <summary>
	/// Takes the raw Lua state pointer and registers everything for that one state; calling it on
	/// another state registers a separate copy there.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs the name Lua scripts call with the static callback that runs; New
		// is the only way this wrapper lets Lua create an instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateResAttrData)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		// Each LuaField pairs a Lua-visible member name with its getter and setter, and the string
		// is what scripts must write, so AdddamageResist has to be spelled and cased exactly as
		// shown here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", new LuaInterface.LuaCSFunction(get_ID), new LuaInterface.LuaCSFunction(set_ID)),
			new LuaField("Quality", new LuaInterface.LuaCSFunction(get_Quality), new LuaInterface.LuaCSFunction(set_Quality)),
			new LuaField("HP", new LuaInterface.LuaCSFunction(get_HP), new LuaInterface.LuaCSFunction(set_HP)),
			new LuaField("AddHP", new LuaInterface.LuaCSFunction(get_AddHP), new LuaInterface.LuaCSFunction(set_AddHP)),
			new LuaField("AttackPower", new LuaInterface.LuaCSFunction(get_AttackPower), new LuaInterface.LuaCSFunction(set_AttackPower)),
			new LuaField("AddAttackPower", new LuaInterface.LuaCSFunction(get_AddAttackPower), new LuaInterface.LuaCSFunction(set_AddAttackPower)),
			new LuaField("Armor", new LuaInterface.LuaCSFunction(get_Armor), new LuaInterface.LuaCSFunction(set_Armor)),
			new LuaField("AddArmor", new LuaInterface.LuaCSFunction(get_AddArmor), new LuaInterface.LuaCSFunction(set_AddArmor)),
			new LuaField("DamageResist", new LuaInterface.LuaCSFunction(get_DamageResist), new LuaInterface.LuaCSFunction(set_DamageResist)),
			new LuaField("AdddamageResist", new LuaInterface.LuaCSFunction(get_AdddamageResist), new LuaInterface.LuaCSFunction(set_AdddamageResist)),
			new LuaField("Critical", new LuaInterface.LuaCSFunction(get_Critical), new LuaInterface.LuaCSFunction(set_Critical)),
			new LuaField("AddCritical", new LuaInterface.LuaCSFunction(get_AddCritical), new LuaInterface.LuaCSFunction(set_AddCritical)),
			new LuaField("CriticalProb", new LuaInterface.LuaCSFunction(get_CriticalProb), new LuaInterface.LuaCSFunction(set_CriticalProb)),
			new LuaField("AddCriticalProb", new LuaInterface.LuaCSFunction(get_AddCriticalProb), new LuaInterface.LuaCSFunction(set_AddCriticalProb)),
			new LuaField("MoveSpeed", new LuaInterface.LuaCSFunction(get_MoveSpeed), new LuaInterface.LuaCSFunction(set_MoveSpeed)),
			new LuaField("JumpHeight", new LuaInterface.LuaCSFunction(get_JumpHeight), new LuaInterface.LuaCSFunction(set_JumpHeight)),
		};

		// Passes both arrays as built above, with typeof(object) as the base type argument and
		// "ResAttrData" as the library name Lua code sees.
		LuaScriptMgr.RegisterLib(L, "ResAttrData", typeof(ResAttrData), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method so an ahead-of-time compiled runtime can hand it to
	/// native Lua as a callback; every callback in this class carries it for the same reason. This
	/// one backs ResAttrData.New.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateResAttrData(IntPtr L)
	{
		// lua_gettop gives the number of values on this call's stack, which is the argument count:
		// ResAttrData.New() gives 0, while the colon form ResAttrData:New() passes the library
		// table as self and gives 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form builds an object; any argument at all, including the
		// implicit self of a colon call, takes the error branch.
		if (count == 0)
		{
			ResAttrData obj = new ResAttrData();
			// The new instance is pushed onto the stack, and the return value of 1 tells Lua to
			// take that one top value as the call's result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the caller sees this
			// message instead of any result.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResAttrData.New");
			return 0;
		}
	}

	/// <summary>
	/// Backs GetClassType; it reads no arguments, so any values passed from Lua are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for ID; every get_ method below repeats these steps and differs only in the member
	/// read and the name in its error text. The object being indexed arrives in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// Slot 1 holds the value being indexed; GetLuaObject turns it into a C# object, and a null
		// result is treated below as a missing object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A plain cast: null passes through to the check below, but a non-null object of another
		// type throws InvalidCastException here instead of reaching the Lua error path.
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			// The Lua type of slot 1 only picks the wording of the error: a table gets "unknown
			// member name ID", and every other type, including numbers and strings, gets the "on a
			// nil value" text.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ID");
			else
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		// Reached only with a non-null obj, because luaL_error does not return; the current ID is
		// pushed as the one result.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Quality");
			else
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
		}

		// Quality is pushed as stored; set_Quality stores it through an int cast, so Lua never
		// reads back a fractional value that was assigned here.
		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		// HP is pushed as stored; values assigned from Lua went through a float cast in set_HP, so
		// they come back at float precision.
		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddHP");
			else
				LuaDLL.luaL_error(L, "attempt to index AddHP on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AddHP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttackPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackPower");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackPower on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AttackPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddAttackPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddAttackPower");
			else
				LuaDLL.luaL_error(L, "attempt to index AddAttackPower on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AddAttackPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Armor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Armor");
			else
				LuaDLL.luaL_error(L, "attempt to index Armor on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Armor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddArmor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddArmor");
			else
				LuaDLL.luaL_error(L, "attempt to index AddArmor on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AddArmor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageResist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DamageResist");
			else
				LuaDLL.luaL_error(L, "attempt to index DamageResist on a nil value");
		}

		// Same path as DamageResist above, under the name spelled AdddamageResist.
		LuaScriptMgr.Push(L, obj.DamageResist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AdddamageResist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AdddamageResist");
			else
				LuaDLL.luaL_error(L, "attempt to index AdddamageResist on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AdddamageResist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Critical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Critical");
			else
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddCritical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddCritical");
			else
				LuaDLL.luaL_error(L, "attempt to index AddCritical on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AddCritical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CriticalProb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CriticalProb");
			else
				LuaDLL.luaL_error(L, "attempt to index CriticalProb on a nil value");
		}

		// CriticalProb is pushed exactly as last stored; no clamping happens on either the read or
		// the write side.
		LuaScriptMgr.Push(L, obj.CriticalProb);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddCriticalProb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddCriticalProb");
			else
				LuaDLL.luaL_error(L, "attempt to index AddCriticalProb on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AddCriticalProb);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JumpHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name JumpHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index JumpHeight on a nil value");
		}

		// JumpHeight is the last getter and, like ID and Quality, is stored through an int cast in
		// its setter.
		LuaScriptMgr.Push(L, obj.JumpHeight);
		return 1;
	}

	/// <summary>
	/// Setter for ID; every set_ method follows this shape: object from slot 1, the same null
	/// handling as the getters, the new value from slot 3, and no results. Slot 2 is not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ID");
			else
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		// Slot 3 holds the assigned value; the int cast drops the fractional part toward zero, so
		// obj.ID = 7.9 stores 7 and -2.5 stores -2.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returning 0 means the assignment pushes nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Quality");
			else
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
		}

		// Quality also goes through an int cast, so assigning 2.99 stores 2.
		obj.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		// HP and the other float members cast the Lua number to float, which rounds to the nearest
		// float; 0.1 is stored as about 0.100000001.
		obj.HP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AddHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddHP");
			else
				LuaDLL.luaL_error(L, "attempt to index AddHP on a nil value");
		}

		// AddHP is stored on its own; nothing here combines it with HP, so the two are set and
		// read independently.
		obj.AddHP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AttackPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackPower");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackPower on a nil value");
		}

		// Whatever the number is, it is written directly; a negative AttackPower is accepted here
		// unchanged.
		obj.AttackPower = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AddAttackPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddAttackPower");
			else
				LuaDLL.luaL_error(L, "attempt to index AddAttackPower on a nil value");
		}

		obj.AddAttackPower = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Armor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Armor");
			else
				LuaDLL.luaL_error(L, "attempt to index Armor on a nil value");
		}

		obj.Armor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AddArmor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddArmor");
			else
				LuaDLL.luaL_error(L, "attempt to index AddArmor on a nil value");
		}

		obj.AddArmor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DamageResist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DamageResist");
			else
				LuaDLL.luaL_error(L, "attempt to index DamageResist on a nil value");
		}

		obj.DamageResist = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AdddamageResist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AdddamageResist");
			else
				LuaDLL.luaL_error(L, "attempt to index AdddamageResist on a nil value");
		}

		// Writes the member spelled AdddamageResist, separate from DamageResist set above.
		obj.AdddamageResist = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Critical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Critical");
			else
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
		}

		obj.Critical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AddCritical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddCritical");
			else
				LuaDLL.luaL_error(L, "attempt to index AddCritical on a nil value");
		}

		obj.AddCritical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CriticalProb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CriticalProb");
			else
				LuaDLL.luaL_error(L, "attempt to index CriticalProb on a nil value");
		}

		// No range check is made in this wrapper, so values such as 1.5 or -1 are stored
		// unchanged.
		obj.CriticalProb = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AddCriticalProb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AddCriticalProb");
			else
				LuaDLL.luaL_error(L, "attempt to index AddCriticalProb on a nil value");
		}

		obj.AddCriticalProb = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
		}

		// MoveSpeed likewise accepts zero and negative values without any check here.
		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_JumpHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResAttrData obj = (ResAttrData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name JumpHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index JumpHeight on a nil value");
		}

		// JumpHeight is written through an int cast, so 2.6 stores 2, whereas MoveSpeed set to 2.6
		// keeps its fractional part.
		obj.JumpHeight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
