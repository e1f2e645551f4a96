using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using Growthy;
using LuaInterface;

public class SDKManager : MonoBehaviour{
	private static LuaFunction CallBack_Pay;

    public delegate void CallBack_OnePar(Dictionary<string, object> dic);

	public delegate void CallBack_NoPar();

	private static CallBack_OnePar loginSuccess;

	private static CallBack_NoPar loginfail;

	private static CallBack_NoPar loginCancel;

	private static AndroidJavaObject androidJavaObejct;

	private static SDKManager _instance;
	private static string unityObjName ="SDKManager";

	public static void InstanceSDK(){
		if (_instance == null){
			GameObject go = new GameObject(unityObjName);
			UnityEngine.Object.DontDestroyOnLoad (go);
			_instance = go.AddComponent<SDKManager>();
			_instance.InitAndroidJavaObject();
		}
	}

	/// <summary>
	/// 初始化的 java 对象
	/// </summary>
	public void InitAndroidJavaObject(){
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.longtugame.metalslug.metalslugActivity");
		androidJavaObejct = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getInstance");
		androidJavaObejct.Call("SetUnityHandler",unityObjName);
	}

	/// <summary>
	/// 初始化平台 需要使用在LUA启动时，主动调用一次~（有个游戏切换方法）
	/// </summary>
	public static void InitPlatform(){
		if(_instance == null){
			InstanceSDK();
		}
		androidJavaObejct.CallStatic("PlatformInit",string.Empty);
	}

	/// <summary>
	/// 登陆平台  CallBack
	/// </summary>
	/// <param name="success">Success.</param>
	/// <param name="faild">Faild.</param>
	/// <param name="cancel">Cancel.</param>
	public static void LoginPlatform(CallBack_OnePar success,CallBack_NoPar faild,CallBack_NoPar cancel){
		if(_instance == null){
			InstanceSDK();
		}
		loginSuccess = success;
		loginfail = faild;
		loginCancel = cancel;
		androidJavaObejct.CallStatic("PlatformLogin",string.Empty);
	}
	public void onLoginResult(string loginJson){
		#if UNITY_ANDROID
		Debug.LogError("jsonStr received, length:" + (loginJson == null ? 0 : loginJson.Length));
		Dictionary<string, object> jsonObj = (Dictionary<string, object>) Json.Deserialize(loginJson);
		int loginResult = int.Parse(jsonObj["LoginResult"].ToString());

		switch (loginResult)
		{
		case 4:
			if (loginSuccess != null) 
			{
				loginSuccess.Invoke(jsonObj);
			}
			break;
		case 6:
			if (loginCancel != null) 
			{
				loginCancel.Invoke();
			}
			break;
		default:
			if (loginfail != null) 
			{
				loginfail.Invoke();
			}
			break;
		}
		#endif
	}

	/// <summary>
	/// 更改游戏区时请求猪脚
	/// </summary>
	/// <param name="jsonStr">Json string.</param>
	public static void PlatformRoleInfo(string jsonStr){
		if(_instance == null){
			InstanceSDK();
		}
		androidJavaObejct.CallStatic("PlatformRoleInfo",jsonStr);
	}

	/// <summary>
	/// 支付
	/// </summary>
	/// <param name="payJson">Pay json.</param>
	public static void Pay(string payJson, LuaFunction luaFun){
		if (_instance == null) {
			InstanceSDK ();
		}
		CallBack_Pay = luaFun;
		androidJavaObejct.CallStatic("PlatformPay",payJson);
	}

	public static void onPayResult(string payJson){
		#if UNITY_ANDROID
		Debug.LogError("payJson:" + payJson);
		if (CallBack_Pay != null){
			CallBack_Pay.Call(payJson);
		}
		#endif
	}

	/// <summary>
	/// 退出界面
	/// </summary>
	public static void ThdExitGame(){
        if (_instance == null)
        {
            InstanceSDK();
        }
		androidJavaObejct.CallStatic("PlatformExitGame");
	}

	/// <summary>
	///游戏退出界面是否开启，直接退出游戏请勿调用改方法
	/// </summary>
	/// <returns><c>true</c>, if thd exit game was ised, <c>false</c> otherwise.</returns>
	public static bool IsThdExitGame(){
        if (_instance == null)
        {
            InstanceSDK();
        }
		bool isExitGame = androidJavaObejct.CallStatic<bool>("ISPlatformExitGame");
		return isExitGame;
	}

	/// <summary>
	/// 获取游戏ID
	/// </summary>
	/// <returns>The game identifier.</returns>
	public static string GetGameId(){
        if (_instance == null)
        {
            InstanceSDK();
        }
		string gameId = androidJavaObejct.CallStatic<string>("GetGameId");
		return gameId;
	}

	/// <summary>
	/// 获取渠道ID
	/// </summary>
	/// <returns>The channel identifier.</returns>
	public static string GetChannelId(){
        if (_instance == null)
        {
            InstanceSDK();
        }
		string channelId = androidJavaObejct.CallStatic<string>("GetCurrChannelId");
		return channelId;
	}


	public static int GetIsMusic(){
        if (_instance == null)
        {
            InstanceSDK();
        }
		int state = androidJavaObejct.CallStatic<int>("GetIsMusic");//1音乐输出官方 0非输出
		return state;
	}

    public static bool GetIsShowMoreGames()
    {
        if (_instance == null)
        {
            InstanceSDK();
        }
        bool state = androidJavaObejct.CallStatic<bool>("IsShowMoreGames");
        return state;
    }

    public static void MoreGames()
    {
        if (_instance == null)
        {
            InstanceSDK();
        }
        androidJavaObejct.CallStatic("MoreGames");
    }
}
