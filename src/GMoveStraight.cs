/*
 * Moves the object forward along its local x at Speed, and can first rotate it about z to face the
 * target position. OnSetInfo sets the facing and speed. When DelayTime is positive, movement is
 * held until the delay coroutine clears the flag.
 */
using System.Collections;
using UnityEngine;

public class GMoveStraight : GPositionSetter
{
    public bool IsLookAtTarget;
    Transform _cachedTrans;
    public float Speed;
    public float DelayTime;

    bool _isDelay;


    void Awake()
    {
        _cachedTrans = transform;
    }

    void OnSetInfo(IGTargetMoveInfo move)
    {
        if(IsLookAtTarget)
        {
            float angle = MSUtil.GetAngle(_cachedTrans.position, move.TargetPosition);
            _cachedTrans.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
        Speed = move.Speed;
        if (DelayTime > 0.00001)
        {
            _isDelay = true;

            StartCoroutine(MoveDelay());
        }
        else
        {
            // Clearing the flag here means a reused object with no delay never stays held from an
            // earlier delayed run.
            _isDelay = false;
        }
    }

    void FixedUpdate()
    {
        if (!_isDelay)
            _cachedTrans.Translate(1 * Time.deltaTime * Speed, 0, 0);
    }

    IEnumerator MoveDelay()
    {
        yield return new WaitForSeconds(DelayTime);

        _isDelay = false;
    }
}
