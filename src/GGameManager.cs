/*
 * Persistent game root. Awake registers the managers with the facade, and the frame and pause
 * callbacks are forwarded to LuaScriptMgr once the shared initialize flag is set. InitApp either
 * calls Lua Main when already initialized, or checks connectivity, loads the JSON GameConfigure
 * and asks AssetUpdate to check versions. AssetUpdate ends by calling FinishVersionUpdate, which
 * loads the Lua bundle, and OnLuaBundleLoaded then starts Lua and sets the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class NoticeTip
{
	public string title;
	public string content;
}
/// <summary>
/// Filled by LitJson from the JSON by member name; members missing from the JSON keep the defaults
/// shown.
/// </summary>
public class GameConfigure
{
	public string RUrl;
	public string ServerListURL;
	public string NoticeTitle;
	public List<NoticeTip> notices;
	public int BundleVersion = 5;
	public bool UseLocalNotice = true;
}

public class GGameManager : GLuaBehaviour
{
	private static GGameManager instance;
	public static GGameManager Instance
	{
		get{return instance;}
	}
	[SerializeField] private AudioSource _audioSource;
	public bool CloseBattleDebug = false;
	public bool UseStreaming = false;
    public static GameConfigure	gameConfig = null;
	private float laodtime = 20f;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
        // Forced to true here whatever the inspector holds.
        UseStreaming = true;
		Resource.UseStreaming = UseStreaming;
		Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//初始化各管理器
		facade.AddManager("LuaScriptMgr", new LuaScriptMgr());
		facade.AddManager("GameManager", this);
		facade.AddManager<GTimerManager>("TimeManager");
		facade.AddManager<GNetworkManager>("NetworkManager");
	}

	void OnEnable()
	{
		TouchScreenKeyboard.hideInput = true;
		GameDataManager.GetInstance.lobbyState = LobbyStateStyle.Intro;
	}

	/// <summary>
	/// The flag is set only after LuaManager.Start, so frame forwarding and all GLuaBehaviour
	/// callbacks stay inert until Lua is running.
	/// </summary>
	public void OnLuaBundleLoaded()
	{
		LuaManager.Start();		
		GLuaBehaviour.initialize = true;
		Util.ActiveChildren(gameObject.transform,true);
	}

    void Update() 
	{
		if (LuaManager != null && GLuaBehaviour.initialize == true) 
        {
			LuaManager.Update();
		}
	}

	void LateUpdate() 
	{
		if (LuaManager != null && GLuaBehaviour.initialize == true)
		{
			LuaManager.LateUpate();
		}
	}

	void FixedUpdate() 
	{
		if (LuaManager != null && GLuaBehaviour.initialize == true)
		{
			LuaManager.FixedUpdate();
		}
	}

	void OnDestroy() 
	{
		if (LuaManager != null)
		{
			LuaManager.Destroy();
		}
	}

	void OnApplicationPause(bool pause)
	{
		if(LuaManager != null && GLuaBehaviour.initialize == true)
		{
			if(pause)
			{
				LuaManager.OnApplicationPause();
			}
			else
			{
				LuaManager.OnApplicationResume();
			}
		}
	}
	
	/// <summary>
	/// The manifest URL is built from Urls; without a loaded gameConfig only the network tip is
	/// shown.
	/// </summary>
	public void CheckAsstes()
	{
		string cfgUrl = string.Empty;		
		//服务器配置文件地址
		if( gameConfig != null )
		{
			cfgUrl = Urls.hotfixHost + "Android/config/"+  Urls.channleId + "/v_0_1_0_1/"+ Urls.aseetVersionFileName;
			string resUrl = Urls.GetResFolder();
			AssetUpdate.Instance.CheckAndUpdateVersion(cfgUrl,resUrl);
		}
		else
		{
			AssetUpdate.Instance.ShowNetTips();
		}		
	}
	
	IEnumerator LoadGameConfigure()
	{
		string strurl = string.Empty;
		
		// On error gameConfig stays null, and InitApp shows the network tip.
		strurl = Urls.hotfixHost + "Android/config/"+  Urls.channleId + "/v_0_1_0_1/gameconfigure.txt";
		
		WWW www = new WWW(strurl);
		yield return www;
		if( www.error == null ) {	
			gameConfig = LitJson.JsonMapper.ToObject<GameConfigure>(www.text);
			
			www.Dispose();
			www = null;	
		}
	}
	
	/// <summary>
	/// Takes the manifest file name from the selected server when one is given.
	/// </summary>
	public IEnumerator  InitApp()
	{
		if(!string.IsNullOrEmpty(UserInfoManager.Instance.SelectServerInfo.resourcePath))
		{
			Urls.aseetVersionFileName = UserInfoManager.Instance.SelectServerInfo.resourcePath;
		}		
		// On later runs, with Lua already up, the update check is skipped.
		if(GLuaBehaviour.initialize)
		{
			LuaScriptMgr.Instance.CallLuaFunction("Main");
			yield break;
		}
		
		if( Application.internetReachability == NetworkReachability.NotReachable)
        {
            AssetUpdate.Instance.ShowNetTips();
			yield break;
        }

		AssetUpdate.Instance.SetVersionState(UpdateState.WaitCheck);
		yield return StartCoroutine(LoadGameConfigure());
		
		if( gameConfig != null)
		{
			CheckAsstes();
		}
		else
		{
			AssetUpdate.Instance.ShowNetTips();
		}	
	}

	public void OverStart()
	{
		AssetUpdate.Instance.SetVersionState(UpdateState.None);
	}

	public void FinishedIntro()
	{
		StartCoroutine(InitApp());
	}

	public void FinishVersionUpdate()
	{		
		// The callback runs OnLuaBundleLoaded after the bundle coroutine finishes.
		StartCoroutine(LuaManager.LoadLuaBundle(()=>{ OnLuaBundleLoaded();}));
	}
}
