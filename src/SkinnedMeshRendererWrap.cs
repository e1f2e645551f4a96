/*
 * Exposes SkinnedMeshRenderer to Lua: Register builds a function table and a property table of
 * static callbacks and hands both to LuaScriptMgr.RegisterLib, with Renderer as the base type
 * argument. Each callback reads the Lua stack L and returns how many results it pushed. The
 * property callbacks take the renderer from stack slot 1 and raise a Lua error when none is there;
 * setters take the new value from slot 3.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.SkinnedMeshRenderer to Lua under the global name "SkinnedMeshRenderer".
/// </summary>
public class SkinnedMeshRendererWrap
{
	/// <summary>
	/// Type object pushed back to scripts by GetClassType.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.SkinnedMeshRenderer);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateSkinnedMeshRenderer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a property name with a getter and a setter; bounds is given null as its
		// setter, so this table offers scripts no way to write it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("bounds", get_bounds, null),
			new LuaField("sharedMesh", get_sharedMesh, set_sharedMesh),
			new LuaField("bones", get_bones, set_bones),
		};

		LuaScriptMgr.RegisterLib(L, "SkinnedMeshRenderer", typeof(UnityEngine.SkinnedMeshRenderer), regs, fields, typeof(UnityEngine.Renderer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkinnedMeshRenderer(IntPtr L)
	{
		// New raises a Lua error on every call, so scripts cannot create the renderer through this
		// table; the return below only satisfies the C# signature.
		LuaDLL.luaL_error(L, "UnityEngine.SkinnedMeshRenderer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SkinnedMeshRenderer obj = (UnityEngine.SkinnedMeshRenderer)o;

		// A null obj means slot 1 held nothing the manager maps to a renderer. A Lua table there
		// gets "unknown member name", while nil or any other value gets "attempt to index ... on a
		// nil value". In Lua, luaL_error does not return, so the access below runs only with a
		// renderer.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bounds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bounds on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bounds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sharedMesh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SkinnedMeshRenderer obj = (UnityEngine.SkinnedMeshRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sharedMesh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sharedMesh on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sharedMesh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bones(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SkinnedMeshRenderer obj = (UnityEngine.SkinnedMeshRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bones");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bones on a nil value");
			}
		}

		// bones is an array, so it goes out through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, obj.bones);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sharedMesh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SkinnedMeshRenderer obj = (UnityEngine.SkinnedMeshRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sharedMesh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sharedMesh on a nil value");
			}
		}

		// Slot 2 is not read; the new mesh comes from slot 3, which fits Lua's object, key, value
		// order for an assignment.
		obj.sharedMesh = (UnityEngine.Mesh)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Mesh));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bones(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SkinnedMeshRenderer obj = (UnityEngine.SkinnedMeshRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bones");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bones on a nil value");
			}
		}

		// GetArrayObject converts the Lua value in slot 3 into a Transform array before it is
		// assigned.
		obj.bones = LuaScriptMgr.GetArrayObject<UnityEngine.Transform>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null, and Unity's
		// equality operator then compares them, so two such values give true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
