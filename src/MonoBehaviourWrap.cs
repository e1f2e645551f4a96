/*
 * Exposes UnityEngine.MonoBehaviour's coroutine, delayed-invoke and print members, plus the
 * useGUILayout property, to Lua, with UnityEngine.Behaviour passed as the parent type. Each
 * callback follows the Lua C function convention: it reads arguments from the Lua stack with self
 * at index 1, calls the Unity member, pushes any result and returns how many values it pushed.
 * Overloaded members pick a Unity overload from the argument count and, where counts tie, from the
 * argument types in the order they are tested.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.MonoBehaviour to Lua under the global name "MonoBehaviour".
/// </summary>
public class MonoBehaviourWrap
{
	static System.Type classType = typeof(UnityEngine.MonoBehaviour);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("StartCoroutine", StartCoroutine),
			new LuaMethod("StartCoroutine_Auto", StartCoroutine_Auto),
			new LuaMethod("StopCoroutine", StopCoroutine),
			new LuaMethod("StopAllCoroutines", StopAllCoroutines),
			new LuaMethod("Invoke", Invoke),
			new LuaMethod("InvokeRepeating", InvokeRepeating),
			new LuaMethod("CancelInvoke", CancelInvoke),
			new LuaMethod("IsInvoking", IsInvoking),
			new LuaMethod("print", print),
			new LuaMethod("New", _CreateMonoBehaviour),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("useGUILayout", get_useGUILayout, set_useGUILayout),
		};

		LuaScriptMgr.RegisterLib(L, "MonoBehaviour", typeof(UnityEngine.MonoBehaviour), regs, fields, typeof(UnityEngine.Behaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoBehaviour(IntPtr L)
	{
		// MonoBehaviour instances cannot be made with new from Lua, so New always raises a Lua
		// error; luaL_error does not return normally, and the return below only gives C# a value.
		LuaDLL.luaL_error(L, "UnityEngine.MonoBehaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useGUILayout(IntPtr L)
	{
		// Index 1 holds the value being indexed; when it yields null, the branch below raises a
		// Lua error before obj is used, choosing the message by Lua type: a table reports an
		// unknown member, anything else a nil index.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name useGUILayout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index useGUILayout on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.useGUILayout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useGUILayout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)o;

		// Same error choice as the getter, so a failed assignment names useGUILayout in its
		// message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name useGUILayout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index useGUILayout on a nil value");
			}
		}

		// As a __newindex-style setter the stack holds object, key and value, so the new value is
		// read from index 3.
		obj.useGUILayout = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartCoroutine(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// lua_gettop counts self too, so obj:StartCoroutine(routine) arrives as 2 values; an
		// IEnumerator argument is tried before a string, and the first match wins.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.MonoBehaviour), typeof(System.Collections.IEnumerator)))
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			System.Collections.IEnumerator arg0 = (System.Collections.IEnumerator)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.IEnumerator));
			UnityEngine.Coroutine o = obj.StartCoroutine(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.MonoBehaviour), typeof(string)))
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Coroutine o = obj.StartCoroutine(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Three values mean self, a method name and one argument of any Lua type; unlike the
			// two-value cases, no type check runs here.
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Coroutine o = obj.StartCoroutine(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other count, or two values matching neither type, ends here with a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.MonoBehaviour.StartCoroutine");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartCoroutine_Auto(IntPtr L)
	{
		// Expects self plus one enumerator, and pushes the resulting Coroutine.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
		System.Collections.IEnumerator arg0 = (System.Collections.IEnumerator)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.IEnumerator));
		UnityEngine.Coroutine o = obj.StartCoroutine_Auto(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopCoroutine(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The overloads are tried in the order string, IEnumerator, Coroutine, all with two
		// values; a Coroutine here is the handle StartCoroutine pushed earlier.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.MonoBehaviour), typeof(string)))
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.StopCoroutine(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.MonoBehaviour), typeof(System.Collections.IEnumerator)))
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			System.Collections.IEnumerator arg0 = (System.Collections.IEnumerator)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.IEnumerator));
			obj.StopCoroutine(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.MonoBehaviour), typeof(UnityEngine.Coroutine)))
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			UnityEngine.Coroutine arg0 = (UnityEngine.Coroutine)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Coroutine));
			obj.StopCoroutine(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.MonoBehaviour.StopCoroutine");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAllCoroutines(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
		obj.StopAllCoroutines();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers come back as double and are narrowed to float for the delay in seconds.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Invoke(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InvokeRepeating(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Both the first delay and the repeat interval are narrowed from double to float.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.InvokeRepeating(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelInvoke(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Self alone calls the no-argument overload, which cancels every pending Invoke on this
		// behaviour; a second value passes a method name instead.
		if (count == 1)
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			obj.CancelInvoke();
			return 0;
		}
		else if (count == 2)
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.CancelInvoke(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.MonoBehaviour.CancelInvoke");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInvoking(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With self only, IsInvoking asks about any pending Invoke; with a name added, about that
		// method only; the bool is pushed as the single result.
		if (count == 1)
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			bool o = obj.IsInvoking();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			UnityEngine.MonoBehaviour obj = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.MonoBehaviour");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = obj.IsInvoking(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.MonoBehaviour.IsInvoking");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int print(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// print is static, so the single value on the stack is the message itself, read as any Lua
		// value.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		UnityEngine.MonoBehaviour.print(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Non-Unity values become null through as, and Unity's == compares them as null; a
		// destroyed object also compares equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
