/*
 * Binds tk2dTiledSprite to Lua: Register builds tables of method and field callbacks and hands
 * them to LuaScriptMgr.RegisterLib under the name tk2dTiledSprite, linked to tk2dBaseSprite as its
 * base. Each callback reads its arguments from the Lua stack at L, calls or reads the sprite,
 * pushes any result and returns how many values it pushed. Field getters and setters raise a Lua
 * error when the object at index 1 resolves to null, and method callbacks check their argument
 * count before fetching the sprite.
 */
using System;
using LuaInterface;

public class tk2dTiledSpriteWrap
{
	public static void Register(IntPtr L)
	{
		// Maps Lua names to callbacks; New goes to a callback that only raises an error, and __eq
		// is Lua's equality metamethod, routed to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Build", Build),
			new LuaMethod("EditMode__CreateCollider", EditMode__CreateCollider),
			new LuaMethod("ReshapeBounds", ReshapeBounds),
			new LuaMethod("New", _Createtk2dTiledSprite),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter callback under the Lua name it is read and
		// assigned by.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("dimensions", get_dimensions, set_dimensions),
			new LuaField("anchor", get_anchor, set_anchor),
			new LuaField("CreateBoxCollider", get_CreateBoxCollider, set_CreateBoxCollider),
		};

		LuaScriptMgr.RegisterLib(L, "tk2dTiledSprite", typeof(tk2dTiledSprite), regs, fields, typeof(tk2dBaseSprite));
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua can get the tk2dTiledSprite Type object.
	/// </summary>
	static Type classType = typeof(tk2dTiledSprite);

	/// <summary>
	/// The attribute marks each static callback for native invocation, which ahead-of-time compiled
	/// builds need before the method can be handed to Lua as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createtk2dTiledSprite(IntPtr L)
	{
		// No constructor is exposed to Lua, so New only raises this error; the 0 below is the
		// result count.
		LuaDLL.luaL_error(L, "tk2dTiledSprite class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dimensions(IntPtr L)
	{
		// Index 1 holds the object whose field is being read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)o;

		// On a null self, the Lua type at index 1 picks the message: a table means the member name
		// was not found, anything else means indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dimensions");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dimensions on a nil value");
			}
		}

		// Pushes the current value; returning 1 tells Lua that one result is on the stack.
		LuaScriptMgr.Push(L, obj.dimensions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_anchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name anchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index anchor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.anchor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CreateBoxCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CreateBoxCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CreateBoxCollider on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CreateBoxCollider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dimensions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dimensions");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dimensions on a nil value");
			}
		}

		// The new value is read from index 3, after the object at 1 and, by Lua's assignment
		// convention, the key at 2; returning 0 means no results.
		obj.dimensions = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_anchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name anchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index anchor on a nil value");
			}
		}

		// GetNetObject fetches index 3 as a boxed tk2dBaseSprite.Anchor, which the cast unboxes
		// into the enum.
		obj.anchor = (tk2dBaseSprite.Anchor)LuaScriptMgr.GetNetObject(L, 3, typeof(tk2dBaseSprite.Anchor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CreateBoxCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CreateBoxCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CreateBoxCollider on a nil value");
			}
		}

		// Reads index 3 as a Lua boolean for the collider flag.
		obj.CreateBoxCollider = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Build(IntPtr L)
	{
		// Exactly one argument, the sprite itself, is allowed; GetUnityObjectSelf then fetches it
		// by its type name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dTiledSprite");
		obj.Build();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EditMode__CreateCollider(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dTiledSprite obj = (tk2dTiledSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dTiledSprite");
		obj.EditMode__CreateCollider();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReshapeBounds(IntPtr L)
	{
		// Three arguments: self at 1, then two Vector3 values at 2 and 3, passed to ReshapeBounds
		// in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		tk2dTiledSprite obj = (tk2dTiledSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dTiledSprite");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.ReshapeBounds(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Both sides are cast with as to UnityEngine.Object, so the comparison below uses Unity's
		// overloaded == rather than plain reference equality, and a destroyed object compares
		// equal to null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
