/*
 * Freezes a unit on top of ActionTimeScaleChange's slow. Freeze applies its own DebuffIce with 0
 * damage and, if that reports success, slows for the same time, pauses the controller, locks
 * locomotion and stops facing the target. The EndSlow override undoes all of these, and the Debuff
 * property hands the ice tracker to the base class.
 */
using UnityEngine;

public class ActionFreeze : ActionTimeScaleChange
{
    [SerializeField]
    public DebuffIce _ice = new DebuffIce();
    private bool _isFreeze = false;
    private UpdateLeftRightDirection _updateDirection;
    private Locomotion _locomotion;

    public bool IsFreeze
    {
        get
        {
            return _isFreeze;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        _updateDirection = GetComponent<UpdateLeftRightDirection>();
        _locomotion = GetComponent<Locomotion> ();
        _ice.Init(_actionOwner);
    }
    void OnDisable()
    {
        _ice.HideEffect(true);
    }
    public void Freeze(int damage, float time, int percent)
    {
        // Nothing changes when the ice debuff does not take.
        if (_ice.Debuff(0,time,percent))
        {
            Slow(time);
            _isFreeze = true;
            if (_msGameObject != null)
            {
                _msGameObject.PauseController(null);
                _locomotion.freeze = true;
            }
            //冰冻时停止设置方向
            if (null != _updateDirection)
            {
                _updateDirection.IsLookingAtTarget = false;
            }
        }
    }
    protected override void EndSlow()
    {
        // base.EndSlow runs first, then the freeze flags are cleared.
        base.EndSlow();
        _isFreeze = false;
        if (_msGameObject != null)
        {
            _msGameObject.ResumeController(null);
            _locomotion.freeze = false;
        }
        //解冻后恢复设置方向
        if (null != _updateDirection)
        {
            _updateDirection.IsLookingAtTarget = true;
        }
    }
    protected override Debuffer Debuff
    {
        get
        {
            return _ice;
        }
    }


}
