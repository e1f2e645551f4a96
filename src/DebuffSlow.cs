/*
 * Slows the owner: it sets the shared and skeleton time scales to TimeScale, sets the locomotion
 * slow factor to 0.2 and tints with SlowColor, and Stop puts these back to 1 and white. DebuffIce
 * and DebuffStun derive from it and set TimeScale to 0.
 */
using System;
using UnityEngine;
/// <summary>
/// 슬로우 상태이상
/// </summary>
[System.Serializable]
public class DebuffSlow : Debuffer
{
    /// <summary>
    /// Copied into MSObjectShareInof.OrignalTimeScale; subclasses overwrite it in Init after
    /// base.Init.
    /// </summary>
    public float TimeScale = 0.5f;
    public Color SlowColor = new Color(0.8f, 0.8f, 0.1f, 1f);

    [HideInInspector]
    public float KeepTime;

    private SkeletonAnimation _skeletonAnimation;
    private MSObjectShareInof _shareInfo;
    private Locomotion _motion = null;

    public override string EffectName
    {
        get { return "FX_Debuff_Slow"; }
    }

    public override void Init(IGBaseicState actionOwner)
    {
        base.Init(actionOwner);
        _skeletonAnimation = actionOwner.Owner.GetComponentInChildren<SkeletonAnimation>();
        _shareInfo = actionOwner.Owner.GetComponent<MSObjectShareInof>();
        _motion = MSUtil.FindComponentInChildren_Parent<Locomotion>(actionOwner.Owner.gameObject);
    }

    protected override void ApplyState()
    {
        base.ApplyState();

        if (_shareInfo != null)
        {
            _shareInfo.OrignalTimeScale = TimeScale;
        }

        if (_skeletonAnimation != null)
        {
            _skeletonAnimation.timeScale = TimeScale;
        }

        if (_motion != null)
        {
            // This factor is fixed, so the movement slowdown does not follow TimeScale.
            _motion.debuffSlow = 0.2f;
        }
        SetColor(SlowColor);
    }

    public override void Stop()
    {
        // base.Stop calls the virtual HideEffect first, so subclass hide logic runs before the
        // scales are restored.
        base.Stop();

        if (_shareInfo != null)
        {
            _shareInfo.OrignalTimeScale = 1;
        }

        if (_skeletonAnimation != null)
        {
            _skeletonAnimation.timeScale = 1f;
        }

        if (_motion != null)
        {
            _motion.debuffSlow = 1f;
        }

        SetColor(Color.white);
    }

    private void SetColor(Color changeColor)
    {
        if (_skeletonAnimation != null && _skeletonAnimation.skeleton != null)
        {
            _skeletonAnimation.skeleton.R = changeColor.r;
            _skeletonAnimation.skeleton.G = changeColor.g;
            _skeletonAnimation.skeleton.B = changeColor.b;
            _skeletonAnimation.skeleton.A = changeColor.a;
        }

        // The skeleton is tinted even without share info; the stored original color changes only
        // when MSObjectShareInof exists.
        if(_shareInfo == null)
            return;
            
        _shareInfo.OrignalColor.r = changeColor.r;
        _shareInfo.OrignalColor.g = changeColor.g;
        _shareInfo.OrignalColor.b = changeColor.b;
        _shareInfo.OrignalColor.a = changeColor.a;
    }
}
