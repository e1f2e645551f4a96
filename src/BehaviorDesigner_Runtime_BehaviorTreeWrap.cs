/// <summary>
/// Exposes BehaviorDesigner.Runtime.BehaviorTree to Lua. Register installs a library with New,
/// GetClassType and __eq, and passes Behavior as the base type. Each callback reads its arguments
/// from the Lua stack and returns the count of values it pushed.
/// </summary>
public class BehaviorDesigner_Runtime_BehaviorTreeWrap
{
	static System.Type classType = typeof(BehaviorDesigner.Runtime.BehaviorTree);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateBehaviorDesigner_Runtime_BehaviorTree),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The array is empty, so no fields or properties are exposed on this type.
		LuaField[] fields = new LuaField[]
		{
		};

        LuaScriptMgr.RegisterLib(L, "BehaviorDesigner.Runtime.BehaviorTree", typeof(BehaviorDesigner.Runtime.BehaviorTree), regs, fields, typeof(BehaviorDesigner.Runtime.Behavior));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBehaviorDesigner_Runtime_BehaviorTree(System.IntPtr L)
	{
		// Scripts cannot construct this type: New always raises a Lua error.
		LuaInterface.LuaDLL.luaL_error(L, "BehaviorDesigner.Runtime.BehaviorTree class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's Object == makes a destroyed object equal null, and any non-Object argument
		// becomes null through as, so two such arguments compare equal.
		bool o = obj1==obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
