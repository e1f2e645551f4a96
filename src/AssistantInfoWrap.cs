/*
 * Exposes AssistantInfo to Lua scripts as a library named AssistantInfo. Register builds one table
 * of method callbacks and one of property accessors, then hands both to LuaScriptMgr.RegisterLib
 * with MonsterInfo as the base type. Each callback takes the Lua state pointer, reads its
 * arguments off the Lua stack and returns how many values it pushed back. Most of them forward to
 * the matching AssistantInfo member. Instance calls expect the object itself in stack slot 1, so
 * argument counts include it.
 */
using System;
using LuaInterface;

public class AssistantInfoWrap
{
	public AssistantInfoWrap()
	{
	}
	/// <summary>
	/// Type handed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(AssistantInfo);

	public static void Register(IntPtr L)
	{
		// The names on the left are what scripts call. New maps to the constructor wrapper and
		// GetClassType to the reflected Type; neither is an AssistantInfo member of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetBaseRadius", GetBaseRadius),
			new LuaMethod("GetMaxHp", GetMaxHp),
			new LuaMethod("GetMaxLevel", GetMaxLevel),
			new LuaMethod("GetBaseAttack", GetBaseAttack),
			new LuaMethod("GetBaseReduRation", GetBaseReduRation),
			new LuaMethod("GetMainSkill", GetMainSkill),
			new LuaMethod("InitSkills", InitSkills),
			new LuaMethod("Init", Init),
			new LuaMethod("New", _CreateAssistantInfo),
			new LuaMethod("GetClassType", GetClassType)
		};

		// Each field pairs a getter with a setter. A null setter leaves the property read-only
		// from Lua, so only Owner and Res can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Owner", get_Owner, set_Owner),
			new LuaField("Res", get_Res, set_Res),
			new LuaField("Name", get_Name, null),
			new LuaField("TemplateID", get_TemplateID, null),
			new LuaField("MonsterType", get_MonsterType, null),
			new LuaField("FlyHeight", get_FlyHeight, null),
		};

		// The last argument names MonsterInfo as the base type of this library.
		LuaScriptMgr.RegisterLib(L, "AssistantInfo", typeof(AssistantInfo), regs, fields, typeof(MonsterInfo));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAssistantInfo(IntPtr L)
	{
		// Only the zero-argument form is supported. New() pushes a fresh AssistantInfo and returns
		// 1, while New(x) with any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AssistantInfo obj = new AssistantInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AssistantInfo.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Owner(IntPtr L)
	{
		// Slot 1 holds the value being indexed; GetLuaObject gives the C# object behind it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		// A null object gets one of two messages. If a plain Lua table was indexed, the name is
		// reported as an unknown member; anything else is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Owner");
			else
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
		}

		// One value is left on the stack, hence the return of 1.
		LuaScriptMgr.Push(L, obj.Owner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Res");
			else
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TemplateID");
			else
				LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TemplateID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MonsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MonsterType");
			else
				LuaDLL.luaL_error(L, "attempt to index MonsterType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MonsterType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FlyHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FlyHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index FlyHeight on a nil value");
		}

		// Same null check as the other getters; only the member read differs.
		LuaScriptMgr.Push(L, obj.FlyHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Owner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Owner");
			else
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
		}

		// Setters run as a __newindex handler, whose stack holds object, key, value, so the
		// assigned value is read from slot 3, not 2. It is fetched as a Unity object of type
		// SlugObject.
		obj.Owner = (SlugObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(SlugObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssistantInfo obj = (AssistantInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Res");
			else
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
		}

		// Same slot-3 convention as set_Owner, but Res is fetched with GetNetObject rather than
		// GetUnityObject.
		obj.Res = (ResAssistant)LuaScriptMgr.GetNetObject(L, 3, typeof(ResAssistant));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBaseRadius(IntPtr L)
	{
		// The count of 1 is only the object itself, so obj:GetBaseRadius() passes and any extra
		// argument fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is taken as the receiver; the string names the expected class.
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		float o = obj.GetBaseRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		int o = obj.GetMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMaxLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		int o = obj.GetMaxLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBaseAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		// GetBaseAttack yields a double here, unlike the float radius and reduction; both go to
		// Lua as numbers.
		double o = obj.GetBaseAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBaseReduRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		float o = obj.GetBaseReduRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		// The Skill result goes out through PushObject.
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		// Returns 0 because InitSkills hands no value back to Lua.
		obj.InitSkills();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		// Four slots: the object plus the three Init arguments, read in order from slots 2 to 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		AssistantInfo obj = (AssistantInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssistantInfo");
		ResAssistant arg0 = (ResAssistant)LuaScriptMgr.GetNetObject(L, 2, typeof(ResAssistant));
		// The second argument must be an MSUnitObject and is read as a Unity object.
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		// Lua numbers arrive as doubles, and the cast truncates toward zero, so 3.7 becomes 3 and
		// -1.5 becomes -1.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.Init(arg0, arg1, arg2);
		return 0;
	}
}
