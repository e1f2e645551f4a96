/*
 * Stacking frost debuff. Each hit tints the owner with SlowColor and raises a counter, and when
 * the counter reaches the given maximum, frost clears itself and hands over to a full ice debuff
 * through the owner's ActionDebuff.
 */
using System;
using UnityEngine;
/// <summary>
/// 얼음 상태이상
/// </summary>
[System.Serializable]
public class DebuffFrost : Debuffer
{
    [HideInInspector]
    public float KeepTime;
    private SkeletonAnimation _skeletonAnimation;
    private MSObjectShareInof _shareInfo;
    public Color SlowColor = new Color(0.8f, 0.8f, 0.1f, 1f);
    private ActionDebuff _actionDebuff;
    private int curFrostNum = 0;

    public override string EffectName
    {
        get { return "FX_Debuff_Slow"; }
    }

    public override void Init(IGBaseicState actionOwner)
    {
        base.Init(actionOwner);

        _skeletonAnimation = actionOwner.Owner.GetComponentInChildren<SkeletonAnimation>();
        _shareInfo = actionOwner.Owner.GetComponent<MSObjectShareInof>();
        _actionDebuff = MSUtil.FindComponentInChildren_Parent<ActionDebuff>(actionOwner.Owner.gameObject);
        curFrostNum = 0;
        // With isTime false, Debuffer.Update never advances the alarm, so frost has no timed
        // expiry and ends only by reaching the maximum or by the owner's HP dropping to 0 or
        // below.
        isTime = false;
    }

    public virtual bool Debuff(int maxFrostNum , int damage, float time)
    {
        if (IsEnable)
        {
            curFrostNum++;

            // Example: with maxFrostNum 3, hits one and two tint the owner, and hit three stops
            // frost and calls DebuffIce with damage, time and 100. A maximum of 1 or less converts
            // on the first hit.
            if (curFrostNum >= maxFrostNum)
            {
                Stop();
                if (_actionDebuff != null)
                {
                    _actionDebuff.DebuffIce(damage, time, 100);
                }
                return false;
            }

            ApplyState();

            // The effect spawns only on the first stack, so repeated hits don't create duplicates.
            if (curFrostNum == 1)
            {
                ShowEffect();
            }
            return true;
        }
        return false;
    }

    protected override void ApplyState()
    {
        base.ApplyState();

        SetColor(SlowColor);
    }

    public override void Stop()
    {
        curFrostNum = 0;
        base.Stop();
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

        if (_shareInfo == null)
            return;

        _shareInfo.OrignalColor.r = changeColor.r;
        _shareInfo.OrignalColor.g = changeColor.g;
        _shareInfo.OrignalColor.b = changeColor.b;
        _shareInfo.OrignalColor.a = changeColor.a;
    }
}
