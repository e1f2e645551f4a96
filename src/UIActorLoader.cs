/*
 * Shows a hero model for an actor id inside a UI widget, drawn by a separate model camera.
 * Initialite makes that camera from a prefab when none is assigned, and it also creates an empty
 * root object. OnDataChange or delayGenerActor passes the id to generActor, which replaces the
 * model and parents it under root. For a created camera, generActor also places root and the
 * camera viewport over the widget. The animation methods drive the model's skeleton on track 0,
 * and Terminate destroys what Initialite and generActor created.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIActorLoader : UITemplate
{
    public Camera modelCamera;
    /// <summary>
    /// True only when Initialite made the camera, so enabling, disabling and destroying it here
    /// never touch a camera assigned from outside.
    /// </summary>
    private bool isTempCamera = false;

    private UIWidget mWidget;
    private GameObject root;     //创建的模型父节点
    public  GameObject model;    //创建的模型
    private string oldHeroName;
    public SkeletonAnimation skeAni;
    /// <summary>
    /// Names of the skeleton's animations other than defaultAnim and notPlayAnim;
    /// getActorAnimations fills it on demand, and each data change empties it.
    /// </summary>
    private ArrayList aniOptions;

    /// <summary>
    /// Index into aniOptions of the last random animation played.
    /// </summary>
    private int curOption = 0;
    public string defaultAnim = "Stand_Front_P";   
    public string notPlayAnim = "Die";             
    public bool enableRandomAnim = false;

    private MSUIObject uiObject;
    public  float orthographicSize = 160f;
   
    protected override void Initialite()
    {
        base.Initialite();
        if (modelCamera == null)
        {
            isTempCamera = true;
            modelCamera = (Object.Instantiate(Resources.Load("UI/Common/ClipCamera")) as GameObject).camera;
            modelCamera.camera.orthographicSize = orthographicSize;
        }
        aniOptions = new ArrayList();
                
        mWidget = GetComponent <UIWidget>();
        root    = new GameObject();
        // A new GameObject has no parent, so root sits at the scene top level and OnEnable and
        // OnDisable must toggle it by hand.
        root.name = this.name;
    }

    //获取动画
    public bool getActorAnimations()
    {
        bool result = false;
        aniOptions.Clear();
        // Walks every animation in the skeleton data; the result is true only if at least one name
        // passes the filter.
        for (int i = 0, j = skeAni.skeleton.Data.Animations.Count; i < j; i++)
        {
            string aniName = skeAni.skeleton.Data.Animations[i].Name;
            if (aniName == defaultAnim || aniName == notPlayAnim)
            { 
                continue;
            }

            result = true;
            aniOptions.Add(aniName);
        }
        return result;
    }
    private void OnEnable()
    {  
        root.SetActive(true);

        // Only the created camera is switched, matching OnDisable.
        if (isTempCamera)
            modelCamera.enabled = true;
    }

    private void OnDisable()
    {
        if (isTempCamera && modelCamera)
            modelCamera.enabled = false;

        if (root != null)
            root.SetActive(false);
    }

    //生成模型
    public void generActor(int ActorId)
    {
        // This clears the previously generated model before a new one is built.
        ClearModel();

        if (ActorId > 0)  
        {
            // Uses the default hero skin; a null result leaves no model, since ClearModel already
            // ran.
            GameObject avatar = MSObjectGenerator.Instance.GenerateMSHeroUI(ActorId, Constant.HeroDefaultSkin);

            if (avatar != null)
            {
                model = avatar;
                uiObject = avatar.GetComponent<MSUIObject>();
                skeAni = uiObject.skeletonAnim;
                // Kept inactive while it is layered, parented and positioned, and shown at the
                // end.
                avatar.SetActive(false);
                // Moves the avatar onto the model camera's layer so that camera draws it.
                NGUITools.SetLayer(avatar, modelCamera.gameObject.layer);

                Util.AddChild(this.root.transform, avatar.transform);
                if (isTempCamera)
                {
                    if (mWidget != null)
                    {
                        //这里默认是MSUICamera摄像机，如果显示模型，要用ClipCamera才行
                        //设置了模型位置
                        Vector3 tempPos = Function.WorldPointToUIPoint(mWidget.transform.position);
                        // Root and camera share the widget's x in UI space, which centres the
                        // model horizontally in the camera's view; root's local y is set to minus
                        // half the camera's orthographic size.
                        Function.SetLocalPostionX(root.transform,tempPos.x);
                        Function.SetLocalPostionY(root.transform, -(modelCamera.orthographicSize / 2f));

                        Function.SetLocalPostionX(modelCamera.transform, tempPos.x);        
    
                        //设置摄像机画面位置
                        UICamera LobbyCam = GameObject.Find("UILobby/LobbyCamera").GetComponent<UICamera>();
                        // Dividing by the lobby camera's orthographic size turns world coordinates
                        // into units where the screen's half-height is 1.
                        float ScreenNewWindth = LobbyCam.camera.orthographicSize; //屏幕宽度

                        // Index 0 is the widget's bottom-left corner and index 2 is its top-right.
                        Vector3[] _matrix = mWidget.worldCorners;
                        //计算max/min在屏幕上的坐标

 	                    Vector3 minScreen = _matrix[0] / ScreenNewWindth;
                        Vector3 maxScreen = _matrix[2] / ScreenNewWindth;

                        //矫正模型摄像机的rect参数
                        Rect modelRect = Rect.MinMaxRect(minScreen.x / Screen.width * Screen.height, minScreen.y, maxScreen.x / Screen.width * Screen.height, maxScreen.y);
                        // The x values were multiplied by height/width so both axes span -1 to 1
                        // across the screen; adding 1 and halving maps them to 0–1 viewport
                        // coordinates, and the size is halved to match. Corners at -0.5 and 0.5
                        // give x = 0.25 and width 0.5, the middle half of the screen.
                        modelRect.x = (modelRect.x + 1f) / 2f;
                        modelRect.y = (modelRect.y + 1f) / 2f;
                        modelRect.width *= 0.5f;
                        modelRect.height *= 0.5f;
                        modelCamera.rect = modelRect;
                    }
                }

                if (avatar != null)
                { 
                    avatar.SetActive(true);
                    // Loops defaultAnim on track 0 once the model is visible.
                    skeAni.state.SetAnimation(0, defaultAnim, true);
                }
            }
        }
    }

    protected override void OnDataChange(object data)
    {
        // Emptied so the next PlayRandomAnim reads the new model's animations.
        if (aniOptions != null)
            aniOptions.Clear();

        // data must be a boxed int; any other type makes the cast throw an InvalidCastException.
        int ActorID = (int)data;
        // A new actor is built each time; generActor clears the previous model first.
        generActor(ActorID);
    }
            
    //延迟生成模型
    public IEnumerator delayGenerActor(int ActorId)
    {
        // Must run through StartCoroutine; the model is built after a 0.02 second wait.
        yield return new WaitForSeconds(0.02f);        
        generActor(ActorId);
    }

    //播放动作
    public void PlayAnim(string t)
    {
        if (model == null) return;

        // Plays t once, then queues defaultAnim to loop right after it.
        skeAni.state.SetAnimation(0, t, false);
        skeAni.state.AddAnimation(0, defaultAnim, true, 0f);
    }


    //设置默认动作
    public void SetDefaultAnim(string t)
    {
        if (model == null) return;

        // Passing the current name does nothing, so a default already looping is not restarted.
        if (defaultAnim == t) return;

        defaultAnim = t;
        // defaultAnim is already updated, so t plays once and then loops: SetDefaultAnim with Run
        // plays Run, then loops Run.
        skeAni.state.SetAnimation(0, t, false);
        skeAni.state.AddAnimation(0, defaultAnim, true, 0f);
    }

    public void PlayRandomAnim()
    {
        if(aniOptions == null || aniOptions.Count <= 0)
        {
            if (!getActorAnimations())
                return;
        }
        // curOption is advanced before use, so with three options and curOption at 0 the order is
        // index 1, 2, 0, 1.
        curOption++;
        if (curOption >= aniOptions.Count)
        {
            curOption = 0;
        }
        string t = aniOptions[curOption] as string;
        skeAni.state.SetAnimation(0, t, false);
        skeAni.state.AddAnimation(0, defaultAnim, true, 0f);
    }

    public void SetShader(Shader shader, bool all = false)
    {
        foreach (var item in model.GetComponentsInChildren<Renderer>(true))
        {
            // Unless all is true, only renderers whose shared material uses Unlit/Texture are
            // changed; writing item.material makes Unity give that renderer its own material copy.
            if (item.sharedMaterial.shader.name == "Unlit/Texture" || all)
            {
                item.material.shader = shader;
            }
        }
    }

    public void SetColor(string p, Color v)
    {
        if (model != null)
        {
            foreach (var item in model.GetComponentsInChildren<Renderer>(true))
            {
                // sharedMaterial is edited, so the change also reaches every other object that
                // uses the same material asset.
                item.sharedMaterial.SetColor(p, v);
            }
        }
    }

    public void SetFloat(string p, float v)
    {
        if (model != null)
        {
            foreach (var item in model.GetComponentsInChildren<Renderer>(true))
            {
                // Like SetColor, this writes to the shared material asset.
                item.sharedMaterial.SetFloat(p, v);
            }
        }
    }

    protected override void Terminate()
    {
        // Destroys the camera only if Initialite made it.
        if (isTempCamera && modelCamera != null)
        {
            GameObject.Destroy(modelCamera.gameObject);
        }
        ClearModel();
        GameObject.Destroy(root);

        modelCamera = null;
        root = null;
        base.Terminate();
        // Runs after the model and root are destroyed, so assets they held can be released.
        Resources.UnloadUnusedAssets();
    }

    //销毁模型
    private void ClearModel()
    {
        if(model != null)
            GameObject.Destroy(model);

        model = null;        
    }
}
