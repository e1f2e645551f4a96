/*
 * Exposes UnityEngine.Object to Lua: the name and hideFlags properties, instance methods reached
 * through GetUnityObjectSelf, static creation, destruction and lookup calls, and an __eq
 * metamethod. Register pairs each Lua name with a static callback and hands both tables to
 * LuaScriptMgr.RegisterLib with System.Object as parent. Every callback reads its arguments from
 * the Lua stack, calls Unity, pushes any result and returns the count of pushed values; overloaded
 * statics choose their Unity overload from the argument count alone.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Object to Lua under the global name "Object".
/// </summary>
public class ObjectWrap
{
	static System.Type classType = typeof(UnityEngine.Object);

	public static void Register(IntPtr L)
	{
		// GetHashCode, Equals and ToString here name this class's static callbacks; conversion to
		// the callback delegate picks them by signature over the inherited object members of the
		// same names.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstanceID", GetInstanceID),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("Equals", Equals),
			new LuaMethod("ToString", ToString),
			new LuaMethod("Instantiate", Instantiate),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("DestroyImmediate", DestroyImmediate),
			new LuaMethod("DestroyObject", DestroyObject),
			new LuaMethod("DontDestroyOnLoad", DontDestroyOnLoad),
			new LuaMethod("FindObjectOfType", FindObjectOfType),
			new LuaMethod("FindObjectsOfType", FindObjectsOfType),
			new LuaMethod("FindObjectsOfTypeAll", FindObjectsOfTypeAll),
			new LuaMethod("New", _CreateObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", get_name, set_name),
			new LuaField("hideFlags", get_hideFlags, set_hideFlags),
		};

		LuaScriptMgr.RegisterLib(L, "Object", typeof(UnityEngine.Object), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateObject(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// New with no arguments creates a bare UnityEngine.Object and pushes it with Push
			// rather than PushObject; any argument raises a Lua error.
			UnityEngine.Object obj = new UnityEngine.Object();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Object.New");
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
	static int get_name(IntPtr L)
	{
		// The getters and setters here share one pattern: a null object at index 1 is reported as
		// an unknown member when it is a table and as a nil index otherwise, before obj is
		// touched.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Object obj = (UnityEngine.Object)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hideFlags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Object obj = (UnityEngine.Object)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hideFlags");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hideFlags on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.hideFlags);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Object obj = (UnityEngine.Object)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// The new name is the value at index 3, after the object and the key.
		obj.name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hideFlags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Object obj = (UnityEngine.Object)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hideFlags");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hideFlags on a nil value");
			}
		}

		// GetNetObject reads the value as a HideFlags, and the cast unboxes it into the enum.
		obj.hideFlags = (UnityEngine.HideFlags)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.HideFlags));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstanceID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Instance methods take self at index 1 and count it in CheckArgsCount, so
		// obj:GetInstanceID() passes one value.
		UnityEngine.Object obj = (UnityEngine.Object)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Object");
		int o = obj.GetInstanceID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Object obj = (UnityEngine.Object)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Object");
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj = (UnityEngine.Object)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Object");
		// The other side can be any Lua value; this calls the instance's Equals, unlike __eq
		// below, which uses Unity's == operator.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.Equals(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Object obj = (UnityEngine.Object)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Object");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Instantiate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One value clones the original; two add a parent Transform; three give a position and
		// rotation; four give position, rotation and parent. No type checks run, so the count
		// alone picks the overload.
		if (count == 1)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.Object o = UnityEngine.Object.Instantiate(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Object o = UnityEngine.Object.Instantiate(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			// Vector3 and Quaternion are read through their own getters rather than
			// GetUnityObject, since they are value types, not Unity objects.
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			UnityEngine.Object o = UnityEngine.Object.Instantiate(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			UnityEngine.Transform arg3 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
			UnityEngine.Object o = UnityEngine.Object.Instantiate(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Object.Instantiate");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One value destroys the object with no delay; a second value is a delay in seconds
		// narrowed from double to float, so 2.5 destroys it 2.5 seconds later.
		if (count == 1)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.Object.Destroy(arg0);
			return 0;
		}
		else if (count == 2)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Object.Destroy(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Object.Destroy");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyImmediate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With two values, the bool is passed as DestroyImmediate's second parameter, which in
		// Unity permits destroying assets.
		if (count == 1)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.Object.DestroyImmediate(arg0);
			return 0;
		}
		else if (count == 2)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			UnityEngine.Object.DestroyImmediate(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Object.DestroyImmediate");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyObject(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The same count rules and delay conversion as Destroy apply.
		if (count == 1)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.Object.DestroyObject(arg0);
			return 0;
		}
		else if (count == 2)
		{
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Object.DestroyObject(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Object.DestroyObject");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DontDestroyOnLoad(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
		// Takes exactly one object; nothing is pushed back.
		UnityEngine.Object.DontDestroyOnLoad(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindObjectOfType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument must be a System.Type, such as the one a wrapper's GetClassType
		// pushes.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		UnityEngine.Object o = UnityEngine.Object.FindObjectOfType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindObjectsOfType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		UnityEngine.Object[] o = UnityEngine.Object.FindObjectsOfType(arg0);
		// The array result goes out through PushArray, unlike the single-object lookup above,
		// which uses Push.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindObjectsOfTypeAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		// Same argument and array push as FindObjectsOfType, calling Unity's FindObjectsOfTypeAll
		// instead.
		UnityEngine.Object[] o = UnityEngine.Object.FindObjectsOfTypeAll(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not a UnityEngine.Object turn into null through as, and Unity's
		// overloaded == counts a destroyed object as equal to null, so either case can make the
		// result true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
