/*
 * Drives the login screens. Each screen is a child object named "UI" plus a LoginUIEnum name, and
 * it is shown and hidden by that name. On the "FinishedIntro" message it waits half a second and
 * shows the intro screen. From there either the SDK login or the account form sends a form to the
 * platform, and a parsed reply is broadcast as "ConnectPlatFormSuccess" for the screens to react
 * to. EnterGame hands control to the game manager and hides the whole login root. The static
 * Instance is set in Awake, so other screens reach it only after this object has woken.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Ionic.Zlib;
using LoginData;
using System.Linq;

public class LoginUIManager : MonoBehaviour
{
    private const string UIPrefix = "UI";
    public delegate void LoginFunc<T>(T param);            //连接平台请求结果回调
    

    #region Singleton

    private static LoginUIManager instance = null;
    public static LoginUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    #endregion

    #region Mono functions

    void Awake()
    {
        instance = this;

        GMessenger.AddListener("FinishedIntro", OnLogoPlayFinished);


        // Children are deactivated before their scripts are attached. As a result, a screen's
        // Awake and OnEnable run only when ShowUI first activates it.
        HideAllChildren();

        AddUIScripts();
    }

    #endregion



    #region interface

    public void OnLogoPlayFinished()
    {
        StartCoroutine(DoLogoPlayFinished());
    }

    IEnumerator DoLogoPlayFinished()
    {
        yield return new WaitForSeconds(0.5f);

        ShowUI(LoginUIEnum.Intro);
    }

    public void HideAllChildren()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child != null)
            {
                child.SetActive(false);
            }
        }
    }

    public void AddUIScripts()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            // Each child gets the component whose type name equals its own name, for example the
            // child UIIntro gets UIIntro. A child that already has that component is left alone.
            if (child != null && child.GetComponent(child.name) == null)
            {
                child.AddComponent(child.name);
            }
        }
    }

    public void ShowUI(LoginUIEnum uistate)
    {
        // Min and Max bound the enum and name no screen. LoginUIEnum.Intro resolves to the child
        // named UIIntro.
        if (uistate != LoginUIEnum.Min && uistate != LoginUIEnum.Max)
        {
            string uiName = UIPrefix + uistate.ToString();
            if (!string.IsNullOrEmpty(uiName))
            {
                GameObject childUI = transform.Find(uiName).gameObject;
                if (childUI != null)
                {
                    childUI.SetActive(true);
                }
            }
        }
    }

    public GameObject GetUIState(LoginUIEnum uistate)
    {
        GameObject childUI = null;
        if ( uistate != LoginUIEnum.Min && uistate != LoginUIEnum.Max)
        {
            string uiName = UIPrefix + uistate.ToString();
            if (!string.IsNullOrEmpty(uiName))
            {
               // Returns the child even while it is inactive; returns null for Min or Max.
               childUI = transform.Find(uiName).gameObject;         
            }
        }

        return childUI;
    }

    public void HideUI(LoginUIEnum uistate)
    {
        if ( uistate != LoginUIEnum.Min && uistate != LoginUIEnum.Max)
        {
            string uiName = UIPrefix + uistate.ToString();
            if (!string.IsNullOrEmpty(uiName))
            {
                GameObject childUI = transform.Find(uiName).gameObject;
                if (childUI != null)
                {
                    childUI.SetActive(false);
                }
            }
        }
    }
	
	public void LoginSDK()
	{
		SDKManager.InstanceSDK();
		// The channel id from the SDK replaces Urls.channleId only when it parses to a positive
		// number.
		int cid = int.Parse(SDKManager.GetChannelId());
		if(cid > 0){
			Urls.channleId = cid;
		}
		SDKManager.LoginPlatform(OnLoginSDKSuccess,OnLoginFailed,OnLoginCancel);
	}
	
	public void EnterGame()
	{
		GGameManager.Instance.FinishedIntro();
        HideSelf();
	}

    public void ShowLoginInterface()
    {
        ShowUI(LoginUIEnum.Register);
    }

	public void ConnectToPlatForm(string userName)
    {
		if (!string.IsNullOrEmpty(userName))
        {
			// The name is stored under UserAccountKey, so UIRegister prefills it the next time it
			// is enabled.
			PrefsUtil.SetString("UserAccountKey",userName);
			WWWForm param = new WWWForm();
			param.AddField("username", userName);
			MSUtil.ConnectToPlatForm(param, OnConnectPlatForm);
        }
    }

	public void ConnectToPlatForm(string uid, string token, int serverId)
    {
        WWWForm param = new WWWForm();
        param.AddField("uid", uid);
        param.AddField("token", token);
        // OnLoginSDKSuccess passes -1 here for the server id.
        param.AddField("serverid", serverId);
        MSUtil.ConnectToPlatForm(param, OnConnectPlatForm);
    }
	
	public void HideSelf()
	{
        HideUI(LoginUIEnum.Intro);		
        HideUI(LoginUIEnum.SelectServer);
        HideUI(LoginUIEnum.Register);
		// Deactivating the root also hides every child screen, including any not hidden above.
		this.gameObject.SetActive(false);
	}
    #endregion

    void OnConnectPlatForm(HTTP.Response response)
    {		
		// The reply counts only when it is 2xx, lists at least one server and carries a positive
		// account id. On failure nothing is broadcast and the register screen stays open.
		if (UserInfoManager.Instance.ParsePlatFormInfo(response))
		{
			GMessenger.Broadcast("ConnectPlatFormSuccess");		
			Instance.HideUI(LoginUIEnum.Register);
		}		
    }
	void OnLoginSDKSuccess(Dictionary<string,object> dict)
	{
		// The SDK result must carry UID, Token, GameID and ChannelID, and the last two must parse
		// as integers.
		UserInfoManager.Instance.UID = dict["UID"].ToString();
		UserInfoManager.Instance.Token = dict["Token"].ToString();
		UserInfoManager.Instance.GameId = int.Parse(dict["GameID"].ToString());
		UserInfoManager.Instance.ChannelID = int.Parse(dict["ChannelID"].ToString());
		ConnectToPlatForm(UserInfoManager.Instance.UID,UserInfoManager.Instance.Token,-1);

	}
	void OnLoginCancel()
	{
	
	}
	void OnLoginFailed()
	{
	
	}
	
    void OnDestroy()
    {
        GMessenger.RemoveListener("FinishedIntro", OnLogoPlayFinished);
    }
}
