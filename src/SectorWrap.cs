/*
 * Exposes the Unity component type Sector to Lua through LuaInterface by building tables of static
 * callbacks and registering them under the Lua name "Sector" with MonoBehaviour passed as the base
 * type. Every callback receives only the Lua state pointer and works on that state's stack. Field
 * getters read the receiver at stack index 1 and push one value; setters read the receiver at
 * index 1 and the new value at index 3. Method wrappers check the argument count, fetch the
 * receiver and call the matching Sector method. Scripts can only reach these members after
 * Register has run on their state.
 */
using LuaInterface;

public class SectorWrap
{
	/// <summary>
	/// Cached once so GetClassType can push the same System.Type without calling typeof on each
	/// call.
	/// </summary>
	private static System.Type classType = typeof(Sector);

	/// <summary>
	/// Builds both tables and passes them to RegisterLib in one call, so each new Sector method or
	/// field must be added to the right table here as well as getting a callback below.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Lua-side names map to callbacks; "New" is routed to a function that always raises an
		// error, and "__eq" is the Lua metamethod used when == compares two values that share it.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("OpenDoorLeft", OpenDoorLeft),
			new LuaMethod("OpenDoorRight", OpenDoorRight),
			new LuaMethod("CloseDoorLeft", CloseDoorLeft),
			new LuaMethod("CloseDoorMidle", CloseDoorMidle),
			new LuaMethod("SectorActive", SectorActive),
			new LuaMethod("New", _CreateSector),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a name with a getter and a setter, so every listed field can be both
		// read and written from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("sector", get_sector, set_sector),
			new LuaField("CamL", get_CamL, set_CamL),
			new LuaField("CamR", get_CamR, set_CamR),
			new LuaField("CamU", get_CamU, set_CamU),
			new LuaField("CamD", get_CamD, set_CamD),
			new LuaField("playerL", get_playerL, set_playerL),
			new LuaField("PlayerM", get_PlayerM, set_PlayerM),
			new LuaField("playerR", get_playerR, set_playerR),
			new LuaField("TriggerL", get_TriggerL, set_TriggerL),
			new LuaField("TriggerR", get_TriggerR, set_TriggerR),
		};

		LuaScriptMgr.RegisterLib(L, "Sector", typeof(Sector), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSector(System.IntPtr L)
	{
		// In standard Lua, luaL_error raises an error and does not return, so scripts cannot
		// create a Sector this way; the return 0 is there because C# requires a return value.
		LuaDLL.luaL_error(L, "Sector class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returning 1 tells Lua that exactly one value, the pushed type, is the result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sector(System.IntPtr L)
	{
		// The receiver is at index 1; the direct cast means a non-null object that is not a Sector
		// throws InvalidCastException instead of reaching the null branch below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		// A null receiver gets one of two messages: a Lua table reports an unknown member, and
		// anything else is reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sector on a nil value");
			}
		}

		// This line is only reached with a non-null obj because luaL_error does not return; the
		// int field is pushed as a Lua number, so sector 3 reads back as 3.
		LuaScriptMgr.Push(L, obj.sector);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CamL(System.IntPtr L)
	{
		// Same receiver check as get_sector; only the member name in the messages and the pushed
		// field change, so renaming a field means updating the messages, this getter, its setter
		// and the Register table together.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamL on a nil value");
			}
		}

		// Pushes the GameObject reference held by the component, so Lua sees the same object the
		// Sector holds rather than a copy.
		LuaScriptMgr.Push(L, obj.CamL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CamR(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamR");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamR on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CamR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CamU(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamU");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamU on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CamU);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CamD(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamD");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamD on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CamD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerL(System.IntPtr L)
	{
		// Same pattern as the other getters, here for playerL.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerL on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.playerL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerM(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayerM");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayerM on a nil value");
			}
		}

		// Note the capital P in PlayerM; Lua must use that exact spelling, which differs from
		// playerL and playerR.
		LuaScriptMgr.Push(L, obj.PlayerM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerR(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerR");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerR on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.playerR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerL(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerL on a nil value");
			}
		}

		// Pushes the TriggerL reference unchanged.
		LuaScriptMgr.Push(L, obj.TriggerL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerR(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerR");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerR on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TriggerR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sector(System.IntPtr L)
	{
		// Setters use the same receiver check as the getters before writing anything.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sector on a nil value");
			}
		}
		// The value is read from index 3 because index 2 holds the field name; the double from Lua
		// is truncated toward zero, so 2.9 stores 2 and -1.5 stores -1.
		obj.sector = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returning 0 pushes no results back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CamL(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamL on a nil value");
			}
		}
		// The value at index 3 is fetched as a GameObject and cast, so the field only ever holds a
		// GameObject reference or null.
		obj.CamL = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CamR(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamR");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamR on a nil value");
			}
		}
		obj.CamR = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CamU(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamU");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamU on a nil value");
			}
		}
		obj.CamU = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CamD(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CamD");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CamD on a nil value");
			}
		}
		obj.CamD = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerL(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerL on a nil value");
			}
		}
		// Same conversion as set_CamL, applied to playerL.
		obj.playerL = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerM(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayerM");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayerM on a nil value");
			}
		}
		// Writes PlayerM; the Lua key must keep the capital P to reach this setter.
		obj.PlayerM = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerR(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerR");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerR on a nil value");
			}
		}
		obj.playerR = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerL(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerL on a nil value");
			}
		}
		// Same conversion as the other GameObject setters, applied to TriggerL.
		obj.TriggerL = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerR(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Sector obj = (Sector)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerR");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerR on a nil value");
			}
		}
		obj.TriggerR = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenDoorLeft(System.IntPtr L)
	{
		// Exactly one argument is allowed, the receiver itself, so Lua must call it with colon
		// syntax and no extra arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fetches and casts the receiver at index 1 before calling into the component; no result
		// is pushed, hence return 0.
		Sector obj = (Sector)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Sector");
		obj.OpenDoorLeft();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenDoorRight(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Sector obj = (Sector)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Sector");
		obj.OpenDoorRight();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseDoorLeft(System.IntPtr L)
	{
		// Like OpenDoorLeft, this checks for only the receiver and calls CloseDoorLeft on it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Sector obj = (Sector)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Sector");
		obj.CloseDoorLeft();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseDoorMidle(System.IntPtr L)
	{
		// Like the other wrappers, this accepts only the receiver and forwards to CloseDoorMidle,
		// spelled exactly as the Sector method and Lua name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Sector obj = (Sector)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Sector");
		obj.CloseDoorMidle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SectorActive(System.IntPtr L)
	{
		// Same single-argument check, then SectorActive is invoked on the receiver.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Sector obj = (Sector)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Sector");
		obj.SectorActive();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// __eq always receives the two compared values, so exactly two arguments are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null, so two such
		// values compare as equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses the UnityEngine.Object equality operator, which Unity overloads so that a destroyed
		// object compares equal to null.
		bool o = obj1 == obj2;
		// Pushes the boolean result as the single return value of the comparison.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
