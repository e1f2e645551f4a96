/*
 * Moves the object along a cubic Bézier arc from the skill's start position to an offset target,
 * dragging the skill owner along. It can then keep sinking after the arc. OnSetInfo fixes the
 * start, the target and the curve control value, mirroring the x offset when the start rotation's
 * y is positive. FixedUpdate advances the curve parameter by a Speed-scaled step, after an
 * optional delay counted in the same units. The arc ends once it falls below the lower of the
 * start and target heights.
 */
using UnityEngine;

public class SkillJumpTheWild : MonoBehaviour
{
	/// <summary>
	/// Compared against accumulated step increments (Speed × deltaTime × 0.005), not against
	/// seconds.
	/// </summary>
	public float DelayTime;                 // 딜레이 Time
	public float Height = 500f;
	public bool IsMoveDown = true;
	public Vector3 TargetOffsetPosition;    // 스톱 좌표...

	private Transform _cachedTrans;

	/// <summary>
	/// 움직임 속도
	/// </summary>
	private float Speed;
	private bool dropEnd = false;
	private Vector3 TargetPosition;
	private Vector3 StartPosition;
	private float _accumulateTime;
	private float _accumulateDelayTime;
	private Vector3 _moveDistance;
	private float _dampingRatio;
	private float _minusRatio;
	/// <summary>
	/// x is half the horizontal move; y is Height plus any upward rise. A move of (300, 100) with
	/// Height 500 gives (150, 600).
	/// </summary>
	private Vector3 CurvesControlValue = new Vector3(0, 0, 0);
	private Transform sourceTransform;

	private void Awake()
	{
		_cachedTrans = transform;
	}

	private void OnEnable()
	{
		// Restarts the curve and the delay each time the object is enabled.
		_accumulateTime = 0.0f;
		_accumulateDelayTime = 0.0f;
	}

	/// <summary>
	/// 반동의 강도
	/// </summary>
	public float ReboundMaxRatio
	{
		get
		{
			return _dampingRatio;
		}
		set
		{
			_dampingRatio = value;
		}
	}

	public float ReboundMinusRatio
	{
		get
		{
			return _minusRatio;
		}
		set
		{
			_minusRatio = value;
		}
	}

	private void OnSetInfo(MSSkill info)
	{
		Speed = info.Property.Speed;
		_accumulateTime = 0.0f;
		_accumulateDelayTime = 0.0f;
		dropEnd = false;
		_dampingRatio = ReboundMaxRatio;
		TargetPosition = info.StartPosition + TargetOffsetPosition;
		if (info.StartRotation.y > 0.0f)
		{
			// When the start rotation's y is positive, the x offset is negated so the jump goes
			// the other way.
			TargetPosition = info.StartPosition + new Vector3(-TargetOffsetPosition.x, TargetOffsetPosition.y, TargetOffsetPosition.z);
		}
		StartPosition = info.StartPosition;
		_moveDistance = TargetPosition - StartPosition;
		CurvesControlValue.x = _moveDistance.x / 2;
		CurvesControlValue.y = Height;
		if (_moveDistance.y > 0)
			CurvesControlValue.y += _moveDistance.y;

		// The owner's transform, repositioned to follow this object each step.
		sourceTransform = info.State.Owner.transform;
	}

	protected virtual void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step. Speed 200 with a 0.02 step
		// adds 0.02, so the parameter reaches 1 after 50 steps.
		float AddTime = Speed * Time.deltaTime * 0.005f;

		if (DelayTime > 0.00001f && _accumulateDelayTime < DelayTime)
		{
			_accumulateDelayTime += AddTime;
			return;
		}

		if (!dropEnd)
		{
			_accumulateTime = _accumulateTime + AddTime;

			Vector3 pos = GBezier.CubicBezier1D(StartPosition, TargetPosition, StartPosition, StartPosition + CurvesControlValue, _accumulateTime);
			pos.z = TargetPosition.z - 1;

			// Ends the arc as soon as the curve dips below the lower endpoint; the object is not
			// moved on that step.
			float minPosY = Mathf.Min(StartPosition.y, TargetPosition.y);
			if (pos.y < minPosY)
			{
				dropEnd = true;
				return;
			}
			// The owner takes this object's x and y from before this step's move and keeps its own
			// z, so it trails by one step.
			if (sourceTransform != null) sourceTransform.position = new Vector3(_cachedTrans.position.x, _cachedTrans.position.y, sourceTransform.position.z);
			_cachedTrans.position = pos;
		}
		else
		{
			if (IsMoveDown)
			{
				_accumulateTime = _accumulateTime + AddTime;

				// After the arc, the target y drops each step by AddTime × Speed × 2 so the curve
				// keeps sinking. With AddTime 0.02 and Speed 200 that is 8 units per step.
				TargetPosition.y -= AddTime * Speed * 2;

				Vector3 pos = GBezier.CubicBezier1D(StartPosition, TargetPosition, StartPosition, StartPosition + CurvesControlValue, _accumulateTime);
				pos.z = TargetPosition.z - 1;

				if (sourceTransform != null) sourceTransform.position = new Vector3(_cachedTrans.position.x, _cachedTrans.position.y, sourceTransform.position.z);
				_cachedTrans.position = pos;
			}
		}
	}
}
