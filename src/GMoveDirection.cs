/*
 * Slides the object along a fixed Direction at Speed units per second, starting at once or after
 * DelayTime. OnSetInfo either stops movement and starts the delay coroutine, or starts right away.
 * FixedUpdate moves only while the inherited _isMove is set and no delay is pending. Subclasses
 * override Move to reshape the speed.
 */
using System.Collections;
using UnityEngine;

public class GMoveDirection : GPositionSetter
{
    Transform _cachedTrans;
    public Vector3 Direction;
    public float Speed;
    public float DelayTime;

    bool _isDelay;


    void Awake()
    {
        _cachedTrans = transform;
    }

    protected virtual void OnSetInfo(IGDircetionMoveInfo move)
    {
        Speed = move.Speed;
        if (DelayTime > 0.00001)
        {
            _isDelay = true;
            MoveStop();

            StartCoroutine(MoveDelay());
        }
        else
        {
            MoveStart();
        }
    }

    protected virtual void Move(float speed)
    {
        // Direction is not normalised, so its length multiplies the speed.
        if (!_isDelay && _isMove)
            _cachedTrans.transform.position += Direction * Time.deltaTime * speed;

    }

    void FixedUpdate()
    {
        Move(Speed);
    }

    IEnumerator MoveDelay()
    {
        yield return new WaitForSeconds(DelayTime);

        MoveStart();
    }

    public virtual void MoveStart()
    {
        _isMove = true;
        _isDelay = false;
    }

    public override void MoveStop()
    {
        base.MoveStop();
        _isMove = false;
    }
}
