/*
 * Exposes GLuaHelper to Lua with New and GetClassType, no fields, and System.Object as the base
 * type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds GLuaHelper to Lua under the global name "GLuaHelper".
/// </summary>
public class GLuaHelperWrap
{
	static System.Type classType = typeof(GLuaHelper);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGLuaHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "GLuaHelper", typeof(GLuaHelper), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGLuaHelper(IntPtr L)
	{
		// lua_gettop gives the argument count. New accepts only a call with no arguments: it
		// pushes the new helper and returns 1. Any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			GLuaHelper obj = new GLuaHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GLuaHelper.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type itself, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
