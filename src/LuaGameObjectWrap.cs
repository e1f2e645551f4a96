/*
 * Lets Lua work with LuaGameObject components: three read-write members (a LuaTable in LuaObject
 * and two strings), an Invoke method that takes a string, and an __eq handler, with
 * UnityEngine.MonoBehaviour as the base type. Member accessors find the component at stack slot 1
 * through GetLuaObject and raise an error when none is bound. Invoke instead resolves its receiver
 * through GetUnityObjectSelf. New always raises an error, so instances reach Lua only when C# code
 * pushes them.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds LuaGameObject to Lua under the global name "LuaGameObject".
/// </summary>
public class LuaGameObjectWrap
{
	static System.Type classType = typeof(LuaGameObject);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Invoke", Invoke),
			new LuaMethod("New", _CreateLuaGameObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("LuaObject", get_LuaObject, set_LuaObject),
			new LuaField("ObjectName", get_ObjectName, set_ObjectName),
			new LuaField("LuaObjectName", get_LuaObjectName, set_LuaObjectName),
		};

		LuaScriptMgr.RegisterLib(L, "LuaGameObject", typeof(LuaGameObject), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaGameObject(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LuaGameObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameObject obj = (LuaGameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LuaObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObjectName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameObject obj = (LuaGameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ObjectName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaObjectName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameObject obj = (LuaGameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaObjectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaObjectName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LuaObjectName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameObject obj = (LuaGameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaObject on a nil value");
			}
		}

		// LuaObject takes a LuaTable from slot 3, the same conversion that LuaBehaviour's
		// luaObject setter uses.
		obj.LuaObject = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ObjectName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameObject obj = (LuaGameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectName on a nil value");
			}
		}

		// Both string members read slot 3 through GetLuaString, and each setter writes only its
		// own field.
		obj.ObjectName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaObjectName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaGameObject obj = (LuaGameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaObjectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaObjectName on a nil value");
			}
		}

		obj.LuaObjectName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		// The count includes the receiver. With Lua colon syntax, obj:Invoke("Name") passes the
		// component and the string, which makes the required 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The receiver is found with GetUnityObjectSelf, which is given the class name, unlike the
		// field accessors, which use GetLuaObject and build their own error messages.
		LuaGameObject obj = (LuaGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaGameObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// This resolves to a one-argument Invoke, not MonoBehaviour.Invoke, which also takes a
		// delay.
		obj.Invoke(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Same comparison as LuaBehaviourWrap.Lua_Eq: operands that are not UnityEngine.Object
		// become null before Unity's == runs.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
