/*
 * Guided missile that homes on the skill's target through a TraceTarget helper and first rushes
 * upward when the target lies on the side opposite the owner's facing. Init places the bullet at
 * the cast point. With a target, it aims at the target's position plus HitPointOffset, or first
 * traces to the start plus RushPosition. Without a target, it heads for a point ahead of the skill
 * start. Motion, called each FixedUpdate, ends the rush once its height is reached and switches to
 * tracing the target transform. When the target is missing or dead, Motion redirects once to a
 * point ahead along the bullet's facing. It advances the helper on every call.
 */
using UnityEngine;

public class BulletGuidedMissleTraceRush : BulletGuidedMissile
{
    public float MaxTime = 5;
    public float MinDistance = 20;
    public float MaxDistance = 1000;

    public TraceTarget.EQuitType QuitType = TraceTarget.EQuitType.MinDistence;
    public TraceTarget.EMotionType MotionType = TraceTarget.EMotionType.AlwaysTrace;
    public TraceTarget.EQuitActionType QuitActionType;

    private Vector3 _startPos;
    private Vector3 _targetPos;
    private MSUnitObject _state = null;
    private Transform _targetTrans;
    private TraceTarget _traceTarget;

    private float _damping;
    private bool _isGoneTarget = false;
    /// <summary>
    /// True while heading for the rush point; Motion clears it when that height is reached.
    /// </summary>
    private bool _isMoveUp = false;

    public float MissTargetDistence = 1000;   // 飞行目标死亡或者丢失后应该飞行的距离

    public Vector3 RushPosition = new Vector3(0, 100, 0);   //冲刺的位置
    public Vector3 HitPointOffset = new Vector3(0, 50, 0);  // 怪物身上的的击打点偏移值

    public override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);

        MaxTime = res.TraceMaxTime;
        MinDistance = res.TraceMinDistance;
        MaxDistance = res.TraceMaxDistance;
        QuitType = (TraceTarget.EQuitType)(int)res.TraceQuitType;
        MotionType = (TraceTarget.EMotionType)(int)res.TraceMotionType;
        QuitActionType = (TraceTarget.EQuitActionType)(int)res.TraceQuitActionType;

        MissTargetDistence = res.MissTargetDistence;
        RushPosition = res.RushPositionVec;
        HitPointOffset = res.HitPointOffsetVec;

        transform.position = castPos;

        _state = null;
        _isMoveUp = false;
        _isGoneTarget = false;
        _startPos = transform.position;

        _targetTrans = skill.TargetTrans;
        if (skill.TargetTrans != null)
        {
            _targetPos = skill.TargetTrans.position;
            _targetPos += HitPointOffset;
            _state = GComponentUtil.GetInterfaceInParent<MSUnitObject>(_targetTrans);

            Vector3 dir = _targetPos - _startPos;
            //如果是自己是朝右，但是怪物在左边，或者自己是朝左，但是怪物在右边时，应该先冲上再来追踪
            if ((MSDirectionExtensions.HasValue(skill.Owner.Unit.CurDirection, MSDirection.Right) && dir.x < 0) ||
                (MSDirectionExtensions.HasValue(skill.Owner.Unit.CurDirection, MSDirection.Left) && dir.x > 0))
            {
                // Example: a right-facing owner at x 0 with the target at x -200 gives dir.x of
                // -200, so the bullet first climbs to the start plus RushPosition.
                _isMoveUp = true;
                _traceTarget = new TraceTarget(transform, _startPos + RushPosition);
                // The rush leg always traces and quits at distance 0, using the skill's bullet
                // speed rather than the resource trace settings.
                _traceTarget.SetData(TraceTarget.EMotionType.AlwaysTrace, TraceTarget.EQuitType.MinDistence, 0, skill.Res.BulletSpeed);
            }
            else
            {
                _traceTarget = new TraceTarget(transform, _targetTrans);
                _traceTarget.SetData(MotionType, QuitType, GetParamByEQuitType(QuitType), skill.Res.BulletSpeed);
            }
        }
        else
        {
            _isGoneTarget = true;
            // No target: aim MissTargetDistence ahead of the skill start along the bullet's
            // facing. The bullet is marked as already gone, so Motion never redirects it.
            _targetPos = skill.StartPos + transform.right * MissTargetDistence;
            _traceTarget = new TraceTarget(transform, _targetPos);
            _traceTarget.SetData(TraceTarget.EMotionType.AlwaysTrace, TraceTarget.EQuitType.MinDistence, 0, skill.Res.BulletSpeed);
        }


    }

    object GetParamByEQuitType(TraceTarget.EQuitType type)
    {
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
                // MaxTime is scaled by 10 here, so a MaxTime of 5 is passed as 50.
                obj = (MaxTime * 10);
                break;
        }
        return obj;
    }

    protected override void Motion(float time)
    {
        // A target with no MSUnitObject in its parents leaves _state null and is handled as lost.
        if (_targetTrans != null && _state != null && !_state.IsDead)
        {
            if (_isMoveUp)
            {
                // The rush ends at RushPosition's own height above the start.
                if (transform.position.y >= (_startPos.y + RushPosition.y))
                {
                    _isMoveUp = false;
                    _traceTarget.Reset(transform, _targetTrans);
                    _traceTarget.SetData(MotionType, QuitType, GetParamByEQuitType(QuitType), skill.Res.BulletSpeed);
                }
            }
        }
        else
        {
            if (!_isGoneTarget)
            {
                _isGoneTarget = true;
                // The miss point is a fixed 1000 units beyond the last aim point along the current
                // facing.
                _targetPos = _targetPos + transform.right * 1000;
                _traceTarget.Reset(transform, _targetPos);
                _traceTarget.SetData(TraceTarget.EMotionType.AlwaysTrace, TraceTarget.EQuitType.MinDistence, 0, skill.Res.BulletSpeed);
            }
        }
        // Runs on every call, including during the offset tween, because this override does not
        // check _finishedMove.
        _traceTarget.UpdateData(time);
    }

}
