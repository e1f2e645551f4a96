/*
 * Exposes the static members of UnityEngine.Resources to Lua as a table of callbacks. Register
 * builds the list of Lua names and callbacks and an empty field list, then passes both to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack by position,
 * calls the matching static method, pushes any result and returns how many values it pushed. Load
 * and LoadAll choose an overload from the argument count, and the other methods require an exact
 * count.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Resources to Lua under the global name "Resources".
/// </summary>
public class ResourcesWrap
{
	/// <summary>
	/// The type object that GetClassType returns. Because it is stored in a static field, every
	/// call pushes the same instance.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Resources);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback. New and GetClassType are listed beside the
		// wrapped Resources methods.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RegisterPrefab", RegisterPrefab),
			new LuaMethod("NewPrefab", NewPrefab),
			new LuaMethod("RegisterAsset", RegisterAsset),
			new LuaMethod("UnregisterAll", UnregisterAll),
			new LuaMethod("Load", Load),
			new LuaMethod("LoadAll", LoadAll),
			new LuaMethod("LoadAssetAtPath", LoadAssetAtPath),
			new LuaMethod("UnloadAsset", UnloadAsset),
			new LuaMethod("UnloadUnusedAssets", UnloadUnusedAssets),
			new LuaMethod("New", _CreateResources),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty because no properties of Resources are exposed, so scripts can only call
		// methods.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Resources", typeof(UnityEngine.Resources), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResources(IntPtr L)
	{
		// New accepts only a call with no arguments. Any argument makes it raise a Lua error
		// instead of building an instance.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.Resources obj = new UnityEngine.Resources();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Resources.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterPrefab(IntPtr L)
	{
		// Needs exactly two arguments: a string at index 1 and a GameObject at index 2. The
		// GameObject that comes back is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject o = UnityEngine.Resources.RegisterPrefab(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewPrefab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The value at index 2 is read as an array of System.Type before it is handed on with the
		// string at index 1.
		System.Type[] arg1 = LuaScriptMgr.GetArrayObject<System.Type>(L, 2);
		UnityEngine.GameObject o = UnityEngine.Resources.NewPrefab(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Index 2 may hold any Unity object. Nothing is pushed back, so Lua receives no results.
		UnityEngine.Object arg1 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Object));
		UnityEngine.Resources.RegisterAsset(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisterAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.Resources.UnregisterAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		// The argument count picks the overload. Resources.Load("ui/panel") calls the one-argument
		// form. Resources.Load("ui/panel", t) converts t through GetTypeObject and calls the typed
		// form. Zero arguments, or three or more, raise a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Object o = UnityEngine.Resources.Load(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Object o = UnityEngine.Resources.Load(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Resources.Load");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAll(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Object[] o = UnityEngine.Resources.LoadAll(arg0);
			// The result array goes out through PushArray rather than Push, so Lua receives one
			// array value.
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Object[] o = UnityEngine.Resources.LoadAll(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Resources.LoadAll");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAssetAtPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Needs exactly two arguments, and the second must convert to a System.Type.
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Object o = UnityEngine.Resources.LoadAssetAtPath(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument must be a Unity object. No value is pushed back.
		UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
		UnityEngine.Resources.UnloadAsset(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The AsyncOperation is returned to Lua as one result and is pushed with PushObject as an
		// ordinary object.
		UnityEngine.AsyncOperation o = UnityEngine.Resources.UnloadUnusedAssets();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
