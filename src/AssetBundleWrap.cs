/*
 * Exposes UnityEngine.AssetBundle to Lua under the global name "AssetBundle", with static
 * factories, instance loaders, an equality hook and the read-only mainAsset property. Instance
 * callbacks expect the bundle in stack slot 1 and take their arguments from slot 2 onward, so a
 * Lua call with one user argument arrives with a count of 2. Overloads here are told apart by
 * stack count alone, unlike ApplicationWrap, which also tests argument types.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.AssetBundle to Lua under the global name "AssetBundle".
/// </summary>
public class AssetBundleWrap
{
	static System.Type classType = typeof(UnityEngine.AssetBundle);

	public static void Register(IntPtr L)
	{
		// "__eq" is registered among the methods; Lua uses that metamethod name for the ==
		// operator, which is routed here to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Contains", Contains),
			new LuaMethod("Load", Load),
			new LuaMethod("LoadAsset", LoadAsset),
			new LuaMethod("LoadAll", LoadAll),
			new LuaMethod("LoadAsync", LoadAsync),
			new LuaMethod("LoadAssetAsync", LoadAssetAsync),
			new LuaMethod("Unload", Unload),
			new LuaMethod("CreateFromMemoryImmediate", CreateFromMemoryImmediate),
			new LuaMethod("CreateFromMemory", CreateFromMemory),
			new LuaMethod("CreateFromFile", CreateFromFile),
			new LuaMethod("LoadFromFile", LoadFromFile),
			new LuaMethod("New", _CreateAssetBundle),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("mainAsset", get_mainAsset, null),
		};

		// Unlike the Application binding, the base type passed here is UnityEngine.Object.
		LuaScriptMgr.RegisterLib(L, "AssetBundle", typeof(UnityEngine.AssetBundle), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAssetBundle(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.AssetBundle obj = new UnityEngine.AssetBundle();
			// The new bundle is pushed with Push, while the request objects below go through
			// PushObject.
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AssetBundle.New");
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
	static int get_mainAsset(IntPtr L)
	{
		// The property getter reads its object from slot 1 with GetLuaObject and checks for null
		// itself, while the methods below use GetUnityObjectSelf.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)o;

		// With no bundle in slot 1, the error text depends on the Lua type there. A table means
		// the member was looked up on a plain table ("unknown member name"); any other value is
		// reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainAsset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mainAsset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Contains(IntPtr L)
	{
		// Two slots are expected: the bundle and the asset name. The bool result is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.Contains(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Count 2 means the bundle plus a name. Count 3 adds a System.Type read by GetTypeObject,
		// which limits the load to that type. Any other count raises a Lua error.
		if (count == 2)
		{
			UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Object o = obj.Load(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
			UnityEngine.Object o = obj.Load(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AssetBundle.Load");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAsset(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// LoadAsset resolves its overloads the same way as Load.
		if (count == 2)
		{
			UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Object o = obj.LoadAsset(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
			UnityEngine.Object o = obj.LoadAsset(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AssetBundle.LoadAsset");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAll(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Count 1 is the bundle alone and loads everything; count 2 adds a type filter. The
		// resulting array is pushed with PushArray as a single value.
		if (count == 1)
		{
			UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
			UnityEngine.Object[] o = obj.LoadAll();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 2)
		{
			UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Object[] o = obj.LoadAll(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AssetBundle.LoadAll");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAsync(IntPtr L)
	{
		// Both async loaders require all three slots (bundle, name and type); there is no
		// name-only form.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
		UnityEngine.AssetBundleRequest o = obj.LoadAsync(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAssetAsync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
		UnityEngine.AssetBundleRequest o = obj.LoadAssetAsync(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unload(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.AssetBundle obj = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.AssetBundle");
		// The boolean in slot 2 is passed to Unload unchanged; in Unity, true also unloads assets
		// already loaded from the bundle.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Unload(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromMemoryImmediate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua array in slot 1 is converted to a byte[] by GetArrayNumber<byte> before the
		// bundle is built.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		UnityEngine.AssetBundle o = UnityEngine.AssetBundle.CreateFromMemoryImmediate(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromMemory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		// Returns the AssetBundleCreateRequest rather than a bundle; the bundle becomes available
		// through the request later.
		UnityEngine.AssetBundleCreateRequest o = UnityEngine.AssetBundle.CreateFromMemory(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The factories are static, so their single argument sits in slot 1 and no self is read.
		UnityEngine.AssetBundle o = UnityEngine.AssetBundle.CreateFromFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AssetBundle o = UnityEngine.AssetBundle.LoadFromFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Each side is read with as, so a value that is not a UnityEngine.Object becomes null
		// before the comparison.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == on UnityEngine.Object also treats a destroyed object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
