/*
 * Sets m_isDebuffGlue on the owner's MSHeroController while the debuff is applied and clears it on
 * Stop; owners without that controller get only the visual effect.
 */
using UnityEngine;
/// <summary>
/// 록본드 상태이상 - 회복불가
/// </summary>
public class DebuffGlue : Debuffer
{
    public override string EffectName
    {
        get { return "FX_Debuff_Poison"; }
    }

    private MSHeroController _controller;

    public override void Init(IGBaseicState actionOwner)
    {
        base.Init(actionOwner);
        _controller = MSUtil.FindComponentInChildren_Parent<MSHeroController>(actionOwner.Owner.gameObject);
    }

    protected override void ApplyState()
    {
        base.ApplyState();

        if (_controller != null)
        {
            _controller.m_isDebuffGlue = true;
        }
    }

    /// <summary>
    /// base.Stop hides the effect before the flag is cleared.
    /// </summary>
    public override void Stop()
    {
        base.Stop();

        if (_controller)
        {
            _controller.m_isDebuffGlue = false;
        }
    }
}
