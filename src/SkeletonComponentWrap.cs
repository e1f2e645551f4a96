/*
 * Exposes SkeletonComponent to Lua with no fields and no instance methods. The only members are
 * GetClassType, a New that raises an error, and an __eq hook. MonoBehaviour is given to
 * RegisterLib as the base type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds SkeletonComponent to Lua under the global name "SkeletonComponent".
/// </summary>
public class SkeletonComponentWrap
{
	static System.Type classType = typeof(SkeletonComponent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateSkeletonComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "SkeletonComponent", typeof(SkeletonComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkeletonComponent(IntPtr L)
	{
		LuaDLL.luaL_error(L, "SkeletonComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null, so comparing two such values through
		// UnityEngine.Object's equality gives true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
