/*
 * Zooms the camera toward the followed point and slows game time. After InDelayTime it turns
 * CameraZoom on, tweens Depth to InDepth over InDuration, and tweens Time.timeScale to TimeScale
 * over InTimeScaleDuration. When the depth tween completes, OutDelay tweens Depth to OutDepth and
 * the time scale back to the GameStatus value, then calls Off. The tweens use
 * time-scale-independent updates, so the slowdown does not slow them down. DoOff and OnDisable
 * both stop the coroutines, kill this object's tweens and restore the time scale.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class DirectingCameraZoom : SkillDirecting
{
    [SerializeField]
    CameraZoom _zoom;
    [SerializeField]
    FromCameraPositionUtil _camUtil;

    public float InDuration = 1.0f;
    public float OutDuration = 1.0f;
    public float OutDelayTime = 0.0f;

    public float InDepth = 320.0f;
    public float OutDepth = 320.0f;

    public float InDelayTime = 1f;

    public float TimeScale = 0.5f;
    public float InTimeScaleDuration = 0.3f;
    public float OutTimeScaleDuration = 0.3f;

    public EaseType InEaseType = EaseType.EaseInCubic;
    public EaseType OutEaseType = EaseType.EaseInCubic;

    private Transform _followTrans;
    private float _camWidth;
    private bool _updateCenter = true;
    /// <summary>
    /// Keeps Update from moving the zoom position until the in-delay has finished.
    /// </summary>
    private bool _isDelaying = true;

    /// <summary>
    /// Exposes the zoom depth as a property so HOTween can tween it by name.
    /// </summary>
    public float Depth
    {
        get { return _zoom.Depth; }
        set { _zoom.Depth = value; }
    }

    /// <summary>
    /// The setter clamps to the range 0 to 100, so 150 becomes 100 and -1 becomes 0.
    /// </summary>
    public float TimeScaleTween
    {

        get
        {
            return UnityEngine.Time.timeScale;
        }
        set
        {
            if (value < 0.0f)
                UnityEngine.Time.timeScale = 0.0f;
            else if (value > 100f)
                UnityEngine.Time.timeScale = 100f;
            else
                UnityEngine.Time.timeScale = value;
        }
    }

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

        if (_directingPoint != null)
        {
            _followTrans = _directingPoint.transform;
        }
        else
        {
            _followTrans = _rootObject.transform;
        }

        if (_followTrans == null)
        {
            _followTrans = transform;
        }

        _camWidth = _camUtil.GetWidth();
    }

    void OnEnable()
    {
        DoOn();
    }

    protected override void DoOn()
    {
        // Reset on every DoOn so a new run waits through its in-delay again.
        _isDelaying = true;
        StartCoroutine(InDelay());
    }

    protected override void DoOff()
    {
        _zoom.Off();
        RestoreTimeScale();
    }

    void OnDisable()
    {
        RestoreTimeScale();
    }

    private void RestoreTimeScale()
    {
        // Coroutines and tweens are stopped before the time scale is set. Otherwise a pending
        // OutDelay or a running time-scale tween would overwrite the restored value.
        StopAllCoroutines();
        HOTween.Kill(this);
        TimeScaleTween = GUnitySingleton<GameStatus>.instance.TimeScale;
    }

    void Update()
    {
        if (IsOn && _updateCenter && !_isDelaying)
        {
            Vector3 pos = _followTrans.position;
            // Takes the camera's own height, so the zoom follows the target only in x and z.
            pos.y = _camUtil.transform.position.y;
            _zoom.Position = pos;
        }
    }


    IEnumerator InDelay()
    {
        if (InDelayTime > 0.00001f)
        {
            yield return new WaitForSeconds(InDelayTime);
        }

        _isDelaying = false;

        _zoom.On();
        TweenParms tParam = new TweenParms()
            .Prop("Depth", InDepth)
            .Ease(InEaseType)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate);
       
        TweenParms time = new TweenParms()
            .Prop("TimeScaleTween", TimeScale)
            .Ease(OutEaseType)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate);

        // Only the depth tween's completion moves on to the out phase; the time-scale tween has no
        // callback.
        tParam.OnStepComplete(OnInComplete);

        HOTween.To(this, InTimeScaleDuration, time);
        HOTween.To(this, InDuration, tParam);
    }

    IEnumerator OutDelay()
    {
        if (OutDelayTime > 0.00001f)
        {
            // This wait runs in scaled time. If the time scale is still at 0.5, an OutDelayTime of
            // 0.2 lasts about 0.4 real seconds.
            yield return new WaitForSeconds(OutDelayTime);
        }

        TweenParms tParam = new TweenParms()
            .Prop("Depth", OutDepth)
            .Ease(OutEaseType)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate);
        TweenParms time = new TweenParms()
            .Prop("TimeScaleTween", GUnitySingleton<GameStatus>.instance.TimeScale)
            .Ease(OutEaseType)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate);

        tParam.OnStepComplete(OnOutComplete);
        HOTween.To(this, OutTimeScaleDuration, time);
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
