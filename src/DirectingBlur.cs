/*
 * Radial blur effect. After InDelayTime it turns the blur on and tweens RadialDepth linearly to
 * zoomDepth over InDuration. When that tween completes, it waits OutDelayTime, tweens the depth
 * back to 0 over OutDuration, and calls Off, which switches the blur off. While on, Update keeps
 * the blur center at the screen position of the followed transform.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class DirectingBlur : SkillDirecting
{
	[SerializeField]
    PP_RadialBlurMobile _blur;
    [SerializeField]
    FromCameraPositionUtil _camUtil;

	public float InDuration = 1.0f;
    public float OutDuration = 1.0f;
    public float OutDelayTime = 0.0f;
    public float zoomDepth = -1.5f;

    public float InDelayTime = 1f;

	Transform _followTrans;
    
	[SerializeField]
	bool _updateCenter = true;

	/// <summary>
	/// Exposes the blur depth as a property so HOTween can tween it by the name RadialDepth.
	/// </summary>
	public float RadialDepth
	{
		get { return _blur.depth; }
        set { _blur.depth = value; }
    }

    void OnEnable()
    {
        DoOn();
    }

    /// <summary>
    /// Relies on Init having set _followTrans.
    /// </summary>
    void Update()
    {
		if( IsOn && _updateCenter)
		{
			Vector3 center = _camUtil.WorldToScreenPoint(_followTrans.position);
			_blur.centerX = center.x;
			_blur.centerY = center.y;
		}
    }

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

		// The followed transform falls back in order: directing point, then root object, then this
		// component's own transform.
		if( _directingPoint != null)
		{
			_followTrans = _directingPoint.transform;
		}
		else
		{
			_followTrans = _rootObject.transform;
		}

		if( _followTrans == null)
		{
			_followTrans = transform;
		}
    }

    protected override void DoOn()
    {
        StartCoroutine(InDelay());
    }

    protected override void DoOff()
    {
        _blur.Off();
    }

    IEnumerator InDelay()
    {
        if (InDelayTime > 0.00001f)
        {
            yield return new WaitForSeconds(InDelayTime); 
        }

        // If the component was disabled during the delay, no tween starts, so the out phase and
        // its Off call never happen.
        if (!enabled)
        {
            yield break;
        }
        _blur.On();
        TweenParms tParam = new TweenParms()
            .Prop("RadialDepth", zoomDepth)
            .Ease(EaseType.Linear)
            .OnStepComplete(OnInComplete);
        // With zoomDepth -1.5 and InDuration 1, the depth moves from its current value to -1.5
        // over one second.
        HOTween.To(this, InDuration, tParam);
	}

    IEnumerator OutDelay()
    {
        if (OutDelayTime > 0.00001f)
        {
            yield return new WaitForSeconds(OutDelayTime);
        }

        if (!enabled)
        {
            yield break;
        }
        TweenParms tParam = new TweenParms()
            .Prop("RadialDepth", 0)
            .Ease(EaseType.Linear)
            .OnStepComplete(OnOutComplete);
        HOTween.To(this, OutDuration, tParam);
    }

    void OnInComplete()
    {
        StartCoroutine(OutDelay());
    }

    void OnOutComplete()
    {
        Off();
    }
}
