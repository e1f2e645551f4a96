/*
 * Steers a bullet along a curved path toward a fixed target point, then turns it downward once it
 * passes the target horizontally or meets one of the checks below. Init records the horizontal
 * start gap and the launch rotation, and tilts the launch steeper when the target is higher. Each
 * FixedUpdate measures horizontal progress and picks one of three modes: curved approach, smooth
 * nose-down turn (MoveDown) or vertical drop (DirectMoveDown). The two flags keep a down mode
 * active once it is entered. Rotate stores the last z angle in _currentAngle, and MoveDown
 * continues turning from that angle.
 */
using UnityEngine;

public class BulletGuidedMissileCurve : NewBullet {

    protected Vector3 _targetPosition = Vector3.zero;
    protected Vector3 _eulerangles = Vector3.zero;
    protected Vector3 _dir;

    protected Vector3 _targetDir;
    private float _currentAngle = 0;
    /// <summary>
    /// Horizontal gap to the target at launch; FixedUpdate measures progress against it.
    /// </summary>
    protected float _distance = 0;
    private float _speed = 100;
    private bool _isSmoothMoveDown = false;
    private bool _isDirectMoveDown = false;

    /// <summary>
    /// Default easing for blending the launch heading into the target heading; SetAnimCurve
    /// replaces it with a child ComplexVariable's first curve.
    /// </summary>
    private AnimationCurve _animCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));

    //初始化
    public override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);
        SetAnimCurve();

        _isSmoothMoveDown = false;
        _isDirectMoveDown = false;
        _speed = skill.Res.BulletSpeed;
        _targetPosition = targetPos;
        // Only x counts, so progress ignores any height difference.
        _distance = Mathf.Abs(_targetPosition.x - transform.position.x);
        _eulerangles = transform.eulerAngles;

        _dir = transform.right;
        if (transform.position.y < _targetPosition.y)
        {
            float angle = 0;
            // A positive y euler angle marks a bullet mirrored to face left, and the argument
            // order is swapped for that case.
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
                // Example: a right-facing bullet at z 0 with its target 30° above gives
                // Angle(target, bullet) = -150, so angle is 150 and z becomes 0 + 180 - 150 + 15 =
                // 45, which is 15° steeper than the direct line.
                _eulerangles.z += 180 - angle + 15;
                if (_eulerangles.z > 90)
                {
                    // Tilts above 90 are pulled back to 70.
                    _eulerangles.z = 70;
                }
                transform.localRotation = Quaternion.Euler(_eulerangles);
                // _dir is refreshed so the curved approach starts from the tilted heading.
                _dir = transform.right;
            }
        }
    }

    public void SetAnimCurve()
    {
        var vb = gameObject.GetComponentInChildren<ComplexVariable>();
        if (vb == null)
            return;
        if(vb.AnimCurve == null || vb.AnimCurve.Length < 1)
            return;

        _animCurve = vb.AnimCurve[0];

    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        float dis = Mathf.Abs(_targetPosition.x - transform.position.x);
        float minus_dis = Mathf.Abs(dis);
        // Fraction of the launch gap already covered: with _distance 200 and 50 left it is 0.75.
        // When _distance is 0 the result is not finite, but that case takes the short-range
        // branch, which never reads it.
        float fPercent = Mathf.Abs((_distance - minus_dis) / _distance);
        float targetAngle = 0;
        float moveAngle = 0;
        _targetDir = _targetPosition - transform.position;
        _targetDir.Normalize();

        // Reaching or passing the target's x in the facing direction starts the smooth dive.
        // Otherwise moveAngle is the heading toward the target, negated for the mirrored
        // left-facing case.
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
            // Short launches under 90 units aim straight at the target at twice the skill speed.
            // Within 20 units, while still above the target, they switch to the vertical drop and
            // return before rotating.
            if (_distance < 90)
            {
                // Being farther away than at launch means the bullet has moved away from the
                // target, so it dives.
                if (minus_dis > _distance)
                {
                    _isSmoothMoveDown = true;
                    MoveDown();
                }
                else
                {
                    if (minus_dis < 20)
                    {
                        if (transform.position.y > _targetPosition.y)
                        {
                            _isDirectMoveDown = true;
                            DirectMoveDown();
                            return;
                        }
                    }
                    transform.position += _targetDir * Time.deltaTime * 2 * _speed;
                    targetAngle = moveAngle;
                    Rotate(targetAngle);
                }
            }
            else
            {
                // Longer launches dive once 98% of the gap is covered.
                if ((fPercent > 0.98f) || minus_dis > _distance)
                {
                    _isSmoothMoveDown = true;
                    MoveDown();
                }
                else
                {
                    // The curve reshapes progress. The same factor blends the heading from _dir
                    // toward the target and the z angle from the launch tilt toward moveAngle, and
                    // DeltaAngle wraps the result into -180..180.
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
        // Keeps flying along local x at twice the skill speed while the nose turns.
        transform.Translate(2 * speed, 0, 0);
        // The turn rate is 90 minus the current tilt, in degrees per second, so it slows toward
        // vertical: 90°/s at 0° and 30°/s at -60°. Tilts beyond 90 turn at 45°/s, and past -89 the
        // angle snaps to -90.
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

    private void Rotate(float applyAngle)
    {
        _currentAngle = applyAngle;

        // Keeps the launch y rotation, so a left-facing bullet stays mirrored while z changes.
        Quaternion qua = Quaternion.Euler(new Vector3(0, _eulerangles.y, applyAngle));
        transform.rotation = qua;
    }

}
