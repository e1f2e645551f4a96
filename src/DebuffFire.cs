/*
 * Fire debuff: on each application it makes the owner move back and forth through its
 * MoveBackAndForth component, when one exists.
 */
using System;
using UnityEngine;
/// <summary>
/// 화염 상태이상 - 이동 불가
/// </summary>
[System.Serializable]
public class DebuffFire : Debuffer
{
    public override string EffectName
    {
        get { return "FX_Debuff_Fire"; }
    }

    protected override void ApplyState()
    {
        base.ApplyState();

        // Debuffer.Debuff sets _keepTime before calling ApplyState, so the movement lasts as long
        // as the current application.
        MoveBackForth(_keepTime);
    }

    private void MoveBackForth(float _duration)
    {
        MoveBackAndForth moveBackAndForth = _actionOwner.Owner.ComponentsObject.GetComponent<MoveBackAndForth>();
        if (moveBackAndForth != null)
        {
            moveBackAndForth.MoveBackForth(_duration);
        }
    }
}
