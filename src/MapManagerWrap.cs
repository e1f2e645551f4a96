/*
 * Exposes the scene's MapManager component to Lua scripts. Register builds one table of method
 * callbacks and one table of field getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the name "MapManager". Each callback reads its arguments from the
 * Lua stack by position and returns the number of values it pushed back. Instance calls and field
 * accessors expect the MapManager in slot 1, and setters take the new value from slot 3. Scripts
 * cannot construct a MapManager, and equality goes through Unity's object comparison.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds MapManager to Lua under the global name "MapManager".
/// </summary>
public class MapManagerWrap
{
	/// <summary>
	/// The Type pushed to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(MapManager);

	public static void Register(IntPtr L)
	{
		// Scripts call these names directly. "__eq" is Lua's metamethod name for ==, so comparing
		// two bound values with == in Lua runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("MapEditorInit", MapEditorInit),
			new LuaMethod("MapEditorUpdate", MapEditorUpdate),
			new LuaMethod("MapEditorSave", MapEditorSave),
			new LuaMethod("New", _CreateMapManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// All three fields are readable and writable from Lua, each through its own getter and
		// setter pair.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Background", get_Background, set_Background),
			new LuaField("CameraPos", get_CameraPos, set_CameraPos),
			new LuaField("YMove", get_YMove, set_YMove),
		};

		// RegisterLib is given MonoBehaviour as the base type of the bound class.
		LuaScriptMgr.RegisterLib(L, "MapManager", typeof(MapManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMapManager(IntPtr L)
	{
		// Any call to MapManager.New raises a Lua error. Returning 0 means nothing is pushed as a
		// result.
		LuaDLL.luaL_error(L, "MapManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Background(IntPtr L)
	{
		// Slot 1 holds the value being indexed. The null check below covers the case where it does
		// not map back to a MapManager.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A nil instance is reported in one of two ways. A Lua table in slot 1 produces an
			// unknown-member error; any other value produces an error about indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Background");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Background on a nil value");
			}
		}

		// Background is an array, so it goes out through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, obj.Background);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CameraPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CameraPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CameraPos on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CameraPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_YMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name YMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index YMove on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.YMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Background(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Background");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Background on a nil value");
			}
		}

		// Lua's __newindex passes object, key and value, so the assigned value is in slot 3. The
		// whole Background array is replaced by one read with MoveBackgorund elements.
		obj.Background = LuaScriptMgr.GetArrayObject<MapManager.MoveBackgorund>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CameraPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CameraPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CameraPos on a nil value");
			}
		}

		// The value in slot 3 is read as a Unity Transform and becomes the new CameraPos.
		obj.CameraPos = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_YMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapManager obj = (MapManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name YMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index YMove on a nil value");
			}
		}

		// The value in slot 3 is converted to a bool through GetBoolean.
		obj.YMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MapEditorInit(IntPtr L)
	{
		// Exactly two arguments are expected: the MapManager receiver in slot 1 (Lua's colon-call
		// syntax puts it there) and the Transform passed on to MapEditorInit.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MapManager obj = (MapManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MapManager");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.MapEditorInit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MapEditorUpdate(IntPtr L)
	{
		// Only the receiver is expected here. MapEditorUpdate, like MapEditorSave, takes no
		// arguments and pushes no result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MapManager");
		obj.MapEditorUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MapEditorSave(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MapManager obj = (MapManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MapManager");
		obj.MapEditorSave();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both `as` casts turn any non-Unity value into null, and Unity's == treats a destroyed
		// object as equal to null. For example, two plain Lua numbers give null == null, which
		// yields true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
