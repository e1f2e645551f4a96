/*
 * Moves forward on local x while adding a sideways push on local y that shrinks every tick. A
 * static counter, shared by all instances, steps by add on each OnSetInfo, so successive shots get
 * different sideways offsets.
 */
using System.Collections;
using UnityEngine;

public class GMoveStraightSand : GPositionSetter
{
    public bool IsLookAtTarget;
    Transform _cachedTrans;
    public float Speed;
    public float DelayTime;

    bool _isDelay;
    public float val;
    public float @add = 30;
    public float maxAdd = 30;
    float startValue;

    static float addval = 0;

    void Awake()
    {
        _cachedTrans = transform;
    }

    void OnSetInfo(IGTargetMoveInfo move)
    {
        addval += add;
        // With add 30 and maxAdd 30, addval goes 30, then 60 resets to -30, then 0, then repeats.
        // That makes val 0.3, -0.3, 0 in turn.
        if (Mathf.Abs(addval) > maxAdd)
        {
            addval = -maxAdd;
        }
        val = addval * 0.01f;
        if (IsLookAtTarget)
        {
            float angle = MSUtil.GetAngle(_cachedTrans.position, move.TargetPosition);
            _cachedTrans.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
        Speed = move.Speed;

        startValue = 10;

        if (DelayTime > 0.00001)
        {
            _isDelay = true;

            StartCoroutine(MoveDelay());
        }
        else
        {
            _isDelay = false;
        }
    }

    void FixedUpdate()
    {
        if (!_isDelay)
            _cachedTrans.Translate(1 * Time.deltaTime * Speed, val * startValue, 0);

        // The push decays even during the delay: 10, about 9.09, about 8.26, and so on.
        startValue /= 1.1f;
    }

    IEnumerator MoveDelay()
    {
        yield return new WaitForSeconds(DelayTime);

        _isDelay = false;
    }
}
