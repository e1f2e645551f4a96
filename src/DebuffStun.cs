/*
 * Stun variant of the slow debuff, with animation time scale 0 and a white tint. Each ApplyState
 * pauses the owner's controller, freezes locomotion and stops facing the target. HideEffect undoes
 * these locks, and Stop then broadcasts "OnFinishStun" with the owner's tag.
 */
using UnityEngine;

public class DebuffStun : DebuffSlow
{
    private UpdateLeftRightDirection _updateDirection;
    private Locomotion _locomotion;
    private MSGameObject _msGameObject;

    public override string EffectName
    {
        get { return "FX_Debuff_Stun"; }
    }

    public override void Init(IGBaseicState actionOwner)
    {
        base.Init(actionOwner);

        TimeScale = 0;
        SlowColor = new Color(1f, 1f, 1f, 1f);

        _msGameObject = actionOwner.Owner;
        _updateDirection = actionOwner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();

        // Uses the owner's Locomotion first, then the components object's.
        _locomotion = actionOwner.Owner.GetComponent<Locomotion>() ?? actionOwner.ComponentsObject.GetComponent<Locomotion>();
    }

    protected override void ApplyState()
    {
        base.ApplyState();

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

    public override void HideEffect(bool isDirect)
    {
        base.HideEffect(isDirect);

        if (_msGameObject != null)
        {
            _msGameObject.ResumeController();
            if (_locomotion != null)
            {
                _locomotion.freeze = false;
            }
        }
        if( _updateDirection != null)
        {
            _updateDirection.IsLookingAtTarget = true;
        }
    }

    public override void Stop()
    {
        base.Stop();
        // By now base.Stop has hidden the effect, resumed control and restored time scale and
        // color, so listeners see an already released unit.
        GMessenger<EObjectTags>.Broadcast("OnFinishStun", _actionOwner.ObjectTag);
    }
}
