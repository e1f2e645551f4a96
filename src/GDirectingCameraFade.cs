/*
 * Fades a blind widget from _defaultColor to the same colour at zero alpha after DelayTime, then
 * turns the directing off. When the blind object has no TweenColor, it only waits DelayTime and
 * then turns off.
 */
using System.Collections;
using UnityEngine;

public class GDirectingCameraFade : GDirecting
{
    private TweenColor _blindTweener = null;
    private UIWidget _blindWidget = null;

    [SerializeField]
    private GameObject _blindObject = null;
    public float DelayTime = 0f;
    public float FadeOutTime = 0f;

    [SerializeField]
    private Color _defaultColor = new Color();

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

        // The blind object is set on the prefab; Init reads it without a null check.
        _blindWidget = _blindObject.GetComponent<UIWidget>();
        _blindTweener = _blindObject.GetComponent<TweenColor>();
    }

    /// <summary>
    /// On enables the component, which starts the fade.
    /// </summary>
    private void OnEnable()
    {
        DoOn();
    }

    protected override void DoOn()
    {
        if (_blindTweener != null)
        {
            // Resetting to the opaque start colour first makes each replay fade from the beginning
            // rather than from the last faded state.
            _blindWidget.color = _defaultColor;

            Color color = _defaultColor;
            color.a = 0f;
            // The delay and the finish callback are set on the tweener that Begin returns, which
            // also replaces the stored field.
            _blindTweener = TweenColor.Begin(_blindObject, FadeOutTime, color);
            _blindTweener.delay = DelayTime;
            _blindTweener.AddOnFinished(DelayOff);
        }
        else
        {
            StartCoroutine(DelayOff(DelayTime));
        }
    }

    protected override void DoOff()
    {
    }

    protected IEnumerator DelayOff(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Off();
    }

    public void DelayOff()
    {
        _blindTweener.enabled = false;
        Off();
    }
}
