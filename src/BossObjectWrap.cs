/*
 * Makes BossObject callable from Lua as a library named BossObject, with MonsterObject as its
 * base. Register pairs Lua names with the static callbacks below. Each callback takes the receiver
 * from stack slot 1 and its arguments from later slots, calls the matching BossObject member, and
 * returns the number of values it pushed back. Property getters push the current value and setters
 * take the new value from slot 3. The methods either forward a single call or first convert script
 * values into C# types, as AddAttr, Init and SetModelDirection do.
 */
using LuaInterface;

public class BossObjectWrap {
	public BossObjectWrap() {
	}

	/// <summary>
	/// Type pushed by GetClassType; the static initializer runs once, before the wrapper's statics
	/// are first used.
	/// </summary>
	private static System.Type classType = typeof(BossObject);

	public static void Register(System.IntPtr L) {
		// The __eq entry routes Lua == between BossObject values to Lua_Eq. New is registered but
		// only raises an error.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("AddAttr", new LuaInterface.LuaCSFunction(AddAttr)),
			new LuaMethod("Init", new LuaInterface.LuaCSFunction(Init)),
			new LuaMethod("SetModelDirection", new LuaInterface.LuaCSFunction(SetModelDirection)),
			new LuaMethod("StopBodyEnemyAttack", new LuaInterface.LuaCSFunction(StopBodyEnemyAttack)),
			new LuaMethod("StartBodyEnemyAttack", new LuaInterface.LuaCSFunction(StartBodyEnemyAttack)),
			new LuaMethod("BossStart", new LuaInterface.LuaCSFunction(BossStart)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateBossObject)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// AppearPso is the only field given a null setter, so scripts can read it but have no
		// write accessor; the other three register both accessors.
		LuaField[] fields = new LuaField[]{
			new LuaField("BodyEnemy", new LuaInterface.LuaCSFunction(get_BodyEnemy), new LuaInterface.LuaCSFunction(set_BodyEnemy)),
			new LuaField("SkillRate", new LuaInterface.LuaCSFunction(get_SkillRate), new LuaInterface.LuaCSFunction(set_SkillRate)),
			new LuaField("HasAppeared", new LuaInterface.LuaCSFunction(get_HasAppeared), new LuaInterface.LuaCSFunction(set_HasAppeared)),
			new LuaField("AppearPso", new LuaInterface.LuaCSFunction(get_AppearPso), null),
		};

		LuaScriptMgr.RegisterLib(L, "BossObject", typeof(BossObject), regs, fields, typeof(MonsterObject));
	}

	/// <summary>
	/// Raises a Lua error instead of building a BossObject, so a script calling BossObject.New gets
	/// an error rather than an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBossObject(System.IntPtr L) {
		LuaDLL.luaL_error(L, "BossObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyEnemy(System.IntPtr L) {
		// Slot 1 is the indexed value. If it yields no object, a Lua table is reported as an
		// unknown member and anything else as indexing nil. Because luaL_error raises a Lua error,
		// execution does not reach obj below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BodyEnemy");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BodyEnemy on a nil value");
			}
		}

		// The setter assigns a Dictionary<int, GameObject> here, and the value is pushed through
		// PushObject rather than a value-converting Push overload.
		LuaScriptMgr.PushObject(L, obj.BodyEnemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillRate(System.IntPtr L) {
		// Same lookup and error messages as get_BodyEnemy, for SkillRate.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SkillRate");
			} else {
				LuaDLL.luaL_error(L, "attempt to index SkillRate on a nil value");
			}
		}

		// The setter stores a List<int> here, and like BodyEnemy it is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.SkillRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasAppeared(System.IntPtr L) {
		// Same lookup and error messages as get_BodyEnemy, for HasAppeared.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasAppeared");
			} else {
				LuaDLL.luaL_error(L, "attempt to index HasAppeared on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HasAppeared);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppearPso(System.IntPtr L) {
		// Same lookup and error messages as get_BodyEnemy, for the read-only AppearPso.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AppearPso");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AppearPso on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AppearPso);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BodyEnemy(System.IntPtr L) {
		// Setters use the same null guard as the getters and return 0 because they push nothing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BodyEnemy");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BodyEnemy on a nil value");
			}
		}

		// The dictionary fetched from slot 3 replaces BodyEnemy as a whole; nothing is merged into
		// the previous dictionary.
		obj.BodyEnemy = (System.Collections.Generic.Dictionary<int, UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillRate(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SkillRate");
			} else {
				LuaDLL.luaL_error(L, "attempt to index SkillRate on a nil value");
			}
		}

		// Replaces the whole SkillRate list, in the same way set_BodyEnemy replaces its
		// dictionary.
		obj.SkillRate = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasAppeared(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossObject obj = (BossObject)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HasAppeared");
			} else {
				LuaDLL.luaL_error(L, "attempt to index HasAppeared on a nil value");
			}
		}

		// GetBoolean converts the Lua value at slot 3 into the bool stored in HasAppeared.
		obj.HasAppeared = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAttr(System.IntPtr L) {
		// Three values are expected: the BossObject, an AttrID and a number.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BossObject obj = (BossObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BossObject");
		// GetNetObject returns a boxed object; it is unboxed as int and then cast to AttrID.
		// SetModelDirection converts its MSDirection argument the same way.
		AttrID arg0 = (AttrID)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(AttrID));
		// The Lua number arrives as a double and is passed to AddAttr unchanged.
		double arg1 = LuaScriptMgr.GetNumber(L, 3);
		obj.AddAttr(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BossObject obj = (BossObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BossObject");
		// The MonsterInfo at slot 2 is fetched by type and handed straight to Init.
		MonsterInfo arg0 = (MonsterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MonsterInfo));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelDirection(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		BossObject obj = (BossObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BossObject");
		MSDirection arg0 = (MSDirection)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
		obj.SetModelDirection(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopBodyEnemyAttack(System.IntPtr L) {
		// The three methods that take only the receiver allow exactly one stack value and return
		// nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BossObject obj = (BossObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BossObject");
		obj.StopBodyEnemyAttack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartBodyEnemyAttack(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BossObject obj = (BossObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BossObject");
		obj.StartBodyEnemyAttack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BossStart(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		BossObject obj = (BossObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BossObject");
		obj.BossStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a UnityEngine.Object becomes null through the as cast. The
		// comparison then uses UnityEngine.Object's overloaded == on both operands, so two such
		// operands compare true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
