/*
 * Exposes UnityEngine.Application to Lua scripts under the global name "Application". Register
 * pairs each script-visible name with a static callback, with methods in one table and properties
 * in another; a property with a null setter is read-only from Lua. Every callback reads its
 * arguments from the Lua stack, calls the Unity member, pushes any result and returns the number
 * of values pushed. Getters and queries therefore give Lua one result, while setters and actions
 * give none. Overloaded Unity methods are chosen at call time by argument count and argument type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Application to Lua under the global name "Application".
/// </summary>
public class ApplicationWrap
{
	/// <summary>
	/// Type handed to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Application);

	public static void Register(IntPtr L)
	{
		// Lua-callable functions; "New" and "GetClassType" are added alongside the Unity statics.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Quit", Quit),
			new LuaMethod("OpenURL", OpenURL),
			new LuaMethod("GetStreamProgressForLevel", GetStreamProgressForLevel),
			new LuaMethod("LoadLevel", LoadLevel),
			new LuaMethod("LoadLevelAsync", LoadLevelAsync),
			new LuaMethod("LoadLevelAdditive", LoadLevelAdditive),
			new LuaMethod("LoadLevelAdditiveAsync", LoadLevelAdditiveAsync),
			new LuaMethod("New", _CreateApplication),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries whose second callback is null have no setter, so only persistentDataPath,
		// platform, systemLanguage, internetReachability, targetFrameRate and runInBackground can
		// be assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("dataPath", get_dataPath, null),
			new LuaField("streamingAssetsPath", get_streamingAssetsPath, null),
			new LuaField("persistentDataPath", get_persistentDataPath, set_persistentDataPath),
			new LuaField("temporaryCachePath", get_temporaryCachePath, null),
			new LuaField("platform", get_platform, set_platform),
			new LuaField("isEditor", get_isEditor, null),
			new LuaField("isPlaying", get_isPlaying, null),
			new LuaField("isMobilePlatform", get_isMobilePlatform, null),
			new LuaField("isWebPlayer", get_isWebPlayer, null),
			new LuaField("unityVersion", get_unityVersion, null),
			new LuaField("systemLanguage", get_systemLanguage, set_systemLanguage),
			new LuaField("internetReachability", get_internetReachability, set_internetReachability),
			new LuaField("targetFrameRate", get_targetFrameRate, set_targetFrameRate),
			new LuaField("runInBackground", get_runInBackground, set_runInBackground),
			new LuaField("isQuitting", get_isQuitting, null),
			new LuaField("loadedLevel", get_loadedLevel, null),
			new LuaField("loadedLevelName", get_loadedLevelName, null),
			new LuaField("levelCount", get_levelCount, null),
			new LuaField("isLoadingLevel", get_isLoadingLevel, null),
			new LuaField("OpenedURLs", get_OpenedURLs, null),
		};

		// The last argument passes System.Object as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "Application", typeof(UnityEngine.Application), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateApplication(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. With one or more arguments, luaL_error raises a
		// Lua error, and the trailing return 0 only gives that path a value.
		if (count == 0)
		{
			UnityEngine.Application obj = new UnityEngine.Application();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Application.New");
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
	static int get_dataPath(IntPtr L)
	{
		// Each getter ignores its stack arguments, pushes the current Unity value and returns 1.
		LuaScriptMgr.Push(L, UnityEngine.Application.dataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_streamingAssetsPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.streamingAssetsPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_persistentDataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.persistentDataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_temporaryCachePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.temporaryCachePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_platform(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isEditor(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.isEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPlaying(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.isPlaying);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isMobilePlatform(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.isMobilePlatform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isWebPlayer(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.isWebPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unityVersion(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.unityVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_systemLanguage(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.systemLanguage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_internetReachability(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.internetReachability);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetFrameRate(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.targetFrameRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_runInBackground(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.runInBackground);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isQuitting(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.isQuitting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadedLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.loadedLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadedLevelName(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.loadedLevelName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.levelCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isLoadingLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.isLoadingLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenedURLs(IntPtr L)
	{
		// OpenedURLs is the only getter pushed with PushObject, the same call that New and the
		// async loaders use for their objects.
		LuaScriptMgr.PushObject(L, UnityEngine.Application.OpenedURLs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_persistentDataPath(IntPtr L)
	{
		// Setters take the assigned value from stack slot 3 and leave slots 1 and 2 unread; they
		// push nothing and return 0.
		UnityEngine.Application.persistentDataPath = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_platform(IntPtr L)
	{
		// Enum setters fetch the value with GetNetObject for the exact enum type and cast the
		// returned object; systemLanguage and internetReachability use the same pattern.
		UnityEngine.Application.platform = (UnityEngine.RuntimePlatform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.RuntimePlatform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_systemLanguage(IntPtr L)
	{
		UnityEngine.Application.systemLanguage = (UnityEngine.SystemLanguage)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.SystemLanguage));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_internetReachability(IntPtr L)
	{
		UnityEngine.Application.internetReachability = (UnityEngine.NetworkReachability)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.NetworkReachability));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetFrameRate(IntPtr L)
	{
		// The Lua number is cast to int, which truncates toward zero: 29.9 becomes 29 and -1.5
		// becomes -1.
		UnityEngine.Application.targetFrameRate = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_runInBackground(IntPtr L)
	{
		// GetBoolean reads slot 3; in Unity this flag decides whether the player keeps updating
		// while unfocused.
		UnityEngine.Application.runInBackground = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Quit(IntPtr L)
	{
		// Quit expects no arguments; the count is checked before Application.Quit runs.
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.Application.Quit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenURL(IntPtr L)
	{
		// OpenURL expects exactly one argument, read as a string from slot 1. Static methods have
		// no self slot, so their arguments start at 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Application.OpenURL(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStreamProgressForLevel(IntPtr L)
	{
		// The overload is chosen from a single argument. The int test comes first, so a value that
		// passes both tests is taken as a build index; otherwise a string selects the level by
		// name, and any other count or type raises a Lua error. For example,
		// GetStreamProgressForLevel(2) uses index 2 and GetStreamProgressForLevel("Menu") uses the
		// name.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// Casting to int truncates a fractional index, so 2.7 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			float o = UnityEngine.Application.GetStreamProgressForLevel(arg0);
			// The float progress is returned as the single result.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			float o = UnityEngine.Application.GetStreamProgressForLevel(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Application.GetStreamProgressForLevel");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevel(IntPtr L)
	{
		// Uses the same int-then-string resolution as GetStreamProgressForLevel; LoadLevel pushes
		// nothing, so both branches return 0.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.Application.LoadLevel(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Application.LoadLevel(arg0);
			return 0;
		}
		else
		{
			// Neither overload matched, so luaL_error reports the method name to the script.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Application.LoadLevel");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAsync(IntPtr L)
	{
		// Uses the same resolution again, but the returned AsyncOperation is pushed as the single
		// result, so both branches return 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.AsyncOperation o = UnityEngine.Application.LoadLevelAsync(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.AsyncOperation o = UnityEngine.Application.LoadLevelAsync(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Application.LoadLevelAsync");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditive(IntPtr L)
	{
		// Additive load with the same overload resolution as LoadLevel and no result.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.Application.LoadLevelAdditive(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Application.LoadLevelAdditive(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Application.LoadLevelAdditive");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditiveAsync(IntPtr L)
	{
		// Same resolution as LoadLevelAsync, returning the AsyncOperation of the additive load.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.AsyncOperation o = UnityEngine.Application.LoadLevelAdditiveAsync(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.AsyncOperation o = UnityEngine.Application.LoadLevelAdditiveAsync(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Application.LoadLevelAdditiveAsync");
		}

		return 0;
	}
}
