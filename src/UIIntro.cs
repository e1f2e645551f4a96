/*
 * Runs the intro screen. Awake finds its child objects by path, wires the start, begin-game and
 * select-server buttons, and listens for the first skeleton animation to complete. When that
 * animation reports completion from "Intro", the start button is hidden and the SDK login begins.
 * After the platform reply is parsed, the "ConnectPlatFormSuccess" message opens the login window
 * with the chosen server's name and state. From that window the player can pick another server or
 * enter the game. Each time the screen is enabled, it hides the start button and the window again
 * and reloads the version label.
 */
using UnityEngine;
using Spine.Unity;
using System;

public class UIIntro : MonoBehaviour
{
    #region component defines

    public GameObject start;

    public GameObject introEffect;

    public GameObject skelAnim;
    public GameObject skelAnim2;

    public Transform loadingParent;

    public GameObject gameVersion;


    //add login window
    public GameObject loginUI;
    
    public GameObject serverState_WeiHu;
    public GameObject serverState_LiuChang;
    public GameObject serverState_Hot;
    public GameObject serverState_YongJi;
    public GameObject serverLable;
    public GameObject selectServerObj;

    public GameObject loginBtn;
    #endregion

    #region Monobehaviour functions
    /// <summary>
    /// Set once the intro animation completes, so repeat completions do not start the SDK login
    /// again. InitUIInfo clears it when the screen is re-enabled.
    /// </summary>
    private bool endIntroMedia = false;
    void Awake()
    {
       
        start = transform.FindChild("DemoStart").gameObject;
        introEffect = transform.FindChild("Intro").gameObject;
        skelAnim = introEffect.transform.FindChild("BodySkeletonAnimation1").gameObject;
        skelAnim2 = introEffect.transform.FindChild("BodySkeletonAnimation2").gameObject;

        loadingParent = transform.FindChild("LoadingParent");

        gameVersion = transform.FindChild("Version/Anchor/ClientVersion").gameObject;

        //login ui
        loginUI = transform.FindChild("LoginWindow").gameObject;

        // The four labels LB_State0 to LB_State3 match serverStatus values 0 to 3 in
        // UpdateLoginUI.
        serverState_WeiHu = loginUI.transform.Find("LoginServer/LB_State0").gameObject;
        serverState_LiuChang = loginUI.transform.Find("LoginServer/LB_State1").gameObject;
        serverState_Hot = loginUI.transform.Find("LoginServer/LB_State2").gameObject;
        serverState_YongJi = loginUI.transform.Find("LoginServer/LB_State3").gameObject;

        serverLable = loginUI.transform.Find("LoginServer/LB_Server").gameObject;
        selectServerObj = loginUI.transform.Find("LoginServer/LB_Choose").gameObject;
        loginBtn = loginUI.transform.Find("BTN_BeginGame").gameObject;

        UIButton bBegin = start.GetComponent<UIButton>();
        if (bBegin != null)
        {
            // onClick is cleared before the handler is added, so each button calls only the
            // handler set here.
            bBegin.onClick.Clear();
            bBegin.onClick.Add(new EventDelegate(OnReadyToShowRegister));
        }
        UIButton bEnterGame = loginBtn.GetComponent<UIButton>();
        if (bEnterGame != null)
        {
            bEnterGame.onClick.Clear();
            bEnterGame.onClick.Add(new EventDelegate(OnEnterGame));
        }
        UIButton bSelectServer = selectServerObj.GetComponent<UIButton>();
        if (bSelectServer != null)
        {
            bSelectServer.onClick.Clear();
            bSelectServer.onClick.Add(new EventDelegate(OnSelectServer));
        }


        if (skelAnim != null)
        {
            SkeletonAnimation cartoon = skelAnim.GetComponent<SkeletonAnimation>();
            if (cartoon != null)
            {
                // Initialize runs before subscribing, so the animation state that the Complete
                // handler attaches to has been built.
                cartoon.Initialize();
                cartoon.state.Complete += delegate(object sender, Spine.CompleteArgs e)
                {
                    // Only the sender's string form is passed on, and OnSkeleAnim1Finished
                    // compares it to "Intro".
                    OnSkeleAnim1Finished(sender.ToString());
                };
            }
        }
    }

