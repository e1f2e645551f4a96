using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetManager
{

	/// <summary>
	/// Created lazily by Instance and shared by every caller.
	/// </summary>
	private static AssetManager _instance = null;
	
	/// <summary>
	/// Asset records keyed by their name without AppConst.ExtName (see SetAssetsInfo); GetAssetInfo
	/// and GetUrl look names up here after turning spaces into underscores.
	/// </summary>
	static Dictionary<string, AssetsData> AssetsInfo = new Dictionary<string, AssetsData>();

	/// <summary>
	/// Names of bundles with a download in progress; the stored value is always 0 and only the key
	/// matters, so coroutines can wait on each other instead of fetching the same bundle twice.
	/// </summary>
	static Hashtable Downlist = new Hashtable();
	
	public static string AssetRootPath
	{
		get
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				return Application.streamingAssetsPath + "/" + TargetPath;
			}
			else
			{
				return "file://" + Application.streamingAssetsPath + "/" + TargetPath;
			}
		}
	}
	
	public static string PersistentRootPath
	{
		get
		{
			return "file:///" + Application.persistentDataPath + "/" + TargetPath;
		}
	}
	
	public static string SaveRootPath
	{
		get
		{
			return Application.persistentDataPath + "/" + TargetPath;
		}
	}

	public static string TargetPath
	{
		get
		{
            // macOS editor and player share the IOS/ folder; every other platform uses Android/.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "IOS/";
			}
			else
			{
				return "Android/";
			}
		}
	}
	
	public static int TargetVersion
	{
		get
		{
			return 2;
		}
	}

	public static AssetManager Instance
	{
		get
		{
			// Both static tables are emptied only when the first instance is created, not on later
			// accesses.
			if(_instance == null)
			{
				_instance = new AssetManager();
				AssetsInfo.Clear();
				Downlist.Clear();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Invokes onComplete with the bundle's main asset, or with Resource.Load(Name) when streaming
	/// is off, the name is unknown, it has no '/', or the download fails; every path calls
	/// onComplete when it is non-null.
	/// </summary>
	public IEnumerator DownDirectly( string Name, Action<object,UnityEngine.Object> onComplete, object userData = null)
	{
		if (!Resource.UseStreaming)
		{
			if (onComplete != null)
			{
				onComplete(userData, Resource.Load(Name));
			}
			yield break;
		}
		Name = Name.Replace(' ', '_');
		AssetsData info = Instance.GetAssetInfo(Name);
		if (info == null)
		{
			if (!Resource.UseStreaming)
			{
				Resources.Load(Name);
			}
			
			if (onComplete != null)
			{
				onComplete(userData, Resource.Load(Name));
			}
			yield break;
		}
		
		if (!info.Name.Contains("/"))
		{
			if (onComplete != null)
			{
				onComplete(userData, Resource.Load(Name));
			}
			yield break;
		}
		
		// Waits one frame at a time while another coroutine holds this name, then claims it in
		// Downlist.
		while (Downlist.ContainsKey(info.Name))
		{
			yield return 1;
		}
		Downlist.Add(info.Name, 0);
		
		string url = GetUrl(info.Name);
		
		// A higher info.Version than the cached copy forces a fresh download.
		WWW www = WWW.LoadFromCacheOrDownload(url, info.Version);
		
		yield return www;
		
		if (www.error == null && www.assetBundle != null)
		{
			if (onComplete != null)
			{
				onComplete(userData, www.assetBundle.mainAsset);
			}
			// Unload(false) frees the bundle but keeps the main asset already handed to the
			// callback alive.
			www.assetBundle.Unload(false);
			www.Dispose();
			www = null;
		}
		else
		{
			if (onComplete != null)
			{
				onComplete(userData, Resource.Load(Name));
			}
		}
		
		// Releases the name on both success and failure, letting waiting coroutines continue.
		Downlist.Remove(info.Name);
	}
	
	
	/// <summary>
	/// Loads the bundle into Resource.ResList and keeps it loaded there; the callback receives only
	/// userData.
	/// </summary>
	public IEnumerator Down( string Name, Action<object> onComplete, object userData = null)
	{
		if (!Resource.UseStreaming)
		{
			if (onComplete != null)
			{
				onComplete(userData);
			}
			yield break;
		}
		Name = Name.Replace(' ', '_');
		AssetsData info = Instance.GetAssetInfo(Name);
		if (info == null)
		{
			if (!Resource.UseStreaming)
			{
				Resources.Load(Name);
			}

			if (onComplete != null)
			{
				onComplete(userData);
			}
			yield break;
		}

		if (!info.Name.Contains("/"))
		{
			if (onComplete != null)
			{
				onComplete(userData);
			}
			yield break;
		}

		bool needLoad = false;
		AssetBundle resBundle = null;
		// A destroyed bundle compares equal to null in Unity, so such an entry is dropped and
		// reloaded.
		if (Resource.ResList.TryGetValue(info.Name, out resBundle))
		{
			if (resBundle == null)
			{
				Resource.ResList.Remove(info.Name);
				needLoad = true; // we remove because its dead
			}
		}
		else
		{
			needLoad = true;
		}
		
		//this need some tought, since its possible that we got another load without the previous one finishing, due to downloading format
		//so if someone was loading it, we wait for that to be completed, and call the callback
		if (needLoad)
		{
			// Another coroutine is downloading this bundle: wait until it stores the bundle or
			// leaves Downlist, then report completion without downloading again.
			if (Downlist.ContainsKey(info.Name))
			{
				while(!Resource.ResList.ContainsKey(info.Name))
				{
					if (Resource.ResList.ContainsKey(info.Name))
					{
						break;
					}
					if (!Downlist.ContainsKey(info.Name))
					{
						// Stop waiting once the other download is no longer in progress
						break;
					}
					yield return 1;
				}
				if (onComplete != null)
				{
					onComplete(userData);
				}
				yield break;
			}

			if (Downlist.ContainsKey(info.Name))
			{
				if (onComplete != null)
				{
					onComplete(userData);
				}
				yield break;
			}
			Downlist.Add(info.Name, 0);


			string url = GetUrl(info.Name);
		
			WWW www = WWW.LoadFromCacheOrDownload(url, info.Version);
		
			yield return www;
		
			if (www.error == null)
			{
				// An entry stored meanwhile is not overwritten; the bundle stays loaded for later
				// use.
				if (!Resource.ResList.ContainsKey(info.Name) && www.assetBundle != null)
				{
					Resource.ResList[info.Name] = www.assetBundle;
				}
				if (onComplete != null)
				{
					onComplete(userData);
				}
				www.Dispose();
				www = null;
			}
			else
			{
				if (onComplete != null)
				{
					onComplete(userData);
				}
			}

			Downlist.Remove(info.Name);
		}
		else
		{
			if (onComplete != null)
			{
				onComplete(userData);
			}
		}
	}
	
	
	public bool HasAssetByResNmae(string ResName)
	{
		ResName = ResName.Replace(' ', '_');
		// Scans every record's Name, unlike GetAssetInfo, which uses the dictionary key.
		foreach(AssetsData data in  AssetsInfo.Values)
		{
			if (data.Name == ResName)
				return true;
		}
		return false;
	}
	
	public AssetsData GetAssetInfo(string _name)
	{
		// Spaces are normalized, so "main menu" finds the key "main_menu".
		_name = _name.Replace(' ', '_');
		if (AssetsInfo.ContainsKey(_name))
		{
			return AssetsInfo[_name];
		}
		return null;
	}
		
    private static string GetSDCardPath( string name)
    {
		string RootPath = "file://" + Application.streamingAssetsPath + "/" + TargetPath;
        return RootPath;
    }
		
	public static string GetUrl(string _name)
	{
		return GetUrl(null, _name);
	}
	
	public static string GetUrl(string root, string _name)
	{
		string ResPath = string.Empty;

        // The extension is removed here and re-added on return, so "ui/a b" with or without it
        // yields "ui/a_b" plus AppConst.ExtName.
        _name = _name.Replace(AppConst.ExtName, string.Empty).Replace(' ', '_');
        
		AssetsData info = null;

		// An explicit root wins over the record's position; unknown names fall back to the
		// streaming assets folder.
		if (!string.IsNullOrEmpty(root))
		{
			ResPath = root + _name;
		}
		else if (AssetsInfo.TryGetValue(_name, out info))
		{
			switch (info.Pos)
			{
				case (int)POS.Inside:   // in apk or in sd
				{
					ResPath = AssetRootPath + info.Name;

					break;
				}

				case (int)POS.Cached:   // in cache
				{
					ResPath = PersistentRootPath + info.ResUrl;

					break;
				}

				case (int)POS.Server:   // in server
				{
					ResPath = Urls.GetResFolder()  + info.ResUrl;

					break;
				}
			
				default:
					ResPath =AssetRootPath + info.Name;
			
					break;
			}
		}
		else
		{
			ResPath = AssetRootPath + _name;
		}
        
        return ResPath + AppConst.ExtName;
	}
	
	public void SetAssetsInfo(AssetsData data)
	{
		// The key is stored without the extension so it matches the stripped names GetUrl looks
		// up; a record with the same name replaces the old one.
		if (data.Name.EndsWith(AppConst.ExtName))
		{
			data.Name = data.Name.Replace(AppConst.ExtName, string.Empty);
		}
		AssetsInfo[data.Name] = data;
	}
}
