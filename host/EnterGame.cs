// The host's part after the server list, when a setting names the server to enter:
//   --enter=ID|NAME      ENTER_SERVER   picks that server, as the player would on the server list,
//                                       and presses the start button (LoginUIManager.EnterGame)
// The game then downloads its configuration and asset version list from the hot-update host
// (HotfixHost, the checkout's Assets/HotfixHost, unless --hotfix-host names another; a missing
// folder gives the game's "network" tip), loads the Lua bundle and runs Lua's Main. The host then
// starts the game-server stand-in on the server's port, and GNetworkManager connects, sends a frame,
// hears the answer and the server going away, each told to the Lua bundle's Network module.
// With --battle and no --enter, the first server of the list is entered.
using System;
using System.Text;
using UnityEngine;

public static partial class Program
{
    static partial void AfterServerList(bool listed)
    {
        string enter = Setting("enter", "ENTER_SERVER", null);
        UserInfoManager user = UserInfoManager.Instance;
        // a battle is fought on the first server when none is named
        if (enter == null && BattleStage() != null && user.ServerList.Count > 0) enter = user.ServerList[0].serverId.ToString();
        if (!listed || enter == null) return;
        LoginData.ServerInfo server = user.ServerList.Find(s => s.serverId.ToString() == enter || s.serverName == enter);
        if (server == null)
        {
            Console.WriteLine("host: no server " + enter + " in the list");
            return;
        }
        user.SelectServerInfo = server;
        AddAssetUpdate();
        EngineLoop.Step();
        Console.WriteLine("host: entering " + server.serverName + ", hot-update host " + Urls.hotfixHost);
        GameObject.Find("UIRoot").transform.Find("LoginUI/UIIntro/LoginWindow/BTN_BeginGame").SendMessage("OnClick");

        Func<bool> netTips = () => AssetUpdate.Instance.ObjState[(int)UpdateState.NetTips].gameObject.activeSelf;
        Run(10f, () => GGameManager.gameConfig != null || netTips());
        if (GGameManager.gameConfig == null)
        {
            Console.WriteLine("host: no game configuration" + (netTips() ? ", the network tip is shown" : ""));
            return;
        }
        Console.WriteLine("host: game configuration read, notice \"" + GGameManager.gameConfig.NoticeTitle + "\"");
        Run(10f, () => GLuaBehaviour.Initialize || netTips());
        if (AssetUpdate.serverSetting != null)
        {
            Console.WriteLine("host: versions checked against the host's list " + AssetUpdate.serverSetting
                + "; downloaded and saved: " + PlayerPrefs.GetString(AppConst.LuaProName));
        }
        if (!GLuaBehaviour.Initialize)
        {
            Console.WriteLine("host: the Lua bundle was not loaded");
            return;
        }
        Console.WriteLine("host: Lua bundle loaded, Main run");

        GNetworkManager net = GNetworkManager.Instance;
        using (GameServer game = GameServer.Start(server.serverPort))
        {
            net.Connect(server.serverIP, server.serverPort);
            // Lua hears OnConnect on the socket's thread
            Run(5f, () => net.IsConnected);
            Run(0.2f, () => false);
            net.SendPacket(new LuaStringBuffer(Encoding.UTF8.GetBytes("hello from " + user.UID)));
            Run(5f, () => game.Received > 0);
            Run(0.5f, () => false);
            Console.WriteLine("host: the game server stand-in received " + game.Received + " frame(s) and stops");
        }
        Run(5f, () => !net.IsConnected);
        Run(0.2f, () => false);
        EnterBattle();
    }

    /// <summary>What the host does once in the game (written beside this file).</summary>
    static partial void EnterBattle();

    /// <summary>Steps frames, paced at about real time, until the condition holds or the seconds are up.</summary>
    static void Run(float seconds, Func<bool> done)
    {
        for (int frame = 0; !done() && frame * EngineLoop.FrameTime < seconds; frame++)
        {
            EngineLoop.Step();
            System.Threading.Thread.Sleep((int)(EngineLoop.FrameTime * 1000));
        }
    }

    /// <summary>
    /// The hot-update screen under UIRoot, outside LoginUI (which EnterGame hides): an object per
    /// UpdateState, the retry button of the network tip and the download progress bar.
    /// </summary>
    static void AddAssetUpdate()
    {
        GameObject go = new GameObject("AssetUpdate");
        go.SetActive(false);
        go.transform.parent = GameObject.Find("UIRoot").transform;
        AssetUpdate update = go.AddComponent<AssetUpdate>();
        update.ObjState = new Transform[(int)UpdateState.Num];
        for (int i = 0; i < update.ObjState.Length; i++)
        {
            update.ObjState[i] = NewChild(go.transform, ((UpdateState)i).ToString());
        }
        update.noticeTxt = NewChild(go.transform, "Notice");
        update.DownloadAssetTip = NewChild(go.transform, "DownloadAssetTip");
        update.SizeTip = NewChild(update.DownloadAssetTip, "SizeTip").gameObject.AddComponent<UILabel>();
        update.NetTipBtn = NewChild(update.ObjState[(int)UpdateState.NetTips], "Retry").gameObject.AddComponent<UIButton>();
        update.DownProgress = NewChild(go.transform, "Progress").gameObject.AddComponent<UIProgressBar>();
        update.DownText = NewChild(update.DownProgress.transform, "Label").gameObject.AddComponent<UILabel>();
        go.SetActive(true);
    }

    static Transform NewChild(Transform parent, string name)
    {
        Transform t = new GameObject(name).transform;
        t.parent = parent;
        return t;
    }
}
