/*
 * Keeps this panel's horizontal scale matched to the UI camera's aspect against the Width/Height
 * design ratio, in the editor too. X becomes current aspect divided by design aspect when the
 * screen is narrower or FillScale is set, and 1 otherwise. For example, 960/640 = 1.5 with a 4:3
 * screen gives x ≈ 0.889.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIPanelScale : MonoBehaviour
{
    public float Width = 960;
    public float Height = 640;
    public bool FillScale = false;


    UICamera mUiCamera;
    float mCurrentAspectRatio;

    Transform _cachedTransform;

    public float fAspectRatio
    {
        get { return Width / Height; }
    }

    void ModifyUIScale()
    {
        mUiCamera = UICamera.FindCameraForLayer(gameObject.layer);
        if (mUiCamera == null)
        {
            return;
        }


        mCurrentAspectRatio = mUiCamera.cachedCamera.aspect;
        Vector3 vecScale = Vector3.one;
        if (FillScale || mCurrentAspectRatio < fAspectRatio)
        {
            vecScale.x = vecScale.x * (mCurrentAspectRatio / fAspectRatio);
        }

        if (transform != null)
        {
            _cachedTransform.localScale = vecScale;
        }
    }

    void Update()
    {
        if (mUiCamera == null
            || System.Math.Abs(_cachedTransform.localScale.x - mUiCamera.cachedCamera.aspect
            / fAspectRatio) > 1e-9)
        {
            ModifyUIScale();
        }
    }

    void OnEnable()
    {
        ModifyUIScale();
    }

    void Awake()
    {
        _cachedTransform = transform;
        ModifyUIScale();
    }

}
