/*
 * Runs a timed zoom that pushes a CameraZoom depth in and then back out, while keeping the zoom
 * centred on a followed transform. Enabling the component starts InDelay, which waits, turns the
 * zoom on and tweens Depth to InDepth; when that tween completes, OutDelay waits again, tweens
 * Depth to OutDepth and then calls Off. Off disables the component, and DoOff stops pending
 * coroutines and turns the zoom off. Both tweens ignore Time.timeScale, while the WaitForSeconds
 * delays follow it.
 */
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// 카메라 줌 연출.
/// </summary>
public class GCameraZoom : GDirecting
{
    ////////////////////////////////////
    #region SerializeField

    [SerializeField]
    private CameraZoom _zoom = null;

    [SerializeField]
    private FromCameraPositionUtil _camUtil = null;

    #endregion

    #region Definition Variables
    public float InDuration = 1f;
    public float OutDuration = 1f;

    public float InDepth = 320f;
    public float OutDepth = 320f;

    public float OutDelayTime = 0f;
    public float InDelayTime = 1f;

    #endregion

    private Transform _followTrans = null;

    /// <summary>
    /// y축 갱신 유무.
    /// </summary>
    private bool _updateCenter = true;

    private float _camWidth = 0f;

    private bool _isDelaying = true;

    #region Variable Properties
    /// <summary>
    /// HOTween finds this property by the name "Depth" on this component, so renaming it breaks
    /// both tweens; every tween step is forwarded to the zoom.
    /// </summary>
    public float Depth { get { return _zoom.Depth; } set { _zoom.Depth = value; } }
    #endregion

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

        // Without a root object the follow target stays as it was, or is this transform.
        if (_rootObject != null)
            _followTrans = _rootObject.transform;

        if (_followTrans == null)
            _followTrans = transform;

        _camWidth = _camUtil.GetWidth();
    }

    private void OnEnable()
    {
        DoOn();
    }

    protected override void DoOn()
    {
        _isDelaying = true;
        StartCoroutine(InDelay());
    }

    protected override void DoOff()
    {
        StopAllCoroutines();
        _zoom.Off();
    }

    private void Update()
    {
        // Following starts only after the in-delay has elapsed, so the zoom keeps its position
        // during the wait. y is pinned to the util object's height, so only x and z track the
        // target.
        if (IsOn && _updateCenter && _isDelaying == false)
        {
            Vector3 position = _followTrans.position;
            position.y = _camUtil.transform.position.y;

            _zoom.Position = position;
        }
    }

    /// <summary>
    /// DelayIn
    /// </summary>
    /// <returns></returns>
    private IEnumerator InDelay()
    {
        // The small threshold skips the wait for a zero or negative delay, so the zoom starts in
        // the same frame.
        if (InDelayTime > 0.00001f)
            yield return new WaitForSeconds(InDelayTime);

        _isDelaying = false;
        _zoom.On();

        TweenParms tp = new TweenParms()
            .Prop("Depth", InDepth)
            .Ease(EaseType.Linear)
            .OnStepComplete(OnInComplete)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate);

        HOTween.To(this, InDuration, tp);
    }

    /// <summary>
    /// DelayOut
    /// </summary>
    /// <returns></returns>
    private IEnumerator OutDelay()
    {
        if (OutDelayTime > 0.00001f)
            yield return new WaitForSeconds(OutDelayTime);

        TweenParms tp = new TweenParms()
            .Prop("Depth", OutDepth)
            .Ease(EaseType.Linear)
            .OnStepComplete(OnOutComplete)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate);

        HOTween.To(this, OutDuration, tp);
    }

    private void OnInComplete()
    {
        StartCoroutine(OutDelay());
    }

    private void OnOutComplete()
    {
        Off();
    }
}
