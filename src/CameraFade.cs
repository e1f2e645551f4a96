/*
 * Draws a full-screen colored overlay through the immediate-mode GUI and moves its alpha toward a
 * target so that callers can fade the screen to or from a color. The static StartAlphaFadeIn and
 * StartAlphaFadeOut calls set the starting color, the target color and a per-second rate of change
 * on one shared instance. Once the delay has passed, Update steps the current color every frame.
 * OnGUI stretches a 1x1 texture of that color across the screen while its alpha is above zero.
 * When the target is reached, the stored OnFinished callback runs, and the instance is found or
 * created on first use and kept across scene loads.
 */
using UnityEngine;

/*
 * CameraFade.cs
 * 맵 로딩 및 게임 오버시 카메라에 잠시 Gray Color 입히기 
 */

/*********************************************************************************************/
/********************************* Start of CameraFade class *********************************/
/*********************************************************************************************/
public class CameraFade : MonoBehaviour
{
/*************************************************************************************************/
/********************************* Start of Public Parameters *********************************/
/*************************************************************************************************/
    public delegate void OnFinished();
    /// <summary>
    /// Callback run when the fade reaches its target; each timed fade request replaces it and an
    /// instant one clears it.
    /// </summary>
    public OnFinished onFinished = null;
/*************************************************************************************************/
/********************************* End of Public Parameters *********************************/
/*************************************************************************************************/
    
    
/*************************************************************************************************/
/********************************* Start of Private Parameters *********************************/
/*************************************************************************************************/
    private const int extraSize = 10;
    
    /// <summary>
    /// 1x1 texture whose single pixel holds the current overlay color; Init creates it, and
    /// SetScreenOverlayColor and OnGUI both rely on it.
    /// </summary>
    private Texture2D fadeTexture;
    /// <summary>
    /// An absolute Time.time value after which Update starts moving the color, not a length of
    /// time.
    /// </summary>
    private float fadeDelay;
    private GUIStyle backGroundStyle = new GUIStyle();
    private Color curScreenOverlayColor = new Color(0, 0, 0, 1);
    private Color targetScreenOverlayColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// Change per second that Update applies; a 2 second fade from alpha 1 to alpha 0 gives alpha
    /// -0.5 here.
    /// </summary>
    private Color deltaColor = new Color(0, 0, 0, 0);
    private int fadeDepth = -1000;
/*************************************************************************************************/
/********************************* End of Private Parameters *********************************/
/*************************************************************************************************/
    
    
/*************************************************************************************************/
/********************************* Start of Local Function *********************************/
/*************************************************************************************************/
	private static CameraFade instance = null;
	
