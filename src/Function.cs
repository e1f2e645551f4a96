/*
 * Static Unity and NGUI helpers with no shared fields: screen-centred coordinates, single-finger
 * touch phases, child search and reparenting, sprite tinting and widget depth shifts, material
 * alpha, string and array parsing, time formatting, and a device ID kept in PlayerPrefs. Each
 * method stands alone; SetMapAlpha reaches every material through MeshRenderMaterial, so both work
 * on shared materials.
 */
using UnityEngine;
using System.Collections;

public static class Function
{
    /* 유니티 스크린 좌표를 기본으로 한 매서드 */
    public static Vector2 CalculateCenter(float x, float y)
    {
        // Moves the origin to the screen centre and flips y upward, e.g. on an 800x600 screen
        // (500, 100) gives (100, 200); Screen.width / 2 is integer division, so an odd width drops
        // half a pixel.
        return new Vector2(x - Screen.width / 2, Screen.height / 2 - y);
    }

    /* 터치를 시작했다면 true를 반환 */
    public static bool TouchBegin()
    {
        // Only an exact single touch counts, so two fingers on screen make all three touch checks
        // return false.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                return true;
            }
        }
        return false;
    }

    /* 터치를 끝낸으로면 true를 반환 */
    public static bool TouchEnd()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                return true;
            }
        }
        return false;
    }

    /* 터치 하는 도중에는 true를 반환 */
    public static bool TouchIng()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }
        return false;
    }

    /* 자식즁 해당 이름의 Transform을 반환하는 매서드 */
    public static Transform GetChindrenTransform(string name, Transform t)
    {
        // Direct children are checked before any recursion, so a matching child beats a deeper
        // match; then each child's whole subtree is searched in order. The transform t itself is
        // never compared, and null comes back when nothing matches.
        for (int i = 0, c = t.childCount; i < c; ++i)
        {
            Transform trans = t.GetChild(i);
            if (trans.gameObject.name == name)
                return trans;
        }

        for (int i = 0, c = t.childCount; i < c; ++i)
        {
            Transform trans = t.GetChild(i);
            Transform ret = GetChindrenTransform(name, trans);
            if (ret != null)
                return ret;
        }
        return null;
    }

    /* GameObject를 타겟의 자식으로 이동시키는 메서드 */
    public static GameObject MoveActorChindren(GameObject obj, Transform transform)
    {
        if (obj != null)
        {
            //트렌스폼 계승
            Transform tDefault = obj.transform.parent;
            // Copies the object's old parent scale onto the new parent before reparenting; an
            // object at the scene root has none to copy.
            if (tDefault != null)
                transform.localScale = tDefault.localScale;

            //캐릭터 위치시키기
            obj.transform.parent = transform;
            // Resetting local scale, rotation and position snaps the object onto the new parent's
            // origin, so it inherits the copied scale instead of keeping its world transform.
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.transform.localPosition = Vector3.zero;

            obj.name = obj.name;
        }
        return obj;
    }

    //만분율로 값을 받아 퍼센트 형태로 변환
    public static float ConvertToPercentage(float tenThousand)
    {
        // Input is in ten-thousandths and the result is a fraction, e.g. 2500 gives 0.25.
        return tenThousand / 10000;
    }

    public static int RoundToInt(float d)
    {
        // Halves always round up, e.g. 2.5 gives 3 and -2.5 gives floor(-2.0) = -2.
        return Mathf.FloorToInt(d + 0.5f);
    }

    public static bool FloatRandom(float count)
    {
        // Draws from [0, 1), so count is the chance of true as a fraction; zero or negative
        // count never returns true.
        float rf = Random.Range(0f, 1f);

        if (count > rf)
            return true;

        return false;
    }

    public static string numOut(float parameter)
    {
        // A whole float prints without a dot, e.g. 5f gives "5" and goes out unchanged, while
        // 3.14f takes the first branch and gives "3.1".
        string f = parameter.ToString();

        //소숫점이 있다면
        if (f.IndexOf(".") > -1)
            return parameter.ToString("0.0");
        //소숫점이 없다면
        else
            return parameter + string.Empty;
    }

    #region 해시테이블의 키값의 존재여부에 따라 값을 변경한다. 존재하지 않으면 디폴트 값이 전달된다.

    /// <summary>
    /// The stored value is unboxed with a direct cast, so the entry under key must already be of
    /// the overload's type.
    /// </summary>
    public static int SetHashtableValue(int val, Hashtable data, string key)
    {
        if (data.ContainsKey(key))
            return (int)data[key];
        else
            return val;
    }

    public static string SetHashtableValue(string val, Hashtable data, string key)
    {
        if (data.ContainsKey(key))
            return (string)data[key];
        else
            return val;
    }

    #endregion

    /// <summary>
    /// Gray maps to black and off maps to white, touching only UISprite widgets on the object and
    /// its direct children, not grandchildren.
    /// </summary>
    public static void SetGray(GameObject gameobject, bool gray)
    {
        Transform temp = gameobject.transform;

        UIWidget widget = gameobject.GetComponent<UIWidget>();

        if (widget != null)
            if (widget is UISprite)
                widget.color = gray ? Color.black : Color.white;

        if (temp != null)
        {
            // Only one level of children is visited, walked from the last index to the first.
            for (int i = temp.childCount - 1; i >= 0; i--)
            {
                var child = temp.GetChild(i);
                var childWidget = child.GetComponent<UIWidget>();

                if (child != null && childWidget != null)
                    if (childWidget is UISprite)
                        childWidget.color = gray ? Color.black : Color.white;

            }
        }
    }

    /** 전체 다 어둡게 처리하는 함수 옵션 hard : 기존 함수처럼 피부색까지 어둡게 할 것인가. true - 피부색까지*/
    public static void SetDarkAll(GameObject gameobject, bool dark, bool hard = true)
    {
        Color color;

        // Hard darkening uses about a quarter brightness; soft uses about two-thirds so skin tones
        // stay visible; undoing either sets white.
        if (hard)
        {
            color = new Color(0.25f, 0.24f, 0.24f);
        }
        else
        {//어둡게는 하되 피부색은 유지한다.
            color = new Color(0.65f, 0.64f, 0.64f);
        }

        Transform temp = gameobject.transform;

        UIWidget widget = gameobject.GetComponent<UIWidget>();

        // Both UISprite and UITexture are tinted here, unlike SetGray which only handles sprites.
        if (widget != null)
            if (widget is UISprite || widget is UITexture)
                widget.color = dark ? color : Color.white;

        if (temp != null)
        {
            for (int i = temp.childCount - 1; i >= 0; i--)
            {
                var child = temp.GetChild(i);
                var childWidget = child.GetComponent<UIWidget>();

                if (child != null && childWidget != null)
                    if (childWidget is UISprite || childWidget is UITexture)
                        childWidget.color = dark ? color : Color.white;

            }
        }
    }

    //UITexture의 오브젝트를 어둡게 처리하기
    public static void SetDark(UITexture obj, bool isDark)
    {
        UIWidget widget = obj.GetComponent<UIWidget>();

        if (isDark)
        {
            widget.color = new Color(0.25f, 0.24f, 0.24f);
        }
        else
        {
            widget.color = Color.white;
        }
    }

    //해당 경로에 파일이 존재하는지 검사
    public static bool ResourceExists(string path)
    {
        // Checks the file system under the project's Assets/Resources folder, so path needs the
        // file's extension, unlike a Resources.Load path.
        if (System.IO.File.Exists(Application.dataPath + "/Resources/" + path))
            return true;
        else
            return false;
    }

    public static GameObject CreateSprite(string atlasUrl, string name, Transform transform)
    {
        // The atlas is loaded by Resources path and the new sprite is added under transform's
        // GameObject, then sized to the sprite's pixel dimensions.
        UIAtlas atlas = Resources.Load(atlasUrl) as UIAtlas;
        UISprite sprite = NGUITools.AddSprite(transform.gameObject, atlas, name);
        sprite.MakePixelPerfect();
        return sprite.gameObject;
    }

    /// <summary>
    /// Trans의 LocalPosition의 X값을 변경한다.
    /// </summary>
    public static void SetLocalPostionX(Transform trans, float x)
    {
        Vector3 localpos = trans.localPosition;

        // 로컬 x 를 재설정한다.
        trans.localPosition = new Vector3(x, localpos.y, localpos.z);
    }

    /// <summary>
    /// Trans의 LocalPosition의 Y값을 변경한다.
    /// </summary>
    public static void SetLocalPostionY(Transform trans, float y)
    {
        Vector3 localpos = trans.localPosition;

        // 로컬 y 를 재설정한다.
        trans.localPosition = new Vector3(localpos.x, y, localpos.z);
    }

    /// <summary>
    /// Changes go through sharedMaterial, so every renderer using the same material changes too.
    /// Below alpha 1 a material with the "Diffuse" shader is swapped to a loaded alpha shader; at 1
    /// or above, only one named "Transparent/Diffuse" is swapped back.
    /// </summary>
    public static void SetMapAlpha(GameObject go, float a)
    {
        MeshRenderer[] meshRender = go.GetComponentsInChildren<MeshRenderer>();

        foreach (var temp in meshRender)
        {
            string shaderName = MeshRenderMaterial(temp).shader.name;
            Color color = MeshRenderMaterial(temp).color;

            //알파값 조정
            if (a < 1.0f)
            {
                color.a = a;
                // shader
                if (shaderName == "Diffuse")
                    MeshRenderMaterial(temp).shader = Resources.Load("Shader/Alpha-Diffuse", typeof(Shader)) as Shader;
            }
            else
            {
                color.a = 1;
                // shader
                if (shaderName == "Transparent/Diffuse")
                    MeshRenderMaterial(temp).shader = Resources.Load("Shader/Normal-Diffuse", typeof(Shader)) as Shader;

            }

            MeshRenderMaterial(temp).color = color;
        }
    }

    /// <summary>
    /// Returns the shared asset, not a per-renderer copy, so edits to it persist across all users
    /// of the material.
    /// </summary>
    public static Material MeshRenderMaterial(Renderer render)
    {
        return render.sharedMaterial;
    }

    public static int[] StringArrayToIntArray(string[] stringarray)
    {
        int[] intarray = new int[stringarray.Length];

        for (int i = 0; i < stringarray.Length; i++)
        {
            // int.Parse runs on each element in order, so the output keeps the input length and
            // index order.
            intarray[i] = int.Parse(stringarray[i]);
        }

        return intarray;
    }

    public static float[] StringArrayToFloatArray(string[] stringarray)
    {
        float[] floatarray = new float[stringarray.Length];

        for (int i = 0; i < stringarray.Length; i++)
        {
            floatarray[i] = float.Parse(stringarray[i]);
        }



        return floatarray;
    }

    /// <summary>
    /// 해당 트랜스폼의 아이들 제거
    /// </summary>
    public static void DestroyChildren(Transform transform)
    {
        if (transform != null)
        {
            // Walking from the last index keeps the remaining indices valid while DestroyImmediate
            // removes each child at once.
            for (int i = transform.childCount - 1; i >= 0; --i)
            {
                var child = transform.GetChild(i);
                if (child != null && child.gameObject != null)
                {
                    GameObject.DestroyImmediate(child.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Splits by separator, then splits each piece again by each extra separator in turn, leaving
    /// nested ArrayLists with strings at the leaves; empty pieces are dropped. E.g. "a,b;c,d" with
    /// ";" then "," gives [[a, b], [c, d]].
    /// </summary>
    public static System.Collections.ArrayList Split(string str, string separator, params string[] separators)
    {
        System.Collections.ArrayList result = new System.Collections.ArrayList(str.Split(new string[] { separator }, System.StringSplitOptions.RemoveEmptyEntries));

        if (separators.Length > 0)
        {
            System.Collections.Generic.List<System.Collections.ArrayList> items = new System.Collections.Generic.List<System.Collections.ArrayList>();
            items.Add(result);

            foreach (string cur_sep in separators)
            {
                // The count is taken before the loop because new lists are appended during it;
                // only lists from the previous level are split, while items[i] and the appended
                // lists become the next level to split.
                int count = items.Count;
                for (int i = 0; i < count; ++i)
                {
                    System.Collections.ArrayList cur_result = items[i];

                    for (int j = 0; j < cur_result.Count; ++j)
                    {
                        System.Collections.ArrayList array = new System.Collections.ArrayList((cur_result[j] as string).Split(new string[] { cur_sep }, System.StringSplitOptions.RemoveEmptyEntries));
                        cur_result[j] = array;

                        if (j == 0)
                        {
                            items[i] = array;
                        }
                        else
                        {
                            items.Add(array);
                        }
                    }
                }
            }
        }
        return result;
    }

    // 월드상의 위치 UI좌표상의 위치로 변경한다.
    public static Vector3 WorldPointToUIPoint(Vector3 point)
    {
        // The camera is found by a fixed hierarchy path each call; the result is screen pixels
        // with z forced to 0.
        UICamera uicam = GameObject.Find("UILobby/LobbyCamera").GetComponent<UICamera>();
        Camera cam = uicam.camera;

        //카메라 원점 좌표로 월드 포지션을 변환
        if (cam == null)
        {
            return Vector3.zero;
        }

        Vector3 screenC = cam.WorldToScreenPoint(point);

        //포인트를 x,y만 std Scale 8 기준 레터박스 없다는 전제하로 다시설정 
        Vector3 screenPoint = new Vector3(screenC.x, screenC.y, 0);
        return screenPoint;
    }

    public static string DataPathToAssetPath(string path)
    {
        // The Windows editor uses backslashes, e.g. "C:\proj\Assets\Tex\a.png" gives
        // "Assets\Tex\a.png".
        if (Application.platform == RuntimePlatform.WindowsEditor)
            return path.Substring(path.IndexOf("Assets\\"));
        else
            return path.Substring(path.IndexOf("Assets/"));
    }

    public static string AssetPathToDataPath(string path)
    {
        // Strips through the "Assets" segment and prefixes the data path, e.g. "Assets/Tex/a.png"
        // gives dataPath + "/Tex/a.png".
        if (Application.platform == RuntimePlatform.WindowsEditor)
            return Application.dataPath + "/" + path.Substring(path.IndexOf("Assets\\") + "Assets\\".Length);
        else
            return Application.dataPath + "/" + path.Substring(path.IndexOf("Assets/") + "Assets/".Length);
    }

    /// <summary>
    ///  UniqueID를 리턴한다.
    ///  최초 실행시에 생성.
    /// </summary>	
    public static string GetUniqueID()
    {
        string key = "ID";

        System.Random rand = new System.Random();
        System.DateTime utc = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        double ticks = (System.DateTime.UtcNow - utc).TotalSeconds;

        string newID = Application.systemLanguage + "-" + Application.platform + "-" +
        string.Format("{0:X}", System.Convert.ToInt32(ticks)) + "-" +
        string.Format("{0:X}", System.Convert.ToInt64(UnityEngine.Time.time * 1000000)) + "-" +
        string.Format("{0:X}", rand.Next(1000000000));

        // A fresh candidate is built every call, but once a value is saved under "ID" that stored
        // value is returned instead, so the ID only changes if PlayerPrefs is cleared.
        if (PlayerPrefs.HasKey(key))
        {
            newID = PlayerPrefs.GetString(key);
        }
        else
        {
            PlayerPrefs.SetString(key, newID);
            PlayerPrefs.Save();
        }

        return newID;
    }

    public static string FormatTime(int sec)
    {
        // Splits seconds into hours, minutes and seconds, each padded to two digits, e.g. 3725
        // gives "01:02:05"; hours are not capped, so 360000 gives "100:00:00".
        int h = sec / 3600;
        int m = (sec - h * 3600) / 60;
        int s = sec - h * 3600 - m * 60;

        string hh = h < 10 ? "0" + h : h.ToString();
        string mm = m < 10 ? "0" + m : m.ToString();
        string ss = s < 10 ? "0" + s : s.ToString();

        return hh + ":" + mm + ":" + ss;
    }

    /// <summary>
    /// NGUI 에서 지정하는 좌표계 기준으로  GameObject 가 표시될 곳의 Rect를 리턴 한다
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static Rect GetNGUIObjectRect(GameObject go)
    {
        Camera cam = NGUITools.FindCameraForLayer(go.layer);

        Bounds bound = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);

        // The bounds' world corners become screen pixels, so the Rect follows screen space with
        // its origin at the bottom-left.
        Vector3 min = cam.WorldToScreenPoint(bound.min);
        Vector3 max = cam.WorldToScreenPoint(bound.max);

        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    public static void SetDepthObject(GameObject go, int depth)
    {
        if (go == null)
            return;

        UIWidget widget = go.GetComponent<UIWidget>();
        int previousDepth = widget.depth;

        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            UIWidget w = t.gameObject.GetComponent<UIWidget>();

            if (w != null)
            {
                // Every widget, including the root's, is moved by the same offset from the root's
                // old depth, e.g. root 10 and child 12 set to 20 become 20 and 22, so relative
                // order is kept.
                w.depth = w.depth - previousDepth + depth;
            }
        }
    }
}
