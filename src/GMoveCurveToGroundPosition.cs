/*
 * Runs the base setup, then aims at the info's target with y forced to -10. It measures the full
 * 3D distance and restores the start rotation, which drops any tilt the base applied.
 */
using UnityEngine;

public class GMoveCurveToGroundPosition : GMoveCurveToPosition
{
    protected override void OnSetInfo(IGTargetMoveInfo move)
    {
        base.OnSetInfo(move);
        Speed = move.Speed;
        _targetPosition = move.TargetPosition;
        _targetPosition.y = -10;
        _distance = Vector3.Distance(_targetPosition, _cachedTrans.position);
        _eulerangles = move.StartRotation.eulerAngles;
        _cachedTrans.eulerAngles = _eulerangles;
        _startPosition = move.StartPosition;
        _dir = _cachedTrans.right;
        _targetDir = _targetPosition - _startPosition;
        _dir.Normalize();
        _targetDir.Normalize();
    }
}
