/*
 * Exposes the C# HeroInfo class to Lua scripts. Register builds the list of callable methods and
 * the property accessors, then hands both to LuaScriptMgr under the Lua name "HeroInfo". Every
 * callback follows one pattern: it reads arguments off the Lua stack, where slot 1 is the instance
 * for instance calls, converts them to C# types, and calls the matching HeroInfo member. It then
 * pushes any result and returns how many values it pushed. Lua can build instances through New,
 * and Init and InitLua are the exposed calls that fill one.
 */
using System;
using UnityEngine;
using LuaInterface;

public class HeroInfoWrap
{
	/// <summary>
	/// Type object handed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(HeroInfo);
	
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name a Lua script calls with a static callback below; "New" maps to
		// _CreateHeroInfo, not to a HeroInfo method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("InitLua", InitLua),
			new LuaMethod("GetBaseMoveSpeed", GetBaseMoveSpeed),
			new LuaMethod("GetBaseMaxHp", GetBaseMaxHp),
			new LuaMethod("GetBaseRadius", GetBaseRadius),
			new LuaMethod("GetBaseAttack", GetBaseAttack),
			new LuaMethod("GetBaseArmor", GetBaseArmor),
			new LuaMethod("GetBaseCrit", GetBaseCrit),
			new LuaMethod("GetBaseCritPro", GetBaseCritPro),
			new LuaMethod("GetBaseAddRation", GetBaseAddRation),
			new LuaMethod("GetBaseReduRation", GetBaseReduRation),
			new LuaMethod("InitSkills", InitSkills),
			new LuaMethod("GetMainSkill", GetMainSkill),
			new LuaMethod("GetMeleeSkill", GetMeleeSkill),
			new LuaMethod("GetAssistSkill", GetAssistSkill),
			new LuaMethod("New", _CreateHeroInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Name and TemplateID get a null setter, so Lua can read them but has no accessor to
		// assign them; Res is the only field here with both accessors.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Res", get_Res, set_Res),
			new LuaField("Name", get_Name, null),
			new LuaField("TemplateID", get_TemplateID, null),
		};

		// Binds everything under the Lua name "HeroInfo", with MSUnitInfo in the parent-type
		// argument that HeroTableWrap fills with object.
		LuaScriptMgr.RegisterLib(L, "HeroInfo", typeof(HeroInfo), regs, fields, typeof(MSUnitInfo));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroInfo(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, and New accepts only a call with
		// none: HeroInfo.New() builds an object, while HeroInfo.New(1) reaches the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			HeroInfo obj = new HeroInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error and does not return, so the return 0 after it only gives
		// C# a return value.
		LuaDLL.luaL_error(L, "invalid arguments to method: HeroInfo.New");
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
		// Slot 1 holds the value being indexed; when it yields no HeroInfo, its Lua type picks the
		// message: a table gets the unknown-member text, anything else the nil-index text.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroInfo obj = (HeroInfo)o;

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
		// Reached only with a non-null obj, since both error branches above raise a Lua error that
		// does not return.
		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroInfo obj = (HeroInfo)o;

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
		HeroInfo obj = (HeroInfo)o;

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
	static int set_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroInfo obj = (HeroInfo)o;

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
		// The value being assigned is read from slot 3, not slot 2; slot 1 is the instance and
		// slot 2 is left unread, and the value is converted to ResHero before it is stored.
		obj.Res = (ResHero)LuaScriptMgr.GetNetObject(L, 3, typeof(ResHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Four slots are required, the instance plus three arguments, so the call takes the form
		// hero:Init(res, 5, true) with colon syntax.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		ResHero arg0 = (ResHero)LuaScriptMgr.GetNetObject(L, 2, typeof(ResHero));
		// The cast cuts a fractional Lua number toward zero, so 2.7 arrives as 2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.Init(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitLua(IntPtr L)
	{
		// Two slots, the instance and one number, which is truncated to int the same way as in
		// Init.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.InitLua(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMoveSpeed(IntPtr L)
	{
		// CheckArgsCount expects exactly one slot here, the instance, as in every getter below.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		// Move speed, max HP, attack and armor come back as double, while radius and the crit and
		// ratio getters return float; Push turns both into Lua numbers.
		double o = obj.GetBaseMoveSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		double o = obj.GetBaseMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		float o = obj.GetBaseRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		double o = obj.GetBaseAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseArmor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		double o = obj.GetBaseArmor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCrit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		float o = obj.GetBaseCrit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCritPro(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		float o = obj.GetBaseCritPro();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAddRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		float o = obj.GetBaseAddRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseReduRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		float o = obj.GetBaseReduRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		// InitSkills gives nothing back, so the callback reports zero results.
		obj.InitSkills();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		// The Skill goes through PushObject, the same call used for Res and for new instances, not
		// the Push used for numbers.
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMeleeSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		Skill o = obj.GetMeleeSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfo obj = (HeroInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfo");
		Skill o = obj.GetAssistSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
