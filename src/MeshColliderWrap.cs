/*
 * Exposes the MeshCollider component to Lua under "MeshCollider", with two read-write fields,
 * sharedMesh and convex, alongside the usual New, GetClassType and __eq entries. Each getter finds
 * the collider in slot 1 and pushes one value. Each setter reads the new value from slot 3 and
 * pushes nothing. Scripts cannot construct one directly.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.MeshCollider to Lua under the global name "MeshCollider".
/// </summary>
public class MeshColliderWrap
{
	/// <summary>
	/// The Type handed to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.MeshCollider);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMeshCollider),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("sharedMesh", get_sharedMesh, set_sharedMesh),
			new LuaField("convex", get_convex, set_convex),
		};

		// RegisterLib is given BoxShapeCollider as the base type of the bound class.
		LuaScriptMgr.RegisterLib(L, "MeshCollider", typeof(UnityEngine.MeshCollider), regs, fields, typeof(UnityEngine.BoxShapeCollider));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMeshCollider(IntPtr L)
	{
		// New always raises a Lua error, and the 0 return pushes no result.
		LuaDLL.luaL_error(L, "UnityEngine.MeshCollider class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sharedMesh(IntPtr L)
	{
		// Slot 1 is the collider being indexed. If it does not map to a MeshCollider, the branch
		// below reports the failure.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.MeshCollider obj = (UnityEngine.MeshCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is reported as an unknown member. Any other value is reported as
			// indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sharedMesh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sharedMesh on a nil value");
			}
		}

		// The mesh is pushed as a Unity object reference.
		LuaScriptMgr.Push(L, obj.sharedMesh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_convex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.MeshCollider obj = (UnityEngine.MeshCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name convex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index convex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.convex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sharedMesh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.MeshCollider obj = (UnityEngine.MeshCollider)o;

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

		// The value in slot 3 is read as a Unity Mesh and becomes the collider's shared mesh.
		obj.sharedMesh = (UnityEngine.Mesh)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Mesh));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_convex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.MeshCollider obj = (UnityEngine.MeshCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name convex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index convex on a nil value");
			}
		}

		// The value in slot 3 is converted to a bool with GetBoolean before it is stored in
		// convex.
		obj.convex = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null, so for example comparing two such values
		// yields true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