	/// <summary>
	/// Returns the cached instance, or else an existing CameraFade found in the scene, or else a
	/// new GameObject named CameraFade with this component added, so the static calls need no setup
	/// in the scene.
	/// </summary>
	private static CameraFade Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(CameraFade)) as CameraFade;
                
				if (instance == null)
				{
					instance = new GameObject("CameraFade").AddComponent<CameraFade>();
				}
			}
            
			return instance;
		}
	}
    
    /// <summary>
    /// The first instance to wake becomes the shared one and builds its texture; a later duplicate
    /// skips Init but is still kept across scene loads.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
			
            Instance.Init();
        }
        
        DontDestroyOnLoad(gameObject);
    }
    
    void Update()
    {
        if (Instance.curScreenOverlayColor != Instance.targetScreenOverlayColor)
        {
            if (Time.time > Instance.fadeDelay)
            {
                // Snaps to the target when the remaining alpha gap is smaller than this frame's
                // step, so the fade does not overshoot; only alpha is compared because both fade
                // directions keep RGB fixed. With a rate of -0.5 per second and 0.02 s frames the
                // step is 0.01, so a gap of 0.008 snaps.
                if (Mathf.Abs(Instance.curScreenOverlayColor.a - Instance.targetScreenOverlayColor.a) < Mathf.Abs(Instance.deltaColor.a) * Time.deltaTime)
                {
                    Instance.curScreenOverlayColor = Instance.targetScreenOverlayColor;
                    SetScreenOverlayColor(Instance.curScreenOverlayColor);
                    Instance.deltaColor = new Color(0, 0, 0, 0);
					
					if (Instance.onFinished != null)
					{
						Instance.onFinished();
					}
                }
                else
                {
                    // Otherwise adds one frame's share of the rate, and SetScreenOverlayColor
                    // pushes the result into the texture.
                    SetScreenOverlayColor(Instance.curScreenOverlayColor + Instance.deltaColor * Time.deltaTime);
                    // Catches a step that lands exactly on the target, because on the next frame
                    // the colors already match and this branch would no longer be reached.
                    if (Instance.curScreenOverlayColor == Instance.targetScreenOverlayColor && Instance.onFinished != null)
                    {
                        Instance.onFinished();
                    }
                }
            }
        }
    }
    
    private void OnGUI()
    {
        if (Instance.curScreenOverlayColor.a > 0)
        {
            GUI.depth = Instance.fadeDepth;
            // The style's background is the 1x1 texture, so the label paints a solid block of the
            // overlay color over a rect that starts extraSize pixels beyond the top-left corner.
            GUI.Label(new Rect(-extraSize, -extraSize, Screen.width + extraSize, Screen.height + extraSize), Instance.fadeTexture, Instance.backGroundStyle);
        }
    }
    
    private void OnApplicationQuit()
    {
        instance = null;
    }

    
    private void Init()
    {
        Instance.fadeTexture = new Texture2D(1, 1);
        Instance.backGroundStyle.normal.background = Instance.fadeTexture;
    }
    
    private static void SetScreenOverlayColor(Color _newScreenOverlayColor)
    {
        Instance.curScreenOverlayColor = _newScreenOverlayColor;
        Instance.fadeTexture.SetPixel(0, 0, Instance.curScreenOverlayColor);
        Instance.fadeTexture.Apply();    
    }



    /// <summary>
    /// Fade in: the overlay starts at the given color and its alpha falls to zero, which uncovers
    /// the scene.
    /// </summary>
    public static void StartAlphaFadeIn(Color _newScreenOverlayColor, float _fadeDuration, float _fadeDelay = 0, OnFinished _onFadeFinish = null)
    {
        StartAlphaFade(_newScreenOverlayColor, true, _fadeDuration, _fadeDelay, _onFadeFinish);
    }
    
    /// <summary>
    /// Fade out: the overlay starts transparent and its alpha rises to the alpha of the given
    /// color.
    /// </summary>
    public static void StartAlphaFadeOut(Color _newScreenOverlayColor, float _fadeDuration, float _fadeDelay = 0, OnFinished _onFadeFinish = null)
    {
        StartAlphaFade(_newScreenOverlayColor, false, _fadeDuration, _fadeDelay, _onFadeFinish);
    }
    
    private static void StartAlphaFade(Color _newScreenOverlayColor, bool _isFadeIn, float _fadeDuration, float _fadeDelay, OnFinished _onFadeFinish)
    {
        // A duration of zero or less sets the color at once and runs the callback right here
        // instead of through Update.
        if (_fadeDuration <= 0)
        {
            SetScreenOverlayColor(_newScreenOverlayColor);
            Instance.onFinished = null;
			
			if (_onFadeFinish!= null)
			{
				_onFadeFinish();
			}
        }
        else
        {
            Instance.onFinished = _onFadeFinish;
            // Stores when the fade begins, while the start color is set immediately below, so the
            // screen holds the start color during the delay.
            Instance.fadeDelay = Time.time + _fadeDelay;

            if (_isFadeIn)
            {
                Instance.targetScreenOverlayColor = new Color(_newScreenOverlayColor.r, _newScreenOverlayColor.g, _newScreenOverlayColor.b, 0);
                SetScreenOverlayColor(_newScreenOverlayColor);
            }
            else
            {
                Instance.targetScreenOverlayColor = _newScreenOverlayColor;
                SetScreenOverlayColor(new Color(_newScreenOverlayColor.r, _newScreenOverlayColor.g, _newScreenOverlayColor.b, 0));
            }

            // Rate per second from the start color to the target; a fade out to alpha 0.8 over 4
            // seconds gives alpha +0.2 per second.
            Instance.deltaColor = (Instance.targetScreenOverlayColor - Instance.curScreenOverlayColor) / _fadeDuration;
        }
    }
/*************************************************************************************************/
/********************************* End of Local Function *********************************/
/*************************************************************************************************/
}
/*********************************************************************************************/
/********************************* End of CameraFade class *********************************/
/*********************************************************************************************/
