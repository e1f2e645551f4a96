/*
 * Exposes MonsterInfo to Lua as a constructible class with MSUnitInfo as parent type: New makes an
 * instance from no arguments, and the methods call through to it. Five fields are bound, and only
 * Res has a setter. Method callbacks fetch self with GetNetObjectSelf rather than the
 * GetUnityObjectSelf used for Unity types, then push any result and return the number of values
 * pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds MonsterInfo to Lua under the global name "MonsterInfo".
/// </summary>
public class MonsterInfoWrap
{
	static System.Type classType = typeof(MonsterInfo);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("InitLua", InitLua),
			new LuaMethod("GetMaxLevel", GetMaxLevel),
			new LuaMethod("GetBaseAttack", GetBaseAttack),
			new LuaMethod("GetBaseArmor", GetBaseArmor),
			new LuaMethod("GetBaseCrit", GetBaseCrit),
			new LuaMethod("GetBaseCritPro", GetBaseCritPro),
			new LuaMethod("GetBaseAddRation", GetBaseAddRation),
			new LuaMethod("GetBaseReduRation", GetBaseReduRation),
			new LuaMethod("GetBaseMoveSpeed", GetBaseMoveSpeed),
			new LuaMethod("GetBaseMaxHp", GetBaseMaxHp),
			new LuaMethod("GetBaseRadius", GetBaseRadius),
			new LuaMethod("InitSkills", InitSkills),
			new LuaMethod("GetMainSkill", GetMainSkill),
			new LuaMethod("New", _CreateMonsterInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only Res is given a setter; the other four fields pass null in its place.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Res", get_Res, set_Res),
			new LuaField("Name", get_Name, null),
			new LuaField("TemplateID", get_TemplateID, null),
			new LuaField("MonsterType", get_MonsterType, null),
			new LuaField("FlyHeight", get_FlyHeight, null),
		};

		// MSUnitInfo is given as the parent type of this library.
		LuaScriptMgr.RegisterLib(L, "MonsterInfo", typeof(MonsterInfo), regs, fields, typeof(MSUnitInfo));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonsterInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments; any argument, even an explicit nil, makes the count non-zero
		// and raises a Lua error.
		if (count == 0)
		{
			MonsterInfo obj = new MonsterInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MonsterInfo.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		// A null object from index 1 goes to the error branch below, where a table reports an
		// unknown member and any other value a nil index.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterInfo obj = (MonsterInfo)o;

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

		// Res is pushed with PushObject, as an object, while the value fields below use Push.
		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		// The Name, TemplateID, MonsterType and FlyHeight getters share this pattern; only the
		// member name in the messages differs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterInfo obj = (MonsterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterInfo obj = (MonsterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TemplateID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterInfo obj = (MonsterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MonsterType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MonsterType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MonsterType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FlyHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterInfo obj = (MonsterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FlyHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FlyHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FlyHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterInfo obj = (MonsterInfo)o;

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

		// The value sits at index 3 after the object and key; GetNetObject reads it as a
		// ResMonster and the cast applies it.
		obj.Res = (ResMonster)LuaScriptMgr.GetNetObject(L, 3, typeof(ResMonster));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Three values: self, a ResMonster and a number.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		ResMonster arg0 = (ResMonster)LuaScriptMgr.GetNetObject(L, 2, typeof(ResMonster));
		// GetNumber returns a double and the cast truncates toward zero, so 3.9 becomes 3 and -2.7
		// becomes -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Init(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		// The same truncation applies to the single number passed here.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.InitLua(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxLevel(IntPtr L)
	{
		// Every method below counts self in CheckArgsCount, so a call without colon syntax must
		// pass the instance explicitly as the first value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		int o = obj.GetMaxLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		// The base stats come back in two types: attack, armor, move speed and max HP as double,
		// the crit, ratio and radius values as float; Lua receives each as a number.
		double o = obj.GetBaseAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseArmor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		double o = obj.GetBaseArmor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCrit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		float o = obj.GetBaseCrit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCritPro(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		float o = obj.GetBaseCritPro();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAddRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		float o = obj.GetBaseAddRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseReduRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		float o = obj.GetBaseReduRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMoveSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		double o = obj.GetBaseMoveSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		double o = obj.GetBaseMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		float o = obj.GetBaseRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		// InitSkills takes only self and pushes nothing, so it returns 0 results.
		obj.InitSkills();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterInfo obj = (MonsterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonsterInfo");
		// The Skill result is pushed with PushObject, as Res is.
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
