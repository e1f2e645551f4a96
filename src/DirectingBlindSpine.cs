/*
 * Spine variant of the blind. Init sets a GSpineColorTwinner's delay to FadeOutTime and its
 * duration to BlindTime. DoOn enables that twinner and either fades a child NGUI widget to zero
 * alpha or waits for the twinner's OnFinished. TweenOff then disables both tweeners and calls Off.
 * Without a spine twinner it uses the base BlindTime timer.
 */
using UnityEngine;

public class DirectingBlindSpine : DirectingBlind
{

    GSpineColorTwinner _spineTweener;
    TweenColor _blindTweener;
    UIWidget _blindWidget;

    [SerializeField]
    Color _defaultColor;

    void OnEnable()
    {
        DoOn();
    }

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);
        if (_blindObject == null) return;

        _spineTweener = _blindObject.GetComponent<GSpineColorTwinner>();
        if (_spineTweener != null)
        {
            _spineTweener.DelayTime = FadeOutTime;
            _spineTweener.SetDuration(BlindTime);
        }

        // GetComponentInChildren skips inactive objects, so the blind object is activated for the
        // lookup and then hidden again until ShowBlind.
        _blindObject.SetActive(true);
        _blindWidget = _blindObject.GetComponentInChildren<UIWidget>();
        _blindTweener = _blindObject.GetComponentInChildren<TweenColor>();

        _blindObject.SetActive(false);
    }

    protected override void DoOn()
    {
        ShowBlind();
        if (_spineTweener != null)
        {
            // The callback is cleared first so that only one of the two branches leads to
            // TweenOff.
            _spineTweener.OnFinished = null;
            _spineTweener.enabled = true;
            if (_blindTweener != null)
            {
                _blindWidget.color = _defaultColor;

                Color toColor = _defaultColor;
                toColor.a = 0;

                // The tween is restarted on its own object, which can be a child found in the
                // children search, not necessarily _blindObject.
                _blindTweener = TweenColor.Begin(_blindTweener.gameObject, FadeOutTime, toColor);
                _blindTweener.delay = BlindTime;
                _blindTweener.AddOnFinished(this.TweenOff);
            }
            else
            {
                _spineTweener.OnFinished = TweenOff;
            }
        }
        else
        {
            StartCoroutine(DelayOff(BlindTime));
        }
    }

    public void TweenOff()
    {
        if (_blindTweener != null)
        {
            _blindTweener.enabled = false;
        }

        if (_spineTweener != null)
        {
            _spineTweener.enabled = false;
        }

        Off();
    }

    protected override void DoOff()
    {
        base.DoOff();
    }
}
