/*
 * Extends the guided missile so that, after its offset move, it homes on the skill's target
 * through a TraceTarget helper instead of flying straight. Init copies the trace limits and modes
 * from the bullet resource and configures the helper. OnMoveFinished then points the helper at the
 * target transform or, when there is none, at the target position. Each Motion step does nothing
 * until the offset move ends. It then redirects the helper once, to a far point level with the
 * bullet, if the target unit is missing or dead, and advances the helper.
 */
using UnityEngine;

public class BulletGuidedMissleTrace : BulletGuidedMissile
{
    public float MaxTime = 5;
    public float MinDistance = 20;
    public float MaxDistance = 1000;

    /// <summary>
    /// Init overwrites these defaults by casting the resource values through int.
    /// </summary>
    public TraceTarget.EQuitType QuitType = TraceTarget.EQuitType.MinDistence;
    public TraceTarget.EMotionType MotionType = TraceTarget.EMotionType.AlwaysTrace;
    public TraceTarget.EQuitActionType QuitActionType;

    private Vector3 _targetPos;
    /// <summary>
    /// Unit interface found above the target transform; CheckGoneTarget reads whether it is dead.
    /// </summary>
    private MSUnitObject _state = null;
    private Transform _targetTrans;
    private TraceTarget _traceTarget;
    
    /// <summary>
    /// Set by the first redirect, which keeps it from repeating.
    /// </summary>
    private bool _isGoneTarget = false;

    public override void Init(BulletManager manager, ResBullet res, Skill skill,int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);
        
        MaxTime = res.TraceMaxTime;
        MinDistance = res.TraceMinDistance;
        MaxDistance = res.TraceMaxDistance;
        QuitType = (TraceTarget.EQuitType)(int)res.TraceQuitType;
        MotionType = (TraceTarget.EMotionType)(int)res.TraceMotionType;
        QuitActionType = (TraceTarget.EQuitActionType)(int)res.TraceQuitActionType;

        _isGoneTarget = false;
        _targetTrans = skill.TargetTrans;
        _targetPos = skill.TargetPosition;
        _traceTarget = new TraceTarget(transform, skill.TargetTrans);
      
        // The quit parameter matches the quit type; see GetParamByEQuitType.
        _traceTarget.SetData(MotionType, QuitType,GetParamByEQuitType(QuitType), Speed);

        if (_targetTrans != null)
        {
            _state = GComponentUtil.GetInterfaceInParent<MSUnitObject>(_targetTrans);
        }
    }

    protected object GetParamByEQuitType(TraceTarget.EQuitType type)
    {
        // Returns the limit that matches the quit type, boxed as object; any other type gives
        // null.
        object obj = null;
        switch (type)
        {
            case TraceTarget.EQuitType.MinDistence:
                obj = MinDistance;
                break;
            case TraceTarget.EQuitType.MaxDistence:
                obj = MaxDistance;
                break;
            case TraceTarget.EQuitType.MaxTime:
                obj = MaxTime;
                break;
        }
        return obj;
    }

    protected override void Motion(float time)
    {
        // The helper is not advanced during the offset tween, so the tween alone moves the bullet
        // then.
        if(!_finishedMove)
        {
            return;
        }
        if (CheckGoneTarget())
        {
            GoneTargetAction();
        }

        _traceTarget.UpdateData(time);
    }

    protected virtual void GoneTargetAction()
    {
        _isGoneTarget = true;

        Vector3 targetPostion;
        if (_targetTrans != null)
        {
            targetPostion = _targetTrans.position;
        }
        else
        {
            targetPostion = _targetPos;
        }

        // The aim point is flattened to the bullet's height, so the escape direction is horizontal
        // and SetOffset adds nothing to y.
        targetPostion.y = transform.position.y;
        Vector3 dirVector3 = targetPostion - transform.position;
        // Example: a bullet at x 100 and a target at x 300 give direction (1, 0, 0), so the new
        // point is at x 2300.
        _targetPos = SetOffset(dirVector3.normalized, targetPostion);
        _traceTarget.Reset(transform, _targetPos);
    }

    private Vector3 SetOffset(Vector3 dir, Vector3 pos)
    {
        // dir is in world space, so left-facing bullets are pushed along it unmirrored; the point
        // lands 2000 units away.
        if (transform.localRotation.y > 0)
        {
            pos.x += dir.x * 2000;
        }
        else
        {
            pos.x += dir.x * 2000;
        }
        pos.y += dir.y * 2000;
        return pos;
    }

    protected override void OnMoveFinished(GTweener tweener)
    {
        base.OnMoveFinished(tweener);
        if (_targetTrans != null)
        {
            _traceTarget.Reset(transform, _targetTrans);
        }
        else
        {
            _traceTarget.Reset(transform, _targetPos);
        }
    }

    private bool CheckGoneTarget()
    {
        // True only while the target unit is missing or dead and no redirect has happened yet.
        return (_state.IsNull() || _state.IsDead) && _isGoneTarget == false;
    }

}
