/*
 * Freeze variant of the slow debuff. Init sets time scale 0 and a bluish tint, ShowEffect locks
 * control, movement and facing, and HideEffect plays a break animation whose completion releases
 * them. The _isBreakingIce flag stops repeated hide calls from restarting the break until a new
 * ShowEffect clears it.
 */
using UnityEngine;

public class DebuffIce : DebuffSlow
{
    private UpdateLeftRightDirection _updateDirection;
    private Locomotion _locomotion;
    private MSGameObject _msGameObject;
    private bool _isBreakingIce;

    public override string EffectName
    {
        get { return "FX_Debuff_Ice"; }
    }

    public override void Init(IGBaseicState actionOwner)
    {
        base.Init(actionOwner);

        TimeScale = 0;
        SlowColor = new Color(0.5f, 0.5f, 0.7f, 1f);
        _isBreakingIce = false;

        _msGameObject = actionOwner.Owner;
        _updateDirection = actionOwner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();

        // Prefers the Locomotion on the owner and falls back to the one on the components object.
        _locomotion = actionOwner.Owner.GetComponent<Locomotion>();
        if (_locomotion == null)
        {
            _locomotion = actionOwner.ComponentsObject.GetComponent<Locomotion>();
        }
    }

    public override void ShowEffect()
    {
        base.ShowEffect();

        _isBreakingIce = false;

        // EffectObject is assigned in the download callback of Debuffer.ShowEffect, so the Ice
        // animation plays here only if that callback has already run.
        if (EffectObject != null)
        {
            SpinePlayer spinePlayer = EffectObject.GetComponent<SpinePlayer>();
            if (spinePlayer != null)
                spinePlayer.PlayAni("Ice");
        }

        if (_msGameObject != null)
        {
            _msGameObject.PauseController();
            if (_locomotion != null)
            {
                _locomotion.freeze = true;
            }
        }
        if (_updateDirection != null)
        {
            _updateDirection.IsLookingAtTarget = false;
        }
    }

    /// <summary>
    /// Without a spawned effect the unlock happens at once; otherwise it waits for the Ice_Break
    /// animation to complete.
    /// </summary>
    public override void HideEffect(bool isDirect)
    {
        if(EffectObject != null)
        {
            if(_isBreakingIce)
                return;

            SpinePlayer spinePlayer = EffectObject.GetComponent<SpinePlayer>();
            if (spinePlayer != null)
            {
                spinePlayer.PlayAni("Ice_Break", OnCompleteHideAnimation);
            }
            _isBreakingIce = true;
        }
        else
        {
            DoHideEffect();
        }
    }

    private void OnCompleteHideAnimation(object sender, Spine.CompleteArgs e)
    {
        DoHideEffect();
    }

    private void DoHideEffect()
    {
        // DebuffSlow does not override HideEffect, so this reaches Debuffer.HideEffect, which
        // invokes OnFinished and despawns the effect before control is resumed.
        base.HideEffect(true);

        if (_msGameObject != null)
        {
            _msGameObject.ResumeController();
            if (_locomotion != null)
            {
                _locomotion.freeze = false;
            }
        }
        if (_updateDirection != null)
        {
            _updateDirection.IsLookingAtTarget = true;
        }
    }
}
