/*
 * Exposes SDKManager to Lua as a library named "SDKManager" whose base type is MonoBehaviour. Most
 * entries call static SDKManager members directly. InitAndroidJavaObject and onLoginResult instead
 * take the SDKManager object itself from stack slot 1. LoginPlatform turns Lua functions into the
 * delegate types SDKManager expects, while Pay passes its Lua function through unchanged. An __eq
 * entry lets Lua compare two wrapped objects with the == operator.
 */
using System;
using LuaInterface;

public class SDKManagerWrap
{
	/// <summary>
	/// Cached type object returned by GetClassType.
	/// </summary>
	static Type classType = typeof(SDKManager);

	public static void Register(IntPtr L)
	{
		// Besides the named methods, "__eq" is registered as the equality metamethod that Lua's ==
		// operator uses.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InstanceSDK", InstanceSDK),
			new LuaMethod("InitAndroidJavaObject", InitAndroidJavaObject),
			new LuaMethod("InitPlatform", InitPlatform),
			new LuaMethod("LoginPlatform", LoginPlatform),
			new LuaMethod("onLoginResult", onLoginResult),
			new LuaMethod("PlatformRoleInfo", PlatformRoleInfo),
			new LuaMethod("Pay", Pay),
			new LuaMethod("onPayResult", onPayResult),
			new LuaMethod("ThdExitGame", ThdExitGame),
			new LuaMethod("IsThdExitGame", IsThdExitGame),
			new LuaMethod("GetGameId", GetGameId),
			new LuaMethod("GetChannelId", GetChannelId),
			new LuaMethod("GetIsMusic", GetIsMusic),
			new LuaMethod("GetIsShowMoreGames", GetIsShowMoreGames),
			new LuaMethod("MoreGames", MoreGames),
			new LuaMethod("New", _CreateSDKManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// No properties are exposed to Lua for this class.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "SDKManager", typeof(SDKManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSDKManager(IntPtr L)
	{
		// Lua cannot create an SDKManager: calling New always raises a Lua error.
		LuaDLL.luaL_error(L, "SDKManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// 初始SDK管理器
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstanceSDK(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SDKManager.InstanceSDK();
		return 0;
	}

    /// <summary>
    /// 每个平台的android逻辑的实体
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAndroidJavaObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 holds the SDKManager object the method is called on; GetUnityObjectSelf reads it
		// by the "SDKManager" type name.
		SDKManager obj = (SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKManager");
		obj.InitAndroidJavaObject();
		return 0;
	}

    /// <summary>
    /// 初始化
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SDKManager.InitPlatform();
		return 0;
	}

    /// <summary>
    /// 账号登录
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginPlatform(IntPtr L)
	{
		// All three arguments are callbacks; each slot may hold either a Lua function or an
		// existing .NET delegate of the right type.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKManager.CallBack_OnePar arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

		// A value that is not a Lua function is read as an existing CallBack_OnePar delegate.
		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (SDKManager.CallBack_OnePar)LuaScriptMgr.GetNetObject(L, 1, typeof(SDKManager.CallBack_OnePar));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			// The wrapper pushes its one parameter and calls the Lua function with one argument.
			// It captures this call's state pointer L, so a later callback runs on that same Lua
			// state.
			arg0 = (param0)=> 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		SDKManager.CallBack_NoPar arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (SDKManager.CallBack_NoPar)LuaScriptMgr.GetNetObject(L, 2, typeof(SDKManager.CallBack_NoPar));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// No-argument callbacks use func.Call directly, as nothing needs to be pushed first.
			arg1 = ()=> 
			{
				func.Call();
			};
		}
		SDKManager.CallBack_NoPar arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (SDKManager.CallBack_NoPar)LuaScriptMgr.GetNetObject(L, 3, typeof(SDKManager.CallBack_NoPar));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg2 = ()=> 
			{
				func.Call();
			};
		}
		// Argument order matters: the one-parameter callback comes first, then the two
		// no-parameter callbacks in slot order.
		SDKManager.LoginPlatform(arg0,arg1,arg2);
		return 0;
	}

    /// <summary>
    /// 账号登录回调
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onLoginResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKManager obj = (SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKManager");
		// The login result arrives as a string in slot 2, after the object in slot 1.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.onLoginResult(arg0);
		return 0;
	}

    /// <summary>
    /// 角色信息
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlatformRoleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SDKManager.PlatformRoleInfo(arg0);
		return 0;
	}

    /// <summary>
    /// 充值转入口
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Unlike LoginPlatform, Pay hands the LuaFunction itself to SDKManager without wrapping it
		// in a delegate.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		SDKManager.Pay(arg0,arg1);
		return 0;
	}

    /// <summary>
    /// 充值回调
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onPayResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SDKManager.onPayResult(arg0);
		return 0;
	}

    /// <summary>
    /// 退出游戏
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ThdExitGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SDKManager.ThdExitGame();
		return 0;
	}

    /// <summary>
    /// 是否拥有退出游戏接口
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsThdExitGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = SDKManager.IsThdExitGame();
		LuaScriptMgr.Push(L,o);
		return 1;
	}

    /// <summary>
    /// 获取游戏的ID
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = SDKManager.GetGameId();
		LuaScriptMgr.Push(L,o);
		return 1;
	}

    /// <summary>
    /// 获取游戏的渠道ID
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChannelId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = SDKManager.GetChannelId();
		LuaScriptMgr.Push(L,o);
		return 1;
	}

    /// <summary>
    /// 是否拥有音乐控制接口
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIsMusic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This flag is an integer rather than a boolean, so Lua receives a number.
		int o = SDKManager.GetIsMusic();
		LuaScriptMgr.Push(L,o);
		return 1;
	}

    /// <summary>
    /// 是否拥有更多游戏接口
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIsShowMoreGames(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = SDKManager.GetIsShowMoreGames();
		LuaScriptMgr.Push(L,o);
		return 1;
	}

    /// <summary>
    /// 更多游戏
    /// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoreGames(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SDKManager.MoreGames();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a UnityEngine.Object becomes null through "as", so two such values
		// compare equal. Unity's overloaded == also treats a destroyed object as equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
