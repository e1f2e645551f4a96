/*
 * Exposes SlugInfo objects to Lua scripts through LuaInterface callbacks. Register builds one
 * table of method bindings and one of field accessors, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name "SlugInfo". Each callback reads its arguments from the Lua stack, with slot 1
 * holding the SlugInfo itself, then calls the matching SlugInfo member. It pushes any result and
 * returns how many values it pushed. Register has to run against a Lua state before Lua code can
 * call SlugInfo.New or any of these methods.
 */
using System;
using LuaInterface;

public class SlugInfoWrap
{
	public SlugInfoWrap()
	{
	}

	static Type classType = typeof(SlugInfo);

	public static void Register(IntPtr L)
    {
		// Each entry pairs the name Lua code uses with the callback that serves it; "New" maps to
		// _CreateSlugInfo rather than to a SlugInfo member of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("InitLua", InitLua),
			new LuaMethod("GetSkillIndexByID", GetSkillIndexByID),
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
			new LuaMethod("GetMeleeSkill", GetMeleeSkill),
			new LuaMethod("New", _CreateSlugInfo),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Res gets both a getter and a setter, while Name and TemplateID pass null as the setter,
		// so Lua can read them but has no setter to assign through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Res", get_Res, set_Res),
			new LuaField("Name", get_Name, null),
			new LuaField("TemplateID", get_TemplateID, null),
		};

		// MSUnitInfo fills the last type argument, the slot that SlugSetEffectManagerWrap fills
		// with typeof(object).
		LuaScriptMgr.RegisterLib(L, "SlugInfo", typeof(SlugInfo), regs, fields, typeof(MSUnitInfo));
	}

	/// <summary>
	/// Lua constructor with only a zero-argument form: SlugInfo.New() pushes a fresh SlugInfo and
	/// returns 1, while SlugInfo.New(5) or any other call with arguments reports an
	/// invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSlugInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SlugInfo obj = new SlugInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SlugInfo.New");
		}

		return 0;
	}

	/// <summary>
	/// Lua 代码获取 C# 的 Type
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for Res, where slot 1 holds the object being indexed. When slot 1 does not resolve to
	/// a SlugInfo, the message depends on the Lua type there: a table gets "unknown member name
	/// Res", and anything else, such as nil, gets the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugInfo obj = (SlugInfo)o;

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

		// Res is pushed with PushObject as an object, while Name and TemplateID below go through
		// Push.
		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugInfo obj = (SlugInfo)o;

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
		SlugInfo obj = (SlugInfo)o;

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

	/// <summary>
	/// Setter for Res: the object is in slot 1 and the assigned value is read from slot 3, skipping
	/// slot 2, then converted to ResSlug by GetNetObject. It returns 0 because an assignment yields
	/// no Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SlugInfo obj = (SlugInfo)o;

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

		obj.Res = (ResSlug)LuaScriptMgr.GetNetObject(L, 3, typeof(ResSlug));
		return 0;
	}

	/// <summary>
	/// CheckArgsCount(L, 4) counts the object itself, so a Lua call like info:Init(res, 3, true)
	/// supplies exactly the four stack values read below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		ResSlug arg0 = (ResSlug)LuaScriptMgr.GetNetObject(L, 2, typeof(ResSlug));
		// The Lua number is cast to int, so a fractional value such as 2.9 arrives as 2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.Init(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Takes two stack values, the object and one number, and truncates the number to int in the
	/// same way as Init's second argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.InitLua(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes one value: the int that SlugInfo.GetSkillIndexByID returns for the skill ID in slot
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillIndexByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSkillIndexByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Each base-stat getter accepts only the object itself. Attack, Armor, MoveSpeed and MaxHp
	/// come back as double, while Crit, CritPro, AddRation, ReduRation and Radius come back as
	/// float, and the matching Push overload turns each into a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		double o = obj.GetBaseAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseArmor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		double o = obj.GetBaseArmor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}    

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCrit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		float o = obj.GetBaseCrit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCritPro(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		float o = obj.GetBaseCritPro();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAddRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		float o = obj.GetBaseAddRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseReduRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		float o = obj.GetBaseReduRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMoveSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		double o = obj.GetBaseMoveSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		double o = obj.GetBaseMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		float o = obj.GetBaseRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no arguments beyond the object and pushes nothing, hence the return of 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		obj.InitSkills();
		return 0;
	}

	/// <summary>
	/// The Skill is pushed with PushObject, so Lua receives the object SlugInfo returns rather than
	/// a number; GetMeleeSkill below works the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMeleeSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlugInfo obj = (SlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "SlugInfo");
		Skill o = obj.GetMeleeSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}    
}
