/*
 * Exposes Unity's BoxCollider to Lua with read-write center and size fields, both carried as
 * Vector3 values, plus __eq for comparison and GetClassType. New always raises an error, so boxes
 * reach Lua only as existing Unity objects. Each field callback first checks that slot 1 holds a
 * BoxCollider. If it does not, the callback raises a Lua error naming the field.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.BoxCollider to Lua under the global name "BoxCollider".
/// </summary>
public class BoxColliderWrap
{
	static System.Type classType = typeof(UnityEngine.BoxCollider);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateBoxCollider),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Both fields pair a getter with a setter, so Lua can assign either one.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("center", get_center, set_center),
			new LuaField("size", get_size, set_size),
		};

		LuaScriptMgr.RegisterLib(L, "BoxCollider", typeof(UnityEngine.BoxCollider), regs, fields, typeof(UnityEngine.BoxShapeCollider));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBoxCollider(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.BoxCollider class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_center(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-BoxCollider .NET object in slot 1 makes this cast throw InvalidCastException; only
		// null reaches the check below.
		UnityEngine.BoxCollider obj = (UnityEngine.BoxCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 gets the unknown-member message, and nil or any other value gets
			// the nil-index message; either way luaL_error raises a Lua error before obj.center is
			// touched.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name center");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index center on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.center);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.BoxCollider obj = (UnityEngine.BoxCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index size on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_center(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.BoxCollider obj = (UnityEngine.BoxCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name center");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index center on a nil value");
			}
		}

		// The assigned Vector3 is converted from slot 3, while slot 1 holds the collider.
		obj.center = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.BoxCollider obj = (UnityEngine.BoxCollider)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index size on a nil value");
			}
		}

		// As with center, size comes from slot 3 and the setter pushes nothing.
		obj.size = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both operands pass through `as UnityEngine.Object`, so equality uses Unity's overloaded
		// ==, under which a destroyed object equals null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
