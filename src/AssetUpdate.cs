/*
 * Runs the hot-update step. It fetches a server asset manifest and compares each asset's version
 * with the bundled (streaming) and previously downloaded (persistent) manifests. Then it downloads
 * the assets that need it and hands control back to GGameManager. CheckAndUpdateVersion stores the
 * URLs and starts CheckAsstes, which loads the manifest with a stall timeout, picks a program
 * update or an asset update, and on mobile data may wait for consent through OnOkDownloadNotWifi.
 * DownAsstes then runs concurrent _DownAsset coroutines that share counters, the progress bar and
 * the persistent manifest saved in PlayerPrefs, and retries failures in a second pass before
 * calling FinishVersionUpdate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetUpdate : MonoBehaviour
{
	/// <summary>
	/// Only assigned in Start and cleared in OnDestroy, so Instance is null before this component's
	/// Start has run.
	/// </summary>
	private static AssetUpdate instance = null;
	public static AssetUpdate Instance
	{
		get{return instance;}
	}
	public static AssetsXml serverSetting;
	public static AssetsXml persistentSetting{get;set;}
	public static AssetsXml streamingSetting{get;set;}
	/// <summary>
	/// Indexed by (int)UpdateState, so the array order must follow the enum values; null slots are
	/// skipped.
	/// </summary>
	public Transform[] ObjState;
	public Transform noticeTxt;
	public Transform DownloadAssetTip;
	public UILabel SizeTip;
	
	public UIButton	NetTipBtn;
	public UIProgressBar	DownProgress;
	public UILabel	DownText;
	private UpdateState curState;

	private string updateUrl = string.Empty;
	private string configUrl = string.Empty;
	/// <summary>
	/// Becomes true once downNum + failNum reaches the total of the current pass; DownAsstes waits
	/// on it.
	/// </summary>
	private bool allAssetDown = false;
	/// <summary>
	/// Number of requests in flight, used by DownAsstes to limit concurrency.
	/// </summary>
	private int curDown = 0;
	/// <summary>
	/// Finished requests across both passes, divided by needUpCount for the progress bar.
	/// </summary>
	private int curDowned = 0;
	private int downNum  = 0;
	private int failNum = 0;
	private int needUpCount = 0;
	private bool allowToDown = false;
	
	/// <summary>
	/// Keys are the names of assets whose request is in flight; the stored value is always 0.
	/// </summary>
	Hashtable Downlist = new Hashtable();

	void  Start()
	{
		instance = this;

		foreach(Transform t in ObjState)
		{
			if(t != null)
				t.gameObject.SetActive(false);
		}
        DownloadAssetTip.gameObject.SetActive(false);
		noticeTxt.gameObject.SetActive(false);
	}
	
	void Awake()
	{
		UIEventListener.Get(NetTipBtn.gameObject).onClick = OnNetRetry;// — 点击
	}
	
	void OnDestroy()
	{
		instance = null;
	}	
	
	/// <summary>
	/// Hides the current panel first; curState only moves to the new state when that state's panel
	/// exists.
	/// </summary>
	public void SetVersionState(UpdateState state)
	{
		if(ObjState[(int)curState] != null)
			ObjState[(int)curState].gameObject.SetActive(false);

		if(ObjState[(int)state] != null)
		{
			ObjState[(int)state].gameObject.SetActive(true);
			curState = state;
		}
	}

	//------------------------------更新------------------------------
	private List<AssetsData>	upAssets = null;
	/// <summary>
	/// If another coroutine is already fetching the same name, this one polls every 0.3 s until
	/// AssetManager reports the asset, then books it as its own success. Otherwise it downloads
	/// through Unity's cache keyed by data.Version. Each success writes the updated manifest to
	/// PlayerPrefs at once, so finished assets are kept if the app stops midway. Example: TotalNum
	/// 5, four successes and one failure give 4 + 1 &gt;= 5, which ends the pass.
	/// </summary>
	IEnumerator  _DownAsset(AssetsData data, AssetsXml persistentSetting, int TotalNum)
	{
		//下载列表中已经有这个包了
		if(Downlist.ContainsKey(data.Name))		
		{
			//等此下载完成
			while(!AssetManager.Instance.HasAssetByResNmae(data.Name))
			{
				yield return new WaitForSeconds(0.3f);
			}
			//已下载完成
			if(AssetManager.Instance.HasAssetByResNmae(data.Name))
			{
				data.Pos = (int)POS.Server;
				AssetManager.Instance.SetAssetsInfo(data);
				persistentSetting.SetForUpdate(data);
				PlayerPrefs.SetString(AppConst.LuaProName,persistentSetting.ToString());
				curDowned++;
				DownProgress.value = (float)curDowned /(float)needUpCount;
				downNum ++;
				if(downNum + failNum >= TotalNum)	
				{	
					allAssetDown = true;
					DownProgress.value = 1f;
				}
			}
			yield break;
		}
		
		string downUrl = AssetManager.GetUrl(updateUrl,data.ResUrl);
		WWW www = WWW.LoadFromCacheOrDownload(downUrl,data.Version);
		curDown ++;
		
		// Added before yielding so a concurrent request for the same name takes the waiting branch
		// above.
		Downlist.Add(data.Name,0);
		yield return www;

		// Frees a slot so the throttle loop in DownAsstes can start the next request.
		curDown --;
		curDowned ++;
		Downlist.Remove(data.Name);
		DownProgress.value = (float)curDowned /(float)needUpCount;
		
		if(www.error == null)
		{
			data.Pos = (int)POS.Server;
			
            AssetManager.Instance.SetAssetsInfo(data);
			persistentSetting.SetForUpdate(data);         
            PlayerPrefs.SetString(AppConst.LuaProName,persistentSetting.ToString());
			downNum ++;
			if(downNum + failNum >= TotalNum)	
			{
				allAssetDown = true;	
				DownProgress.value = 1f;
			}
			
			// Unload(false) releases the bundle but keeps any objects already loaded from it.
			if(www.assetBundle != null)
				www.assetBundle.Unload(false);
			
			www.Dispose();
			www = null;
		}
		else
		{
			Debug.LogError("Failed "+downUrl+", because " + www.error);
			failNum ++;
			// Failures are collected without duplicates for the retry pass in DownAsstes.
			if(!downFailList.Contains(data))
				downFailList.Add(data);
			if(downNum + failNum >= TotalNum)
			{
				allAssetDown = true;
				DownProgress.value = 1f;
			}
		}
	}

	public void CheckAndUpdateVersion(string cfgurl,string resurl)
	{
		SetVersionState(UpdateState.WaitCheck);
		this.configUrl = cfgurl;
		this.updateUrl = resurl;
		StartCoroutine(CheckAsstes());
	}

	/// <summary>
	/// Counters are reset for a new run; nothing happens unless both the persistent and streaming
	/// manifests are already set.
	/// </summary>
	public IEnumerator CheckAsstes()
	{
		downNum = 0;
		curDown = 0;
		failNum = 0;
		allAssetDown = false;
		if(persistentSetting != null && streamingSetting != null)
        { 
            string url = configUrl;
            WWW wwwServer;
            // Stall timeout of 20 s that restarts whenever progress grows. Example: progress stuck
            // at 0.4 for 20 s breaks the loop and shows the network tip.
            float failTime = 20f;
            float filePro = 0f;
            wwwServer = new WWW(url);
            while (!wwwServer.isDone)
            {
                failTime -= Time.deltaTime;
                if (wwwServer.progress > filePro)
                {
                    filePro = wwwServer.progress;
                    failTime = 20f;
                }
                yield return 1;
                if (failTime < 0.01f && wwwServer != null)
                {
                    break;
                }
            }
            if (!wwwServer.isDone)
            {
                wwwServer.Dispose();
                ShowNetTips();
                yield break;
            }
			if(wwwServer.error == null)
			{
				// The config URL serves an asset bundle whose main asset is the manifest text.
				TextAsset assetItem = wwwServer.assetBundle.mainAsset as TextAsset;
				serverSetting = new AssetsXml();
				serverSetting.Parse(assetItem.text);
				wwwServer.assetBundle.Unload(true);
				wwwServer.Dispose();
				wwwServer = null;
				
				// Either version part being higher on the server asks for a program update, and no
				// assets are downloaded.
				if(serverSetting.Major > streamingSetting.Major || serverSetting.Minor > streamingSetting.Minor)
				{
					SetVersionState(UpdateState.UpProgram);
				}
				else
				{
					upAssets = CheckVersion(serverSetting,streamingSetting,persistentSetting);
					needUpCount = upAssets.Count;
					// Nothing to download, so the Lua bundle is loaded straight away.
					if(needUpCount <= 0)
					{
						allAssetDown = true;
						DownProgress.value = 1f;
						GGameManager.Instance.FinishVersionUpdate();
						yield break;
					}
					DownProgress.value = 0f;

					int nSize = 0;
					// Sizes are summed only up to the first "script/scripts" entry; entries after
					// it are not counted.
					for(int k = 0; k < needUpCount; k++)
					{
						if(upAssets[k].Name == "script/scripts")
						{
							break;
						}
						nSize += upAssets[k].Size;
					}
					// On a carrier network, more than 1,000,000 bytes shows a prompt in whole
					// megabytes (for example, 2,500,000 shows 2). allowToDown then stays false
					// until the user answers.
					if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)//4G or 3G
					{
						int oneM = 1000000;
						if(nSize > oneM)
						{
							nSize /= oneM;
							SizeTip.text = string.Format("更新到最新版需要下载安装包{0}M，是否下载？(建议WIFI环境下下载)",nSize);
							DownloadAssetTip.gameObject.SetActive(true);						
						}
						else
						{
							allowToDown = true;
						}
					}
					else
					{
						allowToDown = true;
					}

					// DownAsstes blocks on allowToDown, so this waits for the user's choice when
					// the prompt is shown.
					yield return StartCoroutine(DownAsstes());		
				}
				
			}
			else
			{
				Debug.LogError(wwwServer.error+"  url:"+url);
			}
		}
	}


    List<AssetsData> downFailList = new List<AssetsData>();
	/// <summary>
	/// Copies the bundled version numbers into the persistent manifest, makes sure the save
	/// directory exists and starts one _DownAsset per asset.
	/// </summary>
	IEnumerator  DownAsstes()
	{
		SetVersionState(UpdateState.UpAsset);
		if(upAssets == null || needUpCount <= 0)
		{
			yield break;
		}

		while(!allowToDown)
		{
			yield return 1;
		}

        persistentSetting.Major = streamingSetting.Major;
        persistentSetting.Minor = streamingSetting.Minor;
		if (!System.IO.Directory.Exists(AssetManager.SaveRootPath))
		{
			System.IO.Directory.CreateDirectory(AssetManager.SaveRootPath);
		}		
		foreach(AssetsData data in upAssets)
		{			
			StartCoroutine(_DownAsset(data,persistentSetting,upAssets.Count));	
			// Yields a frame while more than 10 requests are in flight, so at most 11 run at once.
			while(curDown > 10)
				yield return 1;
		}

		while(!allAssetDown)
			yield return 1;

		// With failures, the flag is cleared so the retry pass below can be awaited; counters
		// restart and the pass total becomes the failure count.
		if(downFailList.Count > 0)
		{
			allAssetDown = false;
		}
		failNum = 0;
   		downNum  = 0;
		int i = 0;
		// Cleared so retries do not take the wait-for-duplicate branch in _DownAsset.
		Downlist.Clear();
		while(i < downFailList.Count)
		{
			StartCoroutine( _DownAsset(downFailList[i],persistentSetting,downFailList.Count));		
			while(curDown > 10)
				yield return new WaitForSeconds(0.1f);
			++ i;
		}

		// With no failures the flag is still true from the first pass, so this falls straight
		// through.
		while(!allAssetDown)
			yield return 1;
		
		GGameManager.Instance.FinishVersionUpdate();
	}


	/// <summary>
	/// For each server entry, Helper.CompareString with the streaming, persistent and server
	/// versions picks the case. Case 0 registers the bundled copy as Inside, case 1 registers the
	/// persistent copy, and case 2 queues a download. Any other result neither registers nor queues
	/// the asset.
	/// </summary>
	List<AssetsData> CheckVersion(AssetsXml server,AssetsXml streaming,AssetsXml persistent )
	{
		List<AssetsData>	upAsset = new List<AssetsData>();
		foreach (AssetsData d in server.AssetsList.Values) 
		{
			int stream = streaming.GetVesion(d.Name);
			int persis = persistent.GetVesion(d.Name); 
			int server_ver = d.Version;
			AssetsData cur = new AssetsData();
			cur.Name = d.Name;
			cur.Version = d.Version;          
			cur.Pos = (int)POS.Server;
			cur.Size = d.Size;
			cur.ResUrl = d.ResUrl;

			switch (Helper.CompareString(stream,persis,server_ver)) 
			{
				case 0:	
				{
					cur.Pos = (int)POS.Inside;
					AssetsData data = streaming.GetData(d.Name);
					if (data != null)
					{
						cur.Clone(data);
                        AssetManager.Instance.SetAssetsInfo(cur);
					}
					data = null;
				}break;
	            case 1:
	            {
	                cur.Pos = (int)POS.Server;
					AssetsData data = persistent.GetData(d.Name);
	                if (data != null)
	                {
						cur.Clone(data);
	                    AssetManager.Instance.SetAssetsInfo(cur);
	                }
					data = null;
	            }break;
	            
	            case 2:
	            {	
	                upAsset.Add(cur);				
	            }break;
			}
		}
		return upAsset;
	}

	/// <summary>
	/// Writes the bytes to SaveRootPath + ResUrl + AppConst.ExtName, creating ResUrl's folder
	/// first, and then marks the asset Cached. A ResUrl without '/' makes Substring throw, and like
	/// any other exception this is caught and only logged.
	/// </summary>
	void SaveAsset(AssetsData data, byte[] bytes, AssetsXml savePath)
	{
		string rootUrl = AssetManager.SaveRootPath;
		try
		{
			string pathUrl = rootUrl +data.ResUrl.Substring(0,data.ResUrl.LastIndexOf('/'));
			if (!System.IO.Directory.Exists(pathUrl))
			{
				System.IO.Directory.CreateDirectory(pathUrl);
			}
				
			System.IO.FileStream fs = System.IO.File.Create(rootUrl+data.ResUrl + AppConst.ExtName);
			fs.Write(bytes, 0, bytes.Length);
			fs.Close();
            
			data.Pos = (int)POS.Cached;
			AssetManager.Instance.SetAssetsInfo(data);
            savePath.SetForUpdate(data);
		}
		catch (System.Exception)
		{
			Debug.LogError("下载文件保存失败：" + data.Name);
		}
	}

	public void ShowNetTips()
	{
		SetVersionState(UpdateState.NetTips);
	}
		
	/// <summary>
	/// Restarts the whole startup sequence through GGameManager.InitApp.
	/// </summary>
	void OnNetRetry(GameObject go)
	{
		GGameManager.Instance.FinishedIntro();
	}
		
	public void OnUpdateProgram()
	{
		Application.Quit();
	}

	public void OnOkDownloadNotWifi()
	{
		allowToDown = true;
		DownloadAssetTip.gameObject.SetActive(false);
	}

	/// <summary>
	/// StopAllCoroutines also stops CheckAsstes, DownAsstes and every running download on this
	/// component.
	/// </summary>
	public void OnCancelDownloadNotWifi()
	{
		allowToDown = false;
		StopAllCoroutines();
		DownloadAssetTip.gameObject.SetActive(false);
		ShowNetTips();
	}
}
