/*
 * Moves along a fixed Direction after an optional delay, like the directional mover. It also
 * overrides SetTransform to place the object at a position plus the inherited Offset. When
 * _checkRotation is set, the x offset is mirrored for rotations whose y euler angle is above 0, so
 * a turned object gets its offset on the other side.
 */
using System.Collections;
using UnityEngine;

public class GMoveToPosition : GPositionSetter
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

    public override void SetTransform(Vector3 position, Quaternion rotation)
    {
        if (IsSetRotation)
        {
            // Rotation is set locally, while the position below is written in world space.
            transform.localRotation = rotation;
        }
        // For example, Offset.x 20 at x 100 gives 80 when the y angle is 180, and 120 when it is
        // 0.
        if (_checkRotation)
        {
            if (rotation.eulerAngles.y > 0)
            {
                position.x -= Offset.x;
            }
            else
            {
                position.x += Offset.x;
            }
        }
        else
            position.x += Offset.x;

        position.y += Offset.y;
        position.z += Offset.z;
        transform.position = position;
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
