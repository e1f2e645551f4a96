// Stand-in for the Unity player: builds the start's scenes and prefabs (StartScene), loads scene 0
// and runs the engine stand-in's frame loop; the game's log and each step of the start are printed.
// Settings, as start arguments (--name=value) or environment variables:
//   --account=NAME       SDK_ACCOUNT    test account the SDK stand-in signs in (default "tester")
//   --platform-host=URL  PLATFORM_HOST  platform server for Urls.platformHost and Logic_Server;
//                                       default: the stand-in started here on 127.0.0.1;
//                                       "off": nothing answers there (the game's error path)
//   --hotfix-host=URL    HOTFIX_HOST    Urls.hotfixHost (default: the HotfixHost stand-in)
// (--enter and --battle: EnterGame.cs and EnterBattle.cs)
using System;
using UnityEngine;

public static partial class Program
{
    static string[] arguments = new string[0];
    static int exitCode = 0;

    public static string Setting(string name, string variable, string fallback)
    {
        foreach (string a in arguments)
        {
            if (a.StartsWith("--" + name + "=")) return a.Substring(name.Length + 3);
        }
        return Environment.GetEnvironmentVariable(variable) ?? fallback;
    }

    public static int Main(string[] args)
    {
        arguments = args;
        PlatformSdk.Install(Setting("account", "SDK_ACCOUNT", "tester"));
        string platform = Setting("platform-host", "PLATFORM_HOST", null);
        PlatformServer server = null;
        if (platform == null)
        {
            server = PlatformServer.Start();
            platform = server.Url;
        }
        else if (platform == "off")
        {
            platform = "http://127.0.0.1:" + PlatformServer.FreePort() + "/";
        }
        StartScene.PointUrls(platform, Setting("hotfix-host", "HOTFIX_HOST", HotfixHost.Url));
        Console.WriteLine("host: platform server " + Urls.Logic_Server + (server == null ? "" : " (stand-in)") + ", hotfix host " + Urls.hotfixHost);

        StartScene.Build();
        EngineLoop.LoadScene(0);
        bool listed = StartScene.Run(12f, Console.WriteLine);
        Console.WriteLine(listed ? "host: the start reached the server list" : "host: no server list");
        if (listed)
        {
            // the player opens the server picker, reads it and closes it
            Transform login = GameObject.Find("UIRoot").transform.Find("LoginUI");
            UICamera.Notify(login.Find("UIIntro/LoginWindow/LoginServer/LB_Choose").gameObject, "OnClick", null);
            for (int i = 0; i < 10; i++) EngineLoop.Step();
            Console.WriteLine("host: server picker shows " + StartScene.PickerText());
            UICamera.Notify(login.Find("UISelectServer/Window/Btn_Close").gameObject, "OnClick", null);
            Console.WriteLine("host: server picker closed: " + !login.Find("UISelectServer").gameObject.activeSelf);
        }
        AfterServerList(listed);

        if (server != null) server.Dispose();
        return listed ? exitCode : 1;
    }

    /// <summary>What the host does after the start's server list (written beside this file).</summary>
    static partial void AfterServerList(bool listed);
}
