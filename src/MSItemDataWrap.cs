/// <summary>
/// Exposes MSItemData to Lua scripts by registering a library named "MSItemData" whose methods and
/// properties are static callbacks that take the Lua state pointer. Each callback reads its
/// arguments from the Lua stack, acts on the MSItemData instance found at stack index 1, pushes any
/// result back and returns how many values it pushed. Register must run against a Lua state before
/// scripts can call any of these members. Every property callback first resolves the instance and
/// raises a Lua error when it is absent, before touching any field.
/// </summary>
public class MSItemDataWrap
{
	/// <summary>
	/// Cached once per process so GetClassType can push the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(MSItemData);

	public static void Register(System.IntPtr L)
	{
		// Method table: the Lua-side name is bound to the callback that runs when a script calls
		// it, and "__eq" supplies the equality metamethod used by Lua's == operator.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Awake", new LuaInterface.LuaCSFunction(Awake)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateMSItemData)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// A property given a null setter is read-only from Lua, so IgnoreSearch, Height,
		// UpdateParent and Sector can be read but not assigned by scripts.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Info", new LuaInterface.LuaCSFunction(get_Info), new LuaInterface.LuaCSFunction(set_Info)),
			new LuaField("HP", new LuaInterface.LuaCSFunction(get_HP), new LuaInterface.LuaCSFunction(set_HP)),
			new LuaField("IsDide", new LuaInterface.LuaCSFunction(get_IsDide), new LuaInterface.LuaCSFunction(set_IsDide)),
			new LuaField("IgnoreSearch", new LuaInterface.LuaCSFunction(get_IgnoreSearch), null),
			new LuaField("Height", new LuaInterface.LuaCSFunction(get_Height), null),
			new LuaField("UpdateParent", new LuaInterface.LuaCSFunction(get_UpdateParent), null),
			new LuaField("Sector", new LuaInterface.LuaCSFunction(get_Sector), null),
		};

		// Registers both tables under the Lua name "MSItemData", with MSGameObjectData given as
		// its base type.
		LuaScriptMgr.RegisterLib(L, "MSItemData", typeof(MSItemData), regs, fields, typeof(MSGameObjectData));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMSItemData(System.IntPtr L)
	{
		// Scripts cannot create instances through MSItemData.New; calling it raises a Lua error
		// instead.
		LuaInterface.LuaDLL.luaL_error(L, "MSItemData class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Awake(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Index 1 holds the receiver for a colon call such as item:Awake(), and exactly one
		// argument is allowed, so extra arguments are rejected by the count check above.
		MSItemData obj = (MSItemData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSItemData");
		obj.Awake();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Info(System.IntPtr L)
	{
		// In a property getter, index 1 is the object being indexed and the property name is at
		// index 2, so only index 1 is read here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			// A plain Lua table at index 1 means the member was looked up on the class table
			// rather than on an instance, so the error reports an unknown member instead of a nil
			// index.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Info");
			}
			else
			{
				// luaL_error raises a Lua error instead of returning normally, so the dereference
				// of obj below is not meant to run when obj is null.
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
		}

		// Info is pushed as an object, not as a number or boolean, so Lua receives it as userdata.
		LuaScriptMgr.PushObject(L, obj.Info);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		// HP is an int, and Lua receives it as a number.
		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsDide(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDide");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDide on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDide);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IgnoreSearch(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IgnoreSearch);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Height(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Height");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateParent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name UpdateParent");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index UpdateParent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UpdateParent);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sector(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Sector");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Sector on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Sector);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Info(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Info");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
		}

		// For a property assignment the new value sits at index 3, after the object at 1 and the
		// key at 2; GetNetObject reads it there as an MSItemInfo.
		obj.Info = (MSItemInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSItemInfo));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		// The Lua number is cast to int, which drops the fractional part toward zero: 7.9 becomes
		// 7 and -2.5 becomes -2.
		obj.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsDide(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemData obj = (MSItemData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDide");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDide on a nil value");
			}
		}

		// The value assigned from Lua, read from index 3, becomes the new IsDide flag.
		obj.IsDide = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null, so two such
		// values compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which compares identity and also treats a
		// destroyed Unity object as equal to null.
		bool o = obj1 == obj2;
		// The comparison result is pushed as a Lua boolean, and the return value of 1 tells Lua
		// that one result is on the stack.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
