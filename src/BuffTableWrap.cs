/// <summary>
/// Exposes the static BuffTable store to Lua scripts. Register gives LuaScriptMgr a list of named
/// callbacks and two fields under the global "BuffTable", with System.Object declared as its base.
/// Each callback reads its arguments from the Lua stack L and forwards them to the matching static
/// BuffTable member. It then returns how many results it pushed: 1 for queries, 0 for Load, Init,
/// Clear and the datas setter. Every BuffTable member used here is static, so all scripts share one
/// store, and whatever Load or Init leaves in it is what Get, Count and GetLuaTable later see.
/// </summary>
public class BuffTableWrap {
	public BuffTableWrap() {
		;
	}

	private static System.Type classType = typeof(BuffTable);
	/// <summary>
	/// Lua reaches the constructor under the name "New", which maps to _CreateBuffTable. CSVText is
	/// given a null setter, so scripts can read it but have no assignment callback.
	/// </summary>
	public static void Register(System.IntPtr L) {
		LuaMethod[] methods = new LuaMethod[]{
			new LuaMethod("Load", new LuaInterface.LuaCSFunction(Load)),
			new LuaMethod("Init", new LuaInterface.LuaCSFunction(Init)),
			new LuaMethod("Get", new LuaInterface.LuaCSFunction(Get)),
			new LuaMethod("Count", new LuaInterface.LuaCSFunction(Count)),
			new LuaMethod("Clear", new LuaInterface.LuaCSFunction(Clear)),
			new LuaMethod("GetLuaTable", new LuaInterface.LuaCSFunction(GetLuaTable)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateBuffTable)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("datas", new LuaInterface.LuaCSFunction(get_datas), new LuaInterface.LuaCSFunction(set_datas)),
			new LuaField("CSVText", new LuaInterface.LuaCSFunction(get_CSVText), null),
		};

		LuaScriptMgr.RegisterLib(L, "BuffTable", typeof(BuffTable), methods, fields, typeof(System.Object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBuffTable(System.IntPtr L) {
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only an empty argument list builds an instance; a call with any argument, such as
		// BuffTable.New(1), raises a Lua error instead.
		if (count == 0) {
			BuffTable obj = new BuffTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: BuffTable.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_datas(System.IntPtr L) {
		LuaScriptMgr.PushObject(L, BuffTable.datas);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CSVText(System.IntPtr L) {
		LuaScriptMgr.Push(L, BuffTable.CSVText);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_datas(System.IntPtr L) {
		// Slot 3 holds the assigned value, after the table and the field name in slots 1 and 2,
		// matching the argument order of a Lua __newindex call.
		BuffTable.datas = (System.Collections.Generic.Dictionary<int, ResBuff>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32, ResBuff>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Load(System.IntPtr L) {
		// Exactly one argument is accepted, read as the string key passed to BuffTable.Load.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string key = LuaScriptMgr.GetLuaString(L, 1);
		BuffTable.Load(key);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<ResBuff> dataList = (System.Collections.Generic.List<ResBuff>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<ResBuff>));
		BuffTable.Init(dataList);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Get(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The cast truncates the Lua number toward zero, so an ID of 4.9 looks up buff 4.
		int buffID = (int)LuaScriptMgr.GetNumber(L, 1);
		ResBuff o = BuffTable.Get(buffID);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Count(System.IntPtr L) {
		// Takes no arguments; the count comes back to Lua as a single number.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = BuffTable.Count();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		BuffTable.Clear();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLuaTable(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaInterface.LuaTable o = BuffTable.GetLuaTable();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
