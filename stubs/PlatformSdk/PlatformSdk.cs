// Stand-in for the phone's platform SDK (the Java activity SDKManager reaches through
// AndroidJavaClass/AndroidJavaObject): installed as the phone's Java side, it keeps the Unity
// object named by SetUnityHandler and answers it the way the SDK does, by a message to that object.
// PlatformLogin signs in the test account Account at once (onLoginResult with LoginResult 4 and a
// fresh token); PlatformPay answers onPayResult with an unpaid result; GetCurrChannelId and
// GetGameId give ChannelId and GameId. Other calls give the defaults.
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public static class PlatformSdk
{
    public static string Account = "tester";
    // "0" keeps the game's own channel (LoginUIManager only takes a positive one)
    public static string ChannelId = "0";
    public static string GameId = "1";

    private static string unityHandler;

    public static void Install(string account)
    {
        Account = account;
        AndroidJavaObject.JavaSide["*"] = Answer;
    }

    private static object Answer(string method, object[] args)
    {
        switch (method)
        {
            case "SetUnityHandler":
                unityHandler = args[0] as string;
                break;
            case "GetCurrChannelId":
                return ChannelId;
            case "GetGameId":
                return GameId;
            case "PlatformLogin":
                Dictionary<string, object> login = new Dictionary<string, object>();
                login["LoginResult"] = 4;
                login["UID"] = Account;
                login["Token"] = Guid.NewGuid().ToString("N");
                login["GameID"] = GameId;
                login["ChannelID"] = ChannelId;
                Send("onLoginResult", Json.Serialize(login));
                break;
            case "PlatformPay":
                Dictionary<string, object> pay = new Dictionary<string, object>();
                pay["PayResult"] = 0;
                pay["Message"] = "unpaid";
                Send("onPayResult", Json.Serialize(pay));
                break;
        }
        return null;
    }

    private static void Send(string message, string json)
    {
        GameObject handler = unityHandler == null ? null : GameObject.Find(unityHandler);
        if (handler != null)
        {
            handler.SendMessage(message, json, SendMessageOptions.DontRequireReceiver);
        }
    }
}
