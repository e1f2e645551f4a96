/*
 * Runs a radial blur pulse: after a start delay the blur is switched on and its depth is tweened
 * to zoomDepth, then after ZoomOutDelayTime it is tweened back to zero and the blur is switched
 * off. Enabling the component starts this cycle only when the OnEnalbe flag is set.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class BossCameraBlur : MonoBehaviour
{
    public bool OnEnalbe = true;
    public float ZoomDuration = 1;
    public float OutDuration = 1;
    public float zoomDepth = -1.5f;
    public float ZoomOutDelayTime;
    public float StartZoomInDelayTime = 1;

    [SerializeField]
    PP_RadialBlurMobile _radialBlur;

    /// <summary>
    /// HOTween animates this property through its name string in On and Off, so renaming it breaks
    /// both tweens.
    /// </summary>
    public float RadialDepth
    {
        get
        {
            return _radialBlur.depth;
        }
        set
        {
            _radialBlur.depth = value;
        }
    }
    void Awake()
    {
        if (_radialBlur == null)
        {
            _radialBlur = GetComponent<PP_RadialBlurMobile>();
        }
    }

    void OnEnable()
    {
        if (OnEnalbe)
        {
            StartCoroutine(On(StartZoomInDelayTime));
        }
    }

    public IEnumerator On(float delay = 0)
    {
        yield return new WaitForSeconds(delay);
        _radialBlur.On();

        TweenParms zoomInMotionParms = new TweenParms().Prop("RadialDepth", zoomDepth).Ease(EaseType.Linear).
                    OnStepComplete((Holoville.HOTween.Core.TweenDelegate.TweenCallback)OnInComplete);
        HOTween.To(this, ZoomDuration, zoomInMotionParms);

    }
    public IEnumerator Off(float delay = 0)
    {
        yield return new WaitForSeconds(delay);
        TweenParms zoomInMotionParms = new TweenParms().Prop("RadialDepth", 0).Ease(EaseType.Linear).
            OnStepComplete((Holoville.HOTween.Core.TweenDelegate.TweenCallback)OnOutComplete);
        HOTween.To(this, OutDuration, zoomInMotionParms);
    }

    /// <summary>
    /// Runs when the zoom-in tween completes a step and starts the zoom-out after its own delay,
    /// chaining the two halves of the pulse.
    /// </summary>
    void OnInComplete()
    {
        StartCoroutine(Off(ZoomOutDelayTime));
    }

    void OnOutComplete()
    {
        _radialBlur.Off();
    }
}
