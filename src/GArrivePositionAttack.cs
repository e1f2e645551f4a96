/*
 * Fires the inherited hit action once when this object comes within 20 units of the target
 * position given by OnSetInfo, then despawns if configured. Each new OnSetInfo rearms it.
 */
using UnityEngine;

public class GArrivePositionAttack : GObjectHitTrigger
{
    Vector3 _targetPosition;
    bool _doAction = false;

    public void OnSetInfo(IGTargetMoveInfo info)
    {
        _targetPosition = info.TargetPosition;
        _doAction = false;
    }

    void Update()
    {
        var squareDist = Mathf.Abs(Vector3.Distance(_targetPosition, transform.position));
        if (!_doAction && squareDist < 20f)
        {
            _doAction = true;

            DoAction(null);
            if (_isDespawn)
            {
                _despawner.Despawn();
            }
        }
    }
}
