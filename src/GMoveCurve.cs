/*
 * Moves an object forward along its local x while turning its z angle toward a limit, which gives
 * a curved path. OnSetInfo sets the start angle, speed and stop angle, and may start a delay.
 * FixedUpdate then rotates until the stop angle is reached and translates once no delay is
 * pending.
 */
using UnityEngine;
using System.Collections;

public class GMoveCurve : GPositionSetter
{
    Transform _cachedTrans;
    public float DelayTime;
    public bool IsSetStartCurveAngle = true;
    public float MoveSpeed = 10f;
    public float RotateSpeed = 1f;
    public float MaxRotate = 90f;
    public float StartAngle;
    Vector3 _angle;
    bool _isDelay;
    float _stopAngle;
    Vector3 _currentAngle = Vector3.zero;

    void Awake()
    {
        _cachedTrans = transform;
    }

    void OnSetInfo(IGDircetionMoveInfo move)
    {
        if (IsSetStartCurveAngle)
            _cachedTrans.localEulerAngles = new Vector3(0, _cachedTrans.localEulerAngles.y, StartAngle);
        else
            StartAngle = 0;
        MoveSpeed = move.Speed;
        _angle = _cachedTrans.localEulerAngles;
        // The stop angle is the start z plus MaxRotate. For example, z 30 with MaxRotate 90 ends
        // the turn at 120.
        _stopAngle = _angle.z + MaxRotate;
        _currentAngle = _angle;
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
        if (RotateSpeed > 0)
        {
            if (_currentAngle.z < _stopAngle)
            {
                _currentAngle.z += 1 * Time.deltaTime * RotateSpeed;
                _cachedTrans.eulerAngles = _currentAngle;
            }
        }
        else
        {
            // With a negative RotateSpeed, z decreases, so turning runs only while z is above the
            // stop angle. That requires a negative MaxRotate.
            if (_currentAngle.z > _stopAngle)
            {
                _currentAngle.z += 1 * Time.deltaTime * RotateSpeed;
                _cachedTrans.eulerAngles = _currentAngle;
            }
        }

        if (!_isDelay)
            _cachedTrans.Translate(1 * Time.deltaTime * MoveSpeed, 0, 0);
    }

    IEnumerator MoveDelay()
    {
        yield return new WaitForSeconds(DelayTime);

        _isDelay = false;
    }
}
