/*
 * Holds an optional HOTween tweener for shaking a unit; StopShake kills it and clears the
 * reference, and IsShaking reports the tweener's paused flag.
 */
using UnityEngine;
using Holoville.HOTween;

public class ActionDamageShake : ActionComponent<IGBaseicState>
{
    private Tweener _shakeTweener;

    public bool IsShaking
    {
        get
        {
            return _shakeTweener.isPaused;
        }
    }


    void Shake()
    {
        if (_shakeTweener != null)
        {
            ActionShake shake = _actionOwner.ComponentsObject.GetComponent<ActionShake>();
            if (null != shake)
            {
                
            }
        }
    }
    void StopShake()
    {
        if (_shakeTweener != null)
        {
            _shakeTweener.Kill();
            _shakeTweener = null;
        }
    }

    /// <summary>
    /// 结束抖动
    /// </summary>
    void OnFinishShake()
    {

    }
}
