/*
 * Godray effect. After InDelayTime it resets the godray parameters to their Default values and
 * turns the effect on. It then tweens intensity, blur width, blur start and gamma linearly to the
 * In values over InDuration. When the intensity tween completes, OutDelay waits and tweens all
 * four to the Out values over OutDuration. The out intensity tween's completion calls Off, which
 * turns the godrays off. While on, Update keeps the ray center at the followed transform's screen
 * position.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class DirectingGodray : SkillDirecting
{
    [SerializeField]
    FromCameraPositionUtil _camUtil;
    [SerializeField] 
    PP_Godrays _godrays;

	public float InDuration = 1.0f;
    public float OutDuration = 1.0f;
    public float OutDelayTime = 0.0f;
    public float InDelayTime = 1f;

    /// <summary>
    /// Applied at the start of each in-phase, so every run begins from the same values rather than
    /// whatever the last run left.
    /// </summary>
    public float DefaultIntensity;
    public float DefaultGamma;
    public float DefaultBlurStart = 1;
    public float DefaultBlurWidth;

    public float InIntensity = 6.0f;
    public float InGamma = 3.0f;
    public float InBlurStart = 1;
    public float InBlurWidth = -0.5f;

    /// <summary>
    /// Not set in code, so it is 0 unless set in the inspector.
    /// </summary>
    public float OutIntensity;
    public float OutGamma = 3.0f;
    public float OutBlurStart = 1;
    public float OutBlurWidth = -0.5f;

	Transform _followTrans;

	[SerializeField]
	bool _updateCenter = true;

	/// <summary>
	/// These four properties let HOTween address the godray fields by name. The four tweens run
	/// side by side on this one object.
	/// </summary>
	public float GodraysIntensity
	{
		get { return _godrays.intensity; }
		set { _godrays.intensity = value; }
	}

	public float GodraysBlurWidth
	{
		get { return _godrays.blurWidth; }
		set { _godrays.blurWidth = value; }
	}

	public float GodraysBlurStart
	{
		get { return _godrays.blurStart; }
		set { _godrays.blurStart = value; }
	}
	public float GodraysGamma
	{
		get { return _godrays.gamma; }
		set { _godrays.gamma = value; }
	}

    void OnEnable()
    {
        DoOn();
    }

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

		if( _directingPoint != null)
		{
			_followTrans = _directingPoint.transform;
		}
		else
		{
			_followTrans = _rootObject.transform;
		}

		// The followed transform falls back in order: directing point, then root object, then this
		// component's own transform.
		if( _followTrans == null)
		{
			_followTrans = transform;
		}
    }

    void Update()
    {
		if( IsOn && _updateCenter)
		{
			Vector3 center = _camUtil.WorldToScreenPoint(_followTrans.position);
			_godrays.centerX = center.x;
			_godrays.centerY = center.y;
		}
    }

    protected override void DoOn()
    {
        StartCoroutine(InDelay());
    }

    protected override void DoOff()
    {
        _godrays.Off();
    }

    IEnumerator InDelay()
    {
        if (InDelayTime > 0.00001f)
        {
            yield return new WaitForSeconds(InDelayTime);
        }

        // If the component was disabled during the delay, nothing starts and Off is never reached
        // through the tweens.
        if (!enabled)
        {
            yield break;
        }

        GodraysIntensity = DefaultIntensity;
        GodraysGamma = DefaultGamma;
        GodraysBlurStart = DefaultBlurStart;
        GodraysBlurWidth = DefaultBlurWidth;

        _godrays.On();

        // Only the intensity tween carries the completion callback, and all four tweens share the
        // same duration. With InDuration 1 the intensity goes from DefaultIntensity to 6, the
        // gamma to 3 and the blur width to -0.5, all by one second.
        TweenParms tParam = new TweenParms()
            .Prop("GodraysIntensity", InIntensity)
            .Ease(EaseType.Linear)
            .OnStepComplete(OnInComplete);
        HOTween.To(this, InDuration, tParam);

        tParam = new TweenParms()
            .Prop("GodraysBlurWidth", InBlurWidth)
            .Ease(EaseType.Linear);
        HOTween.To(this, InDuration, tParam);

        tParam = new TweenParms()
            .Prop("GodraysBlurStart", InBlurStart)
            .Ease(EaseType.Linear);
        HOTween.To(this, InDuration, tParam);

        tParam = new TweenParms()
            .Prop("GodraysGamma", InGamma)
            .Ease(EaseType.Linear);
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

        // The out phase follows the same pattern, and the intensity tween's completion ends the
        // directing.
        TweenParms tParam = new TweenParms()
            .Prop("GodraysIntensity", OutIntensity)
            .Ease(EaseType.Linear)
            .OnStepComplete(OnOutComplete);
        HOTween.To(this, OutDuration, tParam);

        tParam = new TweenParms()
            .Prop("GodraysBlurWidth", OutBlurWidth)
            .Ease(EaseType.Linear);
        HOTween.To(this, OutDuration, tParam);

        tParam = new TweenParms()
            .Prop("GodraysBlurStart", OutBlurStart)
            .Ease(EaseType.Linear);
        HOTween.To(this, OutDuration, tParam);

        tParam = new TweenParms()
            .Prop("GodraysGamma", OutGamma)
            .Ease(EaseType.Linear);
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
