/*
 * Exposes FixedObject instances to Lua as "FixedObject", with MSUnitObject registered as the
 * parent type. Res, ID, IsDead and Name are read-only; SectorID and TemplateIDForEditor can also
 * be set. Each accessor takes the object from stack slot 1 and raises a Lua error before touching
 * it if that slot yields null. Init and StartPassiveSkillBuffs are called with the object as self,
 * and __eq compares two objects with Unity's equality. Lua cannot create an instance, because
 * "New" only raises an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds FixedObject to Lua under the global name "FixedObject".
/// </summary>
public class FixedObjectWrap
{
	static System.Type classType = typeof(FixedObject);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("StartPassiveSkillBuffs", StartPassiveSkillBuffs),
			new LuaMethod("New", _CreateFixedObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Res", get_Res, null),
			new LuaField("ID", get_ID, null),
			new LuaField("IsDead", get_IsDead, null),
			new LuaField("Name", get_Name, null),
			new LuaField("SectorID", get_SectorID, set_SectorID),
			new LuaField("TemplateIDForEditor", get_TemplateIDForEditor, set_TemplateIDForEditor),
		};

		LuaScriptMgr.RegisterLib(L, "FixedObject", typeof(FixedObject), regs, fields, typeof(MSUnitObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFixedObject(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FixedObject class does not have a constructor function");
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
		// Slot 1 is the indexed object. The cast throws, rather than giving null, if slot 1 holds
		// another .NET type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		// luaL_error does not return, so a null obj never reaches the member access below. A Lua
		// table in slot 1 is reported as an unknown member, and anything else as a nil index.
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

		// Res goes through PushObject, while the plain values in the getters below go through
		// Push.
		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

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
	static int get_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SectorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateIDForEditor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TemplateIDForEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		// The setter follows the __newindex stack order: slot 1 is the object, slot 2 the key name
		// and slot 3 the new value. The number is truncated to int, so 4.9 stores 4.
		obj.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TemplateIDForEditor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FixedObject obj = (FixedObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		// Same slot order and truncation as set_SectorID.
		obj.TemplateIDForEditor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is self, so Lua calls this as obj:Init(id). The id is truncated from the Lua
		// number, and the bool result is pushed back.
		FixedObject obj = (FixedObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FixedObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.Init(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartPassiveSkillBuffs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FixedObject obj = (FixedObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FixedObject");
		// Nothing is pushed, hence the return of 0.
		obj.StartPassiveSkillBuffs();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Arguments that are not UnityEngine.Objects become null through as, so two such values
		// compare equal. The comparison uses UnityEngine.Object's == operator, which also treats a
		// destroyed object as equal to null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
