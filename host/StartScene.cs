// The host's part of the Unity player: the start's two scenes and the prefabs the start loads by
// name, built in code since the scene and prefab files are not part of the checkout. Each prefab
// holds only the objects and widgets the scripts look up or bind; missing art stays blank. Also
// the start's milestones, which the host prints and the tests check.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class StartScene
{
    public const string UIRootPath = "GameStart/UIRoot";
    public const string ManagerPath = "GameStart/GGameManager";

    /// <summary>Points the game's fixed server addresses at the given hosts (ending in '/').</summary>
    public static void PointUrls(string platformHost, string hotfixHost)
    {
        Urls.platformHost = platformHost;
        Urls.Logic_Server = platformHost + "platform/LoginAction";
        Urls.hotfixHost = hotfixHost;
    }

    /// <summary>Registers scenes 0 and 1 and the start's prefabs; EngineLoop.LoadScene(0) starts the game.</summary>
    public static void Build()
    {
        GameObject immotal = Resources.NewPrefab("GameStart/Immotal", typeof(Immotal));
        Resources.NewPrefab(ManagerPath, typeof(GGameManager));
        BuildUIRoot();

        EngineLoop.RegisterScene(0, "Immortal", () =>
        {
            GameObject go = new GameObject("ImmortalManager");
            go.SetActive(false);
            go.AddComponent<ImmortalManager>().immotal = immotal;
            go.SetActive(true);
        });
        EngineLoop.RegisterScene(1, "GameStart", () =>
        {
            GameObject go = new GameObject("GameStartHelper");
            go.SetActive(false);
            go.AddComponent<GameStartHelper>().UIRoot = UIRootPath;
            go.SetActive(true);
        });
    }

    /// <summary>
    /// The object at path under parent (its parts found or added, each at its parent's origin),
    /// with the components added; the battle's scenes and prefabs are built with it too.
    /// </summary>
    internal static GameObject Child(GameObject parent, string path, params Type[] components)
    {
        GameObject go = parent;
        foreach (string name in path.Split('/'))
        {
            Transform t = go.transform.Find(name);
            if (t == null)
            {
                t = new GameObject(name).transform;
                t.SetParent(go.transform, false);
            }
            go = t.gameObject;
        }
        foreach (Type c in components) go.AddComponent(c);
        return go;
    }

    static void BuildUIRoot()
    {
        GameObject root = Resources.NewPrefab(UIRootPath, typeof(UIRoot));

        // two blank logos, faded in and out by LogoController
        LogoController logo = Child(root, "Logo").AddComponent<LogoController>();
        logo._logos = new LogoController.ShwoLogo[2];
        for (int i = 0; i < logo._logos.Length; i++)
        {
            UISprite sprite = Child(root, "Logo/Logo" + i, typeof(UISprite)).GetComponent<UISprite>();
            sprite.alpha = 0f;
            logo._logos[i] = new LogoController.ShwoLogo { Logo = sprite.gameObject, InDuration = 0.5f, OutDuration = 0.5f, OutDelay = 0.5f, CrossDelay = 0.2f };
        }

        // LoginUIManager adds to each child the script named like it
        Child(root, "LoginUI", typeof(LoginUIManager));
        GameObject intro = Child(root, "LoginUI/UIIntro");
        Child(intro, "DemoStart", typeof(UIButton));
        SkeletonAnimation cartoon = Child(intro, "Intro/BodySkeletonAnimation1", typeof(SkeletonAnimation)).GetComponent<SkeletonAnimation>();
        cartoon.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        cartoon.skeletonDataAsset.name = "Intro";
        cartoon.skeletonDataAsset.GetSkeletonData(true).AddAnimation(new Spine.Animation("Intro", new List<Spine.Timeline>(), 1.5f));
        cartoon._animationName = "Intro";
        Child(intro, "Intro/BodySkeletonAnimation2", typeof(SkeletonAnimation));
        Child(intro, "LoadingParent");
        Child(intro, "Version/Anchor/ClientVersion", typeof(UILabel));
        for (int i = 0; i < 4; i++)
        {
            Child(intro, "LoginWindow/LoginServer/LB_State" + i, typeof(UILabel));
        }
        Child(intro, "LoginWindow/LoginServer/LB_Server", typeof(UILabel));
        Child(intro, "LoginWindow/LoginServer/LB_Choose", typeof(UIButton));
        Child(intro, "LoginWindow/BTN_BeginGame", typeof(UIButton));

        GameObject register = Child(root, "LoginUI/UIRegister");
        Child(register, "Input", typeof(UIInput));
        Child(register, "LabelTitle", typeof(UILabel));
        Child(register, "LabelComment", typeof(UILabel));
        Child(register, "ButtonOK", typeof(UIButton));
        Child(register, "ButtonOK/Label", typeof(UILabel));

        // the server picker: its three loop lists and close button
        GameObject select = Child(root, "LoginUI/UISelectServer");
        LoopList(select, "PNL_ServerTab_ScrollView_D51", "TGL_ServerList", "LB_Normal", "LB_Selected", "SPT_Normal", "SPT_Selected", "SPT_Tag");
        LoopList(select, "PNL_LatestServer_ScrollView_D52", "CELLTEMP_LatestServer");
        LoopList(select, "PNL_Server_ScrollView_D55", "CELLTEMP_Server", "LB_ServerName", "LB_ServerState01", "LB_ServerState02", "LB_ServerState03", "SPT_Tag");
        Child(select, "Window/Btn_Close", typeof(UIButton));
    }

    /// <summary>
    /// A vertical UILoopDraggablePanel with its grid and its cell template, whose LB_ children are
    /// labels and other children plain objects. UISelectServer fills the list when it is enabled,
    /// before the panel under it wakes: so the grid is bound in the prefab, as in the editor, and
    /// drag stays off while the cells fit (no clip bounds to keep before the panel wakes).
    /// </summary>
    static void LoopList(GameObject parent, string name, string cell, params string[] cellChildren)
    {
        GameObject panel = Child(parent, name, typeof(UIPanel));
        UILoopGrid grid = Child(panel, "Grid", typeof(UILoopGrid)).GetComponent<UILoopGrid>();
        grid.cellNum = 6;
        grid.maxPerLine = 1;
        grid.cellHeight = 50f;
        UILoopDraggablePanel list = panel.AddComponent<UILoopDraggablePanel>();
        list.scale = Vector3.up;
        list.disableDragIfFits = true;
        typeof(UILoopDraggablePanel).GetField("mGrid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(list, grid);
        foreach (string c in cellChildren)
        {
            Child(panel, cell + "/" + c, c.StartsWith("LB_") ? new[] { typeof(UILabel) } : new Type[0]);
        }
        Child(panel, cell);
    }

    /// <summary>
    /// The start's steps in order: each gives its line once reached, null before. The host prints
    /// them as they come; the tests wait for them.
    /// </summary>
    public static readonly Func<string>[] Milestones =
    {
        () => UnityEngine.Object.FindObjectOfType<ImmortalManager>() != null
            ? "scene 0: ImmortalManager, loading level 1" : null,
        () => Application.loadedLevel == 1 && UnityEngine.Object.FindObjectOfType<GameStartHelper>() != null
            ? "scene 1: GameStartHelper" : null,
        () => AssetUpdate.streamingSetting != null
            ? "version list read: " + AssetUpdate.streamingSetting.ToString() : null,
        () => GGameManager.Instance != null && GFacade.Instance.GetManager<GNetworkManager>("NetworkManager") != null
            ? "GGameManager registered LuaScriptMgr, GameManager, TimeManager, NetworkManager" : null,
        () => Shown("LoginUI/UIIntro") ? "logo finished, UIIntro shown" : null,
        () => !string.IsNullOrEmpty(UserInfoManager.Instance.UID)
            ? "signed in through the SDK as " + UserInfoManager.Instance.UID : null,
        () => UserInfoManager.Instance.ServerList.Count > 0 && Shown("LoginUI/UIIntro/LoginWindow")
            ? "server list: " + ServerListText() : null,
    };

    /// <summary>
    /// Runs frames, paced at about real time so that HTTP answers come in between them, until every
    /// milestone is reached or the seconds are up; each milestone's line goes to report. True when
    /// all were reached.
    /// </summary>
    public static bool Run(float seconds, Action<string> report)
    {
        int next = 0;
        for (int frame = 0; ; frame++)
        {
            string line;
            while (next < Milestones.Length && (line = Milestones[next]()) != null)
            {
                report("[" + Time.time.ToString("0.00") + "s] " + line);
                next++;
            }
            if (next == Milestones.Length || frame * EngineLoop.FrameTime >= seconds)
            {
                return next == Milestones.Length;
            }
            EngineLoop.Step();
            System.Threading.Thread.Sleep((int)(EngineLoop.FrameTime * 1000));
        }
    }

    static bool Shown(string path)
    {
        GameObject root = GameObject.Find("UIRoot");
        Transform t = root == null ? null : root.transform.Find(path);
        return t != null && t.gameObject.activeInHierarchy;
    }

    public static string ServerListText()
    {
        UserInfoManager user = UserInfoManager.Instance;
        List<string> servers = new List<string>();
        foreach (LoginData.ServerInfo s in user.ServerList)
        {
            servers.Add(s.serverId + " " + s.serverName + " " + s.serverIP + ":" + s.serverPort);
        }
        return string.Join(", ", servers) + "; account " + user.AccountId + ", selected "
            + (user.SelectServerInfo == null ? "none" : user.SelectServerInfo.serverName);
    }

    /// <summary>What the open server picker shows: the labels of its filled tab and server cells.</summary>
    public static string PickerText()
    {
        Transform select = GameObject.Find("UIRoot").transform.Find("LoginUI/UISelectServer");
        List<string> tabs = new List<string>();
        foreach (UIServerTabItem tab in select.GetComponentsInChildren<UIServerTabItem>())
        {
            tabs.Add(tab.transform.Find(tab.transform.Find("LB_Selected").gameObject.activeSelf ? "LB_Selected" : "LB_Normal").GetComponent<UILabel>().text
                + (tab.transform.Find("SPT_Selected").gameObject.activeSelf ? " (selected)" : ""));
        }
        List<string> servers = new List<string>();
        foreach (UIServerItem server in select.GetComponentsInChildren<UIServerItem>())
        {
            string state = "maintained";
            for (int i = 1; i <= 3; i++)
            {
                if (server.transform.Find("LB_ServerState0" + i).gameObject.activeSelf) state = "state " + i;
            }
            servers.Add(server.transform.Find("LB_ServerName").GetComponent<UILabel>().text + " (" + state + ")");
        }
        return "tabs " + string.Join(", ", tabs) + "; servers " + string.Join(", ", servers);
    }
}
