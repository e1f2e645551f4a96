/*
 * Exposes BoardSlug to Lua scripts as a library named BoardSlug, registered with MSComponent as
 * its base. Register builds two tables, one of methods and one of property accessors, and passes
 * them to LuaScriptMgr.RegisterLib. Every other static method is a callback that reads its
 * arguments from the Lua stack at L, forwards them to the BoardSlug instance at slot 1, pushes any
 * result and returns how many values it pushed. Callbacks that take an OnFinished accept either a
 * Lua function, which is wrapped in a C# closure, or an existing .NET delegate.
 */
using LuaInterface;

public class BoardSlugWrap {
	public BoardSlugWrap() {
	}

	/// <summary>
	/// Type returned to Lua by GetClassType; the static initializer runs once, before the wrapper's
	/// statics are first used.
	/// </summary>
	private static System.Type classType = typeof(BoardSlug);

	public static void Register(System.IntPtr L) {
		// Each entry binds a Lua-visible name to a static callback; the __eq entry makes Lua's ==
		// operator on BoardSlug values run Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetOn", new LuaInterface.LuaCSFunction(GetOn)),
			new LuaMethod("GetOff", new LuaInterface.LuaCSFunction(GetOff)),
			new LuaMethod("OnActiveSlugDisabled", new LuaInterface.LuaCSFunction(OnActiveSlugDisabled)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateBoardSlug)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// Only StopDirectingCamera registers a setter; the other three fields pass null in its
		// place and expose a getter alone.
		LuaField[] fields = new LuaField[]{
			new LuaField("IsInitialized", new LuaInterface.LuaCSFunction(get_IsInitialized), null),
			new LuaField("UseCount", new LuaInterface.LuaCSFunction(get_UseCount), null),
			new LuaField("IsOnSlug", new LuaInterface.LuaCSFunction(get_IsOnSlug), null),
			new LuaField("StopDirectingCamera", new LuaInterface.LuaCSFunction(get_StopDirectingCamera), new LuaInterface.LuaCSFunction(set_StopDirectingCamera)),
		};

		LuaScriptMgr.RegisterLib(L, "BoardSlug", typeof(BoardSlug), regs, fields, typeof(MSComponent));
	}

	/// <summary>
	/// MonoPInvokeCallback marks these static methods as callable from native Lua code, which
	/// ahead-of-time compiled Unity builds need. New raises a Lua error instead of constructing
	/// anything, so scripts cannot create a BoardSlug through this library.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBoardSlug(System.IntPtr L) {
		LuaDLL.luaL_error(L, "BoardSlug class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInitialized(System.IntPtr L) {
		// Slot 1 holds the value being indexed. When it yields no object, the error text tells a
		// Lua table (an unknown member) apart from any other value (indexing nil). Because
		// luaL_error raises a Lua error, execution does not reach the property read below in that
		// case.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoardSlug obj = (BoardSlug)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsInitialized");
			} else {
				LuaDLL.luaL_error(L, "attempt to index IsInitialized on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsInitialized);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseCount(System.IntPtr L) {
		// Same lookup and error handling as get_IsInitialized, with this member's name in the
		// message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoardSlug obj = (BoardSlug)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name UseCount");
			} else {
				LuaDLL.luaL_error(L, "attempt to index UseCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UseCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOnSlug(System.IntPtr L) {
		// Same lookup and error handling as get_IsInitialized, for IsOnSlug.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoardSlug obj = (BoardSlug)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsOnSlug");
			} else {
				LuaDLL.luaL_error(L, "attempt to index IsOnSlug on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsOnSlug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StopDirectingCamera(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoardSlug obj = (BoardSlug)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name StopDirectingCamera");
			} else {
				LuaDLL.luaL_error(L, "attempt to index StopDirectingCamera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StopDirectingCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StopDirectingCamera(System.IntPtr L) {
		// Setters return 0 because they push nothing. The object comes from slot 1 and the new
		// value from slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BoardSlug obj = (BoardSlug)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name StopDirectingCamera");
			} else {
				LuaDLL.luaL_error(L, "attempt to index StopDirectingCamera on a nil value");
			}
		}

		obj.StopDirectingCamera = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOn(System.IntPtr L) {
		// Exactly three stack values are expected: the BoardSlug, a SlugFloodAttackParams and the
		// completion callback.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BoardSlug obj = (BoardSlug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BoardSlug");
		SlugFloodAttackParams arg0 = (SlugFloodAttackParams)LuaScriptMgr.GetNetObject(L, 2, typeof(SlugFloodAttackParams));
		BoardSlug.OnFinished arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		// A Lua function at slot 3 is captured in a closure that calls it with no arguments when
		// OnFinished fires; any other value is fetched as an existing OnFinished delegate.
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			arg1 = (BoardSlug.OnFinished)LuaScriptMgr.GetNetObject(L, 3, typeof(BoardSlug.OnFinished));
		} else {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = () =>
			{
				func.Call();
			};
			
		}

		// The bool returned by GetOn becomes the single Lua return value.
		bool o = obj.GetOn(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOff(System.IntPtr L) {
		// Two values are expected: the BoardSlug and, at slot 2, a completion callback that is
		// converted the same way as in GetOn.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BoardSlug obj = (BoardSlug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BoardSlug");
		BoardSlug.OnFinished arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			arg0 = (BoardSlug.OnFinished)LuaScriptMgr.GetNetObject(L, 2, typeof(BoardSlug.OnFinished));
		} else {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = () =>
			{
				func.Call();
			};
			
		}

		bool o = obj.GetOff(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnActiveSlugDisabled(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		BoardSlug obj = (BoardSlug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BoardSlug");
		bool arg0;
		BoardSlug.OnFinished arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			arg1 = (BoardSlug.OnFinished)LuaScriptMgr.GetNetObject(L, 3, typeof(BoardSlug.OnFinished));
		} else {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = () =>
			{
				func.Call();
			};
			
		}

		// The out value set by OnActiveSlugDisabled is what Lua receives as its one return value.
		obj.OnActiveSlugDisabled(out arg0, arg1);
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a UnityEngine.Object becomes null through the as cast. The test then
		// uses UnityEngine.Object's overloaded == rather than plain reference equality, so two
		// such operands compare true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
