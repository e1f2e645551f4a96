/*
 * Loads assets from Resources and assigns UI icon textures, falling back to a downloaded icon when
 * no local texture is found. Update polls a list of pending asset-bundle requests and passes each
 * finished request's asset to its callback. Load and LoadAssetBundle pass their result through
 * Check, which resolves it to a component hierarchy and scans the children before the asset is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GResourceManager : GUnitySingleton<GResourceManager> {
    private readonly List<AsyncResource> _loadingResources = new List<AsyncResource>(100);
    private readonly Dictionary<string, UnityEngine.Object> _skeltonObjects = new Dictionary<string, UnityEngine.Object>();

    public int LoadingResourceCount { get { return _loadingResources.Count; } }

    private void Update() {
        foreach (var item in _loadingResources) {
            // A callback runs only when its request reports isDone; requests that are not done are
            // checked again on the next frame.
            if (item.Req.isDone) {
                item.DoComplate(item.Req.asset);
            }
        }
    }

    public static UnityEngine.Object Load(string path) {
        UnityEngine.Object obj = Resource.Load(path);
        Check(obj);
        return obj;
    }

    /// <summary>
    /// 加载字典Texture2D
    /// </summary>
    public static T LoadTexture2D<T>(string path, string name) where T : UnityEngine.Object {
        // The two strings are joined with no separator, so the path argument must end with "/".
        // For example, "UI/Icon/" plus "abc" gives "UI/Icon/abc".
        return Resource.Load(path + name) as T;
    }

    /// <summary>
    /// 加载UITexture Icon
    /// </summary>
    public static void LoadThumbTexture<T>(UITexture texture, string texName, int size = 64, bool isMakePixelPerfect = false) where T : UnityEngine.Object {
        // A null widget is ignored. An empty name clears mainTexture and returns before the size
        // step.
        if (null == texture) {
            return;
        }
        if (string.IsNullOrEmpty(texName)) {
            texture.mainTexture = null;
            return;
        }

        // "0" and "-1" are treated like an empty name: the icon is cleared and the size is left as
        // it was.
        if (texName.Equals("0") || texName.Equals("-1")) {
            texture.mainTexture = null;
            return;
        }

        //加载静态资源
        Texture2D tex = LoadTexture2D<Texture2D>("UI/Icon/", texName);
        // A local icon is always made pixel perfect here. isMakePixelPerfect only reaches the
        // download component.
        if (tex != null) {
            texture.mainTexture = tex;
            texture.MakePixelPerfect();

        }
        else {
            //更换为下载资源
            GDownloadTexture gTex = texture.gameObject.GetComponent<GDownloadTexture>();
            // An existing GDownloadTexture on the widget is reused, so repeated calls do not add
            // more components.
            if (null == gTex) {
                gTex = texture.gameObject.AddComponent<GDownloadTexture>();
            }
            if (gTex) {
                gTex.MakePixelPerfect = isMakePixelPerfect;
            }
            // The download path is Constant.IconPath + name + ".png", so the name "abc" gives
            // IconPath followed by "abc.png".
            GDownloadTexture.SetFaceTexture(texture.gameObject, Constant.IconPath + texName + ".png");
        }

        // This runs after MakePixelPerfect, so a positive size wins: 64 gives a 64x64 widget. A
        // size of 0 or less keeps whatever size the widget already has.
        if (size > 0) {
            texture.width = size;
            texture.height = size;
        }
    }

    public static T LoadAssetBundle<T>(string path, string name, string extension = "txt") where T : UnityEngine.Object {
        // The asset path is path + name + "." + extension. For example, "Data/" and "abc" with the
        // default extension give "Data/abc.txt".
        T result = UnityEngine.Resources.LoadAssetAtPath<T>(path + name + "." + extension);

        Check(result);
        return result;
    }

    /// <summary>
    /// Null returns at once. A Transform, a GameObject (through its transform) or any other
    /// Component becomes the root, and all of its children are gathered, inactive ones included,
    /// and filtered for null entries. Other asset types, such as textures, resolve to no component
    /// and skip the scan.
    /// </summary>
    public static void Check(UnityEngine.Object obj) {
        if (obj == null) {
            return;
        }
        Component com = null;
        var trans = obj as Transform;
        var gkObj = obj as GameObject;
        if (trans != null) {
            com = trans;
        }
        else if (gkObj != null) {
            com = gkObj.transform;
        }
        else {
            com = obj as Component;
        }
        if (com != null) {
            var cons = com.GetComponentsInChildren<Component>(true);
            if (cons != null) {
                var lst = (from c in cons where c == null select c).ToList();
                if (lst.Count > 0) {
                }
            }
        }
    }

    /// <summary>
    /// Pairs an asset-bundle request with the callback that Update invokes once the request is
    /// done.
    /// </summary>
    private struct AsyncResource {
        public AssetBundleRequest Req;
        public Action<UnityEngine.Object> DoComplate;
    }
}
