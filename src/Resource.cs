/*
 * Keeps a static registry of loaded asset bundles by name and routes loads either to those bundles
 * or to Unity's Resources folder. With UseStreaming on, a path is looked up through AssetManager;
 * if that maps to a registered bundle the asset comes from it, otherwise the load falls back to
 * Resources. Unload methods call Unload on each bundle before dropping it from the registry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Resource
{
    /// <summary>
    /// 是否使用后台加载资源
    /// </summary>
    public static bool UseStreaming = false;

    /// <summary>
    /// Keyed by the name AssetManager reports for an asset, so Load looks bundles up by that name
    /// rather than by the asset path.
    /// </summary>
    public static Dictionary<string, AssetBundle> ResList = new Dictionary<string, AssetBundle>();

    private static Dictionary<string, List<string>> TypeResList;

    private const string LocalPath = "Assets/Resource/";

    public static AssetBundle GetRes(string name)
    {
        AssetBundle res = null;
        ResList.TryGetValue(name, out res);
        return res;
    }

    public static void AddRes(string name, AssetBundle ab)
    {
        // Assigning through the indexer replaces any bundle already stored under the same name
        // instead of throwing.
        ResList[name] = ab;
    }


    public static void RemoveRes(string name)
    {
        if (ResList.ContainsKey(name))
        {
            ResList.Remove(name);
        }
    }

    public static UnityEngine.Object[] FindObjectsOfTypeAll(Type type)
    {
        return null;
    }

    public static UnityEngine.Object Load(string path)
    {
        if (UseStreaming)
        {
            AssetsData data = AssetManager.Instance.GetAssetInfo(path);
            if (data == null)
            {
                return LoadLocal(path);
            }
            else if (!ResList.ContainsKey(data.Name))
            {
                return LoadLocal(path);
            }
            else
            {
                // The bundle's main asset is returned; the file name part of the path is not
                // checked here.
                return ResList[data.Name].mainAsset;
            }
        }

        return LoadLocal(path);
    }

    private static UnityEngine.Object LoadLocal(string path)
    {
        if (UseStreaming)
        {
        }
        return UnityEngine.Resources.Load(path);
    }

    private static UnityEngine.Object LoadLocal(string path, Type type)
    {
        if (UseStreaming)
        {
        }
        return UnityEngine.Resources.Load(path, type);
    }

    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        return (T)Load(path, typeof(T));
    }

    public static UnityEngine.Object Load(string path, Type systemTypeInstance)
    {
        if (UseStreaming)
        {
            AssetsData data = AssetManager.Instance.GetAssetInfo(path);
            if (data == null)
            {
                return LoadLocal(path, systemTypeInstance);
            }
            else if (!ResList.ContainsKey(data.Name))
            {
                return LoadLocal(path, systemTypeInstance);
            }
            else
            {
                // Takes the text after the last slash, so "UI/Popup/Shop" gives "Shop"; with no
                // slash LastIndexOf returns -1 and the whole path is kept.
                string name = path.Substring(path.LastIndexOf('/') + 1, path.Length - path.LastIndexOf('/') - 1);
                UnityEngine.Object[] objets = ResList[data.Name].LoadAll(systemTypeInstance);
                for (int j = 0; j < objets.Length; j++)
                {
                    if (name == objets[j].name)
                    {
                        return objets[j];
                    }
                }
            }

            // Reached when the bundle holds no object of that type with that name; no fallback to
            // Resources is tried.
            return null;
        }
        return LoadLocal(path, systemTypeInstance);
    }
    public static T LoadAssetAtPath<T>(string assetPath) where T : UnityEngine.Object
    {
        return UnityEngine.Resources.LoadAssetAtPath<T>(assetPath);
    }

    public static void UnloadAsset(string name, bool unloadAllObject = false)
    {
        AssetsData data = AssetManager.Instance.GetAssetInfo(name);

        if (data != null)
        {
            if (ResList.ContainsKey(data.Name))
            {
                ResList[data.Name].Unload(unloadAllObject);
                ResList.Remove(data.Name);
            }
        }

    }

    public static void UnLoadUIAsset()
    {
        // Keys are copied first because UnloadAsset can remove entries, and changing the
        // dictionary while enumerating it would throw.
        List<string> resKey = new List<string>(ResList.Keys);

        foreach (string key in resKey)
        {
            // The main popup, building popup and loading textures are kept; other bundles under
            // the UI popup, state or texture folders are unloaded along with all their objects.
            if (key.IndexOf("UI/Popup/UIPopupMain") != -1)
            {
                continue;
            }
            if (key.IndexOf("UI/Popup/ZhuchengBuilding") != -1)
            {
                continue;
            }
            if (key.IndexOf("UI/UITexture/LoadingTextures") != -1)
            {
                continue;
            }


            if (key.IndexOf("UI/Popup/") != -1 || key.IndexOf("UI/UIState/") != -1 || key.IndexOf("UI/UITexture/") != -1)
            {
                UnloadAsset(key, true);
            }
        }

        resKey.Clear();
        resKey = null;
    }

    public static void UnloadAllAsset()
    {
        // Unload(false) frees the bundle data but leaves objects already loaded from it alive.
        foreach (AssetBundle bundle in ResList.Values)
        {
            bundle.Unload(false);
        }

        ResList.Clear();
    }

    public static void UnloadUnusedAssets()
    {
        foreach (AssetBundle bundle in ResList.Values)
        {
            bundle.Unload(false);
        }

        ResList.Clear();
    }


}
