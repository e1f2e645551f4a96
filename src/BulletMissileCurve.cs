/*
 * Flies a bullet on a curved arc toward a fixed target point, then turns it downward once it
 * passes the target horizontally or meets one of the checks below. Init places the bullet at the
 * cast point, faces it left or right by the owner with the skill's default angle, and records the
 * horizontal start gap. It tilts the launch steeper when the target is higher. Each FixedUpdate
 * picks a curved approach, a smooth nose-down turn or a vertical drop, and two flags keep a down
 * mode once it is entered. Launches under 90 units go straight to a down mode. Rotate records the
 * z angle that MoveDown continues from.
 */
using UnityEngine;

public class BulletMissileCurve : NewBullet {

    protected Vector3 _targetPosition = Vector3.zero;
    protected Vector3 _eulerangles = Vector3.zero;
    protected Vector3 _dir;

    protected Vector3 _targetDir;
    private float _currentAngle = 0;
    protected float _distance = 0;
    private float _speed = 100;
    private bool _isSmoothMoveDown = false;
    private bool _isDirectMoveDown = false;

    /// <summary>
    /// Default easing; Init replaces it with the first curve returned by GetAnimCurve, when there
    /// is one.
    /// </summary>
    private AnimationCurve _animCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));

    //初始化
    public override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);

        AnimationCurve[] animCurve = GetAnimCurve();
        if (animCurve != null && animCurve.Length > 0)
        {
            _animCurve = animCurve[0];
        }
        _distance = 0;
        _currentAngle = 0;
        _isSmoothMoveDown = false;
        _isDirectMoveDown = false;
        transform.position = castPos;
        if (MSDirectionExtensions.HasValue(skill.Owner.Unit.CurDirection, MSDirection.Left))
        {
            // A y rotation of 180 mirrors the bullet to face left; later branches test the
            // positive y euler angle to recognise this case.
            transform.rotation = Quaternion.Euler(0, 180, (float)skill.Res.DefaultAngle);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, (float)skill.Res.DefaultAngle);
        }
        _speed = skill.Res.BulletSpeed;
        _targetPosition = targetPos;
        _distance = Mathf.Abs(_targetPosition.x - transform.position.x);
        _eulerangles = transform.eulerAngles;

        _dir = transform.right;
        _dir.Normalize();
        if (transform.position.y < _targetPosition.y)
        {
            float angle = 0;
            if (_eulerangles.y > 0)
            {
                angle = Mathf.Abs(Angle(transform.position, _targetPosition));
            }
            else
            {
                angle = Mathf.Abs(Angle(_targetPosition, transform.position));
            }
            if (_eulerangles.z < angle)
            {
                // Example: a left-facing bullet with default angle 10 and the target 40° above
                // gives Angle(bullet, target) = 140, so z becomes 10 + 180 - 140 + 15 = 65.
                _eulerangles.z += 180 - angle + 15;
                if (_eulerangles.z > 90)
                {
                    _eulerangles.z = 70;
                }
                // _dir was taken before this tilt, so the curved approach blends from the untilted
                // launch heading.
                transform.localRotation = Quaternion.Euler(_eulerangles);
            }
        }
    }

    /// <summary>
    /// 计算obj1到obj2的角度
    /// </summary>
    /// <returns></returns>
    public float Angle(Vector3 a, Vector3 b)
    {
        // Direction from a to b in degrees, in -180..180 from Atan2, using only x and y.
        float x = b.x - a.x;
        float y = b.y - a.y;
        float rotato = Mathf.Atan2(y, x);
        float angle = rotato * 180 / Mathf.PI;
        return angle;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        float dis = Mathf.Abs(_targetPosition.x - transform.position.x);
        float minus_dis = Mathf.Abs(dis);
        // Fraction of the launch gap already covered: with _distance 300 and 60 left it is 0.8. A
        // zero gap takes the short-range branch, which never reads this value.
        float fPercent = Mathf.Abs((_distance - minus_dis) / _distance);
        float targetAngle = 0;
        float moveAngle = 0;
        _targetDir = _targetPosition - transform.position;
        _targetDir.Normalize();

        // Reaching or passing the target's x in the facing direction starts the smooth dive.
        // Otherwise moveAngle is the heading toward the target, negated for the mirrored case.
        if (_eulerangles.y > 0)
        {
            if (transform.position.x - _targetPosition.x <= 0)
            {
                _isSmoothMoveDown = true;
            }
            else
            {
                moveAngle = Angle(_targetPosition, transform.position);
                moveAngle = -moveAngle;
            }
        }
        else
        {
            if (_targetPosition.x - transform.position.x <= 0)
            {
                _isSmoothMoveDown = true;
            }
            else
            {
                moveAngle = Angle(transform.position, _targetPosition);
            }
        }

        if (_isSmoothMoveDown)
        {
            MoveDown();
        }
        else if (_isDirectMoveDown)
        {
            DirectMoveDown();
        }
        else
        {
            // Short launches never steer. On the first step they dive smoothly if already farther
            // than the launch gap, and otherwise they drop vertically.
            if (_distance < 90)
            {
                if (minus_dis > _distance)
                {
                    _isSmoothMoveDown = true;
                    MoveDown();
                }
                else
                {
                    _isDirectMoveDown = true;
                    DirectMoveDown();
                }
            }
            else
            {
                // Longer launches dive after covering 98% of the gap or on moving farther away
                // than at launch.
                if ((fPercent > 0.98f) || minus_dis > _distance)
                {
                    _isSmoothMoveDown = true;
                    MoveDown();
                }
                else
                {
                    // The curve reshapes progress. The same factor blends the heading toward the
                    // target and the z angle toward moveAngle, and DeltaAngle wraps the result
                    // into -180..180.
                    fPercent = _animCurve.Evaluate(fPercent);
                    Vector3 curDirection = Vector3.Slerp(_dir, _targetDir, fPercent);
                    transform.position += curDirection * Time.deltaTime * 2 * _speed;
                    targetAngle = Mathf.DeltaAngle(0f, Mathf.LerpAngle(_eulerangles.z, moveAngle, fPercent));
                    Rotate(targetAngle);
                }
            }
        }
    }

    private void MoveDown()
    {
        float speed = Time.deltaTime * _speed;
        transform.Translate(2 * speed, 0, 0);
        // The turn rate is 90 minus the current tilt, in degrees per second: at -30° it is 60°/s,
        // so a 0.02 s step turns 1.2°. Tilts beyond 90 use 45°/s, and past -89 the angle snaps to
        // -90.
        if (_currentAngle > -89f)
        {
            float applyAngle = Mathf.Abs(_currentAngle);
            if (applyAngle > 90)
            {
                applyAngle = 45;
            }
            float offsetAngle = 90 - applyAngle;
            _currentAngle -= Time.deltaTime * offsetAngle;
        }
        else
        {
            _currentAngle = -90f;
        }
        Rotate(_currentAngle);
    }

    private void DirectMoveDown()
    {
        Vector3 pos = transform.position;
        pos.y -= Time.deltaTime * 2 * _speed;
        // Falls at twice the skill speed while drifting sideways by the x component of the facing.
        pos.x += Time.deltaTime * 2 * _speed * transform.right.x;
        transform.position = pos;
        Rotate(-90f);
    }

    private void Rotate(float applyAngle)
    {
        _currentAngle = applyAngle;

        // Keeps the launch y rotation, so a left-facing bullet stays mirrored while z changes.
        Quaternion qua = Quaternion.Euler(new Vector3(0, _eulerangles.y, applyAngle));
        transform.rotation = qua;
    }

}
