/*
 * Exposes a few UnityEngine.Physics calls and the three layer-mask constants to Lua through
 * LuaScriptMgr. Register builds one array of method callbacks and one of field getters and hands
 * both to RegisterLib, so it has to run on a Lua state before any script touches Physics. Each
 * callback reads its arguments from the Lua stack, picks the matching Unity overload by argument
 * count and type checks, pushes any result and returns how many values it pushed. An argument
 * shape that matches no branch ends in luaL_error, which raises a Lua error in the calling script.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Physics to Lua under the global name "Physics".
/// </summary>
public class PhysicsWrap
{
	/// <summary>
	/// Kept in a static so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Physics);

	public static void Register(IntPtr L)
	{
		// Each string becomes a key in the Lua Physics table; "New" maps to _CreatePhysics and
		// "GetClassType" to the Type lookup, beside the three Physics calls.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Raycast", Raycast),
			new LuaMethod("RaycastAll", RaycastAll),
			new LuaMethod("IgnoreCollision", IgnoreCollision),
			new LuaMethod("New", _CreatePhysics),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field here has a getter and a null setter, so the layer masks can be read from Lua
		// but have no write handler.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IgnoreRaycastLayer", get_IgnoreRaycastLayer, null),
			new LuaField("DefaultRaycastLayers", get_DefaultRaycastLayers, null),
			new LuaField("AllLayers", get_AllLayers, null),
		};

		// System.Object is passed as the parent type, where RendererWrap passes Component.
		LuaScriptMgr.RegisterLib(L, "Physics", typeof(UnityEngine.Physics), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePhysics(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack; only a call with none builds an
		// instance.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.Physics obj = new UnityEngine.Physics();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// not reached on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Physics.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreRaycastLayer(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Physics.IgnoreRaycastLayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultRaycastLayers(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Physics.DefaultRaycastLayers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllLayers(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Physics.AllLayers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Raycast(IntPtr L)
	{
		// Overloads are told apart by count first and, for two or three arguments, by CheckTypes
		// from slot 1: vectors arrive as Lua tables, so a table pair selects the origin/direction
		// form and anything else is read as a Ray. Example: Raycast(ray, 50) has count 2, slot 1
		// is not a table, so the Ray plus distance branch runs.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// With one argument no type check is made; slot 1 has to convert to a Ray.
			UnityEngine.Ray arg0 = (UnityEngine.Ray)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Ray));
			bool o = UnityEngine.Physics.Raycast(arg0);
			// Push converts the hit flag to a Lua boolean and the return 1 counts that single
			// result.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			bool o = UnityEngine.Physics.Raycast(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Ray), typeof(float)))
		{
			UnityEngine.Ray arg0 = (UnityEngine.Ray)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Ray));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			bool o = UnityEngine.Physics.Raycast(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			bool o = UnityEngine.Physics.Raycast(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Ray), typeof(float), typeof(int)))
		{
			UnityEngine.Ray arg0 = (UnityEngine.Ray)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Ray));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			// The (int) cast truncates toward zero, so the layer mask must arrive as a whole
			// number, for example 256 for layer 8 (1 << 8); 256.9 would also give 256.
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool o = UnityEngine.Physics.Raycast(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// Four arguments are taken as origin, direction, maxDistance and layerMask with no
			// type check on any of them.
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool o = UnityEngine.Physics.Raycast(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Physics.Raycast");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RaycastAll(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			UnityEngine.Ray arg0 = (UnityEngine.Ray)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Ray));
			// RaycastAll repeats Raycast's dispatch branch for branch; Unity returns an array of
			// every hit, empty when nothing is hit, and PushArray hands it to Lua as one value.
			UnityEngine.RaycastHit[] o = UnityEngine.Physics.RaycastAll(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.RaycastHit[] o = UnityEngine.Physics.RaycastAll(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Ray), typeof(float)))
		{
			UnityEngine.Ray arg0 = (UnityEngine.Ray)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Ray));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.RaycastHit[] o = UnityEngine.Physics.RaycastAll(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.RaycastHit[] o = UnityEngine.Physics.RaycastAll(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Ray), typeof(float), typeof(int)))
		{
			UnityEngine.Ray arg0 = (UnityEngine.Ray)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Ray));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.RaycastHit[] o = UnityEngine.Physics.RaycastAll(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.RaycastHit[] o = UnityEngine.Physics.RaycastAll(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Physics.RaycastAll");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IgnoreCollision(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// Both operands are fetched as Unity objects from slots 1 and 2; the call has no
			// result, so the method returns 0.
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
			UnityEngine.Collider arg1 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
			UnityEngine.Physics.IgnoreCollision(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
			UnityEngine.Collider arg1 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
			// The third argument is Unity's ignore flag; passing false turns collisions between
			// the pair back on.
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.Physics.IgnoreCollision(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Physics.IgnoreCollision");
		}

		return 0;
	}
}
