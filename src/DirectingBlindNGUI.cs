/*
 * NGUI variant of the blind. The blind widget is set to _defaultColor, held for BlindTime, then
 * faded to the same color with zero alpha over FadeOutTime, and OnDelayOff then calls Off. Without
 * a TweenColor on the blind object it falls back to the base timer. It can also slow
 * Time.timeScale for a while.
 */
using UnityEngine;
using System.Collections;

public class DirectingBlindNGUI : DirectingBlind
{

    TweenColor _blindTweener;
    UIWidget _blindWidget;

    [SerializeField]
    Color _defaultColor;

    [SerializeField]
    float TimeScaleNum;

    [SerializeField]
    float TimeScaleTime;

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

        // Expects _blindObject to be assigned in the inspector.
        _blindWidget = _blindObject.GetComponent<UIWidget>();
        _blindTweener = _blindObject.GetComponent<TweenColor>();
    }

    protected override void DoOn()
    {
        ShowBlind();

        if( _blindTweener != null )
        {
            _blindWidget.color = _defaultColor;

            Color toColor = _defaultColor;
            toColor.a = 0;

            // The tweener returned by Begin is stored so that OnDelayOff disables the running
            // instance. With BlindTime 1 and FadeOutTime 0.5, the full color holds for 1 second,
            // reaches alpha 0 at 1.5 seconds, and then Off runs.
            _blindTweener = TweenColor.Begin(_blindObject, FadeOutTime, toColor);
            _blindTweener.delay = BlindTime;
            _blindTweener.AddOnFinished(this.OnDelayOff);
        }
        else
        {
            StartCoroutine(DelayOff(BlindTime));
        }

        // The small threshold treats a zero or near-zero duration as no slowdown.
        if (TimeScaleTime > 0.00001f)
        {
            StartCoroutine(TimeScale());
        }
    }

    public void OnDelayOff()
    {
        _blindTweener.enabled = false;
        Off();
    }

    protected override void DoOff()
    {
        base.DoOff();
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so with TimeScaleNum 0.5 and TimeScaleTime 1 the slowdown
    /// lasts about 2 real seconds. The scale is then set to 1, not to any earlier value.
    /// </summary>
    IEnumerator TimeScale()
    {
        Time.timeScale = TimeScaleNum;
        yield return new WaitForSeconds(TimeScaleTime);
        Time.timeScale = 1f;
    }
}
