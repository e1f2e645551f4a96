/*
 * Exposes SkillObjectResLoad components to Lua scripts. Register builds a table of functions and
 * six field accessors, then hands them to LuaScriptMgr.RegisterLib, which binds them under the Lua
 * name SkillObjectResLoad. Every accessor is a static callback that finds its target instance in
 * Lua stack slot 1. Getters push one value back, and setters read the new string from slot 3. The
 * only shared state is the cached class type, so once Register has run on a state, the callbacks
 * can be called in any order.
 */
using System;
using LuaInterface;

public class SkillObjectResLoadWrap
{
	public static void Register(IntPtr L)
	{
		// These are the Lua-callable functions. __eq is the metamethod Lua invokes for == between
		// two values of this type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateSkillObjectResLoad),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every entry supplies both a getter and a setter, so all six members are readable and
		// writable from Lua under exactly these strings.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("m_allBulletName", get_m_allBulletName, set_m_allBulletName),
			new LuaField("m_allWeaponName", get_m_allWeaponName, set_m_allWeaponName),
			new LuaField("m_allEffectsName", get_m_allEffectsName, set_m_allEffectsName),
			new LuaField("BulletName", get_BulletName, set_BulletName),
			new LuaField("WeaponName", get_WeaponName, set_WeaponName),
			new LuaField("AllEffectsName", get_AllEffectsName, set_AllEffectsName),
		};

		// MonoBehaviour is given as the base type so the Lua binding mirrors SkillObjectResLoad's
		// inheritance.
		LuaScriptMgr.RegisterLib(L, "SkillObjectResLoad", typeof(SkillObjectResLoad), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// This is cached once and returned by GetClassType, so every call pushes the same Type object.
	/// </summary>
	static Type classType = typeof(SkillObjectResLoad);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkillObjectResLoad(IntPtr L)
	{
		// Constructing from Lua is refused. As a MonoBehaviour, an instance is created by Unity
		// (for example through AddComponent) and reaches Lua already built. luaL_error raises a
		// Lua error, so the return below is not reached.
		LuaDLL.luaL_error(L, "SkillObjectResLoad class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_allBulletName(IntPtr L)
	{
		// Slot 1 is the object being indexed. GetLuaObject maps it back to the C# instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		// A null result means slot 1 held no instance. The message separates a plain Lua table (an
		// unknown member name) from nil or other values. luaL_error raises a Lua error, so the
		// Push below runs only with a non-null obj.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_allBulletName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_allBulletName on a nil value");
			}
		}

		// This returns exactly one value to Lua: the current member value.
		LuaScriptMgr.Push(L, obj.m_allBulletName);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_allWeaponName(IntPtr L)
	{
		// This follows the same null check and error wording as get_m_allBulletName, only for
		// m_allWeaponName.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_allWeaponName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_allWeaponName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_allWeaponName);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_allEffectsName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_allEffectsName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_allEffectsName on a nil value");
			}
		}

		// The pushed value is read at call time, so Lua sees later changes only by indexing again.
		LuaScriptMgr.Push(L, obj.m_allEffectsName);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BulletName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
			}
		}

		// BulletName is read through the instance like the m_ members, with one result left on the
		// stack.
		LuaScriptMgr.Push(L, obj.BulletName);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponName);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllEffectsName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllEffectsName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllEffectsName on a nil value");
			}
		}

		// This is the last getter. The setters below mirror the same receiver checks before
		// writing.
		LuaScriptMgr.Push(L, obj.AllEffectsName);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_allBulletName(IntPtr L)
	{
		// Setters receive the same receiver in slot 1 and must reject a missing instance before
		// writing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_allBulletName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_allBulletName on a nil value");
			}
		}

		// For a Lua assignment obj.field = v, slot 1 is obj, slot 2 the field name and slot 3 the
		// value v. GetString converts v to a C# string.
		obj.m_allBulletName = LuaScriptMgr.GetString(L, 3);
		// This returns zero results, since an assignment yields nothing in Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_allWeaponName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_allWeaponName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_allWeaponName on a nil value");
			}
		}

		obj.m_allWeaponName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_allEffectsName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_allEffectsName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_allEffectsName on a nil value");
			}
		}

		obj.m_allEffectsName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BulletName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
			}
		}

		// As with the other setters, the whole string is replaced with the value from slot 3.
		obj.BulletName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponName on a nil value");
			}
		}

		obj.WeaponName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllEffectsName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillObjectResLoad obj = (SkillObjectResLoad)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllEffectsName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllEffectsName on a nil value");
			}
		}

		obj.AllEffectsName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua's __eq passes exactly two operands, and any other count raises an error.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// `as` turns anything that is not a UnityEngine.Object into null, so two such operands
		// compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == is used, so a destroyed component also compares equal to null. For
		// example, a destroyed obj1 against a nil obj2 gives true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
