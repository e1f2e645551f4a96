/*
 * Exposes the GBehaviorTreeManager component to Lua as "GBehaviorTreeManager", with GLuaBehaviour
 * as its parent type. Lua reaches the manager through the static Instance field and calls its
 * methods with that object as self. New and NewWithData each return a Lua table built by the
 * manager, and Delete and Invoke take such a table back. Print is static and returns a string.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds GBehaviorTreeManager to Lua under the global name "GBehaviorTreeManager".
/// </summary>
public class GBehaviorTreeManagerWrap
{
	static System.Type classType = typeof(GBehaviorTreeManager);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Awake", Awake),
			new LuaMethod("New", New),
			new LuaMethod("NewWithData", NewWithData),
			new LuaMethod("Delete", Delete),
			new LuaMethod("Invoke", Invoke),
			new LuaMethod("Print", Print),
			new LuaMethod("New", _CreateGBehaviorTreeManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "GBehaviorTreeManager", typeof(GBehaviorTreeManager), regs, fields, typeof(GLuaBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGBehaviorTreeManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "GBehaviorTreeManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads the static field without using the stack, so it answers the same whether it is
		// called on the table or on an instance.
		LuaScriptMgr.Push(L, GBehaviorTreeManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GBehaviorTreeManager obj = (GBehaviorTreeManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GBehaviorTreeManager");
		// Calls Awake on the given manager whenever Lua chooses to; nothing is returned.
		obj.Awake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int New(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GBehaviorTreeManager obj = (GBehaviorTreeManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GBehaviorTreeManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Both arguments are strings from slots 2 and 3. The LuaTable that New returns is pushed
		// back, and it is the kind of value Invoke and Delete take in slot 2.
		LuaInterface.LuaTable o = obj.New(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewWithData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GBehaviorTreeManager obj = (GBehaviorTreeManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GBehaviorTreeManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Unlike New, the second argument is a Lua table taken from slot 3 and handed to the
		// manager.
		LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaInterface.LuaTable o = obj.NewWithData(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Delete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GBehaviorTreeManager obj = (GBehaviorTreeManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GBehaviorTreeManager");
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		obj.Delete(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GBehaviorTreeManager obj = (GBehaviorTreeManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GBehaviorTreeManager");
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Slot 2 is the table and slot 3 a string, passed in that order; nothing is pushed back.
		obj.Invoke(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Print(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Static, so slot 1 is the string itself rather than the manager, and Lua calls this with
		// a dot, not a colon.
		string o = GBehaviorTreeManager.Print(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Compares with UnityEngine.Object's == operator. Arguments that are not Unity objects
		// become null through as, so they equal each other.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
