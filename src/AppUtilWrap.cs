/*
 * Exposes the static members of AppUtil to Lua scripts. Register builds two tables, one of
 * callable methods and one of fields with getter and optional setter callbacks, and hands both to
 * LuaScriptMgr.RegisterLib under the name "AppUtil". Each callback follows the same path: it reads
 * its arguments from the Lua stack, calls the matching AppUtil member, pushes any result, and
 * returns the number of values it pushed. The only state shared between callbacks is the cached
 * class Type, and none of these names reach Lua until Register has run.
 */
using System;
using UnityEngine;
using LuaInterface;

public class AppUtilWrap
{
	/// <summary>
	/// Cached once so GetClassType can push the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(AppUtil);

	public static void Register(IntPtr L)
	{
		// Each entry binds a name Lua can call to a static callback below. "New" is bound to
		// _CreateAppUtil rather than a callback of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("unityVersion", unityVersion),
			new LuaMethod("AppContentPath", AppContentPath),
			new LuaMethod("internetReachability", internetReachability),
			new LuaMethod("LoadLevelById", LoadLevelById),
			new LuaMethod("LoadLevel", LoadLevel),
			new LuaMethod("LoadLevelAdditiveById", LoadLevelAdditiveById),
			new LuaMethod("LoadLevelAdditive", LoadLevelAdditive),
			new LuaMethod("LoadLevelAdditiveAsyncById", LoadLevelAdditiveAsyncById),
			new LuaMethod("LoadLevelAdditiveAsync", LoadLevelAdditiveAsync),
			new LuaMethod("LoadLevelAsyncById", LoadLevelAsyncById),
			new LuaMethod("LoadLevelAsync", LoadLevelAsync),
			new LuaMethod("GetStreamProgressForLevelById", GetStreamProgressForLevelById),
			new LuaMethod("GetStreamProgressForLevel", GetStreamProgressForLevel),
			new LuaMethod("OpenURL", OpenURL),
			new LuaMethod("Quit", Quit),
			new LuaMethod("RegisterLogCallback", RegisterLogCallback),
			new LuaMethod("New", _CreateAppUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the field read-only from Lua. Only runInBackground and
		// targetFrameRate have setters, so these are the only fields a script can assign.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("NetAvailable", get_NetAvailable, null),
			new LuaField("IsWifi", get_IsWifi, null),
			new LuaField("isApplePlatform", get_isApplePlatform, null),
			new LuaField("platform", get_platform, null),
			new LuaField("isEditor", get_isEditor, null),
			new LuaField("isMobilePlatform", get_isMobilePlatform, null),
			new LuaField("isLoadingLevel", get_isLoadingLevel, null),
			new LuaField("persistentDataPath", get_persistentDataPath, null),
			new LuaField("dataPath", get_dataPath, null),
			new LuaField("streamingAssetsPath", get_streamingAssetsPath, null),
			new LuaField("UseBehavior", get_UseBehavior, null),
			new LuaField("UseGrowthy", get_UseGrowthy, null),
			new LuaField("UseSDK", get_UseSDK, null),
			new LuaField("temporaryCachePath", get_temporaryCachePath, null),
			new LuaField("runInBackground", get_runInBackground, set_runInBackground),
			new LuaField("targetFrameRate", get_targetFrameRate, set_targetFrameRate),
			new LuaField("isPlayer", get_isPlayer, null),
			new LuaField("isPlaying", get_isPlaying, null),
			new LuaField("isWebPlayer", get_isWebPlayer, null),
			new LuaField("levelCount", get_levelCount, null),
			new LuaField("loadedLevel", get_loadedLevel, null),
			new LuaField("loadedLevelName", get_loadedLevelName, null),
		};

		// Both tables and the AppUtil type are registered together, so methods and fields sit
		// under one Lua name.
		LuaScriptMgr.RegisterLib(L, "AppUtil", typeof(AppUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAppUtil(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. AppUtil.New() pushes one new instance and
		// returns 1, while AppUtil.New(5) has a count of 1 and goes to the error branch.
		if (count == 0)
		{
			AppUtil obj = new AppUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error with this message instead of returning a value, so the script
			// sees the bad call as an error.
			LuaDLL.luaL_error(L, "invalid arguments to method: AppUtil.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returning 1 tells Lua that exactly one value, the Type, was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every get_ callback has this shape: it pushes the current value of one static AppUtil member
	/// and returns 1. Nothing is cached here, so each read from Lua gets a fresh value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NetAvailable(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.NetAvailable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWifi(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.IsWifi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isApplePlatform(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isApplePlatform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_platform(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isEditor(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isMobilePlatform(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isMobilePlatform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isLoadingLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isLoadingLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_persistentDataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.persistentDataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.dataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_streamingAssetsPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.streamingAssetsPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseBehavior(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.UseBehavior);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseGrowthy(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.UseGrowthy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseSDK(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.UseSDK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_temporaryCachePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.temporaryCachePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_runInBackground(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.runInBackground);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetFrameRate(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.targetFrameRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPlayer(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPlaying(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isPlaying);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isWebPlayer(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.isWebPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.levelCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadedLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.loadedLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadedLevelName(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppUtil.loadedLevelName);
		return 1;
	}

	/// <summary>
	/// Setters return 0 because they push nothing back to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_runInBackground(IntPtr L)
	{
		// The assigned value is read from stack slot 3, the slot after the table and the key in a
		// field assignment.
		AppUtil.runInBackground = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetFrameRate(IntPtr L)
	{
		// Lua numbers arrive as a double, and the cast truncates toward zero, so assigning 29.9
		// stores 29.
		AppUtil.targetFrameRate = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Methods that take no arguments call CheckArgsCount with 0, so any extra argument is rejected
	/// before AppUtil is called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unityVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = AppUtil.unityVersion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppContentPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = AppUtil.AppContentPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int internetReachability(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The result is cast to int so that Lua receives a plain number rather than an enum
		// object.
		int o = (int)AppUtil.internetReachability();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The level index comes in as a double and is truncated toward zero by the cast, so 2.7
		// loads index 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		AppUtil.LoadLevelById(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// By-name variants read their argument as a Lua string instead of a number and then follow
		// the same path as the by-index variants.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		AppUtil.LoadLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditiveById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		AppUtil.LoadLevelAdditiveById(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		AppUtil.LoadLevelAdditive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditiveAsyncById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The AsyncOperation is pushed as an object, so the script can keep the handle and read it
		// while the load runs.
		UnityEngine.AsyncOperation o = AppUtil.LoadLevelAdditiveAsyncById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAdditiveAsync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AsyncOperation o = AppUtil.LoadLevelAdditiveAsync(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAsyncById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Unlike LoadLevelById, which pushes nothing and returns 0, the async forms return 1 so
		// the script gets the operation back.
		UnityEngine.AsyncOperation o = AppUtil.LoadLevelAsyncById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAsync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AsyncOperation o = AppUtil.LoadLevelAsync(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStreamProgressForLevelById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The float progress value is pushed as a Lua number.
		float o = AppUtil.GetStreamProgressForLevelById(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStreamProgressForLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float o = AppUtil.GetStreamProgressForLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenURL(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string is passed to AppUtil.OpenURL unchanged and nothing is returned to Lua.
		AppUtil.OpenURL(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Quit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Nothing is pushed, so the script receives no return values.
		AppUtil.Quit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLogCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The function at stack slot 1 is wrapped as a LuaFunction and handed to AppUtil. The
		// script passes its callback directly as the only argument.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		AppUtil.RegisterLogCallback(arg0);
		return 0;
	}
}
