/*
 * Binds MeshRenderer to Lua under "MeshRenderer" with no fields of its own. Only New, GetClassType
 * and the __eq metamethod are registered, and Renderer is given as the base type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.MeshRenderer to Lua under the global name "MeshRenderer".
/// </summary>
public class MeshRendererWrap
{
	static System.Type classType = typeof(UnityEngine.MeshRenderer);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMeshRenderer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "MeshRenderer", typeof(UnityEngine.MeshRenderer), regs, fields, typeof(UnityEngine.Renderer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMeshRenderer(IntPtr L)
	{
		// Calling MeshRenderer.New from Lua always raises an error and pushes no value.
		LuaDLL.luaL_error(L, "UnityEngine.MeshRenderer class does not have a constructor function");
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
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
