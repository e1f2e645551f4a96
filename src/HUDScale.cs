using UnityEngine;

/// <summary>
/// Squeezes the HUD's x scale while the UI camera is narrower than the design ratio (as
/// UIPanelScale does for panels); it follows the camera between StartHud and StopHud.
/// </summary>
public class HUDScale : MonoBehaviour
{
    public float Width = 960;
    public float Height = 640;
    public Camera mUiCamera;

    /// <summary>
    /// Aspect ratio of the UI camera seen last, shared by every HUD.
    /// </summary>
    public static float mCurrentAspectRatio = 1.5f;

    private bool m_isRunning = true;

    public float fAspectRatio
    {
        get { return Width / Height; }
    }

    /// <summary>
    /// The camera set from script, else the UI camera that draws this object's layer.
    /// </summary>
    public Camera UiCamera
    {
        get
        {
            if (mUiCamera == null)
            {
                UICamera uiCamera = UICamera.FindCameraForLayer(gameObject.layer);
                if (uiCamera != null)
                {
                    mUiCamera = uiCamera.cachedCamera;
                }
            }
            return mUiCamera;
        }
    }

    public void StartHud()
    {
        m_isRunning = true;
        ModifyScale();
    }

    public void StopHud()
    {
        m_isRunning = false;
    }

    void ModifyScale()
    {
        Camera cam = UiCamera;
        if (cam == null)
        {
            return;
        }
        mCurrentAspectRatio = cam.aspect;
        Vector3 scale = Vector3.one;
        if (mCurrentAspectRatio < fAspectRatio)
        {
            scale.x = mCurrentAspectRatio / fAspectRatio;
        }
        transform.localScale = scale;
    }

    void Update()
    {
        if (m_isRunning)
        {
            ModifyScale();
        }
    }
}
