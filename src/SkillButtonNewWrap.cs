/*
 * Exposes SkillButtonNew to Lua: Click as a method, Skill as a field that can be read and
 * assigned, and an __eq hook. The accessors take the button from stack index 1 and raise a Lua
 * error when none is there. The setter reads the new Skill from index 3, and New only raises an
 * error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds SkillButtonNew to Lua under the global name "SkillButtonNew".
/// </summary>
public class SkillButtonNewWrap
{
	static System.Type classType = typeof(SkillButtonNew);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Click", Click),
			new LuaMethod("New", _CreateSkillButtonNew),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Skill", get_Skill, set_Skill),
		};

		LuaScriptMgr.RegisterLib(L, "SkillButtonNew", typeof(SkillButtonNew), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkillButtonNew(IntPtr L)
	{
		LuaDLL.luaL_error(L, "SkillButtonNew class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillButtonNew obj = (SkillButtonNew)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill on a nil value");
			}
		}

		// Skill is pushed with PushObject as an ordinary object.
		LuaScriptMgr.PushObject(L, obj.Skill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Skill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkillButtonNew obj = (SkillButtonNew)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill on a nil value");
			}
		}

		// The assigned value is converted to the Skill type with GetNetObject.
		obj.Skill = (Skill)LuaScriptMgr.GetNetObject(L, 3, typeof(Skill));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Click(IntPtr L)
	{
		// Only obj:Click() with no extra arguments passes the count check of one.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SkillButtonNew obj = (SkillButtonNew)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkillButtonNew");
		obj.Click();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == operator decides equality, and a destroyed button compares equal
		// to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
