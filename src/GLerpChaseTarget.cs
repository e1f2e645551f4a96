/*
 * Moves a follower transform toward a target transform or a fixed point, one step per Update call.
 * Reset records the start position, the start rotation and the horizontal gap, and ResetDamping
 * clears the run state. If the target lies behind the follower's starting facing, Update first
 * spins it through Rotation. After that it either flies straight, or curves its heading toward the
 * target until it is within DirectMoveDistance and then flies straight. Update returns the offset
 * to the target, or zero while spinning.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

[Serializable]
public class GLerpChaseTarget
{
    [SerializeField]
    public float speed = 500;

    [SerializeField]
    public float rotateSpeed = 250;

    [SerializeField]
    public bool IsDierct = false;

    public float DirectMoveDistance = 20f;
	
	Transform mFollower;
	Transform mTarget;
	Vector3 mTargetPosition;
	/// <summary>
	/// Seconds spent in the curving branch, added to the progress fraction to form the turn weight.
	/// </summary>
	float damping = 0;

	Vector3 startRotation;
	Vector3 startPosition;

	bool _isBack = false;

	bool _isRotation = false;

	bool _isRotationStop = false;

	/// <summary>
	/// The horizontal gap at Reset, used as the denominator of the progress fraction.
	/// </summary>
	float _distance = 0f;


	public GLerpChaseTarget() {}

	public GLerpChaseTarget(Transform follower, Transform target)
	{
		Reset(follower, target);
	}

	public GLerpChaseTarget(Transform follower, Vector3 target)
	{
		Reset(follower, target);
	}
	
	public Transform follower { get { return mFollower; } }
	public Vector3 targetPosition { get { return mTargetPosition; } }

	public void Reset(Transform follower, Transform target)
	{
		mTarget = target;
		mFollower = follower;
		mTargetPosition = target.position;
		startPosition = follower.position;
		startRotation = follower.rotation.eulerAngles;
		_distance = Mathf.Abs(target.position.x - mFollower.position.x);
		
		ResetDamping(); 
	}

	public void Reset(Transform follower, Vector3 target)
	{
		mTarget = null;
		mFollower = follower;
		mTargetPosition = target;
		startPosition = follower.position;
		startRotation = follower.rotation.eulerAngles;
		_distance = Mathf.Abs(target.x - mFollower.position.x);

        ResetDamping(); 
	}

    public void ResetDamping()
    {
        damping = 0f;
        _isBack = false;
        _isRotation = false;
        _isRotationStop = false;

        // Direct mode faces the target at once. For a target on the left the arguments to GetAngle
        // are swapped and the result is negated, and the starting y rotation is kept.
        if (IsDierct)
        {
            Vector3 dir = mTargetPosition - mFollower.position;
            float angle = 0f;

            if(0 > dir.x)
            {
                angle = MSUtil.GetAngle(mTargetPosition, mFollower.position);
                angle = -angle;
            }
            else
            {
                angle = MSUtil.GetAngle(mFollower.position, mTargetPosition);

            }

            Quaternion rot = Quaternion.Euler(0, startRotation.y, angle);
            mFollower.rotation = rot;
        }
    }
	
	public Vector3 Update()
	{
		if(mFollower == null)
			return Vector3.zero;

        // Once the object is destroyed we can't reliably use the target's position
        // Happens when the projectile is detonated (destroyed) early, but still goes after mTarget
        if (mTarget != null)
            mTargetPosition = mTarget.position;

		if(_isRotation && !_isRotationStop)
		{
			Rotation();
			return Vector3.zero;
		}

        Vector3 dir = mTargetPosition - mFollower.position;
        float angle = 0f;

        if (0 > dir.x)
        {
            angle = MSUtil.GetAngle(mTargetPosition, mFollower.position);
            angle = -angle;

            // A follower whose starting y rotation is below 1 and whose target is to its left, or
            // whose y is above 1 (such as 180) with the target to its right, must first turn
            // around, so Rotation takes over from the next call.
            if (1 > startRotation.y && false == _isRotationStop)
            {
                _isRotation = true;
                return Vector3.zero;
            }                
        }
        else
        {
            angle = MSUtil.GetAngle(mFollower.position, mTargetPosition);

            if (1 < startRotation.y && false == _isRotationStop)
            {
                _isRotation = true;
                return Vector3.zero;
            }
        }

        if (IsDierct || _isBack)
        {
            // The heading comes from startPosition, not the current position, so straight flight
            // keeps to one fixed line.
            dir = mTargetPosition - startPosition;

            mFollower.position += dir.normalized * speed * Time.deltaTime;
        }
        else
        {
            if (dir.magnitude < DirectMoveDistance)
            {
                _isBack = true;
            }

            mFollower.Translate(1f * Time.deltaTime * speed, 0, 0);
            dir.z = 0;

            damping += Time.deltaTime;

            float moveDistance = Mathf.Abs(mTargetPosition.x - mFollower.position.x);
            // Example: _distance 100 and a remaining gap of 40 give v 0.6; with damping 0.2 the
            // lerp weight is 0.8. LerpAngle clamps weights above 1.
            float v = Mathf.Abs((_distance - moveDistance) / _distance);
            float lerpAngle = Mathf.LerpAngle(startRotation.z, angle, damping + v);

            Quaternion rot = Quaternion.Euler(0, startRotation.y, lerpAngle);
            mFollower.rotation = rot;
        }


        return dir;
	}

	public void Rotation()
	{
		Vector3 rot = mFollower.rotation.eulerAngles;

		rot.z += rotateSpeed * Time.deltaTime;

		mFollower.rotation = Quaternion.Euler(rot);
		mFollower.Translate(1f * Time.deltaTime * speed, 0, 0);

        // eulerAngles reports z between 0 and 360, so the spin ends once z passes 270. Example:
        // starting from 0 at rotateSpeed 250, it takes about 1.1 seconds.
        if (rot.z > 270f)
        {
            _isRotationStop = true;
        }
    }
}
