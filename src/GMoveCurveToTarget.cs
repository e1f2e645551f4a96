/*
 * Flies toward a target point captured in OnSetInfo, using an eased curve for long x gaps and a
 * direct line for gaps under 90. Descents latch after overshoot, or when the object is close and
 * above the target. OnSetInfo also keeps the target transform and tilts the launch angle up when
 * the target is higher.
 */
using UnityEngine;


public class GMoveCurveToTarget : GPositionSetter
{
    protected Transform _cachedTrans;
    protected Transform _targetTrans;
    public float Speed;
    protected float _distance;
    protected float _beforeDistance;
    protected Vector3 _startPosition;
    float _currentAngle;
    protected Vector3 _dir;
    protected Vector3 _targetDir;
    bool _isSmoothMoveDown;
    /// <summary>
    /// These flags latch. Only OnSetInfo clears them, so after either is set the approach code is
    /// skipped for the rest of the flight.
    /// </summary>
    bool _isDirectMoveDown;

    protected Vector3 _targetPosition = Vector3.zero;
    protected Vector3 _eulerangles = Vector3.zero;

    [SerializeField]
    AnimationCurve animationCurve = new AnimationCurve(new[] { new Keyframe(0, 0, 0, 1f), new Keyframe(1, 1, 1, 0) });


    void Awake()
    {
        _cachedTrans = transform;

    }

    protected virtual void OnSetInfo(IGTargetMoveInfo move)
    {
        _isSmoothMoveDown = false;
        _isDirectMoveDown = false;

        Speed = move.Speed;

        _targetTrans = move.TargetTrans;
        _targetPosition = move.TargetPosition;
        // This starting x gap is the denominator of the progress fraction and also selects short
        // or long flight.
        _distance = Mathf.Abs(_targetPosition.x - _cachedTrans.position.x);
        _eulerangles = move.StartRotation.eulerAngles;
        _startPosition = move.StartPosition;
        _dir = _cachedTrans.right;

        if (_cachedTrans.position.y < _targetPosition.y)
        {
            // Here the angle is always measured from the target back to the object, whatever the
            // facing, and only its size is used.
            float angle = Mathf.Abs(Angle(_targetPosition, _cachedTrans.position));
            
            if (_eulerangles.z < angle)
            {
                // z comes from Quaternion.eulerAngles, so it lies in 0..360. For example, a launch
                // of -10 reads as 350 and skips this block. With z 10 and angle 120, the result is
                // 85; with angle 30, the 175 is clamped to 70.
                _eulerangles.z += 180 - angle + 15f;
                if (_eulerangles.z > 90.0f)
                    _eulerangles.z = 70;
                _cachedTrans.localRotation = Quaternion.Euler(_eulerangles);
                _dir = _cachedTrans.right;
            }
        }
    }

    /// <summary>
    /// Returns the heading from a to b in degrees, within -180..180, counterclockwise from +x. For
    /// example, (0,0) to (0,5) gives 90.
    /// </summary>
    public float Angle(Vector3 a, Vector3 b)
    {
        float dx = b.x - a.x;               // xの差を求める
        float dy = b.y - a.y;               // yの差を求める
        float rad = Mathf.Atan2(dy, dx);  //2点間の角度(ラジアン単位)
        float deg = (rad * 180) / Mathf.PI; //2点間の角度(度単位)
        return deg;
    }
    public float Angle2(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;               // xの差を求める
        float dy = a.y - b.y;               // yの差を求める
        float rad = Mathf.Atan2(dx, dy);  //2点間の角度(ラジアン単位)
        float deg = (rad * 90) / Mathf.PI;
        return deg;
    }


    void FixedUpdate()
    {
        float distance = Mathf.Abs(_targetPosition.x - _cachedTrans.position.x);
        float perfomDistance = Mathf.Abs(distance);
        // For example, a 300 gap with 30 left gives 0.9. Abs keeps the value positive after
        // overshoot.
        float fact = Mathf.Abs((_distance - perfomDistance) / _distance);
        float applyAngle = 0;

        float angle = 0;

        _targetDir = _targetPosition - _cachedTrans.position;
        _targetDir.Normalize();

        // With start y above 0, x at or below the target's counts as passed, and the angle from
        // the object is negated. Otherwise, x at or above the target's counts as passed.
        if (_eulerangles.y > 0)
        {
            if (_cachedTrans.position.x - _targetPosition.x <= 0)
            {
				_isSmoothMoveDown = true;
            }
            else
            {
                angle = Angle(_targetPosition, _cachedTrans.position);
                angle = -angle;
            }
        }
        else
        {
            if (_targetPosition.x - _cachedTrans.position.x <= 0)
            {
				_isSmoothMoveDown = true;
            }
            else
            {
                angle = Angle(_cachedTrans.position, _targetPosition);
            }
        }


        if (_isSmoothMoveDown)
        {
			MoveDown ();
        }
		else if (_isDirectMoveDown)
		{
			DirectMoveDown ();
		}
        else if (_distance < 90)
        {
            // In a short flight, going beyond the starting gap switches to the smooth descent.
            // Being within 20 on x while higher than the target switches to the straight drop.
            if (perfomDistance > _distance)
            {
                _isSmoothMoveDown = true;
				MoveDown ();
            }
            else if (perfomDistance < 20 && _cachedTrans.position.y > _targetPosition.y)
            {
				_isDirectMoveDown = true;
				DirectMoveDown ();
            }
            else
            {
                _cachedTrans.position += _targetDir * Time.deltaTime * 2 * Speed;

                applyAngle = angle;

                Rotate(applyAngle);
            }
        }
        else
        {
            if (fact > 0.98f || perfomDistance > _distance)
            {
                _isSmoothMoveDown = true;
				MoveDown ();
            }
            else
            {
                fact = animationCurve.Evaluate(fact);
                // The eased fraction rotates the launch heading toward the current target heading.
                // For example, a curve value of 0.5 gives a heading halfway between the two.
                Vector3 dir = Vector3.Slerp(_dir, _targetDir, fact);
                _cachedTrans.position += dir * Time.deltaTime * 2 * Speed;
                applyAngle = Mathf.DeltaAngle(0f, Mathf.LerpAngle(_eulerangles.z, angle, fact));
                Rotate(applyAngle);
            }
        }

        _beforeDistance = perfomDistance;
    }

    /// <summary>
    /// z bends toward straight down at 90 minus its size degrees per second. For example, from -30
    /// it turns at 60 per second.
    /// </summary>
    void MoveDown()
    {
		float operationVal = Time.deltaTime * Speed;
		_cachedTrans.Translate(2 * operationVal, 0, 0);

        if (_currentAngle > -89)
        {
            float rotation = Mathf.Abs(_currentAngle);
            if (rotation > 90)
                rotation = 45f;

            float angleValue = (90f - rotation);
            _currentAngle -= Time.deltaTime * angleValue;
        }
        else
        {
            _currentAngle = -90;
        }

        Rotate(_currentAngle);
    }

	void DirectMoveDown()
	{
		var pos = _cachedTrans.position;
		pos.y -= Time.deltaTime * 2 * Speed;
		pos.x += Time.deltaTime * 2 *Speed * _cachedTrans.right.x;

		_cachedTrans.position = pos;

		Rotate (-90f);
	}

    void Rotate(float applyAngle)
    {
        _currentAngle = applyAngle;

        var q = Quaternion.Euler(new Vector3(0, _eulerangles.y, applyAngle));

        _cachedTrans.rotation = q;
    }


}
