/*
 * Binds NPCObject to Lua under the name NPCObject, with MSUnitObject given as its base type.
 * Register pairs each exposed member with a getter and, where writing is allowed, a setter.
 * FreeType, NPCInfo, IsDead, NeedRelease and Res have a null setter, so Lua can only read them.
 * Every field callback resolves the object in stack slot 1, raises a Lua error when that yields
 * null, and then reads or writes one member. The method callbacks check the argument count,
 * resolve self and forward the call. Instances come only from C#, because New always raises an
 * error.
 */
using System;
using LuaInterface;

public class NPCObjectWrap
{
	/// <summary>
	/// Cached, so GetClassType pushes one shared Type instance.
	/// </summary>
	private static Type classType = typeof(NPCObject);

	public static void Register(IntPtr L)
	{
		// Lua scripts use the strings in these arrays as member names. The C# callback names
		// matter only through the delegates that each entry wraps.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("StartAI", new LuaCSFunction(StartAI)),
			new LuaMethod("Init", new LuaCSFunction(Init)),
			new LuaMethod("InitAI", new LuaCSFunction(InitAI)),
			new LuaMethod("DropItem", new LuaCSFunction(DropItem)),
			new LuaMethod("New", new LuaCSFunction(_CreateNPCObject)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Releasing", new LuaCSFunction(get_Releasing), new LuaCSFunction(set_Releasing)),
			new LuaField("HasMeetHero", new LuaCSFunction(get_HasMeetHero), new LuaCSFunction(set_HasMeetHero)),
			new LuaField("HasReleased", new LuaCSFunction(get_HasReleased), new LuaCSFunction(set_HasReleased)),
			new LuaField("Target", new LuaCSFunction(get_Target), new LuaCSFunction(set_Target)),
			new LuaField("FreeType", new LuaCSFunction(get_FreeType), null),
			new LuaField("NPCInfo", new LuaCSFunction(get_NPCInfo), null),
			new LuaField("IsDead", new LuaCSFunction(get_IsDead), null),
			new LuaField("NeedRelease", new LuaCSFunction(get_NeedRelease), null),
			new LuaField("SectorID", new LuaCSFunction(get_SectorID), new LuaCSFunction(set_SectorID)),
			new LuaField("TemplateIDForEditor", new LuaCSFunction(get_TemplateIDForEditor), new LuaCSFunction(set_TemplateIDForEditor)),
			new LuaField("Res", new LuaCSFunction(get_Res), null),
		};

		LuaScriptMgr.RegisterLib(L, "NPCObject", typeof(NPCObject), methods, fields, typeof(MSUnitObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateNPCObject(IntPtr L)
	{
		// NPCObject has no constructor for Lua, and every call to NPCObject.New raises this error.
		LuaDLL.luaL_error(L, "NPCObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Releasing(IntPtr L)
	{
		// Every getter below follows this pattern. Slot 1 is the indexed object and slot 2 the
		// member name. When GetLuaObject yields null, the type of slot 1 picks the message: a
		// plain Lua table gets an unknown-member error, and nil or any other value gets a
		// nil-index error.
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Releasing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Releasing on a nil value");
			}
		}

		// Returns 1 because exactly one value, the flag, is left on the stack as the result of the
		// indexing expression.
		LuaScriptMgr.Push(L, npc.Releasing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasMeetHero(IntPtr L)
	{
		// Uses the same null handling as get_Releasing; only the member name in the messages
		// changes.
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasMeetHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasMeetHero on a nil value");
			}
		}

		LuaScriptMgr.Push(L, npc.HasMeetHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasReleased(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasReleased");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasReleased on a nil value");
			}
		}

		LuaScriptMgr.Push(L, npc.HasReleased);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Target(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		// The cast to UnityEngine.Object makes Push use its Unity-object overload for the current
		// target.
		LuaScriptMgr.Push(L, (UnityEngine.Object)npc.Target);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FreeType(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FreeType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FreeType on a nil value");
			}
		}

		// Boxing FreeType to Enum selects the Enum overload of Push.
		LuaScriptMgr.Push(L, (Enum)npc.FreeType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NPCInfo(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NPCInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NPCInfo on a nil value");
			}
		}

		// NPCInfo goes through PushObject, the general path for non-Unity objects, instead of a
		// typed Push overload.
		LuaScriptMgr.PushObject(L, npc.NPCInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsDead(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
			}
		}

		// IsDead, like NeedRelease below it, can only be read from Lua, because its setter entry
		// in Register is null.
		LuaScriptMgr.Push(L, npc.IsDead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedRelease(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedRelease");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedRelease on a nil value");
			}
		}

		LuaScriptMgr.Push(L, npc.NeedRelease);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SectorID(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		// SectorID is pushed as a Lua number, and set_SectorID below reads it back the same way.
		LuaScriptMgr.Push(L, npc.SectorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TemplateIDForEditor(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, npc.TemplateIDForEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Res(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Res");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
			}
		}

		// Res, like NPCInfo, is pushed with PushObject and has no setter.
		LuaScriptMgr.PushObject(L, npc.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Releasing(IntPtr L)
	{
		// Every setter below follows this pattern. It repeats the getters' null check on slot 1,
		// then reads the assigned value from slot 3 and writes it to the property. Setters return
		// 0 because an assignment leaves no result.
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Releasing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Releasing on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a Lua boolean for the flag.
		npc.Releasing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasMeetHero(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasMeetHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasMeetHero on a nil value");
			}
		}

		npc.HasMeetHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasReleased(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasReleased");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasReleased on a nil value");
			}
		}

		// HasReleased is written the same way as Releasing and HasMeetHero, from the boolean in
		// slot 3.
		npc.HasReleased = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Target(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		// The new target is read from slot 3 as a Unity object of type MSUnitObject before it is
		// stored.
		npc.Target = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SectorID(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		// The Lua number is cast to int, which drops any fraction, so assigning 12.6 stores 12 and
		// assigning -2.5 stores -2.
		npc.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TemplateIDForEditor(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		NPCObject npc = (NPCObject)target;

		if (npc == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		// TemplateIDForEditor is truncated to int in the same way as SectorID.
		npc.TemplateIDForEditor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartAI(IntPtr L)
	{
		// This is called as npc:StartAI(), so self is the only argument. InitAI and DropItem have
		// the same shape.
		LuaScriptMgr.CheckArgsCount(L, 1);
		NPCObject npc = (NPCObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "NPCObject");
		npc.StartAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		// This is called as npc:Init(id). Slot 1 is self, and slot 2 is the template id, cast to
		// int so that a fraction is dropped.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCObject npc = (NPCObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "NPCObject");
		int templateId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool result = npc.Init(templateId);
		// The bool from NPCObject.Init is handed back to Lua as the single result.
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NPCObject npc = (NPCObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "NPCObject");
		npc.InitAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DropItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The call is forwarded with no arguments and nothing is pushed, so Lua receives no return
		// values.
		NPCObject npc = (NPCObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "NPCObject");
		npc.DropItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This uses the same equality as NPCDieStateWrap. Each operand that is not a
		// UnityEngine.Object becomes null before Unity's overloaded == compares the two.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}
}
