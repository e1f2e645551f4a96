/*
 * Makes BagSlugInfo creatable from Lua. Register exposes New and GetClassType with no fields and
 * HeroSlugSkillData as the parent type. New accepts only an empty argument list.
 */
using System;
using LuaInterface;
using UnityEngine;
using Spine;

public class BagSlugInfoWrap
{
	public BagSlugInfoWrap()
	{
	}

	static System.Type classType = typeof(BagSlugInfo);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateBagSlugInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "BagSlugInfo", typeof(BagSlugInfo), regs, fields, typeof(HeroSlugSkillData));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBagSlugInfo(System.IntPtr L)
	{
		// Only a call with no arguments pushes a new BagSlugInfo. Any other count reports invalid
		// arguments.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			BagSlugInfo obj = new BagSlugInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BagSlugInfo.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
