/*
 * Exposes GNetworkManager to Lua as a MonoBehaviour-based type whose instance comes from the
 * Instance field, since New only raises an error. The property callbacks follow one pattern: take
 * the object at stack index 1, raise a Lua error when it is not there, then push the value or
 * store the one at index 3. The method callbacks check the argument count, take self from index 1
 * and the other arguments from index 2 on, and return the number of results they pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds GNetworkManager to Lua under the global name "GNetworkManager".
/// </summary>
public class GNetworkManagerWrap
{
	/// <summary>
	/// GetClassType pushes this Type.
	/// </summary>
	static System.Type classType = typeof(GNetworkManager);

	public static void Register(IntPtr L)
	{
		// New stays in the table so that a Lua call to it gets a clear error. __eq makes Lua == go
		// through Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Connect", Connect),
			new LuaMethod("Close", Close),
			new LuaMethod("SendMessage", SendMessage),
			new LuaMethod("SendPacket", SendPacket),
			new LuaMethod("Unload", Unload),
			new LuaMethod("CallMethod", CallMethod),
			new LuaMethod("New", _CreateGNetworkManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Instance and IsConnected get a null setter, so only noDelay and the three timeouts can
		// be assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("IsConnected", get_IsConnected, null),
			new LuaField("noDelay", get_noDelay, set_noDelay),
			new LuaField("connectTimeout", get_connectTimeout, set_connectTimeout),
			new LuaField("sendTimeout", get_sendTimeout, set_sendTimeout),
			new LuaField("recvTimeout", get_recvTimeout, set_recvTimeout),
		};

		// Registers both tables under the global name, with MonoBehaviour as the base type.
		LuaScriptMgr.RegisterLib(L, "GNetworkManager", typeof(GNetworkManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGNetworkManager(IntPtr L)
	{
		// Lua code cannot construct the manager; it reaches the existing one through the Instance
		// field.
		LuaDLL.luaL_error(L, "GNetworkManager class does not have a constructor function");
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
		// Instance is a static member, so no object is read from the stack.
		LuaScriptMgr.Push(L, GNetworkManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsConnected(IntPtr L)
	{
		// When a field is read, index 1 holds the object being indexed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table at index 1 is reported as lacking the member. Anything else that yields
			// no manager, nil included, is reported as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsConnected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsConnected on a nil value");
			}
		}

		// Pushes one result, the flag.
		LuaScriptMgr.Push(L, obj.IsConnected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_noDelay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name noDelay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index noDelay on a nil value");
			}
		}

		// Same checks as IsConnected; only the pushed member differs.
		LuaScriptMgr.Push(L, obj.noDelay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_connectTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name connectTimeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index connectTimeout on a nil value");
			}
		}

		// Pushes the int timeout as a Lua number.
		LuaScriptMgr.Push(L, obj.connectTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sendTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sendTimeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sendTimeout on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sendTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_recvTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name recvTimeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index recvTimeout on a nil value");
			}
		}

		// This is the last getter. The setters below repeat the same check before they write.
		LuaScriptMgr.Push(L, obj.recvTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_noDelay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name noDelay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index noDelay on a nil value");
			}
		}

		// In a field assignment the stack holds object, key and value, so the new value is at
		// index 3.
		obj.noDelay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_connectTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name connectTimeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index connectTimeout on a nil value");
			}
		}

		// The cast cuts the Lua number toward zero: 2.9 becomes 2 and -1.5 becomes -1.
		obj.connectTimeout = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sendTimeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sendTimeout on a nil value");
			}
		}

		// Same index 3 read and truncation as connectTimeout.
		obj.sendTimeout = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_recvTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GNetworkManager obj = (GNetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name recvTimeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index recvTimeout on a nil value");
			}
		}

		obj.recvTimeout = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Connect(IntPtr L)
	{
		// Takes three arguments: self, then a string and a number cast to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GNetworkManager obj = (GNetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GNetworkManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Connect(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GNetworkManager obj = (GNetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GNetworkManager");
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GNetworkManager obj = (GNetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GNetworkManager");
		// GetNetObject reads index 2 as a ByteBuffer passed from Lua.
		ByteBuffer arg0 = (ByteBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(ByteBuffer));
		obj.SendMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendPacket(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GNetworkManager obj = (GNetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GNetworkManager");
		// The packet argument is a LuaStringBuffer, not a ByteBuffer.
		LuaStringBuffer arg0 = (LuaStringBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(LuaStringBuffer));
		obj.SendPacket(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unload(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GNetworkManager obj = (GNetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GNetworkManager");
		obj.Unload();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallMethod(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GNetworkManager obj = (GNetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GNetworkManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Index 3 is read as an object array; it holds the arguments passed on together with the
		// string at index 2.
		object[] arg1 = LuaScriptMgr.GetArrayObject<object>(L, 3);
		object[] o = obj.CallMethod(arg0, arg1);
		LuaScriptMgr.PushArray(L, o);
		// The returned array goes back as a single Lua value, so the callback reports one result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both sides are cast to UnityEngine.Object, so Unity's equality applies: a destroyed
		// object compares equal to null. Two values that are not Unity objects both become null
		// and so compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
