/*
 * Static helpers that let Lua scripts and battle code drive Unity objects without reaching into
 * components directly. Most methods take a GameObject, look up one NGUI, Spine or game component
 * on it, and act only when that component is present; Lua functions are wrapped in C# delegates
 * and attached as click, tween, list, skeleton or battle callbacks. Three pieces of static state
 * are shared across calls: the Lua search roots used by LuaPath and SearchLuaPath, the wave-change
 * registry that pairs RegisterDelegateWaveChange with RemoveDelegateWaveChange, and a cached
 * engine assembly used for component lookup by name. Several game-flow methods send the same event
 * twice, once through GMessenger for C# listeners and once through the Lua "ViewEvent.Brocast"
 * function, so both sides hear it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using LuaInterface;
using Spine;
using PathologicalGames;
using System.Linq;
using System.Text;

/// <summary>
/// Every member is static and the class keeps no per-instance state.
/// </summary>
public class Util
{
    /// <summary>
    /// Cached once so GetMsHero can search the character list without allocating a new delegate on
    /// each call; it matches by the "Hero" tag, not by the object's type.
    /// </summary>
    static Predicate<MSGameObject> heroPredicate = delegate(MSGameObject rhs)
        {
            return rhs.CompareTag("Hero");
        };

    /// <summary>
    /// 获取文件路径
    /// </summary>
    private static List<string> luaPaths = new List<string>();

    /// <summary>
    /// 新的屏幕比例计算方式
    /// </summary>
    public static bool userNewScaleMethod = false;

    /// <summary>
    /// Filled on the first fallback lookup in GetComponents, GetComponentsInChildren or
    /// GetComponentInChildren and reused afterwards, so the assembly is resolved once.
    /// </summary>
    static Assembly EngineAssem = null;

    // Each wave-change listener added, under the spawner, function and data it was added for.
    static List<KeyValuePair<object[], SpawnType.WaveChange>> waveChangeListeners = new List<KeyValuePair<object[], SpawnType.WaveChange>>();

    ///<summary>
    /// 转int
    ///</summary>
    public static int Int(object o)
    {
        // Convert.ToInt32 rounds fractional numbers to the nearest integer with ties to even, so
        // 2.5 gives 2 and 3.5 gives 4; strings must hold integer text and are parsed with the
        // current culture.
        return Convert.ToInt32(o);
    }
    ///<summary>
    /// 转float
    ///</summary>
    public static float Float(object o)
    {
        // Converts to float, then rounds to two decimals through double: "3.14159" gives 3.14. The
        // result is stored back as float, so a value such as 0.1 is only close, not exact.
        return (float)Math.Round((double)Convert.ToSingle(o), 2);
    }
    ///<summary>
    /// 转long
    ///</summary>
    public static long Long(object o)
    {
        // Same conversion rules as Int, but with the 64-bit range, so large server ids and
        // timestamps fit.
        return Convert.ToInt64(o);
    }
    /// <summary>
    /// 生成随机数
    /// </summary>
    public static int Random(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);            //注意这里包括 min 但是不包括 max
    }
    /// <summary>
    /// 生成随机数
    /// </summary>
    public static float Random(float min, float max)
    {
        // Unlike the int overload, the float range includes both ends, so max itself can be
        // returned.
        return UnityEngine.Random.Range(min, max);
    }

    public static bool GetCloseGuideValue()
    {
        return true;
    }

    public static bool GetCloseBattleDebugValue()
    {
        return GGameManager.Instance.CloseBattleDebug;
    }

    /// <summary>
    /// 取得当前系统的CTM时间
    /// </summary>
    /// <returns></returns>
    public static long GetTime()
    {
        // Subtracts the ticks of the Unix epoch from the current UTC ticks, giving the time
        // elapsed since that epoch independent of the device time zone.
        TimeSpan ts = new TimeSpan(DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0).Ticks);
        // The cast drops fractional milliseconds, so the value is whole milliseconds as a long.
        return (long)ts.TotalMilliseconds;
    }

    /// 设置GameObject的layer
    public static void SetGameObjectLayer(GameObject go, string layerName)
    {
        // NameToLayer returns -1 for a name that is not defined in the project's layer list.
        go.layer = LayerMask.NameToLayer(layerName);

        // Only direct children are updated; grandchildren and deeper objects keep whatever layer
        // they had.
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.layer = go.layer;
        }
    }

    public static void SetGameObjectLayer(GameObject go, int layer)
    {
        go.layer = layer;

        // Same one-level rule as the name-based overload: grandchildren are left unchanged.
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.layer = go.layer;
        }
    }

    /// <summary>
    /// 取得在过场动画所用的摄像机内的某个GameObject的世界坐标点
    /// </summary>
    /// <param name="go">该GameObject上要最好挂载了一个BoxCollider</param>
    /// <param name="originCamObj">渲染该GameObject所使用的摄像机</param>
    /// <param name="guideCameraObj">过场动画所使用的摄像机</param>
    /// <returns></returns>
    public static Vector3 GetGuideCameraScreenPos(GameObject go, GameObject originCamObj, GameObject guideCameraObj)
    {

        // WorldToScreenPoint gives the pixel position of go as seen by its own camera, with the
        // distance from that camera in z.
        Vector3 originScreenPos = originCamObj.camera.WorldToScreenPoint(go.transform.position);

        //归零Z轴，因为它会影响到计算结果
        originScreenPos.z = 0;

        // With z at zero, ScreenToWorldPoint maps the same pixel onto the guide camera's own
        // plane, so the result lines up on screen with where go is drawn by the original camera.
        Vector3 guideScreenPos = guideCameraObj.camera.ScreenToWorldPoint(originScreenPos);

        // go must carry a BoxCollider; without one b is null and reading its center throws.
        BoxCollider b = go.GetComponent<BoxCollider>();

        // The collider center is in go's local space but is added here unscaled as a world offset,
        // so the point shifts toward the middle of the clickable area.
        guideScreenPos += b.center;

        return guideScreenPos;

    }

    /// <summary>
    /// 查找子对象
    /// </summary>
    public static GameObject Child(GameObject go, string subnode)
    {
        return Child(go.transform, subnode);
    }

    /// <summary>
    /// 查找子对象
    /// </summary>
    public static GameObject Child(Transform go, string subnode)
    {
        // FindChild looks among direct children by name and also accepts a slash path such as
        // "a/b" to go deeper; a missing child gives null instead of an exception.
        Transform tran = go.FindChild(subnode);
        if (tran == null) return null;
        return tran.gameObject;
    }

    /// <summary>
    /// 查找同级对象
    /// </summary>
    public static GameObject Peer(GameObject go, string subnode)
    {
        return Peer(go.transform, subnode);
    }

    /// <summary>
    /// 查找同级对象
    /// </summary>
    public static GameObject Peer(Transform go, string subnode)
    {
        // go must have a parent; for a root object parent is null and this call throws. Searching
        // the parent can also return go itself when subnode is its own name.
        Transform tran = go.parent.FindChild(subnode);
        if (tran == null) return null;
        return tran.gameObject;
    }

    public static void Vibrate()
    {
    }

    /// <summary>
    /// 编码
    /// </summary>
    public static string Encode(string message)
    {
        // UTF-8 bytes are turned into Base64 text: "hi" becomes "aGk=".
        byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(message);
        return Convert.ToBase64String(bytes);
    }

    /// <summary>
    /// 解码
    /// </summary>
    public static string Decode(string message)
    {
        // Reverses Encode; text that is not valid Base64 throws FormatException, and invalid UTF-8
        // byte sequences come back as replacement characters.
        byte[] bytes = Convert.FromBase64String(message);
        return Encoding.GetEncoding("utf-8").GetString(bytes);
    }

    /// <summary>
    /// 是否是数字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsNumeric(string str)
    {
        // Null and empty strings count as not numeric.
        if (str == null || str.Length == 0)
            return false;

        for (var i = 0; i < str.Length; i++)
        {
            var c = str[i];
            // Char.IsNumber accepts any Unicode number character, such as full-width digits or
            // '²', but not '-' or '.', so "-5" and "1.5" both return false.
            if (!Char.IsNumber(c))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Hash to MD5 -  Hexadecimal
    /// </summary>
    /// <param name="sourceStr"></param>
    /// <returns></returns>
    static public string HashToMD5Hex(string sourceStr)
    {
        // The input is hashed as UTF-8, so the same text gives the same hash on every platform.
        byte[] bytes = Encoding.UTF8.GetBytes(sourceStr);
        using (MD5CryptoServiceProvider md5Hash = new MD5CryptoServiceProvider())
        {
            byte[] hash_md5 = md5Hash.ComputeHash(bytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash_md5.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits with a leading zero, so the
                // 16-byte hash always becomes 32 characters.
                sb.Append(hash_md5[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 返回MD5编码后的字符串
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string md5(string source)
    {
        return HashToMD5Hex(source);
    }

    /// <summary>
    /// 计算文件的MD5值
    /// </summary>
    public static string md5file(string file)
    {
        try
        {
            // FileMode.Open requires the file to exist; a missing file throws here and is
            // rewrapped by the catch below.
            FileStream fs = new FileStream(file, FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            // The whole stream is read to compute the hash, so large files take time on the
            // calling thread.
            byte[] retVal = md5.ComputeHash(fs);
            fs.Close();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            // Only the message of the original exception is kept; its type and stack trace are not
            // carried into the new exception.
            throw new Exception("md5file() fail, error:" + ex.Message);
        }
    }

    /// <summary>
    /// 清除所有子节点
    /// </summary>
    public static void ClearChild(Transform go)
    {
        if (go == null) return;
        // Destroy takes effect at the end of the frame, so childCount does not drop while the loop
        // runs; walking backwards visits each child exactly once either way.
        for (int i = go.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(go.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 清除内存
    /// </summary>
    public static void ClearMemory()
    {
        // Managed garbage is collected first so objects it frees can be picked up by
        // UnloadUnusedAssets, which starts an asynchronous unload that is not waited for here.
        GC.Collect(); Resources.UnloadUnusedAssets();
        LuaScriptMgr mgr = GFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        // The Lua collection runs only when both the manager and its Lua state exist, so calling
        // this before Lua starts only clears the Unity side.
        if (mgr != null && mgr.lua != null) mgr.LuaGC();
    }

    /// <summary>
    /// 检查一个字符串是不是都是数字
    /// </summary>
    /// <param name="strNumber"></param>
    /// <returns></returns>
    public static bool IsNumber(string strNumber)
    {
        // Accepts only ASCII 0 to 9, unlike IsNumeric; an empty string returns true because no
        // non-digit is found, and null makes the regex throw.
        Regex regex = new Regex("[^0-9]");
        return !regex.IsMatch(strNumber);
    }

    public static string DataPath
    {
        get
        {
            // The lowercase form of the name is used only for the fallback folder below.
            string game = "SimpleFramework".ToLower();
            // Mobile platforms and the Windows standalone player read from StreamingAssets; every
            // other platform, the editor included, falls back to "c:/simpleframework/".
            if (Application.isMobilePlatform)
            {
                return Application.streamingAssetsPath + "/";
            }
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                return Application.streamingAssetsPath + "/";
            }

            return "c:/" + game + "/";
        }
    }

    public static string GetFileText(string path)
    {
        // Reads the whole file at once; the encoding is taken from a byte-order mark when present,
        // otherwise UTF-8.
        return File.ReadAllText(path);
    }

    public static void AddClick(GameObject go, object luafuc)
    {
        // The handler is added with +=, so repeated calls stack and one click runs every Lua
        // function added this way; the cast to LuaFunction happens at click time, so a wrong
        // argument type only fails when clicked.
        UIEventListener.Get(go).onClick += delegate(GameObject o)
        {
            LuaFunction func = (LuaFunction)luafuc;
            func.Call();
        };
    }

    public static void AddClickOnceEvent(GameObject go, object luafunc)
    {
        // Declared as null first so the click delegate below can capture the variable and see the
        // removal delegate once it is assigned.
        UIEventListener.VoidDelegate OnceClickFinished = null;

        UIEventListener.VoidDelegate OnceClickEvent = delegate(GameObject o)
        {
            LuaFunction func = (LuaFunction)luafunc;
            func.Call();

            // After the Lua call, the handler removes itself from onClick, so it fires only on the
            // first click; if the Lua call throws, the removal is not reached and the handler
            // stays attached.
            if (OnceClickFinished != null)
            {
                OnceClickFinished(go);
            }
        };

        // Removal goes by delegate identity, so only this one handler leaves onClick and any other
        // click handlers on the object remain.
        OnceClickFinished = delegate(GameObject o)
        {
            UIEventListener.Get(go).onClick -= OnceClickEvent;
        };

        UIEventListener.Get(go).onClick += OnceClickEvent;

    }

    public static void AddClickWithData(GameObject go, object luafuc, object data)
    {
        // data is captured when the handler is added and passed unchanged on every click.
        UIEventListener.Get(go).onClick += delegate(GameObject o)
        {
            LuaFunction func = (LuaFunction)luafuc;
            func.Call(data);
        };
    }

    public static void AddClickClearWithData(GameObject go, object luafuc, object data)
    {
        // Setting onClick to null first drops every handler on this listener, including ones from
        // AddClick, AddClickOnceEvent or SetUIEventListenerClick, so only the new function runs.
        UIEventListener.Get(go).onClick = null;
        UIEventListener.Get(go).onClick += delegate(GameObject o)
        {
            LuaFunction func = (LuaFunction)luafuc;
            func.Call(data);
        };
    }

    ///<summary>
    /// 增加UIButton的单个Click事件，先保存已有的再添加
    ///</summary>
    public static bool AddButtonLastClick(GameObject go, LuaFunction luafunc)
    {
        // Returns false without attaching anything when go or its UIButton is missing, so Lua can
        // tell whether the handler was added.
        if (go == null || go.GetComponent<UIButton>() == null)
            return false;

        UIButton b = go.GetComponent<UIButton>();

        // The new delegate goes to the end of the list, so it runs after the button's existing
        // handlers; RemoveButtonLastClick removes whatever is last, so the pair only matches when
        // nothing else was appended in between.
        b.onClick.Add(new EventDelegate(delegate() { luafunc.Call(); }));

        return true;
    }

    public static void RemoveButtonLastClick(GameObject go)
    {
        if (go == null || go.GetComponent<UIButton>() == null)
            return;

        UIButton b = go.GetComponent<UIButton>();

        // On an empty onClick list the index is Count - 1 = -1 and RemoveAt throws
        // ArgumentOutOfRangeException.
        b.onClick.RemoveAt(b.onClick.Count - 1);
    }


    ///<summary>
    /// 增加UIButton的单个Click事件，先保存已有的再添加
    ///</summary>
    public static bool AddButtonFirstClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null || go.GetComponent<UIButton>() == null)
            return false;

        UIButton b = go.GetComponent<UIButton>();
        // Inserting at index 0 makes this handler run before the existing ones;
        // RemoveButtonFirstClick takes index 0 back out.
        b.onClick.Insert(0, new EventDelegate(delegate() { luafunc.Call(); }));
        return true;
    }

    public static void RemoveButtonFirstClick(GameObject go)
    {
        if (go == null || go.GetComponent<UIButton>() == null)
            return;

        UIButton b = go.GetComponent<UIButton>();
        // The count check makes removal from an empty list a no-op.
        if (b.onClick.Count > 0)
            b.onClick.RemoveAt(0);
    }

    ///<summary>
    /// 增加UIButton的单次Click点击事件
    ///</summary>
    public static void AddButtonLastOneShotClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null)
            return;

        UIButton b = go.GetComponent<UIButton>();

        if (b == null)
        {
            // Unlike the other button helpers, a missing UIButton is created here rather than
            // skipped.
            b = go.AddComponent<UIButton>();
        }

        EventDelegate ed = new EventDelegate(delegate() { luafunc.Call(); });
        // A one-shot EventDelegate is removed by NGUI after its first execution, so the Lua
        // function runs on the next click only.
        ed.oneShot = true;

        b.AddOnClickEvent(go, ed);
    }

    ///<summary>
    /// 增加UIButton的Click事件
    ///</summary>
    public static void AddButtonClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null)
            return;

        if (go.GetComponent<UIButton>() == null)
            return;

        // Clear drops every onClick handler, inspector-assigned ones included, so after this the
        // button calls only the given Lua function.
        go.GetComponent<UIButton>().onClick.Clear();
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() { luafunc.Call(); }));
    }

    public static void AddButtonClickWithData(GameObject go, LuaFunction luafunc, object data)
    {
        if (go == null)
            return;

        if (go.GetComponent<UIButton>() == null)
            return;

        go.GetComponent<UIButton>().onClick.Clear();
        // data is captured now and passed on every click, with the same replace-all behaviour as
        // AddButtonClick.
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() { luafunc.Call(data); }));
    }

    public static void AddButtonClickWithGameObject(GameObject go, LuaFunction luafunc)
    {
        if (go == null)
            return;

        if (go.GetComponent<UIButton>() == null)
            return;

        go.GetComponent<UIButton>().onClick.Clear();
        // The button's own GameObject is passed to Lua, so one Lua function can serve many buttons
        // and tell them apart.
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() { luafunc.Call(go); }));
    }



    public static void AddPressWithData(GameObject go, LuaFunction luafunc, object data)
    {
        // Assignment replaces any earlier press handler; Lua receives data and the press state,
        // true on press and false on release.
        UIEventListener.Get(go).onPress = delegate(GameObject obj, bool state)
        {
            LuaFunction func = luafunc;
            func.Call(data, state);
        };
    }


    /// <summary>
    /// 搜索路径转换
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string LuaPath(string name)
    {
        //---查找路径
        string path = string.Empty;
        // The extension test uses the lowercase copy, so "Main.LUA" is recognised as well as
        // "main.lua", but the cut below is made on the original name.
        string lower = name.ToLower();
        if (lower.EndsWith(".lua"))
        {
            // Cutting at the last dot removes only the extension: "ui.login.lua" becomes
            // "ui.login".
            int index = name.LastIndexOf('.');
            name = name.Substring(0, index);
        }
        // Module dots become folder separators: "ui.login.panel" becomes "ui/login/panel".
        name = name.Replace('.', '/');
        // The default root is added only while no roots exist; path is still empty at this point,
        // so the root is "lua/", relative to the working directory. Roots added earlier through
        // AddLuaPath suppress it.
        if (luaPaths.Count == 0)
        {
            AddLuaPath(path + "lua/");
        }
        //实际查找路径
        path = SearchLuaPath(name + ".lua");
        return path;
    }

    /// <summary>
    /// 文件名
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string SearchLuaPath(string fileName)
    {
        string path = fileName;
        // Roots are tried in insertion order and the first one that holds the file wins.
        for (int i = 0; i < luaPaths.Count; i++)
        {
            path = luaPaths[i] + fileName;
            if (File.Exists(path))
            {
                return path;
            }
        }
        // When no root holds the file, the last attempted path is returned (last root plus
        // fileName), or the bare fileName when no roots exist, so the result does not by itself
        // prove the file exists.
        return path;
    }

    /// <summary>
    /// 添加lua文件搜索路径
    /// </summary>
    /// <param name="path"></param>
    public static void AddLuaPath(string path)
    {
        // The duplicate check compares the path as passed, before the trailing slash is appended
        // below.
        if (!luaPaths.Contains(path))
        {
            if (!path.EndsWith("/")) path += "/";
            luaPaths.Add(path);
        }
    }

    /// <summary>
    /// 删除lua文件搜索路径
    /// </summary>
    /// <param name="path"></param>
    public static void RemoveLuaPath(string path)
    {
        // Only an exact match of the stored string is removed, so pass the slash-terminated form
        // such as "lua/"; only the first match goes, and an unknown path changes nothing.
        luaPaths.Remove(path);
    }

    public static void Log(String str)
    {
    }

    public static void LogWarning(String str)
    {
    }

    public static void LogError(String str)
    {
    }

    public static Component AddComponent(GameObject go, string assembly, string classname)
    {
        // Assembly.Load takes an assembly display name, not a file path.
        Assembly asmb = Assembly.Load(assembly);
        // The class is expected in a namespace named like the assembly: ("Game", "Hud") looks up
        // "Game.Hud". GetType returns null when no such type exists.
        System.Type t = asmb.GetType(assembly + "." + classname);
        return go.AddComponent(t);
    }

    /// <summary>
    /// 载入预设
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static GameObject LoadPrefab(string name)
    {
        // The as cast gives null both when nothing is found and when the asset at that path is not
        // a GameObject.
        return Resources.Load(name, typeof(GameObject)) as GameObject;
    }

    public static object[] CallMethod(string module, string func, params object[] args)
    {
        LuaScriptMgr luaCls = GFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        // Returns null rather than an empty array when no Lua manager is registered, so callers
        // must check for null.
        if (luaCls == null) return null;

        string funcName = module + "." + func;
        // Unity appends "(Clone)" to instantiated object names; removing it lets an object name
        // map to its Lua module: "LoginPanel(Clone)" with "Awake" calls "LoginPanel.Awake".
        funcName = funcName.Replace("(Clone)", string.Empty);
        return luaCls.CallLuaFunction(funcName, args);
    }

    public static void DestroyInstance(Component m)
    {
        // The whole GameObject of the component is destroyed at the end of the frame, not just the
        // component.
        if (m != null && m.gameObject != null)
        {
            GameObject.Destroy(m.gameObject);
        }
    }

    /// <summary>
    /// 	给__src__添加组件type
    /// </summary>
    public static T TryAddComponent<T>(GameObject gameObject) where T : Component
    {
        T component = gameObject.GetComponent<T>();
        // Unity's null test also treats a destroyed component as missing, so a fresh one is added
        // in that case.
        component = component != null ? component : gameObject.AddComponent<T>();
        return component;
    }

    /// <summary>
    /// 创建UI对象.
    /// </summary>
    public static T CreateUIComponent<T>(string assetId, Transform parent) where T : Component
    {
        Transform transform = ObjectUtil.Find(assetId, parent);
        // The transform is tested with Unity's bool conversion; when nothing is found, a null
        // component is returned instead of adding one.
        return transform ? TryAddComponent<T>(transform.gameObject) : (T)((UnityEngine.Object)null);
    }

    /// <summary>
    /// 添加一个子对象到父对象中。    子对象的值和属性不发生变化
    /// </summary>
    public static void AddChild(Transform parent, Transform child)
    {
        // Reassigning parent keeps the child's world pose and rewrites its local values, so they
        // are saved here and restored below; the child then keeps the same local values under the
        // new parent, and its world pose follows the parent.
        Vector3 pos = child.localPosition;
        Vector3 scale = child.localScale;
        Quaternion rotation = child.localRotation;

        child.parent = parent;

        child.localPosition = pos;
        child.localScale = scale;
        child.localRotation = rotation;
    }

    public static void RemoveAllChild(Transform parent)
    {
        // Destroy is deferred to the end of the frame, so enumerating the children while
        // destroying them is allowed; unlike ClearChild there is no null check on parent.
        foreach (Transform t in parent)
        {
            GameObject.Destroy(t.gameObject);
        }
    }

    /// <summary>
    /// 将一个int类型的数，通过逗号分割转换成string类型的方法。
    /// </summary>
    /// <param name="inputValue">输入的int型数值</param>
    /// <param name="commaDistance">逗号间隔</param>
    /// <returns>输出string类型</returns>
    public static string ConvertIntToStringWithComma(int inputValue, int commaDistance)
    {
        int tempDigit = 0;      // 单个字符的变量
        int count = 0;          // 计数器，如果超过commaDistance，就加逗号，同时将计数器清0
        string result = string.Empty;        // 合成的结果变量

        bool isNegative = false;    // 负数的情况下，转换成正数

        // Negative input is made positive here and the sign is added back at the end: -1234 with
        // distance 3 gives "-1,234".
        if (inputValue < 0)        // 负数情况
        {
            isNegative = true;
            inputValue = -1 * inputValue;
        }


        // A do-while runs at least once, so 0 produces "0" rather than an empty string.
        do
        {
            // Digits are peeled from the lowest end and prepended: 1234567 with distance 3 builds
            // "7", "67", "567", then ",567", and finally "1,234,567".
            tempDigit = inputValue % 10;        // 将最低位分配掉
            inputValue = inputValue / 10;       // 原参数向右移位

            result = tempDigit + result;        // 将临时数字合成到结果字符串中
            count++;

            // The non-zero test stops a leading comma: 123456 gives "123,456", not ",123,456". The
            // counter starts at 1 after its first increment, so a distance of zero or less never
            // matches and no commas are written.
            if (count == commaDistance && inputValue != 0)       // 数量对，并且参数不为0，增加逗号
            {
                result = "," + result;
                count = 0;
            }
        } while (inputValue != 0);

        if (isNegative)
        {
            result = "-" + result;
        }

        return result;
    }

    public static void SetBoxColliderSize(GameObject go, float x, float y, float z)
    {
        // Only the size changes; the collider center and other settings are kept, and a missing
        // collider is ignored.
        BoxCollider go_collider = go.GetComponent<BoxCollider>();
        if (go_collider != null)
        {
            go_collider.size = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// 设定BoxCollider是否有效
    /// </summary>
    /// <param name="go"></param>
    /// <param name="value"></param>
    public static void SetBoxColliderEnabled(GameObject go, bool value)
    {
        BoxCollider go_collider = go.GetComponent<BoxCollider>();
        if (go_collider != null)
        {
            go_collider.enabled = value;
        }
    }

    public static void SetSliderBar(UISlider p, float num)
    {
        // The value is clamped into 0 to 1: 1.4 becomes 1 and -0.2 becomes 0.
        p.value = Mathf.Clamp01(num);

        // Visibility uses the unclamped number, so an empty or negative value hides the foreground
        // completely instead of drawing a sliver.
        p.foregroundWidget.gameObject.SetActive(num > 0);
    }

    public static string fontColorSet(string num, bool show, string color = "[FF0000]")
    {
        // "[-]" ends the NGUI color tag, so only num is colored: fontColorSet("12", true) gives
        // "[FF0000]12[-]"; with show false num comes back unchanged.
        return show ? color + num + "[-]" : num;
    }

    public static void SpawnManagerDespawn(Transform targetTransform)
    {
        // Returns the transform to the "UI" pool through SpawnManager instead of destroying it.
        SpawnManager.Despawn("UI", targetTransform, true);
    }

    /// <summary>
    /// 播放所有Tween，用在界面上
    /// </summary>
    /// <param name="go"></param>
    public static void UIPlayTween_PlayAllTweenInChildren(GameObject go)
    {
        // GetComponentsInChildren without the include-inactive flag skips tweens on inactive
        // objects and includes go itself.
        var tweens = go.transform.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            // Resetting before PlayForward makes each tween restart from its start value even if
            // it had already played.
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
    }

    public static void UIPlayTween_Play(GameObject go, bool direction)
    {
        // Only the UIPlayTween on go itself is used; children are not searched.
        UIPlayTween com = go.GetComponent<UIPlayTween>();
        if (com != null)
        {
            com.Play(direction);
        }
    }

    public static void UITweenAlphaAll(GameObject go, float duration, float alpha)
    {
        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var com in widgets)
        {
            // Only an exact duration of zero applies the alpha immediately; any other value starts
            // a TweenAlpha on each widget's object.
            if (duration == 0)
            {
                com.alpha = alpha;
            }
            else
            {
                TweenAlpha.Begin(com.gameObject, duration, alpha);
            }
        }
    }
    public static void SetTweenAlphaEnabled(GameObject go, bool value)
    {
        TweenAlpha com = go.GetComponent<TweenAlpha>();
        if (com != null)
        {
            com.enabled = value;
        }
    }

    public static void SetTweenerTime(GameObject go, float duration, float delayTime)
    {
        // Only tweeners on go itself are changed, not those in children, and every one of them
        // gets the same duration and delay.
        var tweens = go.GetComponents<UITweener>();
        if (tweens != null && tweens.Length > 0)
        {
            for (int i = 0; i < tweens.Length; ++i)
            {
                var tween = tweens[i];
                tween.duration = duration;
                tween.delay = delayTime;
            }
        }
    }
    public static void AddTweenAlphaFinishedFunc(GameObject go, LuaFunction luaFunc)
    {
        TweenAlpha com = go.GetComponent<TweenAlpha>();
        if (com != null)
        {
            // Clear runs first so that only this Lua function is called at the end of the tween;
            // earlier finish handlers are dropped.
            com.onFinished.Clear();
            com.onFinished.Add(new EventDelegate(delegate() { luaFunc.Call(); }));
        }
    }

    public static void AddTweenPositionFinishedFunc(GameObject go, LuaFunction luaFunc)
    {
        TweenPosition com = go.GetComponent<TweenPosition>();
        if (com != null)
        {
            com.onFinished.Clear();
            com.onFinished.Add(new EventDelegate(delegate() { luaFunc.Call(); }));
        }
    }

    public static void PlayTweenPostionFinishedFunc(GameObject go, LuaFunction luaFunc)
    {
        TweenPosition com = go.GetComponent<TweenPosition>();
        if (com != null)
        {
            // The tween is restarted from its beginning, and the callback is attached before any
            // frame passes, so the end of this run triggers it.
            com.ResetToBeginning();
            com.PlayForward();
            com.onFinished.Clear();
            com.onFinished.Add(new EventDelegate(delegate() { luaFunc.Call(); }));
        }
    }

    public static void AddTweenScaleFinishedFunc(GameObject go, LuaFunction luaFunc)
    {
        TweenScale com = go.GetComponent<TweenScale>();
        if (com != null)
        {
            com.onFinished.Clear();
            com.onFinished.Add(new EventDelegate(delegate() { luaFunc.Call(); }));
        }
    }

    /// <summary>
    /// 动画播放前进的一次，播放完成调用指定函数，用于界面上
    /// </summary>
    /// <param name="go"></param>
    public static void UITweenPlayForward_FinishedEvent(GameObject go, LuaFunction luaFunc)
    {
        // Uses the first UITweener found on go; there is no null check, so go must have one.
        // SetOnFinished replaces earlier finish delegates with this one.
        UITweener tween = go.GetComponent<UITweener>();
        EventDelegate.Callback finishedDelegate = delegate() { luaFunc.Call(); };

        tween.SetOnFinished(finishedDelegate);
        tween.PlayForwardOnceMore();
    }


    /// <summary>
    /// 动画播放后退的一次，播放完成调用指定函数，用于界面上
    /// </summary>
    /// <param name="go"></param>
    public static void UITweenPlayReverse_FinishedEvent(GameObject go, LuaFunction luaFunc)
    {
        UITweener tween = go.GetComponent<UITweener>();
        EventDelegate.Callback finishedDelegate = delegate() { luaFunc.Call(); };

        tween.SetOnFinished(finishedDelegate);
        tween.PlayReverseOnceMore();

    }

    /// <summary>
    /// 动画播放前进，只播放一次，用于界面上
    /// </summary>
    /// <param name="go"></param>
    public static void UITweenPlayForwardOnceMore(GameObject go)
    {
        // Unlike UITweenPlayReverseOnceMore, no reset happens before playing.
        UITweener tween = go.GetComponent<UITweener>();

        tween.PlayForwardOnceMore();
    }

    /// <summary>
    /// 动画播放后退，只播放一次，用于界面上
    /// </summary>
    /// <param name="go"></param>
    public static void UITweenPlayReverseOnceMore(GameObject go)
    {
        UITweener tween = go.GetComponent<UITweener>();

        // The reset happens before PlayReverse so the reverse play does not continue from a
        // half-finished state.
        tween.ResetToBeginning();

        tween.PlayReverse();
    }

    /// <summary>
    /// 动画播放前进的所有组的动画，播放一次，用于界面上
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tweenGroup"></param>
    public static void UITweenPlayForwardAll(GameObject go, int tweenGroup)
    {
        UITweener[] tweens = go.GetComponentsInChildren<UITweener>();

        // An empty callback is used only so that SetOnFinished wipes earlier finish handlers on
        // every matching tween, for example one left by UITweenPlayForward_FinishedEvent.
        EventDelegate.Callback finishedDelegate = delegate() { };

        foreach (UITweener tween in tweens)
        {
            // Only tweens in the requested group play; tweens on inactive children were never
            // collected.
            if (tween.tweenGroup == tweenGroup)
            {
                tween.SetOnFinished(finishedDelegate);

                tween.PlayForwardOnceMore();
            }
        }
    }

    /// <summary>
    /// 动画播放后退的所有组的动画，播放一次，用于界面上
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tweenGroup"></param>
    public static void UITweenPlayReverseAll(GameObject go, int tweenGroup)
    {
        UITweener[] tweens = go.GetComponentsInChildren<UITweener>();

        EventDelegate.Callback finishedDelegate = delegate() { };

        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup == tweenGroup)
            {
                tween.SetOnFinished(finishedDelegate);

                tween.PlayReverseOnceMore();
            }
        }
    }

    /// <summary>
    /// 动画播放前进的所有组的动画，播放一次，并且最后播放结束的一个动画播放完成之后，关闭父对象，用于界面上
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tweenGroup"></param>
    public static void UITweenPlayForwardAll_OnFinishedDisableGo(GameObject go, int tweenGroup)
    {
        UITweener[] tweens = go.GetComponentsInChildren<UITweener>();

        UITweener endTween = null;

        float endDuration = 0;

        // Picks the tween with the longest duration in the group; the strict comparison keeps the
        // first one on ties, and delay is not counted. Durations 0.2, 0.5 and 0.5 give the
        // callback to the first 0.5 tween.
        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup == tweenGroup)
            {
                if (endDuration < tween.duration)
                {
                    endDuration = tween.duration;
                    endTween = tween;
                }
            }
        }


        // The callback deactivates go itself, the root passed in, not the object carrying the
        // tween.
        EventDelegate.Callback finishedDelegate = delegate() { go.SetActive(false); };

        // When no tween matches, or all matching durations are zero, endTween stays null, no
        // callback is attached and go stays active.
        if (endTween != null)
        {
            endTween.SetOnFinished(finishedDelegate);
        }

        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup == tweenGroup)
            {
                tween.PlayForwardOnceMore();
            }
        }
    }

    /// <summary>
    /// 动画播放后退的所有组的动画，播放一次，并且最后播放结束的一个动画播放完成之后，关闭父对象，用于界面上
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tweenGroup"></param>
    public static void UITweenPlayReverseAll_OnFinishedDisableGo(GameObject go, int tweenGroup)
    {
        UITweener[] tweens = go.GetComponentsInChildren<UITweener>();

        UITweener lastTween = null;

        float lastDuration = 0;

        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup == tweenGroup)
            {
                if (lastDuration < tween.duration)
                {
                    lastDuration = tween.duration;
                    lastTween = tween;
                }
            }
        }

        EventDelegate.Callback finishedDelegate = delegate()
        {
            go.SetActive(false);
        };

        // Unlike the forward version, when no tween is selected go is deactivated right away,
        // before the reverse plays start.
        if (lastTween != null)
        {
            lastTween.SetOnFinished(finishedDelegate);
        }
        else
        {
            finishedDelegate();
        }


        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup == tweenGroup)
            {
                // Plain PlayReverse is used here, not the OnceMore variant of the forward version,
                // on tweens collected before go may have been deactivated.
                tween.PlayReverse();
            }
        }
    }


    ///<summary>
    /// 设置UIWidget的颜色
    ///</summary>
    public static void UISetLightAll(GameObject go, float alpha)
    {
        UIWidget[] com = go.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget obj in com)
        {
            // Red, green and blue are all set to the given value while each widget keeps its own
            // alpha, so 0.5 tints everything mid-grey and 1 restores white.
            obj.color = new Color(alpha, alpha, alpha, obj.color.a);
        }
    }

    public static T GetComponentParent<T>(Transform trans) where T : Component
    {
        // go itself is checked first, then the search climbs one parent per recursive call and
        // returns null past the root.
        T component = trans.GetComponent<T>();
        if (component != null)
        {
            return component;
        }
        trans = trans.parent;

        if (trans != null)
            return GetComponentParent<T>(trans);

        return null;
    }

    public static void SetLabelText(GameObject go, string text)
    {
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = text;
            // The format component receives the raw text as well; its FormatText may rewrite what
            // the label shows.
            UILabelFormat format = go.GetComponent<UILabelFormat>();
            if (format != null)
            {
                format.FormatText(text);
            }
        }
    }

    public static string GetLabelText(GameObject go)
    {
        // Missing object or label gives an empty string, never null.
        if (go == null) return string.Empty;
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            return label.text;
        }
        return string.Empty;
    }

    ///<summary>
    /// 返回UILabel高度
    ///</summary>
    public static int GetLabelHeight(GameObject go)
    {
        // Missing object or label gives a height of 0.
        if (go == null) return 0;
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            return label.height;
        }
        return 0;
    }

    public static void SetLabelColor(GameObject go, Color color)
    {
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            label.color = color;
        }
    }


    /// <summary>
    /// 设置UIWidget的宽度
    /// </summary>
    public static void SetUIWidgetWidth(GameObject go, int width)
    {
        if (go == null) return;
        UIWidget obj = go.GetComponent<UIWidget>();
        if (obj == null) return;
        obj.width = width;
    }

    /// <summary>
    /// 设置UIWidget的高度
    /// </summary>
    public static void SetUIWidgetHeight(GameObject go, int height)
    {
        if (go == null) return;
        UIWidget obj = go.GetComponent<UIWidget>();
        if (obj == null) return;
        obj.height = height;
    }

    /// <summary>
    /// 设置UIWidget的透明度
    /// </summary>
    public static void SetUIWidgetAlpha(GameObject go, float alpha)
    {
        if (go == null) return;
        UIWidget obj = go.GetComponent<UIWidget>();
        if (obj == null) return;
        obj.alpha = alpha;
    }

    public static void SetSprite(GameObject go, string name)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = name;
        }
    }

    /// <summary>
    /// 设置UISprite的填充度
    /// </summary>
    public static void SetSpriteFillAmount(GameObject go, float fillAmount)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        // No null checks here, so go must carry a UISprite.
        sprite.fillAmount = fillAmount;
    }

    public static void SetSpritePixelPerfect(GameObject go)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.MakePixelPerfect();
        }
    }

    public static void SetSpriteColor(GameObject go, Color color)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.color = color;
        }
    }

    ///<summary>
    /// 没有做处理
    ///</summary>
    public static void SetSpriteAtlas(GameObject go, string szName)
    {
        UISprite sprite = go.GetComponent<UISprite>();
    }

    public static void SetTexture(GameObject go, string name, string uiIconPath = "UI/Icon/")
    {
        UITexture entry = go.GetComponent<UITexture>();

        if (entry != null)
        {
            // A null or empty name clears the texture immediately without loading anything.
            if (string.IsNullOrEmpty(name))
            {
                entry.mainTexture = null;
            }
            else
            {
                // The load is asynchronous and each call starts its own; whichever load completes
                // last sets the texture, so quick successive calls can settle on the earlier name.
                // The path is the prefix plus name: "UI/Icon/" with "sword" loads "UI/Icon/sword".
                GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.DownDirectly(uiIconPath + name, delegate(object res, UnityEngine.Object bd)
                {
                    if (bd != null)
                    {
                        // The as cast gives null when the loaded object is not a Texture2D, which
                        // also clears the texture.
                        entry.mainTexture = bd as Texture2D;
                    }

                }, null));
            }
        }
    }

    /// <summary>
    /// 测试用的取得纹理
    /// </summary>
    /// <param name="go"></param>
    public static void TestGetTexture(GameObject go)
    {
        if (go == null) return;

        UITexture ut = go.GetComponent<UITexture>();
    }

    ///<summary>
    /// 获取缩略图片
    ///</summary>
    public static void SetThumbTexture(GameObject go, string name, int size = 64, bool isMakePixelPerfect = false)
    {
        UITexture tex = go.GetComponent<UITexture>();
        if (tex != null)
        {
            GResourceManager.LoadThumbTexture<Texture2D>(tex, name, size, isMakePixelPerfect);
        }
    }
    public static void ClearTexture(GameObject go)
    {
        if (go == null) return;

        UITexture entry = go.GetComponent<UITexture>();
        if (entry != null)
        {
            entry.mainTexture = null;

        }
    }

    public static void SetProgressValue(GameObject go, float num)
    {
        UIProgressBar progress = go.GetComponent<UIProgressBar>();
        if (progress != null)
        {
            // Clamped into 0 to 1: 1.3 becomes 1 and -0.2 becomes 0.
            progress.value = Mathf.Clamp01(num);
        }
    }

    //防止对滑动条赋值超过1
    public static void SetSliderValue(GameObject go, float num)
    {
        UISlider slider = go.GetComponent<UISlider>();
        if (slider != null)
        {
            slider.value = Mathf.Clamp01(num);
        }
    }

    public static void SetMulSliderValue(GameObject go, float num, bool isForce)
    {
        UISliderMultiple slider = go.GetComponent<UISliderMultiple>();
        if (slider != null)
        {
            if (isForce)
            {
                // The forced path hands num to the slider as is, without the clamp used below.
                slider.SetForceValue(num);
            }
            else
            {
                slider.value = Mathf.Clamp01(num);
            }
        }
    }

    public static void SetToggleIsEnabled(GameObject go, bool enable)
    {
        UIToggle toggle = go.GetComponent<UIToggle>();

        if (toggle != null)
        {
            toggle.isEnabled = enable;
        }
    }

    //数量滑动条多倍数量设置
    public static void SetMuliSliderNum(GameObject go, int num)
    {
        UISliderMultiple slider = go.GetComponent<UISliderMultiple>();
        if (slider != null)
        {
            slider.MultipleNum = num;
        }
    }

    public static void SetToggleEnabled(GameObject go, bool value)
    {
        UIToggle com = go.GetComponent<UIToggle>();
        if (com != null)
        {
            com.enabled = value;
        }
    }

    public static void SetToggleEnabledSetActiveSprite(GameObject go, bool value)
    {
        UIToggle com = go.GetComponent<UIToggle>();
        if (com != null)
        {
            com.enabled = value;

            //设置显示状态
            UIWidget activeSprite = com.activeSprite;
            if (activeSprite != null)
            {
                activeSprite.gameObject.SetActive(value);
            }

            UIWidget activeAnimation = com.activeSprite;
            if (activeAnimation != null)
            {
                activeAnimation.gameObject.SetActive(value);
            }
        }
    }
    /// <summary>
    /// 返回toggle控件的值
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static bool GetToggle(GameObject go)
    {
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            return toggle.value;
        }
        return false;
    }

    ///<summary>
    /// 重置Toggle的状态
    ///</summary>
    public static void ResetToggleState(GameObject go)
    {
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            // The toggle is always driven to false here, whatever its current state.
            toggle.Set(false);
        }
    }

    public static void SetToggle(GameObject go, bool value)
    {
        UIToggle com = go.GetComponent<UIToggle>();
        if (com != null)
        {
            com.value = value;
        }
    }

    public static void SetToggleSelect(GameObject go)
    {
        // Simulates a selection: the toggle is set on first, then every onClick delegate of a
        // UIButton on the same object runs directly, with no input event.
        SetToggle(go, true);

        var com = go.GetComponent<UIButton>();
        if (com != null)
        {
            foreach (EventDelegate e in com.onClick)
            {
                e.Execute();
            }
        }

    }

    public static void AddToggleChange(GameObject go, LuaFunction luafunc, object parm)
    {
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            toggle.onChange.Clear();
            // Clear first, so only this Lua function hears changes; it receives the toggle's
            // object and the parameter captured here.
            toggle.onChange.Add(new EventDelegate(delegate() { luafunc.Call(go, parm); }));
        }
    }

    public static void ActiveChildren(Transform t, bool bActive)
    {
        // Only direct children change state; deeper objects keep their own active flags.
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            child.gameObject.SetActive(bActive);
        }
    }

    public static void ResetPosition(GameObject go)
    {
        UIScrollView scrollView = go.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    public static void SetScrollViewDrag(GameObject go, bool status)
    {
        UIScrollView view = go.GetComponent<UIScrollView>();
        if (view != null)
        {
            // true stops dragging whenever the content already fits in the view.
            view.disableDragIfFits = status;
        }
    }

    public static void ScrollViewCenterOn(GameObject go, Transform t)
    {
        UICenterOnChild child = go.GetComponent<UICenterOnChild>();
        if (child != null)
        {
            child.CenterOn(t);
        }
    }

    public static void AddCenterOnFinishedWithData(GameObject go, LuaFunction luafunc, object data)
    {
        UICenterOnChild child = go.GetComponent<UICenterOnChild>();
        if (child != null)
        {
            // Replaces any earlier onCenter handler; Lua receives data and the object that was
            // centered.
            child.onCenter = delegate(GameObject centerObj)
            {
                luafunc.Call(data, centerObj);
            };
        }
    }

    public static void SetTableSortDelegate(GameObject go, LuaFunction callback)
    {
        UITable table = go.GetComponent<UITable>();
        if (table != null)
        {
            table.onDoSort = delegate(Transform a, Transform b)
            {
                // Runs for each pair compared while the table sorts.
                var returns = callback.Call(a, b);
                // The Lua comparator must return a number: negative, 0 or positive, as in
                // Comparison<Transform>. A nil return counts as 0; no return value at all throws.
                return Convert.ToInt32(returns[0]);
            };
        }
    }

    //排序方法添加
    public static void SetGridSortDelegate(GameObject go, LuaFunction callback)
    {
        UIGrid grid = go.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.onDoSort = delegate(Transform a, Transform b)
            {
                var returns = callback.Call(a, b);
                // Same comparator contract as the table version: the first Lua return value is
                // converted to an int sign.
                return Convert.ToInt32(returns[0]);
            };
        }
    }

    public static void SetTableRepositionNow(GameObject go)
    {
        UITable table = go.GetComponent<UITable>();
        if (table != null)
        {
            table.Reposition();
        }
    }

    public static void SetGridRepositionNow(GameObject go)
    {
        UIGrid grid = go.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    public static int GetGridColumnLimit(GameObject go)
    {
        UIGrid grid = go.GetComponent<UIGrid>();
        // 0 is returned when there is no grid, which callers cannot tell apart from a grid with no
        // line limit.
        int r = 0;
        if (grid != null)
        {
            r = grid.maxPerLine;
        }
        return r;
    }

    //经验书界面，经验书数量大于10的时候做滚动条处理
    public static float GetGridCellHeight(GameObject go)
    {
        UIGrid grid = go.GetComponent<UIGrid>();
        float cellHeight = 0f;
        if (grid != null)
        {
            cellHeight = grid.cellHeight;
        }
        return cellHeight;
    }

    public static void GridAddChild(GameObject go, GameObject child)
    {
        UIGrid grid = go.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.AddChild(child.transform);
        }
    }

    public static void SetInputValue(GameObject go, string content)
    {
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            input.value = content;
        }
    }

    public static string GetInputValue(GameObject go)
    {
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            return input.value;
        }
        return string.Empty;
    }

    public static void SetInputCharacterLimit(GameObject go, int limit)
    {
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            input.characterLimit = limit; 
        }
    }

    // 获得UIButton 的 layer信息

    public static string UICameraRaycastReturnHitObjLayerName(GameObject cameraObj, Vector3 inPos)
    {
        UICamera cam = cameraObj.GetComponent<UICamera>();
        // An empty string means the raycast hit nothing.
        GameObject hitObj = UICamera.RaycastReturnHitObj(cam, inPos);
        if (hitObj != null)
        {
            return LayerMask.LayerToName(hitObj.layer);
        }
        return string.Empty;
    }
    /// <summary>
    /// navObj:寻路物体, orCameraObj:OR摄像机，t：移动时间
    /// </summary>
    /// <param name="orNavObj"></param>
    /// <param name="orCameraObj"></param>
    /// <param name="t"></param>
    public static void OrNavgationSetOnPath(GameObject orNavObj, GameObject orCameraObj, float t, LuaFunction luaFunc)
    {
        ORNavigation nav = orNavObj.GetComponent<ORNavigation>();
        TagBuildingDir dir = nav.SetOnPath(orCameraObj, t);
        // Lua is called only when the path gives a real direction, and receives it as the enum's
        // int value.
        if (dir != TagBuildingDir.None)
        {
            luaFunc.Call((int)dir);
        }
    }

    /// <summary>
    /// 获得大地图栈的默认寻路方法和时间
    /// </summary>
    /// <param name="orNavObj"></param>
    /// <param name="luaFunc"></param>
    public static void GetDefaultNavTime(GameObject orNavObj, LuaFunction luaFunc)
    {
        ORNavigation nav = orNavObj.GetComponent<ORNavigation>();
        float inCityTime = nav.inCityDefaultNavTime;
        float outCityTime = nav.outCityDefaultNavTime;
        // Lua receives the in-city time first and the out-city time second.
        luaFunc.Call(inCityTime, outCityTime);
    }

    public static void SetCounterValue(GameObject go, int value, int max = 1, int min = 1, int step = 1, int step10 = 10)
    {
        if (go == null) return;

        UICounter ctr = go.GetComponent<UICounter>();
        // A missing object or counter leaves nothing changed.
        if (ctr == null) return;
        ctr.SetValue(value, max, min, step, step10);
    }

    public static int GetCounterValue(GameObject go)
    {
        // 1 is returned when the object or counter is missing, the same value as the default min
        // of SetCounterValue.
        if (go == null) return 1;

        UICounter ctr = go.GetComponent<UICounter>();
        if (ctr == null) return 1;

        return ctr.Value;
    }

    public static void ResetCounterValue(GameObject go, int value)
    {
        if (go == null) return;
        UICounter ctr = go.GetComponent<UICounter>();
        if (ctr == null) return;
        ctr.Reset(value);
    }

    public static void AddUICounterClick(GameObject go, LuaFunction luaFunc)
    {
        if (go == null) return;
        UICounter b = go.GetComponent<UICounter>();
        if (b != null)
        {
            // Replaces any earlier value-change handler, so only the latest Lua function is
            // called.
            b.onValueChange = delegate()
            {
                luaFunc.Call();
            };
        }
    }

    public static void AddTabClick(GameObject go, LuaFunction luaFunc)
    {
        if (go == null) return;
        UITabBase tabBase = go.GetComponent<UITabBase>();
        if (tabBase != null)
        {
            // The Lua function is stored as the tab's ClickCallBack and receives the tab object;
            // the click listener below only calls DoSelect.
            tabBase.ClickCallBack = delegate()
            {
                luaFunc.Call(go);
            };
            // Assignment replaces any click handler already on this listener, including ones set
            // through SetUIEventListenerClick.
            UIEventListener.Get(go).onClick = delegate(GameObject obj)
            {
                tabBase.DoSelect();
            };
        }
    }

    public static void SetTabLabelText(GameObject go, string text)
    {
        if (go == null) return;
        UITabBase tabBase = go.GetComponent<UITabBase>();
        if (tabBase != null)
        {
            tabBase.SetText(text);
        }
    }

    public static void DoTabSelect(GameObject go)
    {
        if (go == null) return;
        UITabBase tabBase = go.GetComponent<UITabBase>();
        if (tabBase != null)
        {
            tabBase.DoSelect();
        }
    }

    public static GameObject GetTabSelectTarget()
    {
        // Reads a static on UITabBase, so the result is shared across all tab groups; null when no
        // tab is selected.
        return UITabBase.selectTab == null ? null : UITabBase.selectTab.gameObject;
    }

    public static void SetUIWidgetGray(GameObject go)
    {
        UIWidget panel = go.GetComponent<UIWidget>();
        if (panel == null) return;
        // The three-argument Color constructor sets alpha to 1, so this also makes a faded widget
        // fully opaque; SetUIWidgetNormal restores white, also at alpha 1.
        panel.color = new Color(0, 0, 0);
    }

    public static void SetUIWidgetNormal(GameObject go)
    {
        UIWidget panel = go.GetComponent<UIWidget>();
        if (panel == null) return;
        panel.color = new Color(1, 1, 1);
    }

    public static void SetSkeletonModelGray(GameObject go)
    {
        if (go.renderer != null)
        {
            // Renderer.material gives this object its own material instance, created on first
            // access, so the color change does not reach other objects sharing the asset.
            go.renderer.material.SetColor("_MainColor", new Color(0, 0, 0));
        }
    }

    public static void SetSkeletonModelDark(GameObject go, bool isDark)
    {
        if (go.renderer != null)
        {
            if (isDark)
            {
                // Dark is 0.6 grey at 0.8 alpha; the other branch restores plain white.
                go.renderer.material.SetColor("_MainColor", new Color(0.6f, 0.6f, 0.6f, 0.8f));
            }
            else
            {
                go.renderer.material.SetColor("_MainColor", new Color(1, 1, 1));
            }
        }
    }

    public static void SetSkeletonModelNormal(GameObject go)
    {
        if (go.renderer != null)
        {
            go.renderer.material.SetColor("_MainColor", new Color(1, 1, 1));
        }
    }

    public static void SetSkeletonAnimationStop(GameObject go)
    {
        // The object is hidden first and the follow-up runs on the shared GCoroutine instance,
        // since a coroutine cannot be started from a component on an inactive object.
        go.SetActive(false);
        GCoroutine.GetInstance.StartCoroutine(SkeletonAnimationStop(go));
    }

    // 骨骼动画加载时显示黑色影子问题
    static IEnumerator SkeletonAnimationStop(GameObject go)
    {
        // WaitForSeconds uses scaled time, so a time scale of 0 holds the object hidden.
        yield return new WaitForSeconds(0.1f);
        go.SetActive(true);
        SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
        // With the SkeletonAnimation disabled its pose stops updating; SetSkeletonAnimationNormal
        // enables it again but does not reset the dark color, which SetSkeletonModelNormal does.
        skeAni.enabled = false;
        SetSkeletonModelDark(go, true);
    }

    public static void SetSkeletonAnimationNormal(GameObject go)
    {
        SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
        skeAni.enabled = true;
    }

    public static void SetButtonEnabled(GameObject go, bool status)
    {
        if (go == null) return;
        UIButton b = go.GetComponent<UIButton>();
        if (b != null)
        {
            b.isEnabled = status;
        }
    }
    public static bool GetButtonEnabled(GameObject go)
    {
        if (go == null) return false;
        UIButton b = go.GetComponent<UIButton>();
        if (b != null)
        {
            return b.isEnabled;
        }
        return false;
    }

    public static void SetDarkAll(GameObject go, bool isDark)
    {
        if (go == null) return;
        Function.SetDarkAll(go, isDark, true);
    }

    public static bool AddPanelComponent(GameObject go, int depth)
    {
        bool add = false;

        UIPanel panel = go.GetComponent<UIPanel>();
        // A panel that exists but is disabled does not count: a second UIPanel is added; the
        // return value is true only when a panel was added.
        if (panel == null || panel.enabled == false)
        {
            panel = go.AddComponent<UIPanel>();
            add = true;
        }

        panel.depth = depth;

        // Toggling active sends OnDisable and OnEnable to every component under go, so its widgets
        // re-register and pick up the new panel and depth.
        go.SetActive(false);
        go.SetActive(true);

        return add;
    }

    public static void RemovePanelComponent(GameObject go)
    {
        UIPanel panel = go.GetComponent<UIPanel>();
        if (panel != null)
        {
            // Disabling first runs the panel's OnDisable now, since Destroy only takes effect at
            // the end of the frame.
            panel.enabled = false;
            GameObject.Destroy(panel);
        }
    }

    public static int GetUIDepth(GameObject go)
    {
        UIPanel panel = go.GetComponent<UIPanel>();
        // A panel's depth takes precedence over a widget's; 0 is returned when neither is present.
        if (panel)
        {
            return panel.depth;
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget)
        {
            return widget.depth;
        }

        return 0;
    }

    public static void SetUIDepth(GameObject go, int depth)
    {
        UIPanel panel = go.GetComponent<UIPanel>();
        if (panel)
        {
            panel.depth = depth;
        }
        else
        {
            UIWidget widget = go.GetComponent<UIWidget>();
            if (widget)
            {
                widget.depth = depth;
            }
        }
    }

    /// <summary>
    /// 载入prefab缓存
    /// </summary>
    /// <param name="fillName"></param>
    /// <returns></returns>
    public static GameObject ResourcesLoad(string fillName)
    {
        // Like LoadPrefab, the as cast gives null both for a missing asset and for one that is not
        // a GameObject.
        return Resources.Load(fillName) as GameObject;
    }

    /// <summary>
    /// 异步请求纯资源路径
    /// </summary>
    /// <param name="szRes"></param>
    /// <param name="callback"></param>
    public static void LoadAsset(string szRes, LuaFunction callback)
    {
        GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.Down(szRes, delegate(object u)
        {
            // Lua receives the loaded result as text through ToString; callback may be null, in
            // which case the load still runs.
            string assetEntry = u.ToString();

            if (callback != null)
                callback.Call(assetEntry);

        }, szRes));
    }

    /// <summary>
    /// 异步请求纯资源路径
    /// </summary>
    /// <param name="szRes"></param>
    /// <param name="callback"></param>
    public static void LoadAssetList(LuaTable szRes, LuaFunction callback, LuaFunction onFinished)
    {
        System.Collections.IDictionaryEnumerator enumerator = szRes.GetEnumerator();

        // The count is taken once, before any load starts, and is compared against the completions
        // counted below.
        int Count = szRes.Count;

        int loaded = 0;

        while (enumerator.MoveNext())
        {
            // The table's keys are used as asset paths; its values are ignored.
            GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.Down(enumerator.Key.ToString(), delegate(object u)
            {
                // loaded is a single captured variable shared by every callback, so it counts
                // completions in whatever order they arrive; Lua's callback receives the running
                // count 1, 2, 3 and so on.
                loaded ++;

                string assetEntry = u.ToString();

                if (callback != null)
                    callback.Call(assetEntry, loaded);

                // onFinished fires when the count reaches the table size; an empty table starts no
                // loads, so onFinished is never called.
                if (loaded >= Count && onFinished != null)
                {
                    onFinished.Call();
                }
            }, enumerator.Key));
        }
    }

    /// <summary>
    /// 异步请求纯资源路径
    /// </summary>
    /// <param name="szRes"></param>
    /// <param name="callback"></param>
    public static void LoadAssetArray(LuaTable szRes, LuaFunction callback, LuaFunction onFinished)
    {
        System.Collections.IDictionaryEnumerator enumerator = szRes.GetEnumerator();

        int Count = szRes.Count;

        int loaded = 0;

        while (enumerator.MoveNext())
        {
            // Unlike LoadAssetList, the values are the asset paths, and the callback gets no
            // running count.
            GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.Down(enumerator.Value.ToString(), delegate(object u)
            {
                loaded++;

                string assetEntry = u.ToString();

                if (callback != null)
                    callback.Call(assetEntry);

                if (loaded >= Count && onFinished != null)
                {
                    onFinished.Call();
                }
            }, enumerator.Value));
        }
    }

    /// <summary>
    /// 载入资源
    /// </summary>
    /// <param name="fillName"></param>
    /// <returns></returns>
    public static UnityEngine.Object ResourceLoad(string fillName)
    {
        UnityEngine.Object obj = Resource.Load(fillName);

        return obj;
    }

    public static void UnloadResource(string szRes, bool unloadAllObject = false)
    {
        Resource.UnloadAsset(szRes, unloadAllObject);
    }

    //处理主界面切换背景图的时候，加载的临时资源
    public static void UnloadAllResource()
    {
        Resource.UnloadAllAsset();
    }

    /// <summary>
    /// 设置EventListener的Click回调
    /// </summary>
    /// <param name="target"></param>
    /// <param name="luafunc"></param>
    public static void SetUIEventListenerClick(GameObject target, LuaFunction luafunc)
    {
        if (target == null)
            return;

        // Assignment replaces any click handler on the target's listener; Lua receives the clicked
        // object.
        UIEventListener.Get(target).onClick = delegate(GameObject go)
        {
            luafunc.Call(go);
        };
    }

    ///<summary>
    /// 等待几秒回调
    ///</summary>
    public static void WaitSecondsFunc(float seconds, LuaTable luaTab, LuaFunction luaFunc)
    {
        GCoroutine.GetInstance.StartCoroutine(WaitSecond(seconds, luaTab, luaFunc));
    }

    ///<summary>
    /// 等待相应的秒数
    ///</summary>
    static IEnumerator WaitSecond(float seconds, LuaTable luaTab, LuaFunction luaFunc)
    {
        // WaitForSeconds uses scaled time, so with a time scale of 0 the Lua function is not
        // called until time runs again.
        yield return new WaitForSeconds(seconds);

        if (luaFunc != null)
        {
            // The Lua table is passed back as the only argument, giving the callback its context.
            luaFunc.Call(luaTab);
        }
    }
    /// <summary>
    /// 重新计算摄像机的屏幕视野范围
    /// </summary>
    public static void ResetCameraViewPort()
    {
        //是否执行
        if (!userNewScaleMethod)
            return;

        float offsetX = 0f;
        float offsetY = 0f;
        float cameraOffsetW = 1f;
        float cameraOffsetH = 1f;
        // Comparing width times 9 with height times 16 compares the screen ratio with 16:9 without
        // division; 1920x1080 gives 17280 on both sides, so neither branch runs and the
        // full-screen rect is kept.
        int x = Screen.width * 9;
        int y = Screen.height * 16;//手机是竖屏显示，所以高度要乘比例数

        if (x > y)
        {
            // Wider than 16:9 gets side bars: 2400x1080 gives offsetX = 0.5 - (16 * 1080 / 2400) /
            // 18 = 0.5 - 0.4 = 0.1, so the viewport is 0.8 of the width, centered.
            offsetX = 0.5f - (16f * Screen.height / Screen.width) / 18f;
            cameraOffsetW = 1f - offsetX * 2f;
        }
        else if (x < y)
        {
            // Narrower than 16:9 gets top and bottom bars: 1440x1080 gives offsetY = 0.5 - (9 *
            // 1440 / 1080) / 32 = 0.5 - 0.375 = 0.125, so the viewport is 0.75 of the height,
            // centered.
            offsetY = 0.5f - (9f * Screen.width / Screen.height) / 32f;
            cameraOffsetH = 1f - offsetY * 2f;
        }

        Rect rect = new Rect(offsetX, offsetY, cameraOffsetW, cameraOffsetH);

        // FindObjectsOfType skips inactive objects, so cameras that are disabled now or created
        // later keep their own rect until this runs again.
        Camera[] camObjs = UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[];

        for (int i = 0; i < camObjs.Length; i++)
        {
            camObjs[i].rect = rect;
        }

        UIRoot[] uiRoots = UnityEngine.Object.FindObjectsOfType(typeof(UIRoot)) as UIRoot[];

        for (int i = 0; i < uiRoots.Length; i++)
        {
            // Every UIRoot found gets shrinkPortraitUI switched off.
            uiRoots[i].shrinkPortraitUI = false;
        }
    }

    public static void ForceCameraUpdateTransform(GameObject go)
    {
        tk2dCameraAnchor cameraAnchor = go.GetComponent<tk2dCameraAnchor>();
        // No null check, so go must carry a tk2dCameraAnchor.
        cameraAnchor.ForceUpdateTransform();
    }

    public static void SetAnchorCamera(GameObject go)
    {
        tk2dCameraAnchor cameraAnchor = go.GetComponent<tk2dCameraAnchor>();
        // The anchor is pointed at a Camera on the same object; null when go has none.
        cameraAnchor.AnchorCamera = go.GetComponent<Camera>();
    }

    public static void SetListContentUpdate(GameObject go, LuaFunction luafunc)
    {
        if (go == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        // Each of these list setters replaces the previous handler rather than adding another; Lua
        // receives the panel, the cell and that cell's data.
        c.onContentUpdate = delegate(GameObject dragPanel, GameObject cell, object data)
        {
            luafunc.Call(dragPanel, cell, data);
        };
    }

    public static void SetListContentClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        c.onContentClick = delegate(GameObject dragPanel, GameObject item, GameObject target)
        {
            luafunc.Call(dragPanel, item, target);
        };
    }

    ///<summary>
    /// UILoopDraggablePanel.onPageIndexChanged
    ///</summary>
    public static void SetListPageIndexChanged(GameObject go, LuaFunction luafunc)
    {
        if (go == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        c.onPageIndexChanged = delegate(GameObject dragPanel, int index)
        {
            luafunc.Call(dragPanel, index);
        };
    }

    public static void SetListData(GameObject go, LuaTable data)
    {
        if (go == null) return;
        if (data == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        c.setData(data, true);
    }


    public static void SetListJumpTo(GameObject go, int index)
    {
        if (go == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        c.JumpTo(index);
    }

    ///<summary>
    /// 跳转到指定的Page界面
    ///</summary>
    public static void SetListScrollToIndex(GameObject go, int index)
    {
        if (go == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        c.ScrollToIndex(index);
    }

    ///<summary>
    /// 跳转到指定的移动距离
    ///</summary>
    public static void SetListScrollTo(GameObject go, float value)
    {
        if (go == null) return;
        UILoopDraggablePanel c = go.GetComponent<UILoopDraggablePanel>();
        if (c == null) return;

        c.ScrollTo(value);
    }
    /// <summary>
    /// 有些列表是"三对齐设置"，当在其他页面停止的当页面就停在那儿（不用回到三对齐的位置）
    /// </summary>
    /// <param name="go"></param>
    /// <param name="status"></param>
    public static void SetListConstrainToNextCell(GameObject go, bool status)
    {
        if (go == null) return;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return;
        panel.needConstrainToNextCell = status;
    }

    public static void SetListDisableDragIfFits(GameObject go, bool status)
    {
        if (go == null) return;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return;
        panel.disableDragIfFits = status;
    }

    public static void SetListCellTemplateName(GameObject go, string name)
    {
        if (go == null) return;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return;
        panel.PrefabPath = name;
    }

    public static LuaTable GetListCellData(GameObject go, GameObject cell)
    {
        if (go == null) return null;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return null;
        // The as cast gives null when the cell's data is not a Lua table.
        return panel.getData(cell) as LuaTable;
    }

    ///<summary>
    /// 获取指定格子的索引值
    ///</summary>
    public static int GetListCellDataIndex(GameObject go, GameObject cell)
    {
        // -1 means no object or no list component, distinct from any real index.
        if (go == null) return -1;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return -1;
        return panel.getDataIndex(cell);
    }

    public static void ClearListCells(GameObject go)
    {
        if (go == null) return;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return;
        panel.ClearCell();
    }

    public static void ClearListDatas(GameObject go)
    {
        if (go == null) return;
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return;
        panel.clearDatas(true);
    }

    public static int GetListCellNum(GameObject go)
    {
        if (go == null) return 0;

        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return 0;
        // The cell count is read from the list's Grid.
        return panel.Grid.cellNum;
    }

    public static void SetListCellNum(GameObject go,int num)
    {
        // Unlike the getter, there is no null check on go here.
        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel != null)
        {
            panel.Grid.cellNum = num;
        }
    }

    public static int GetListMaxPerLine(GameObject go)
    {
        if (go == null) return 0;

        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel == null) return 0;
        return panel.Grid.maxPerLine;
    }


    public static void SetListDisableDrag(GameObject go, bool status)
    {
        if (go == null) return;

        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel != null)
        {
            panel.disableDrag = status;
        }
    }


    public static void SetListDragStart(GameObject go, LuaFunction luafunc)
    {
        if (go == null) return;

        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel != null)
        {
            panel.onDragStart = delegate(GameObject dragPanel)
            {
                luafunc.Call(dragPanel);
            };
        }
    }

    public static void SetListDragFinished(GameObject go, LuaFunction luafunc)
    {
        if (go == null) return;

        UILoopDraggablePanel panel = go.GetComponent<UILoopDraggablePanel>();
        if (panel != null)
        {
            panel.onDragFinished = delegate(GameObject dragPanel)
            {
                luafunc.Call(dragPanel);
            };
        }
    }

    public static void SetListEnabled(GameObject go, bool value)
    {
        UILoopDraggablePanel com = go.GetComponent<UILoopDraggablePanel>();
        if (com != null)
        {
            com.enabled = value;
        }
    }

    /// <summary>
    /// 发送HTTP Request
    /// </summary>
    public static void SendHttpRequest(string platFormUri, LuaTable table, LuaFunction luaFunc)
    {
        WWWForm httpForm = new WWWForm();
        var it = table.GetEnumerator();
        // Reset puts the enumerator before the first entry, so MoveNext visits every pair.
        it.Reset();
        while (it.MoveNext())
        {
            object value = it.Value;
            string key = it.Key.ToString();
            // Every pair becomes a string form field: a Lua number 3 arrives as a double and is
            // sent as "3", and a boolean becomes "True" or "False".
            httpForm.AddField(key, value.ToString());
        }

        // With a null or empty address nothing is sent and the Lua function is never called.
        if (!string.IsNullOrEmpty(platFormUri))
        {
            // 匿名方法的调用，返回message < request, response
            new HTTP.Request("post", platFormUri, httpForm).Send((request) =>
            {
                // A missing response drops out silently, so Lua hears neither success nor failure
                // in that case.
                if (request.response == null)
                {
                    return;
                }
                if (luaFunc != null)         // 有结果返回
                {
                    Hashtable response = request.response.Object;
                    // The response body's Hashtable is converted into a Lua table and passed with
                    // the status.
                    LuaTable responseTable = ParseHashtableToLuatable(response);

                    luaFunc.Call(request.response.status, responseTable);
                }
            });
        }
    }

    /// <summary>
    /// 将Hashtable结构数据转换为Luatable结构
    /// </summary>
    public static LuaTable ParseHashtableToLuatable(Hashtable hashData)
    {
        if (hashData == null)
            return null;

        LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

        // The new table comes from the current Lua state of LuaScriptMgr.
        if (lua != null) table = lua.NewTable();

        foreach (DictionaryEntry item in hashData)
        {
            if (item.Value is ArrayList)
            {
                ArrayList list = item.Value as ArrayList;
                LuaTable luatable = lua.NewTable();
                // List items are stored from index 1, as Lua arrays expect, and only items that
                // are Hashtables are converted; other items leave their slot empty, so [ {a}, 5,
                // {b} ] fills t[1] and t[3] only.
                for (int count = 0; count < list.Count; count++)
                {
                    if (list[count] is Hashtable)
                    {
                        Hashtable t = list[count] as Hashtable;
                        luatable[count + 1] = ParseHashtableToLuatable(t);
                    }
                }
                table.Set(item.Key.ToString(), luatable);
            }
            else if (item.Value is Hashtable)
            {
                Hashtable t = item.Value as Hashtable;

                // Nested Hashtables are converted recursively, so the Lua table has the same
                // shape.
                table.Set(item.Key.ToString(), ParseHashtableToLuatable(t));
            }
            else
            {
                // Any other value is stored as it is, without conversion.
                table.Set(item.Key.ToString(), item.Value);
            }
        }
        return table;
    }

    public static LuaTable ParseMonsterDictionaryToLuatable(Dictionary<string, List<ResMonster>> hashData)
    {
        LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

        if (lua != null) table = lua.NewTable();

        foreach (KeyValuePair<string, List<ResMonster>> item in hashData)
        {
            // A List always satisfies IList, so every entry is converted; elements are stored as
            // the ResMonster objects themselves, from index 1.
            if (typeof(IList).IsAssignableFrom(item.Value.GetType()))
            {
                IList list = item.Value;
                LuaTable luatable = lua.NewTable();
                for (int count = 0; count < list.Count; count++)
                {
                    luatable[count + 1] = list[count];
                }
                table.Set(item.Key, luatable);
            }
        }
        return table;
    }

    /// <summary>
    /// 将Dictionary结构数据转换为Luatable结构
    /// </summary>
    public static LuaTable ParseDictionaryToLuatable(Dictionary<string, object> hashData)
    {
        LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

        if (lua != null) table = lua.NewTable();

        foreach (KeyValuePair<string, object> item in hashData)
        {
            // Values must be non-null because GetType is called on each one.
            if (typeof(IDictionary).IsAssignableFrom(item.Value.GetType()))
            {
                Dictionary<string, object> t = item.Value as Dictionary<string, object>;
                table.Set(item.Key, ParseDictionaryToLuatable(t));
            }
            else if (typeof(IList).IsAssignableFrom(item.Value.GetType()))
            {
                IList list = (IList)item.Value;
                LuaTable luatable = lua.NewTable();
                for (int count = 0; count < list.Count; count++)
                {
                    // List entries are stored from index 1 and keep their own type; nested
                    // dictionaries inside lists are not converted.
                    luatable[count + 1] = list[count];
                }
                table.Set(item.Key, luatable);
            }
            else
            {
                table.Set(item.Key, item.Value);
            }
        }
        return table;
    }

    public static LuaTable ParseBuffDictionaryToLuatable(Dictionary<int, ResBuff> hashData)
    {
        LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

        if (lua != null) table = lua.NewTable();

        foreach (KeyValuePair<int, ResBuff> item in hashData)
        {
           
            // Integer keys are stored as strings, so 1001 becomes "1001" and Lua must index with
            // the string form.
            table.Set(item.Key.ToString(), item.Value);
            
        }
        return table;
    }

    public static LuaTable ParseMSItemListToLuatable(List<MSItemInfo> hashData)
    {
        LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

        if (lua != null) table = lua.NewTable();

        for (int i = 0; i < hashData.Count; i++)
        {
            // Keys are the strings "1", "2" and so on, not numbers, so ipairs and t[1] do not see
            // them; Lua must use t["1"] or pairs.
            table.Set((i + 1).ToString(), hashData[i]);

        }
        
        return table;
    }

    public static LuaTable ParseDieEffectListToLuatable(List<ResDieEffect> hashData)
    {
        LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

        if (lua != null) table = lua.NewTable();

        for (int i = 0; i < hashData.Count; i++)
        {
            // Same string-key layout as ParseMSItemListToLuatable.
            table.Set((i + 1).ToString(), hashData[i]);
        }

        return table;
    }

    /// <summary>
    /// 连接平台Http服务器
    /// </summary>
    public static void ConnectToPlatForm(LuaTable data, LuaFunction luaFunc)
    {
        string connectGateUri = string.Empty;

        int spid = GetSPID();

        connectGateUri = Urls.Logic_Server;

        // 设置HTTP消息内容
        data["spid"] = spid;
        data["device"] = SystemInfo.deviceName;
        data["os"] = SystemInfo.operatingSystem;
        // The key "mac" carries SystemInfo.deviceUniqueIdentifier.
        data["mac"] = SystemInfo.deviceUniqueIdentifier;

        // 发送http Request请求
        SendHttpRequest(connectGateUri, data, luaFunc);
    }

    public static int GetSPID()
    {
        int spid = 0;

        // The value comes straight from Urls.channleId.
        spid = Urls.channleId;

        return spid;
    }

    public static string GetSkeletonAnimationName(GameObject go)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                // An empty string is returned when the object or its SkeletonAnimation is missing.
                return skeAni.animationName;
            }
        }
        return string.Empty;
    }

    public static void SetSkeletonAnimationName(GameObject go, string name)
    {
        if (go != null && !string.IsNullOrEmpty(name))
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null )
            {
                // A name that is not in the skeleton data is ignored and the current animation
                // stays; this reads state, so the animation must already be initialized.
                if (skeAni.state.Data.skeletonData.FindAnimation(name) != null)
                {
                    skeAni.animationName = name;
                }
            }
        }
    }

    public static void InitializeSkeletonAnimation(GameObject go)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                skeAni.Initialize();
            }
        }
    }

    public static void UpdateSkeleton(GameObject go, float deleta)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                skeAni.UpdateSkeleton(deleta);
            }
        }
    }

    public static void AddSkeletonAnimationCompleteFunc(GameObject go, LuaFunction luaFunc)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                // Initialize runs first so that state exists before subscribing.
                skeAni.Initialize();

                // Each call adds another handler and nothing here removes them, so calling twice
                // makes every completion call Lua twice; Lua receives sender.ToString() and the
                // object's name.
                skeAni.state.Complete += delegate(object sender, CompleteArgs e)
                {
                    if (luaFunc != null)
                    {
                        luaFunc.Call(sender.ToString(), go.name);
                    }
                };
            }
        }
    }

    public static void ClearSkeletonAnimation(GameObject go)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                skeAni.Clear();
            }
        }
    }

    public static void ClearSkeletonAnimationAndAssetData(GameObject go)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                if (skeAni.skeletonDataAsset != null)
                {
                    // The asset's data is cleared and the reference dropped before the animation
                    // itself is cleared.
                    skeAni.skeletonDataAsset.Clear();
                    skeAni.skeletonDataAsset = null;
                }
                skeAni.Clear();
            }
        }
    }

    public static void SetSkeletonAnimation(GameObject go, int trackIndex, string animationName, bool loop)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                // Initialize, loop and _animationName are always set, but the track only switches
                // when the skeleton data holds the animation; an unknown name leaves the track
                // playing while _animationName already holds the new name.
                skeAni.Initialize();
                skeAni.loop = loop;
                skeAni._animationName = animationName;

                if (skeAni.skeletonDataAsset != null)
                {
                    SkeletonData data = skeAni.skeletonDataAsset.GetSkeletonData(true);
                    if (data != null)
                    {
                        if (data.FindAnimation(animationName) != null)
                        {
                            skeAni.state.SetAnimation(trackIndex, animationName, loop);
                        }
                    }
                }
            }
        }
    }

    public static void AddSkeletonAnimationEventFunc(GameObject go, LuaFunction luaFunc)
    {
        if (go != null)
        {
            SkeletonAnimation skeAni = go.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                skeAni.Initialize();

                skeAni.state.Event += delegate(object sender, EventTriggeredArgs e)
                {
                    if (luaFunc != null)
                    {
                        // Lua receives only the event's name, not its numeric or string payload.
                        luaFunc.Call(e.Event.Data.Name);
                    }
                };
            }
        }
    }

    public static void UpdateRebelMonsterHp(int monsterId, int hp)
    {
        CharacterManager.Instance.UpdateMsGameObjectHp(monsterId, hp);
    }

    public static void GoToGamePlay()
    {
        // The same event goes out through GMessenger and through Lua's ViewEvent.Brocast, so
        // listeners on either side react; the other game-flow methods below follow the same
        // pattern.
        GMessenger.Broadcast("GoToGamePlay");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "GoToGamePlay");
    }

    public static void PVPUnitInit()
    {
        PVPFloorManager.Instance.InitPVPUint();
    }

    // 竞技场开始界面显示
    public static void PVPLoaded()
    {
        GMessenger.Broadcast("PvpStart");
    }

    // 竞技场犯规处理
    public static void PVPFailed()
    {
        GMessenger.Broadcast("PvpFailed");
        // Passing an explicit object array has the same effect as the params form used elsewhere.
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "PvpFailed"});
    }

    public static void GoToDailyGamePlay()
    {
        GMessenger.Broadcast("GoToDaily");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "GoToDaily");
    }

    ///<summary>
    /// 开始勇者试炼数值战斗
    ///</summary>
    public static void StartBraveTowerBattle()
    {
        GMessenger.Broadcast("GoToBraveTower");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "GoToBraveTower");
    }

    public static void MissionStart()
    {
        if (WaveModeManager2._instance != null)
        {
            // Spawners are found by the tag "Spanwer" exactly as written; every object with that
            // tag must carry a SpawnType.
            GameObject[] spwners = GameObject.FindGameObjectsWithTag("Spanwer");
            foreach (GameObject spwner in spwners)
            {
                // Only spawners whose type is SpawnStart are started, and only while a
                // WaveModeManager2 exists; the broadcasts below run either way.
                if (spwner.GetComponent<SpawnType>().Type == SpawnType.Spawn_Type.SpawnStart)
                    spwner.GetComponent<SpawnType>().SpawnStart();
            }
        }

        GMessenger.Broadcast("OnMissionStartAnimCompleted");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "OnMissionStartAnimCompleted");
    }

    /// <summary>
    /// 获取游戏里固定的版本号
    /// </summary>
    public static string GetVersions()
    {
        // Slashes are removed and underscores become dots, so a string of the form "/v_1_2" gives
        // "v.1.2".
        return "/v_0_1_0_1".Replace("/", string.Empty).Replace("_", ".");
    }

    public static string GetRoleInfoUID()
    {
        string uid = UserInfoManager.Instance.UID;
        // A null or empty UID is reported as "0".
        if( string.IsNullOrEmpty(uid)){
            uid = "0";
        }
        return uid;
    }

    ///<summary>
    /// 返回到主界面
    ///</summary>
    public static void GoToLobby()
    {
        GMessenger.Broadcast("GoToGameLobby");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "GoToGameLobby");
    }

    public static void PVPStart(LuaTable enemyData)
    {
        PvpInfoManager.GetInstance.BeginPVP(enemyData);
    }

    public static void ChallengStart()
    {
        // Sends the same events as MissionStart but does not start any spawners.
        GMessenger.Broadcast("OnMissionStartAnimCompleted");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "OnMissionStartAnimCompleted");
    }

    public static MSGameObject GetMsHero()
    {
        // Returns the first character with the "Hero" tag, or null when none has it.
        return CharacterManager.Instance.CharacterList.Find(heroPredicate);
    }

    public static MSGameObject GetMsSlug(int slugConfigId)
    {
        MSGameObject slug = CharacterManager.Instance.SlugList.Find(delegate(MSGameObject rhs)
         {
             // Matches on configuration ID and returns the first match, or null.
             return rhs.ID == slugConfigId;
         });
        return slug;
    }

    public static SlugObject GetSlugByID(int slugConfigId)
    {
        MSUnitObject slug = Battle.Instance.ReadySlugs.Find(delegate(MSUnitObject rhs)
        {
            return rhs.ID == slugConfigId;
        });

        // Null both when no ready slug has the ID and when the match is not a SlugObject.
        return slug as SlugObject;
    }

    public static MSSlugData ParseMSGameObjectDataToMSSlugData(MSGameObjectData msGoData)
    {
        // These conversions use as, so a mismatched type gives null rather than an exception.
        return msGoData as MSSlugData;
    }

    public static MSHeroData ParseMSGameObjectDataToMSHeroData(MSGameObjectData msGoData)
    {
        return msGoData as MSHeroData;
    }

    public static MSEnemyData ParseMSGameObjectDataToMSEnemyData(MSGameObjectData msGoData)
    {
        return msGoData as MSEnemyData;
    }

    public static MSGameObject GetMsSlugByIndex(int index)
    {
        // No bounds check; an index outside the slug list throws.
        return CharacterManager.Instance.SlugList[index];
    }

    public static void RegisterDelegateMsGameObjectSetHP(MSGameObject msGo, LuaFunction luafunc, object data)
    {
        // Assignment replaces any earlier HP handler; Lua receives data and the HP progress.
        msGo.GameObjectData.OnSetHP = delegate(float hpProgress)
        {
            luafunc.Call(data, hpProgress);
        };
    }

    public static void RegisterDelegateMSUnitObjectSetHP(MSUnitObject msGo, LuaFunction luafunc, object data )
    {
        if (msGo == null) return;

        // Replaces any earlier handler; the force flag is passed to Lua as the third argument.
        msGo.OnSetHP = delegate(float hpProgress, bool force)
        {
            luafunc.Call(data, hpProgress, force);
        };
    }

    public static void RemoveDelegateMSUnitObjectSetHP(MSUnitObject msGo, LuaFunction luafunc, object data)
    {
        if (msGo == null) return;
        // OnSetHP is cleared whichever Lua function set it.
        msGo.OnSetHP = null;
    }

    public static void RemoveDelegateMsGameObjectSetHP(MSGameObject msGo)
    {
        msGo.GameObjectData.OnSetHP = null;
    }


    public static void RegisterDelegateMsGameObjectSkillCDOver(MSSkill skill, LuaFunction luafunc, object data)
    {
        if (skill == null)
            return;
        // Replaces any earlier cooldown handler; Lua receives data when the cooldown ends.
        skill.OnCoolDownFinish = delegate()
        {
            luafunc.Call(data);
        };
    }

    public static void ShowSkillCDTips(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(true);
            // A zero-duration TweenAlpha applies alpha 1 immediately, so the 2-second fade to 0
            // that follows always starts from fully opaque; the object stays active at alpha 0
            // afterwards.
            TweenAlpha.Begin(obj, 0, 1);
            TweenAlpha.Begin(obj, 2, 0);
        }
    }

    //梯形展示动画，放大alpha，缩小敲出
    public static void ShowScaleAnim(GameObject obj, float time,float scale)
    {
        if (obj != null)
        {
            obj.SetActive(true);
            // The object snaps to the given scale first, then tweens back to one over time.
            TweenScale.Begin(obj, 0, Vector2.one * scale);
            TweenScale.Begin(obj, time, Vector2.one);
        }
    }

    /// <summary>
    /// 最后一波提示
    /// </summary>
    /// <param name="obj"></param>
    public static void PlayLastWave(GameObject obj)
    {
        if (obj != null)
        {
            // GameObject.Find sees only active objects, so the animation is skipped only while
            // "MapManager/WaveHud" is active.
            if (GameObject.Find("MapManager/WaveHud"))
                return;
            ScaleAnim anim = obj.GetComponent<ScaleAnim>();
            // The ScaleAnim component is added on first use and reused after that.
            if (anim == null)
                anim = obj.AddComponent<ScaleAnim>();
            anim.Play();
        }
    }

    public static void RemoveDelegateMsGameObjectSkillCDOver(MSSkill skill)
    {
        // No null check, so skill must not be null.
        skill.OnCoolDownFinish = null;
    }

    public static void RegisterDelegateWaveChange(SpawnType type, LuaFunction luafunc, object data)
    {
        if (type == null)
            return;
        // Each call stores the spawner, function and data with the delegate it added; calling
        // twice with the same three values adds two entries, which need two removals.
        SpawnType.WaveChange listener = delegate()
        {
            luafunc.Call(data);
        };
        waveChangeListeners.Add(new KeyValuePair<object[], SpawnType.WaveChange>(new object[] { type, luafunc, data }, listener));
        type.OnWaveChange += listener;
    }

    public static void RegisterDelegateSectorChange(LuaFunction luafunc, object data)
    {
        // The delegate is not stored anywhere, so this class offers no matching removal, and
        // repeated calls stack handlers on the event.
        Battle.Instance.OnSectorChange += delegate()
        {
            luafunc.Call(data);
        };
    }

    public static void RemoveDelegateWaveChange(SpawnType type, LuaFunction luafunc, object data)
    {
        if (type == null)
            return;
        // Takes off the listener that RegisterDelegateWaveChange added for the same spawner,
        // function and data.
        int index = waveChangeListeners.FindIndex(delegate(KeyValuePair<object[], SpawnType.WaveChange> l)
        {
            // The spawner is matched by reference; function and data by object.Equals, so a boxed
            // number 5 matches another boxed 5. The first matching entry is taken.
            return l.Key[0] == (object)type && object.Equals(l.Key[1], luafunc) && object.Equals(l.Key[2], data);
        });
        if (index < 0)
            return;
        // The exact delegate that was added is taken off the event before its registry entry is
        // dropped.
        type.OnWaveChange -= waveChangeListeners[index].Value;
        waveChangeListeners.RemoveAt(index);
    }

    public static void StartBlink(GameObject go)
    {
        UIBlinkSprite blink = go.GetComponent<UIBlinkSprite>();
        if (blink != null)
        {
            // The blink starts with 0 as its argument.
            blink.StartBlink(0f);
        }
    }

    public static void StopBlink(GameObject go)
    {
        UIBlinkSprite blink = go.GetComponent<UIBlinkSprite>();
        if (blink != null)
        {
            blink.StopBlink();
        }
    }

    public static void InBattleOnJumpBtnPress(GameObject go)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        // No null check in these input helpers, so go must carry a UIInputConnector.
        inputConn.OnPress_JumpButton();
    }

    public static void InBattleOnJumpBtnRelease(GameObject go)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        inputConn.OnRelease_JumpButton();
    }

    /// <summary>
    /// 在战斗场景按下射击键
    /// </summary>
    public static void InBattleOnShootBtnPress(GameObject go)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        inputConn.OnPress_ShootButton();
    }

    /// <summary>
    /// 在战斗场景释放射击键
    /// </summary>
    public static void InBattleOnShootBtnRelease(GameObject go)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        inputConn.OnRelease_ShootButton();
    }

    /// <summary>
    /// 在战斗场景按下第二个射击键
    /// </summary>
    public static void InBattleOnSubShootBtnPress(GameObject go)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        inputConn.OnPress_SubShootButton();
    }

    /// <summary>
    /// 在战斗场景释放第二个射击键
    /// </summary>
    public static void InBattleOnSubShootBtnRelease(GameObject go)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        inputConn.OnRelease_SubShootButton();
    }

    public static void SetUIInputConnectorTargetController(GameObject go, MSControllerBase targetController)
    {
    }

    public static void SetUIInputConnectorTargetController(GameObject go, IUIInputController targetController)
    {
        UIInputConnector inputConn = go.GetComponent<UIInputConnector>();
        // Same requirement as the input helpers: go must carry a UIInputConnector.
        inputConn.TargetController = targetController;
    }

    ///<summary>
    /// 切换摄像机的目标Trans
    ///</summary>
    public static void SetCameraControllerTargetTrans(Transform targetTrans)
    {
        // Uses the static instance, which must exist when this is called.
        CameraController._instance.CameraTargetTrans = targetTrans;
    }

    public static SlugController ParseMsControllerBaseToSlugController(MSControllerBase controllerBase)
    {
        return controllerBase as SlugController;
    }

    public static void ControlObjectChange(MSGameObject curObject)
    {
        if (curObject.GameObjectData)
        {
            // The object is made immune while it is being changed; SkillManagerSlugChange switches
            // immunity off again afterwards.
            curObject.GameObjectData.Immune = true;
        }
    }

    public static void SkillManagerSlugChange(int lineIndex, MSGameObject slugGo, bool isPlayer)
    {
        // The steps run in this order: skill manager, directing setup, the OnSlugChange broadcast,
        // immunity off, then passive buffs.
        SkillManager.instance.SlugChange(lineIndex, slugGo, isPlayer);
        if (slugGo != null)
        {
            DirectingManager.instance.InitDirectings(slugGo.gameObject);
        }

        GMessenger<int, MSGameObject>.Broadcast("OnSlugChange", lineIndex, slugGo);

        if( slugGo.GameObjectData){
            slugGo.GameObjectData.Immune = false;
        }

        SlugController sc = slugGo.Controller as SlugController;
        // Passive buffs are activated only when the slug's controller is a SlugController.
        if( sc )
        {
            sc.ActivationPassiveBuff();
        }
    }

    public static void MSUtilUpdateSlugSkillUI(MSGameObject msGameObj)
    {
        MSUtil.UpdateSlugSkillUI(msGameObj);
    }

    /// <summary>
    /// 启用，关闭UICamera
    /// </summary>
    public static void MSUtilEnableUICamera(bool value_)
    {
        MSUtil.EnableUICamera(value_);
    }

    public static void BoardSlugGetOn(MSGameObject msObj, LuaFunction luafunc)
    {
        BoardSlug component = msObj.ComponentsObject.GetComponent<BoardSlug>();
        if (component != null)
        {
            // A fresh, default SlugFloodAttackParams is passed; Lua is called when getting on
            // completes.
            component.GetOn(new SlugFloodAttackParams(), delegate()
            {
                if (luafunc != null)
                {
                    luafunc.Call();
                }
            });
        }
    }

    public static void BoardSlugGetOn(GameObject msObj, LuaFunction luafunc)
    {
        HeroController heroContrl = Battle.Instance.MainHero.Controller;
        if (heroContrl == null) return;
        // The hero's motion is stopped and its state set to Boarding before the end handler is
        // assigned.
        heroContrl.Unit.Motion.Stop(null);
        heroContrl.Unit.StateID = StateID.Boarding;

        // Assignment replaces any earlier boarding-end handler; when it fires, Lua runs first and
        // then the hero's AI is stopped with false.
        heroContrl.OnHeroBoadingEnd = delegate()
        {
            if (luafunc != null)
            {
                luafunc.Call();
            }

            heroContrl.Unit.StopAI(false);
        };
    }

    public static void BoardSlugGetOff(MSGameObject msObj, LuaFunction luafunc, object data)
    {
        BoardSlug component = msObj.GetComponentInChildren<BoardSlug>();
        // When the unit is already off the slug, Lua is called at once; both paths pass data and
        // msObj. The BoardSlug component must exist.
        if (component.IsOnSlug)
        {
            component.GetOff(delegate()
            {
                luafunc.Call(data, msObj);
            });
        }
        else
        {
            luafunc.Call(data, msObj);
        }
    }

    public static void BoardSlugGetOff(MSUnitObject msObj, LuaFunction luafunc, object data)
    {
        SlugObject slug = msObj as SlugObject;
        // A unit that is not a SlugObject returns quietly without calling Lua.
        if (slug == null) return;
        // The slug's motion and AI are stopped, then the hero's motion, before UnBoarding starts.
        slug.Motion.Stop(null);
        slug.StopAI(false);

        HeroController heroContrl = Battle.Instance.MainHero.Controller;
        if (heroContrl == null) return;
        heroContrl.Unit.Motion.Stop(null);
        heroContrl.UnBoarding();

        // This replaces the handler set by BoardSlugGetOn, so only the latest boarding call's Lua
        // function runs at the end.
        heroContrl.OnHeroBoadingEnd = delegate()
        {
            if (luafunc != null)
            {
                luafunc.Call(data, msObj);
            }
        };
    }

    public static void SetMSGameObjectCurSectorID(MSGameObject msObj, int curSectorID)
    {
        msObj.CurSectorID = curSectorID;
    }

    public static void GMessengerBroadcastOnChangeSlug(int index)
    {
        GMessenger<int>.Broadcast("OnChangeSlug", index);
    }

    public static void GMessengerBroadcastSlugChange(int index, MSGameObject msObj)
    {
        GMessenger<int, MSGameObject>.Broadcast("OnSlugChange", index, msObj);
    }

    //用在MessageHud里：每当替换座驾时，会发生消息，使得左边头像变化
    public static void GMessengerBroadcastSlugChangeCount()
    {
        GMessenger.Broadcast("SlugChangeCount");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "SlugChangeCount");
    }

    /// <summary>
    /// 设置当前战斗的进度，在boss战后要设置成GameStatus.InGameProgress.InBossBattle
    /// </summary>
    /// <param name="progress"></param>
    public static void SetCurGameProgress(int progress)
    {
        if (GameStatus.instance != null)
        {
            // The enum cast does not check range, so any int is stored as given.
            GameStatus.instance.CurInGameProgress = (GameStatus.InGameProgress)progress;
        }
    }

    public static float GetGameStatusTimeScale()
    {
        return GameStatus.instance.TimeScale;
    }

    public static int GetCurGameProgress()
    {
        if( GameStatus.instance != null ){
            return (int)GameStatus.instance.CurInGameProgress;
        }

        // -1 is returned when no GameStatus instance exists.
        return -1;
    }

    /// <summary>
    /// 重置timescale
    /// </summary>
    public static void BroadcastContinueGame()
    {
        GMessenger.Broadcast("ContinueGame");
    }

    public static bool TestSpeedSetSpeed()
    {
        if (TestSpeed._instance != null)
        {
            TestSpeed._instance.SetSpeed();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是否所有座驾死亡，也就是英雄的场景里的每个座驾，和当前座驾
    /// </summary>
    /// <returns></returns>
    public static bool IsAllSlugDead()
    {
        // An empty slug list counts as all dead.
        foreach (MSGameObject slug in CharacterManager.Instance.SlugList)
        {
            if (!slug.IsDead)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 判断是否所有onCallSlugs里的退座驾都死亡，如果没有，就不会弹出失败界面，让退座驾继续出来战斗。和当前座驾
    /// </summary>
    /// <returns></returns>
    public static bool IsSlugAllDead()
    {
        // Ready slugs are checked first, then the current slug; no ready slugs and no current slug
        // counts as all dead.
        foreach (MSUnitObject msUnit in Battle.Instance.ReadySlugs)
        {
            if (!msUnit.IsDead)
            {
                return false;
            }
        }

        if ((Battle.Instance.CurSlug != null) && (!Battle.Instance.CurSlug.IsDead))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 与MSObjectGenerator里的方法相比，加上了对生成的对象的图层属性的判定，因为不这样做，有时候就会找不到上层上的对象
    /// </summary>
    /// <param name="id"></param>
    /// <param name="layerName"></param>
    /// <returns></returns>
    public static GameObject AppearHandleSkeleton(int id, string layerName)
    {
        GameObject go = MSObjectGenerator.Instance.GenerateMSSlugSkeletonData(id);
        if (go == null)
            return null;
        SkeletonAnimation sEffect = go.GetComponentInChildren<SkeletonAnimation>();
        if (sEffect == null)
            return null;
        // Only the object holding the SkeletonAnimation gets the layer; the rest of go's hierarchy
        // keeps its layers.
        sEffect.gameObject.layer = LayerMask.NameToLayer(layerName);

        //这个特效要停止播放
        sEffect.timeScale = 0;
        return go;
    }

    ///<summary>
    /// 播放声音片段
    ///</summary>
    public static void MasterAudioPlaySound(string soundName)
    {
        // Plays at full volume with the remaining arguments left at their defaults.
        MasterAudio.PlaySound(soundName, 1f, null, 0f, null, false, false);
    }

    /// <summary>
    /// 载入骨骼动画
    /// </summary>
    public static void LoadSkeletonAnimation(GameObject animObj, string animationPath,string skinName, LuaFunction func)
    {
        // An empty path does nothing, and func is never called in that case.
        if (!string.IsNullOrEmpty(animationPath))
        {
            SkeletonAnimation skeletonAnim = animObj.GetComponent<SkeletonAnimation>();
            if (skeletonAnim != null)
            {
                // The download runs as a coroutine on the SkeletonAnimation, so deactivating or
                // destroying its object stops it and func is never called.
                skeletonAnim.StartCoroutine(AssetManager.Instance.Down(animationPath, delegate(object u)
                {
                    // After the download finishes, the asset is loaded by path through
                    // Resource.Load.
                    SkeletonDataAsset dataAsset = Resource.Load<SkeletonDataAsset>(animationPath);
                    if (dataAsset != null)
                    {
                        SkeletonData data = dataAsset.GetSkeletonData(true);
                        if (data != null)
                        {
                            int index = data.Skins.FindIndex(delegate(Skin rhs)
                            {
                                return rhs.Name == skinName;
                            });

                            // The animation name is cleared so no animation from the previous data
                            // is kept.
                            skeletonAnim._animationName = null;

                            if (index >= 0)
                            {
                                // A skin missing from the new data leaves initialSkinName null
                                // here, unlike SetSkeletonAnimationSkin, which falls back to
                                // "default".
                                skeletonAnim.initialSkinName = skinName;
                            }
                            else
                            {
                                skeletonAnim.initialSkinName = null;
                            }

                            skeletonAnim.skeletonDataAsset = dataAsset;

                            skeletonAnim.Update();

                            if (func != null)
                            {
                                func.Call();
                            }
                        }
                    }
                    else
                    {
                        // A missing asset still calls func so Lua can continue; when the asset
                        // exists but its skeleton data is null, func is not called.
                        if (func != null)
                        {
                            func.Call();
                        }
                    }

                }, null));
            }
        }
    }

    public static void PreoadBundleRes(string resPath)
    {
    }

    /// <summary>
    /// 设置骨骼动画的皮肤
    /// </summary>
    public static void SetSkeletonAnimationSkin(GameObject animObj,string skinName)
    {
        SkeletonAnimation skeletonAnim = animObj.GetComponent<SkeletonAnimation>();
        if (skeletonAnim != null)
        {
            SkeletonData data = null;
            if (skeletonAnim.skeletonDataAsset != null)
            {
                data = skeletonAnim.skeletonDataAsset.GetSkeletonData(true);
            }
            // Only initialSkinName changes here; an unknown skin name becomes "default".
            if (data != null)
            {
                int index = data.Skins.FindIndex(delegate(Skin rhs)
                {
                    return rhs.Name == skinName;
                });

                if (index >= 0)
                {
                    skeletonAnim.initialSkinName = skinName;
                }
                else
                {
                    skeletonAnim.initialSkinName = "default";
                }
            }
        }
    }

    ///<summary>
    ///  资源更新流程处理
    ///</summary>
    public static void CheckAndUpdateVersion(string cfgurl, string resurl)
    {
        if (AssetUpdate.Instance != null)
        {
            // Nothing happens when no AssetUpdate instance exists.
            AssetUpdate.Instance.CheckAndUpdateVersion(cfgurl, resurl);
        }
    }

    ///<summary>
    /// 载入Lua脚本bundle文件
    ///</summary>
    public static void LoadLuaBundle()
    {
        LuaScriptMgr mgr = GFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        // The load runs as a coroutine on GGameManager, which gets OnLuaBundleLoaded when it
        // completes.
        GGameManager.Instance.StartCoroutine(mgr.LoadLuaBundle(GGameManager.Instance.OnLuaBundleLoaded));
    }

    ///<summary>
    /// 获得某个游戏对象的Component, GameObject
    ///</summary>
    public static LuaTable GetComponents(GameObject _src, string type)
    {
        // Type.GetType with a plain name searches only the calling assembly and the core library
        // unless the name is assembly-qualified.
        System.Type componentType = System.Type.GetType(type);
        if (componentType == null)
        {
            if (EngineAssem == null)
            {
                EngineAssem = Assembly.GetAssembly(typeof(BoxCollider));
            }
            // The fallback prefixes "UnityEngine." and searches the engine assembly: "BoxCollider"
            // resolves to UnityEngine.BoxCollider.
            componentType = EngineAssem.GetType("UnityEngine." + type);
        }
        // If neither lookup resolves the name, componentType is null and the engine call throws.
        var c = _src.GetComponents(componentType);
        LuaTable t = LuaScriptMgr.Instance.lua.NewTable();
        for(int i=0; i<c.Length; ++i)
        {
            // Components are stored from index 1 so Lua can walk them with ipairs.
            t[i + 1] = c[i];
        }
        return t;
    }

    public static LuaTable GetComponentsInChildren(GameObject _src, string type)
    {
        System.Type componentType = System.Type.GetType(type);
        if (componentType == null)
        {
            if (EngineAssem == null)
            {
                EngineAssem = Assembly.GetAssembly(typeof(BoxCollider));
            }
            componentType = EngineAssem.GetType("UnityEngine." + type);
        }
        // The true flag includes components on inactive children.
        var c = _src.GetComponentsInChildren(componentType, true);
        LuaTable t = LuaScriptMgr.Instance.lua.NewTable();
        for (int i = 0; i < c.Length; ++i)
        {
            t[i + 1] = c[i];
        }
        return t;
    }

    public static bool HasComponent(GameObject _src, string type)
    {
        // The string overload takes a type name, not a namespace-qualified one.
        return _src.GetComponent(type) != null;
    }

    ///<summary>
    /// 获得某个游戏对象的Component, GameObject
    ///</summary>
    public static object GetComponentInChildren(GameObject _src, string type)
    {
        System.Type componentType = System.Type.GetType(type);
        if (componentType == null)
        {
            if (EngineAssem == null)
            {
                EngineAssem = Assembly.GetAssembly(typeof(BoxCollider));
            }
            componentType = EngineAssem.GetType("UnityEngine." + type);
        }
        // No include-inactive flag is passed, so only active children are searched.
        return _src.GetComponentInChildren(componentType);
    }

    /// <summary>
    /// 检查物体上是否有null == null 的脚本(类似丢失脚本的物体，可能因为忘记勾AutotestFlag标记造成的)
    /// </summary>
    /// <param name="obj"></param>
    public static void CheckResource(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        UnityEngine.Component trans = null;
        // A Transform is used directly, a GameObject through its transform, and any other
        // Component as it is; objects of other kinds, such as textures, resolve to null and
        // nothing is checked.
        UnityEngine.Transform nguiTrans = obj as Transform;
        GameObject nguiGo = obj as GameObject;
        if (nguiTrans != null)
        {
            trans = nguiTrans;
        }
        else if (nguiGo != null)
        {
            trans = nguiGo.transform;
        }
        else //texture
        {
            trans = obj as Component;
        }

        if (trans != null)
        {
            // The true flag includes inactive children; components whose script is missing appear
            // in the array as null.
            Component[] comps = trans.GetComponentsInChildren<Component>(true);

            if (comps != null)
            {
                var retList = comps.Where(c => c == null).ToList();
            }
        }


    }

    public static LuaTable FindGameObjectsWithTag(string tag)
    {
        // FindGameObjectsWithTag returns only active objects; they are stored from index 1.
        GameObject[] objs = GameObject.FindGameObjectsWithTag(tag);
        LuaTable lt = LuaScriptMgr.Instance.lua.NewTable();
        for (int i = 0; i < objs.Length; ++i )
        {
            lt[i + 1] = objs[i];
        }
        return lt;
    }

    public static void BroadcastEvent(string ev)
    {
        GMessenger.Broadcast(ev);
    }

    public static void BroadcastEventTransform(string ev, Transform p)
    {
        GMessenger<Transform>.Broadcast(ev, p);
    }

    public static void BroadcastEventString(string ev, string p)
    {
        GMessenger<string>.Broadcast(ev, p);
    }

    public static void SetFloatArray(float[] v, string p, char spt)
    {
        if (!string.IsNullOrEmpty(p))
        {
            var ps = p.Split(spt);
            // The array is filled up to the shorter of the parts and the array: "1.5,2,3" split on
            // ',' into a float[2] gives {1.5, 2}; extra parts are ignored and a short string
            // leaves the remaining entries unchanged. Parsing follows the current culture.
            for (int i = 0; i < ps.Length && v != null && i < v.Length; ++i)
            {
                v[i] = Convert.ToSingle(ps[i]);
            }
        }
    }

    public static void SetIntArray(float[] v, string p, char spt)
    {
        if (!string.IsNullOrEmpty(p))
        {
            var ps = p.Split(spt);
            for (int i = 0; i < ps.Length && v != null && i < v.Length; ++i)
            {
                // Convert.ToInt32 on a string accepts only integer text, so "2" works and "1.5"
                // throws FormatException; the result is stored into the float array.
                v[i] = Convert.ToInt32(ps[i]);
            }
        }
    }

    public static void ResizeUICamera()
    {
        UICamera.onScreenResize();
    }

    public static string GetObjTypeName(object o)
    {
        return o.GetType().Name;
    }

    public static bool IsMonoenable(MonoBehaviour go)
    {
        return go.enabled;
    }

    /// 遍历查找子节点(递归)
    public static Transform FindChildDeep(Transform trans, string name)
    {
        // A direct child, or a slash path, is tried first, so it wins over any deeper match.
        Transform child = trans.FindChild(name);
        if (child == null)
        {
            // Otherwise each child is searched depth-first in sibling order, and the first match
            // found is returned; null when nothing matches.
            for (int i = 0; i < trans.childCount; ++i)
            {
                var deepChild = FindChildDeep(trans.GetChild(i), name);
                if (deepChild != null)
                {
                    return deepChild;
                }
            }
        }

        return child;
    }

    public static void SetDragDropStartFunc(GameObject go, LuaFunction luaFunc)
    {
        MasterDragDropItem item = go.GetComponent<MasterDragDropItem>();
        if (item != null)
        {
            // These drag-drop setters replace the previous handler; Lua receives the dragged
            // object.
            item.onDragStart = delegate(GameObject target)
            {
                luaFunc.Call(target);
            };
        }
    }

    public static void SetDragDropEndFunc(GameObject go, LuaFunction luaFunc)
    {
        MasterDragDropItem item = go.GetComponent<MasterDragDropItem>();
        if (item != null)
        {
            item.onDragEnd = delegate(GameObject target)
            {
                luaFunc.Call(target);
            };
        }
    }

    public static void SetDragDropReleaseFunc(GameObject go, LuaFunction luaFunc)
    {
        DragDropSurface surface = go.GetComponent<DragDropSurface>();

        if (surface != null)
        {
            // Lua receives the parent surface object first and the dropped child second.
            surface.onDropFunc = delegate(GameObject parent, GameObject child)
            {
                luaFunc.Call(parent, child);
            };
        }
    }

    public static void SetDragDropItemEnabled(GameObject go, bool value)
    {
        MasterDragDropItem item = go.GetComponent<MasterDragDropItem>();
        if (item != null)
        {
            item.enabled = value;
        }
    }

    public static void SetDragDropSurfaceEnabled(GameObject go, bool value)
    {
        DragDropSurface surface = go.GetComponent<DragDropSurface>();

        if (surface != null)
        {
            surface.enabled = value;
        }
    }

    public static void CreateDirectory(string path)
    {
        if (!Directory.Exists(path))
        {
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(path);
        }
    }

    public static void CreateFile(string filename, byte[] data)
    {
        // The folder is everything before the last '/': "cache/a/b.bin" gives "cache/a". The name
        // must contain '/', otherwise the index is -1 and Substring throws; backslashes are not
        // treated as separators.
        string path = filename.Substring(0, filename.LastIndexOf('/'));
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        // File.Create overwrites an existing file.
        FileStream fs = File.Create(filename);
        fs.Write(data, 0, data.Length);
        fs.Close();
    }

    public static int LastIndexOf(string str, string s)
    {
        // string.LastIndexOf(string) compares with the current culture; -1 means not found.
        return str.LastIndexOf(s);
    }

    public static List<MSGameObject> GetSectorEnemyInfo(GameObject[]objs)
    {
        List<MSGameObject> msGo = new List<MSGameObject>();
        // Null or empty input gives an empty list, not null.
        if (objs == null || objs.Length == 0 )
        {
            return msGo;
        }
        foreach (GameObject obj in objs)
        {
            // An object without an MSGameObject adds a null entry to the list.
            msGo.Add(obj.GetComponent<MSGameObject>());
        }
        return msGo;
    }

    public static List<SpawnType> GetSectorSpawnInfo(GameObject[]objs)
    {
        List<SpawnType> st = new List<SpawnType>();
        if (objs == null || objs.Length == 0 )
        {
            return st;
        }
        foreach (GameObject obj in objs)
        {
            st.Add(obj.GetComponent<SpawnType>());
        }
        return st;
    }

    public static List<SpawnType> GetTotalSpwnerBySector(int sector, GameObject[]objs)
    {
        List<SpawnType> sts = GetSectorSpawnInfo(objs);
        List<SpawnType> stsReturn =  sts.FindAll((SpawnType rhs)=>{
            // A spawner belongs to a sector when its sector field equals the given number.
            return rhs.sector == sector;
        });
        return stsReturn;
    }

    public static List<MSGameObject> GetTotalEnemyBySector(int sector, GameObject[]objs)
    {
        List<MSGameObject> msGo = GetSectorEnemyInfo(objs);
        List<MSGameObject>sames =  msGo.FindAll((MSGameObject rhs) => {
            return rhs.CurSectorID == sector;
        });
        return sames;
    }

    public static int GetSpwnerEnemyNumBySector(int sector, GameObject[]objs)
    {
        int num = 0;
        List<SpawnType> sts = GetTotalSpwnerBySector(sector, objs);
        foreach (SpawnType st in sts)
        {
            // Adds up the lengths of the SpawnEnemyIndex arrays of the matching spawners.
            num += st.SpawnEnemyIndex.Length;
        }
        return num;
    }

    public static int GetInitEnemyNumBySector(int sector, GameObject[]objs)
    {
        // The objects in the sector minus the spawner total: 10 in sector 2 with spawners of 3 and
        // 4 entries gives 10 - 7 = 3. The same array is used for both counts.
        return GetTotalEnemyBySector(sector, objs).Count - GetSpwnerEnemyNumBySector(sector, objs);
    }

    public static int TargetVersion
    {
        get
        {
            return 2;
        }
    }

    public static LuaTable FindAssets(string name, string filePath)
    {
        return null;
    }

    public static string GUIDToAssetPath(string guid)
    {
        return string.Empty;
    }

    public static UnityEngine.Object LoadMainAssetAtPath(string path)
    {
        return null;
    }

    public static void PlayAnimator(GameObject go, int stateIndex)
    {
        Animator anim = go.GetComponent<Animator>();

        if (anim != null)
        {
            // Animator.Play's int overload takes a state name hash, so the value must come from
            // Animator.StringToHash of the state name.
            anim.Play(stateIndex);
        }
    }

    public static void PlayParticalSystem(GameObject go)
    {
        ParticleSystem ps = go.GetComponent<ParticleSystem>();

        if (ps != null)
        {
            ps.Play();
        }
    }

    public static void PauseParticalSystem(GameObject go)
    {
        ParticleSystem ps = go.GetComponent<ParticleSystem>();

        if (ps != null)
        {
            ps.Pause();
        }
    }

    public static void StopParticalSystem(GameObject go)
    {
        ParticleSystem ps = go.GetComponent<ParticleSystem>();

        if (ps != null)
        {
            ps.Stop();
        }
    }
    public static bool IsMobileNetAvailable()
    {
        // internetReachability only reports which kind of network is available, not whether a
        // server can actually be reached.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static bool IsMobileInWIFI()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static bool IsMobileInCarrierNet()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
    }

    public static void SetUIRenderQueue(GameObject go, int value, int priority)
    {
        UIRenderQueue queue = go.GetComponent<UIRenderQueue>();
        if (queue != null)
        {
            // renderPriority is taken from value.
            queue.renderPriority = value;
        }
    }

    public static void ExecuteFollowBone(GameObject go)
    {
        GFollowBoneUI set = go.GetComponent<GFollowBoneUI>();
        if (set != null)
        {
            set.ExeceteFindBone();
        }
    }

    public static void SetButtonScaleEnabled(GameObject go, bool value)
    {
        UIButtonScale com = go.GetComponent<UIButtonScale>();
        if (com != null)
        {
            com.enabled = value;
        }
    }

    /// <summary>
    /// 通过技能位置获取技能
    /// </summary>
    /// <param name="index"></param>
    public static Skill GetSkillByIndex(int index,MSUnitObject unit)
    {
        // Only indices 0, 1 and 2 are accepted; anything else, or a null unit, returns null.
        if (unit == null || index < 0 || index > 2)
        {
            return null;
        }
        // The skill id comes from the slug's config at that index and must also be present in its
        // Skills dictionary; a unit whose info is not SlugInfo returns null.
        SlugInfo  si = (unit.GetUnitInfo()) as SlugInfo ;
        if (si != null && si.Skills.ContainsKey(si.Res.Skill[index]))
        {
            return si.Skills[si.Res.Skill[index]];
        }
        return null;
    }

    /// <summary>
    /// 皮肤切换时，加载技能里的助手
    /// </summary>
    /// <param name="skills"></param>
    public static void LoadAssistant(string skills)
    {
        // Ids are separated by '|', as in "101|205"; each part must parse as an int, so an empty
        // string gives one empty part and int.Parse throws.
        string[] skillIds = skills.Split('|');
        if (skillIds == null || skillIds.Length == 0 )
        {
            return ;
        }

        for (int i = 0; i < skillIds.Length; i++)
        {
            ResSkill config = SkillTable.Get(int.Parse(skillIds[i]));
            if (config != null && config.actions != null)
            {
                for (int j = 0; j < config.actions.Count; j++)
                {
                    // Only AddBuff actions lead on to buffs, whose assistants are collected below.
                    if (config.actions[j].id == SkillActionID.AddBuff)
                    { 
                        LoadAssistantByBuffId(config.actions[j].buffID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 皮肤切换时，加载Buff里的助手
    /// </summary>
    /// <param name="id"></param>
    public static void LoadAssistantByBuffId(int id)
    {
        ResBuff config = BuffTable.Get(id);
        if (config != null)
        {
            for (int i = 0; i < config.actions.Count; i++)
            {
                if (config.actions[i].ID == BuffActionID.CallAssistant)
                {
                    // The buff action's value is cast to int, dropping any fraction, and used as
                    // the assistant id; the config found is handed to Lua's
                    // BundleLoader.CollectAssistant.
                    ResAssistant res = AssistantTable.Get((int)config.actions[i].value);
                    if (res != null)
                    {
                        LuaScriptMgr.Instance.CallLuaFunction("BundleLoader.CollectAssistant", res);
                    }
                }
            }
        }
    }

    ///<summary>
    /// 获取某个object有确定开始名称的子对象
    ///</summary>
    public static GameObject GetChildByStartName(GameObject go, string startStr)
    {
        GameObject result = null;
        // Only direct children are checked, in sibling order, and the first whose name starts with
        // the prefix wins; the check is case-sensitive, and an empty prefix or null object gives
        // null.
        if (string.IsNullOrEmpty(startStr) == false && go != null)
        {
            if (go.transform.childCount > 0)
            {
                for (int i = 0; i < go.transform.childCount; ++i)
                {
                    GameObject child = go.transform.GetChild(i).gameObject;
                    if (child.name.StartsWith(startStr))
                    {
                        result = child;
                        break;
                    }
                }
            }
        }
        return result;
    }
   /// <summary>
   /// 播放粒子特效
   /// 重新播放的时候，需要推出播放（否则可能出现粒子丢失的情况）
   /// </summary>
   /// <param name="go"></param>
   public static void PlayParticleEffect(GameObject go)
   {
       if (go != null)
       {
           ParticlePlayer player = go.GetComponent<ParticlePlayer>();
           if (player != null)
           {
               if (player.IsPlaying)
               {
                   player.Stop();
               }
               player.Play();
           }
       }
   }
   ///<summary>
   /// 播放完成回调
   ///</summary>
   public static void AddParticlePlayFinishedFunc(GameObject go, LuaFunction func)
   {
       ParticleAutoHide player = go.GetComponent<ParticleAutoHide>();
       if (player != null)
       {
           // Replaces any earlier finish handler on the ParticleAutoHide.
           player.ParticlePlayFinishFunc = delegate()
           {
               func.Call();
           };
       }
   }

   /// <summary>
   /// 为特效粒子设置在NGUI界面中播放的选项
   /// </summary>
   /// <param name="go"></param>
   /// <param name="value"></param>
   public static void SetParticlePlayOnEnable(GameObject go, bool value)
   {
       ParticlePlayer player = go.GetComponent<ParticlePlayer>();
       if (player != null)
       {
           player.IsPlayOnEnable = value;
       }
   }

    /// <summary>
    /// 回收特效游戏对象
    /// </summary>
   public static void DespawnEffect(GameObject go)
   {
       // The effect goes back to the MSEffect pool first, then is reparented under the pool's
       // transform when that pool exists.
       SpawnManager.Despawn(EPoolTypes.MSEffect, go.transform);
       SpawnPool pool = null;
       PoolManager.Pools.TryGetValue("MSEffect", out pool);
       if (pool != null)
       {
           go.transform.parent = pool.transform;
       }
   }
   
   public static bool CheckBoardingState(MSUnitObject obj)
   {
       if (obj == null)
       {
           return false;
       }
       
       // Casting a skill counts as busy before anything else is checked.
       if (obj.CastingSkill != null)
       {
           return true;
       }
       // The double negation is the same as IsBoarding or a Boarding state, so either one returns
       // true.
       if (!(!obj.Motion.IsBoarding && !MSUtil.CheckState(obj.StateID, StateID.Boarding)))
       {
           return true;
       }
       // Otherwise the result is whether the unit is jumping, by motion flag or by state; a null
       // unit returns false earlier.
       return (obj.Motion.IsJumping || MSUtil.CheckState(obj.StateID, StateID.Jump));
   }

   /// <summary>
   /// 获得登录服务器信息
   /// </summary>
   public static LuaTable GetSelectServerInfo()
   {
       LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

       // Null when there is no Lua state; an empty table when no server is selected.
       if (lua != null) table = lua.NewTable();
       
       if( table != null && UserInfoManager.Instance.SelectServerInfo != null){
           table.Set("ServerId", UserInfoManager.Instance.SelectServerInfo.serverId);
           table.Set("ServerIP", UserInfoManager.Instance.SelectServerInfo.serverIP);
           table.Set("ServerName", UserInfoManager.Instance.SelectServerInfo.serverName);
           table.Set("ServerPort", UserInfoManager.Instance.SelectServerInfo.serverPort);
           table.Set("ServerState", UserInfoManager.Instance.SelectServerInfo.serverState);
           table.Set("ServerStatus", UserInfoManager.Instance.SelectServerInfo.serverStatus);
           table.Set("ShowLog", UserInfoManager.Instance.SelectServerInfo.showLog);
       }
       return table;
   }

   /// <summary>
   /// 获得用户账户信息
   /// </summary>
   public static LuaTable GetAccountInfo()
   {
       LuaState lua = LuaScriptMgr.Instance.lua; LuaTable table = null;

       if (lua != null) table = lua.NewTable();

       // The account fields are filled only when a server is selected; otherwise the table comes
       // back empty.
       if (table != null && UserInfoManager.Instance.SelectServerInfo != null)
       {
           table.Set("UserIp", UserInfoManager.Instance.UserIp);
           table.Set("ClientVer", UserInfoManager.Instance.ClientVer);
           table.Set("ResourcePath", UserInfoManager.Instance.ResourcePath);
           table.Set("LastServerId", UserInfoManager.Instance.LastServerId);
           table.Set("IsFirstLogin", UserInfoManager.Instance.IsFirstLogin);

           table.Set("AccountId", UserInfoManager.Instance.AccountId);
           table.Set("ServerTime", UserInfoManager.Instance.ServerTime);
           table.Set("LoginKey", UserInfoManager.Instance.LoginKey);
       }

       return table;
   }

   /// <summary>
   /// 解析lua的表结构字符串
   /// </summary>
   /// <param name="data"></param>
   /// <returns></returns>
   public static string ParseLuaTableToJson(LuaTable data)
   {
       string dataStr = string.Empty;
       var it = data.GetEnumerator();
       // The result is flat: every key and value is turned into a string, so a nested table
       // becomes its ToString text.
       Dictionary<string, string> mapData = new Dictionary<string, string>();
       while (it.MoveNext())
       {
           // Dictionary.Add throws when two keys produce the same text, such as the number 1 and
           // the string "1".
           mapData.Add(it.Key.ToString(), it.Value.ToString());
       }

       // A table like {level = 5} becomes {"level":"5"}, since every value is serialized as a
       // string.
       dataStr = MiniJSON.Json.Serialize(mapData);
       return dataStr;
   }

   /// <summary>
   /// 创建角色时发送统计信息
   /// </summary>
   public static void SendRoleInfoToSDK(LuaTable data)
   {
       string dataStr = ParseLuaTableToJson(data);
       // The role data goes to the SDK as the JSON text built above.
       SDKManager.PlatformRoleInfo(dataStr);
   }

}