    void OnEnable()
    {
        // The reset runs on each activation, including the first one triggered by
        // LoginUIManager.ShowUI.
        ShowUI();

        GMessenger.AddListener("ConnectPlatFormSuccess", ConnectToPlatFormSuccess);
    }
    #endregion

    #region interface
    public void ShowUI()
    {
        InitUIInfo();
    }

    public void OnSelectServer()
    {
        LoginUIManager.Instance.ShowUI(LoginUIEnum.SelectServer);
    }

    public void OnEnterGame()
    {
        LoginUIManager.Instance.EnterGame();
    }

    #endregion

    private void OnSkeleAnim1Finished(string sender)
    {
        if (endIntroMedia)
        {
            return;
        }
        if (sender == "Intro")
        {
            endIntroMedia = true;
            ReadyToMainLobby();
        }
    }

    private void ReadyToMainLobby()
    {
        if (endIntroMedia)
        {
            EnableStartButton();
        }
    }

    private void EnableStartButton()
    {
        // Hides the start button and starts the SDK login. A successful login leads back here
        // through the ConnectPlatFormSuccess message.
        start.SetActive(false);
		LoginUIManager.Instance.LoginSDK();
    }

    private void InitUIInfo()
    {
        start.SetActive(false);
        loginUI.SetActive(false);
        // Clearing the flag lets the next completion of the intro animation start the login again.
        endIntroMedia = false;

        if (skelAnim2 != null)
        {
            Util.InitializeSkeletonAnimation(skelAnim2);
        }
		// The version label is refreshed from Util.GetVersions on every enable.
		Util.SetLabelText(gameVersion, Util.GetVersions());
    }

    //function of ui element
    void OnHide()
    {
        if (skelAnim != null)
            Util.ClearSkeletonAnimation(skelAnim);

        if (skelAnim2 != null)
            Util.ClearSkeletonAnimation(skelAnim2);
    }

    void OnReadyToShowRegister()
    {
        LoginUIManager.Instance.ShowLoginInterface();
    }

    void ConnectToPlatFormSuccess()
    {
            // Reached from both login paths, SDK or account form, after a parsed reply. The window
            // then shows the server picked from that reply.
            start.SetActive(false);
            loginUI.SetActive(true);
            UpdateLoginUI();
    }

    public void UpdateLoginUI()
    {
        // SelectServerInfo is null before any successful reply, and in that case the labels are
        // left as they were.
        if (UserInfoManager.Instance.SelectServerInfo != null)
        {
            Util.SetLabelText(serverLable, UserInfoManager.Instance.SelectServerInfo.serverName);
            serverState_WeiHu.SetActive(false);
            serverState_LiuChang.SetActive(false);
            serverState_Hot.SetActive(false);
            serverState_YongJi.SetActive(false);

            // Exactly one state label is shown for statuses 0 to 3; for example, status 2 shows
            // LB_State2. Any other value leaves all four hidden.
            if (UserInfoManager.Instance.SelectServerInfo.serverStatus == 0)
            {
                serverState_WeiHu.SetActive(true);
            }
            else if (UserInfoManager.Instance.SelectServerInfo.serverStatus == 1)
            {
                serverState_LiuChang.SetActive(true);
            }
            else if (UserInfoManager.Instance.SelectServerInfo.serverStatus == 2)
            {
                serverState_Hot.SetActive(true);
            }
            else if (UserInfoManager.Instance.SelectServerInfo.serverStatus == 3)
            {
                serverState_YongJi.SetActive(true);
            }
        }
    }

    void OnDestroy()
    {
        GMessenger.RemoveListener("ConnectPlatFormSuccess", ConnectToPlatFormSuccess);
    }
}
