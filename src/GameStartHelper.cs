/*
 * Sets up the game at start: when GLuaBehaviour.Initialize is false it loads the bundled asset
 * version list, merges in newer versions saved in PlayerPrefs, instantiates each prefab in
 * PreResList, and then instantiates the UIRoot intro and the GGameManager prefab. When it is true,
 * only the intro is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// 只在第一次启动游戏执行的脚本
/// </summary>
public class GameStartHelper : MonoBehaviour
{
    public string[] PreResList;
    public string UIRoot;
    private int loadedPrefab;

    void Awake()
    {
        if (!GLuaBehaviour.Initialize)
        {
            StartCoroutine(InitAssetInfo());
        }
        else
        {
            LoadGameIntro();
        }
    }

    //载入管理器
    private void LoadManager()
    {
        UnityEngine.Object mgr = Resources.Load("GameStart/GGameManager");
        if (mgr != null)
        {
            GameObject go = GameObject.Instantiate(mgr, Vector3.zero, Quaternion.identity) as GameObject;
            go.name = go.name.Replace("(Clone)", string.Empty);
        }
    }

    void OnDestroy()
    {
        Resource.UnloadAsset(this.UIRoot, false);
    }

    IEnumerator InitAssetInfo()
    {
        string url = AssetManager.GetUrl("AssetVersion");
        WWW www = new WWW(url);
        yield return www;
        // On a download error the coroutine stops, so neither the intro nor the manager is loaded.
        if (www.error != null)
        {
            Debug.LogError(www.error);
            yield break;
        }
        TextAsset assetItem = www.assetBundle.mainAsset as TextAsset;

        AssetUpdate.streamingSetting = new AssetsXml();
        AssetUpdate.streamingSetting.Parse(assetItem.text);
        // The text has already been parsed, so the bundle and its assets are unloaded at once.
        www.assetBundle.Unload(true);
        www.Dispose();
        www = null;

        foreach (var data in AssetUpdate.streamingSetting.AssetsList)
        {
            AssetManager.Instance.SetAssetsInfo(data.Value);
        }

        string sTemp = PlayerPrefs.GetString(AppConst.LuaProName);
        AssetUpdate.persistentSetting = new AssetsXml();
        if (!string.IsNullOrEmpty(sTemp))
        {
            AssetUpdate.persistentSetting.Parse(sTemp);
            sTemp = null;
        }
        foreach (var data in AssetUpdate.persistentSetting.AssetsList)
        {
            int bundledVersion = AssetUpdate.streamingSetting.GetVesion(data.Value.Name);
            int savedVersion = data.Value.Version;
            // A saved entry replaces the bundled one only when its version is higher: bundled 3
            // and saved 5 registers the saved entry, while equal versions keep the bundled one.
            if (bundledVersion < savedVersion)
            {
                AssetManager.Instance.SetAssetsInfo(data.Value);
            }
        }

        if (PreResList != null && PreResList.Length > 0)
        {
            foreach (string res in PreResList)
            {
                // Resources.Load is synchronous, so each LoadPrefab runs to its counter increment
                // as soon as it is started.
                StartCoroutine(LoadPrefab(res));
            }
        }
        else
        {
            LoadGameIntro();
            LoadManager();
        }        
    }

    IEnumerator LoadPrefab(string path)
    {
        UnityEngine.Object uiRes = null;

        uiRes = Resources.Load(path);
        if (uiRes != null)
        {
            UnityEngine.Object ui = GameObject.Instantiate(uiRes, Vector3.zero, Quaternion.identity);
            ui.name = ui.name.Replace("(Clone)", string.Empty);
        }

        loadedPrefab++;
        // The intro and manager load once, when the last listed path is counted, whether or not
        // each path was found.
        if (loadedPrefab == PreResList.Length)
        {
            LoadGameIntro();
            LoadManager();
        }
        yield return null;
    }

    void LoadGameIntro()
    {
        UnityEngine.Object intro = Resources.Load(UIRoot);
        if (intro != null)
        {
            UnityEngine.Object go = GameObject.Instantiate(intro, Vector3.zero, Quaternion.identity);
            go.name = go.name.Replace("(Clone)", string.Empty);
        }
    }
}
