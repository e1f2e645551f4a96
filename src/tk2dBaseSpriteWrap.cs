/*
 * Exposes tk2dBaseSprite to Lua scripts. Register builds one table of method callbacks and one
 * table of property getter and setter pairs, then hands both to LuaScriptMgr.RegisterLib under the
 * name "tk2dBaseSprite", with MonoBehaviour given as the base type. Each callback gets the Lua
 * state, reads its arguments from the Lua stack, calls the matching tk2dBaseSprite member, and
 * returns how many values it pushed back. Instance methods expect the sprite in stack slot 1,
 * which a colon call supplies, and property setters read the new value from slot 3. All getters
 * and setters share one guard that turns a null or destroyed target into a Lua error before the
 * member is touched.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds only static callbacks and one cached Type; every member reaches the sprite through the Lua
/// stack rather than through an instance of this class.
/// </summary>
public class tk2dBaseSpriteWrap
{
	/// <summary>
	/// Cached once by the static initializer and handed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(tk2dBaseSprite);

	/// <summary>
	/// Must run before any Lua code uses tk2dBaseSprite. The string in each entry is the name Lua
	/// sees, so renaming a string changes the script-facing API while the C# callback stays the
	/// same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Method table. "New" maps to a callback that only raises an error, and "__eq" supplies
		// the metamethod Lua uses for == between two wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetSprite", SetSprite),
			new LuaMethod("MakePixelPerfect", MakePixelPerfect),
			new LuaMethod("Build", Build),
			new LuaMethod("GetSpriteIdByName", GetSpriteIdByName),
			new LuaMethod("GetBounds", GetBounds),
			new LuaMethod("GetUntrimmedBounds", GetUntrimmedBounds),
			new LuaMethod("AdjustedMeshBounds", AdjustedMeshBounds),
			new LuaMethod("GetCurrentSpriteDef", GetCurrentSpriteDef),
			new LuaMethod("ReshapeBounds", ReshapeBounds),
			new LuaMethod("EditMode__CreateCollider", EditMode__CreateCollider),
			new LuaMethod("CreateSimpleBoxCollider", CreateSimpleBoxCollider),
			new LuaMethod("UsesSpriteCollection", UsesSpriteCollection),
			new LuaMethod("ForceBuild", ForceBuild),
			new LuaMethod("New", _Createtk2dBaseSprite),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Property table. Each entry pairs a getter with a setter. CurrentSprite passes null as
		// its setter, so Lua can read it but has no setter to assign through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("boxCollider2D", get_boxCollider2D, set_boxCollider2D),
			new LuaField("polygonCollider2D", get_polygonCollider2D, set_polygonCollider2D),
			new LuaField("edgeCollider2D", get_edgeCollider2D, set_edgeCollider2D),
			new LuaField("boxCollider", get_boxCollider, set_boxCollider),
			new LuaField("meshCollider", get_meshCollider, set_meshCollider),
			new LuaField("meshColliderPositions", get_meshColliderPositions, set_meshColliderPositions),
			new LuaField("meshColliderMesh", get_meshColliderMesh, set_meshColliderMesh),
			new LuaField("Collection", get_Collection, set_Collection),
			new LuaField("color", get_color, set_color),
			new LuaField("scale", get_scale, set_scale),
			new LuaField("SortingOrder", get_SortingOrder, set_SortingOrder),
			new LuaField("FlipX", get_FlipX, set_FlipX),
			new LuaField("FlipY", get_FlipY, set_FlipY),
			new LuaField("spriteId", get_spriteId, set_spriteId),
			new LuaField("CurrentSprite", get_CurrentSprite, null),
		};

		LuaScriptMgr.RegisterLib(L, "tk2dBaseSprite", typeof(tk2dBaseSprite), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createtk2dBaseSprite(IntPtr L)
	{
		// Lua scripts cannot construct a sprite through New. This raises a Lua error instead, and
		// the 0 below is the result count if control ever comes back.
		LuaDLL.luaL_error(L, "tk2dBaseSprite class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type; the 1 tells Lua one value was returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxCollider2D(IntPtr L)
	{
		// Slot 1 holds the object being indexed. GetLuaObject maps it back to the C# instance, and
		// the explicit cast throws if that instance is some other non-null type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		// tk2dBaseSprite is registered as a MonoBehaviour, so this == is UnityEngine.Object's, and
		// a sprite whose object has been destroyed takes this branch as well as a true null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the lookup came through a plain table rather than a sprite,
			// which is reported as an unknown member. Any other type, nil included, gets the
			// nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxCollider2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxCollider2D on a nil value");
			}
		}

		// Reached only with a live sprite, because luaL_error raises a Lua error instead of
		// returning normally. Pushes the 2D box collider and reports one result.
		LuaScriptMgr.Push(L, obj.boxCollider2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_polygonCollider2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name polygonCollider2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index polygonCollider2D on a nil value");
			}
		}

		// polygonCollider2D is a List of PolygonCollider2D (see its setter), so it goes through
		// PushObject as a .NET object rather than through the typed Push overloads.
		LuaScriptMgr.PushObject(L, obj.polygonCollider2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_edgeCollider2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name edgeCollider2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index edgeCollider2D on a nil value");
			}
		}

		// Same as polygonCollider2D: the value is a List of EdgeCollider2D and is pushed with
		// PushObject.
		LuaScriptMgr.PushObject(L, obj.edgeCollider2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxCollider on a nil value");
			}
		}

		// The 3D BoxCollider, separate from the boxCollider2D property above.
		LuaScriptMgr.Push(L, obj.boxCollider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meshCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meshCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meshCollider on a nil value");
			}
		}

		// Pushes the MeshCollider reference held by the sprite.
		LuaScriptMgr.Push(L, obj.meshCollider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meshColliderPositions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meshColliderPositions");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meshColliderPositions on a nil value");
			}
		}

		// The property is a Vector3 array (its setter reads one with GetArrayObject<Vector3>), so
		// it is handed over with PushArray.
		LuaScriptMgr.PushArray(L, obj.meshColliderPositions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meshColliderMesh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meshColliderMesh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meshColliderMesh on a nil value");
			}
		}

		// Pushes the Mesh assigned to meshColliderMesh.
		LuaScriptMgr.Push(L, obj.meshColliderMesh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Collection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Collection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Collection on a nil value");
			}
		}

		// Pushes the sprite's tk2dSpriteCollectionData, the same type that set_Collection accepts.
		LuaScriptMgr.Push(L, obj.Collection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}

		// Color is a struct, so Lua receives its value; changing that value in Lua does not affect
		// the sprite until it is written back through the setter.
		LuaScriptMgr.Push(L, obj.color);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scale on a nil value");
			}
		}

		// scale is a Vector3 struct, pushed by value like color.
		LuaScriptMgr.Push(L, obj.scale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortingOrder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortingOrder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortingOrder on a nil value");
			}
		}

		// Sorting order is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.SortingOrder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FlipX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FlipX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FlipX on a nil value");
			}
		}

		// Pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.FlipX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FlipY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FlipY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FlipY on a nil value");
			}
		}

		// Pushed as a Lua boolean, mirroring FlipX.
		LuaScriptMgr.Push(L, obj.FlipY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spriteId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteId on a nil value");
			}
		}

		// The numeric id of the sprite currently shown, within its Collection.
		LuaScriptMgr.Push(L, obj.spriteId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentSprite");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentSprite on a nil value");
			}
		}

		// Read-only from Lua; pushed with PushObject, the same way GetCurrentSpriteDef pushes its
		// result.
		LuaScriptMgr.PushObject(L, obj.CurrentSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxCollider2D(IntPtr L)
	{
		// Setters repeat the getter guard, so assigning to a property of a nil or destroyed sprite
		// raises the same messages as reading it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxCollider2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxCollider2D on a nil value");
			}
		}

		// The new value is in slot 3, after the object in slot 1. GetUnityObject converts it to
		// BoxCollider2D before it is assigned. A setter pushes nothing, so it returns 0.
		obj.boxCollider2D = (BoxCollider2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(BoxCollider2D));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_polygonCollider2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name polygonCollider2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index polygonCollider2D on a nil value");
			}
		}

		// Reads slot 3 with GetNetObject because the property is a plain .NET List, not a
		// UnityEngine.Object, and casts it to List of PolygonCollider2D.
		obj.polygonCollider2D = (System.Collections.Generic.List<PolygonCollider2D>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<PolygonCollider2D>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_edgeCollider2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name edgeCollider2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index edgeCollider2D on a nil value");
			}
		}

		// Same as polygonCollider2D, but for a List of EdgeCollider2D.
		obj.edgeCollider2D = (System.Collections.Generic.List<EdgeCollider2D>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<EdgeCollider2D>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxCollider on a nil value");
			}
		}

		// Converts slot 3 to a 3D BoxCollider.
		obj.boxCollider = (BoxCollider)LuaScriptMgr.GetUnityObject(L, 3, typeof(BoxCollider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meshCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meshCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meshCollider on a nil value");
			}
		}

		// Converts slot 3 to a MeshCollider.
		obj.meshCollider = (MeshCollider)LuaScriptMgr.GetUnityObject(L, 3, typeof(MeshCollider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meshColliderPositions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meshColliderPositions");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meshColliderPositions on a nil value");
			}
		}

		// GetArrayObject<Vector3> builds the array from slot 3, and the assignment replaces the
		// property's array reference as a whole.
		obj.meshColliderPositions = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meshColliderMesh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meshColliderMesh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meshColliderMesh on a nil value");
			}
		}

		// Converts slot 3 to a Mesh.
		obj.meshColliderMesh = (Mesh)LuaScriptMgr.GetUnityObject(L, 3, typeof(Mesh));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Collection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Collection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Collection on a nil value");
			}
		}

		// Assigns through tk2dBaseSprite's own Collection property; the wrapper adds no Build or
		// ForceBuild call of its own.
		obj.Collection = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObject(L, 3, typeof(tk2dSpriteCollectionData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}

		// GetColor reads a Color from slot 3.
		obj.color = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scale on a nil value");
			}
		}

		// GetVector3 reads the new scale from slot 3.
		obj.scale = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SortingOrder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortingOrder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortingOrder on a nil value");
			}
		}

		// Lua numbers arrive as double, and the cast truncates toward zero, so 3.7 becomes 3 and
		// -3.7 becomes -3.
		obj.SortingOrder = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FlipX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FlipX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FlipX on a nil value");
			}
		}

		// GetBoolean reads the flag from slot 3.
		obj.FlipX = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FlipY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FlipY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FlipY on a nil value");
			}
		}

		// Same conversion as FlipX.
		obj.FlipY = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spriteId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteId on a nil value");
			}
		}

		// Same truncation as SortingOrder: assigning 12.9 selects sprite id 12.
		obj.spriteId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSprite(IntPtr L)
	{
		// The count includes self. sprite:SetSprite("a") gives 2, and sprite:SetSprite(coll, 5)
		// gives 3.
		int count = LuaDLL.lua_gettop(L);

		// Branches are tried in order, with the string form before the int form, so whichever
		// check passes first decides which overload runs.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(tk2dBaseSprite), typeof(string)))
		{
			tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// The overloads that take a name return a bool, which is pushed back, so this branch
			// reports one result.
			bool o = obj.SetSprite(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(tk2dBaseSprite), typeof(int)))
		{
			tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
			// lua_tonumber gives a double that the cast truncates, so 4.8 selects id 4. The
			// overloads that take an id return nothing to Lua.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetSprite(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(tk2dBaseSprite), typeof(tk2dSpriteCollectionData), typeof(string)))
		{
			tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
			// The collection in slot 2 is fetched with GetLuaObject and cast directly; CheckTypes
			// has already matched it to tk2dSpriteCollectionData.
			tk2dSpriteCollectionData arg0 = (tk2dSpriteCollectionData)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			bool o = obj.SetSprite(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(tk2dBaseSprite), typeof(tk2dSpriteCollectionData), typeof(int)))
		{
			tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
			tk2dSpriteCollectionData arg0 = (tk2dSpriteCollectionData)LuaScriptMgr.GetLuaObject(L, 2);
			// Same truncation as the two-argument id form, applied to slot 3.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			obj.SetSprite(arg0, arg1);
			return 0;
		}

		// Reached when no count and type pair matches, for example a call with only self, or with
		// a boolean in slot 2.
		LuaDLL.luaL_error(L, "invalid arguments to method: tk2dBaseSprite.SetSprite");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MakePixelPerfect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// CheckArgsCount(L, 1) accepts only the sprite itself. GetUnityObjectSelf then takes it
		// from slot 1, using "tk2dBaseSprite" as the expected type name.
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		obj.MakePixelPerfect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Build(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Forwards to Build with no arguments and no result.
		obj.Build();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteIdByName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// GetLuaString reads the name. The id returned by the sprite is pushed back unchanged,
		// including whatever value it gives for a name it cannot find.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.GetSpriteIdByName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Bounds is a struct, so Lua receives its value.
		Bounds o = obj.GetBounds();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUntrimmedBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Same pattern as GetBounds, but for the untrimmed bounds.
		Bounds o = obj.GetUntrimmedBounds();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustedMeshBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This member is static, so there is no self slot. It is called as
		// tk2dBaseSprite.AdjustedMeshBounds(bounds, n), with the Bounds in slot 1 and the number
		// in slot 2.
		Bounds arg0 = LuaScriptMgr.GetBounds(L, 1);
		// Truncated toward zero like the other int arguments, so 2.9 is passed as 2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Bounds o = tk2dBaseSprite.AdjustedMeshBounds(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentSpriteDef(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		tk2dSpriteDefinition o = obj.GetCurrentSpriteDef();
		// The definition is pushed with PushObject, as a .NET object.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReshapeBounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Takes three slots: the sprite, then two Vector3 values that are passed to ReshapeBounds
		// in the same order.
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.ReshapeBounds(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EditMode__CreateCollider(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Forwards to the sprite with no arguments and no result.
		obj.EditMode__CreateCollider();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSimpleBoxCollider(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Forwards to the sprite with no arguments and no result.
		obj.CreateSimpleBoxCollider();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UsesSpriteCollection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Slot 2 is converted to tk2dSpriteCollectionData with GetUnityObject, and the bool answer
		// is pushed back.
		tk2dSpriteCollectionData arg0 = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObject(L, 2, typeof(tk2dSpriteCollectionData));
		bool o = obj.UsesSpriteCollection(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceBuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dBaseSprite obj = (tk2dBaseSprite)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dBaseSprite");
		// Forwards to ForceBuild with no arguments and no result.
		obj.ForceBuild();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are converted with as, so any value that is not a UnityEngine.Object
		// becomes null instead of throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's ==. Two values that are not Unity objects are both null here
		// and so compare equal, and a destroyed object compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
