/*
 * Exposes the static Resource class to Lua as a library named "Resource", with object as its base
 * type. Register builds a table of callable methods and a table of property accessors and passes
 * both to LuaScriptMgr.RegisterLib, so it must run on a Lua state before scripts use these names.
 * Each callback reads its arguments from the Lua stack by position, forwards them to the matching
 * Resource member, pushes any result and returns the number of values it pushed.
 */
using System;
using LuaInterface;

public class ResourceWrap
{
	/// <summary>
	/// Cached type object that GetClassType hands back to Lua.
	/// </summary>
	static Type classType = typeof(Resource);

	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua sees; "New" maps to _CreateResource, not to a
		// method named New.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetRes", GetRes),
			new LuaMethod("AddRes", AddRes),
			new LuaMethod("RemoveRes", RemoveRes),
			new LuaMethod("FindObjectsOfTypeAll", FindObjectsOfTypeAll),
			new LuaMethod("Load", Load),
			new LuaMethod("UnloadAsset", UnloadAsset),
			new LuaMethod("UnLoadUIAsset", UnLoadUIAsset),
			new LuaMethod("UnloadAllAsset", UnloadAllAsset),
			new LuaMethod("UnloadUnusedAssets", UnloadUnusedAssets),
			new LuaMethod("New", _CreateResource),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Getter and setter pairs that let Lua read and assign the static Resource.ResList and
		// Resource.UseStreaming members.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ResList", get_ResList, set_ResList),
			new LuaField("UseStreaming", get_UseStreaming, set_UseStreaming),
		};

		LuaScriptMgr.RegisterLib(L, "Resource", typeof(Resource), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResource(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance; for example Resource.New(1) gives
		// count 1 and raises a Lua error instead.
		if (count == 0)
		{
			Resource obj = new Resource();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Resource.New");
		}

		// luaL_error raises a Lua error and does not hand back a result, so this line only gives
		// the method a return value on every path.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


    /// <summary>
    /// 资源列表
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResList(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, Resource.ResList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseStreaming(IntPtr L)
	{
		LuaScriptMgr.Push(L, Resource.UseStreaming);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResList(IntPtr L)
	{
		// The assigned value is read from stack slot 3, the third argument of the setter call, and
		// must convert to a Dictionary of string to AssetBundle.
		Resource.ResList = (System.Collections.Generic.Dictionary<string,UnityEngine.AssetBundle>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string,UnityEngine.AssetBundle>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseStreaming(IntPtr L)
	{
		// As with set_ResList, the new value is taken from stack slot 3.
		Resource.UseStreaming = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    /// <summary>
    /// 获取资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AssetBundle o = Resource.GetRes(arg0);
		// The cast to UnityEngine.Object selects the Push overload for Unity objects.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

    /// <summary>
    /// 添加资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The second argument must convert to an AssetBundle; it is stored under the string key
		// from slot 1.
		UnityEngine.AssetBundle arg1 = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AssetBundle));
		Resource.AddRes(arg0,arg1);
		return 0;
	}

    /// <summary>
    /// 清理资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveRes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Resource.RemoveRes(arg0);
		return 0;
	}

    /// <summary>
    /// 获取所有场景资源 (包括隐藏资源)
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindObjectsOfTypeAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is read as a System.Type, and the resulting object array is pushed
		// to Lua as one array value.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		UnityEngine.Object[] o = Resource.FindObjectsOfTypeAll(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

    /// <summary>
    /// 加载资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		// The argument count picks the overload: one argument loads by path only, two load by path
		// and System.Type, and any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Object o = Resource.Load(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Object o = Resource.Load(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Resource.Load");
		}

		return 0;
	}

    /// <summary>
    /// 清理某个资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The second argument is read as a boolean and passed through with the asset name.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Resource.UnloadAsset(arg0,arg1);
		return 0;
	}

    /// <summary>
    /// 清理UI资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLoadUIAsset(IntPtr L)
	{
		// CheckArgsCount with 0 rejects any argument passed to this call.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Resource.UnLoadUIAsset();
		return 0;
	}

    /// <summary>
    /// 清理全部资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAllAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Resource.UnloadAllAsset();
		return 0;
	}

    /// <summary>
    /// 清理资源
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Resource.UnloadUnusedAssets();
		return 0;
	}
}
