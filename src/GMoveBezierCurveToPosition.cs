/*
 * Moves an object along a Bezier arc from StartPosition to TargetPosition, then either keeps it
 * sinking or calls OnArrive once. OnSetInfo or Reset set the endpoints and the control offset,
 * FixedUpdate advances the curve parameter by a speed-scaled step, and setRebound starts a shorter
 * follow-up hop from the current position. DelayTime holds the motion for a while before the arc
 * starts.
 */
using System;
using UnityEngine;

public class GMoveBezierCurveToPosition : GPositionSetter
{
	#region Variable
	public bool 							IsMoveDown 								= true;
	public float 							Height 									= 500;
	public float 							Speed;
	public bool 							SentMessage;
	public Action<GameObject>				OnArrive;
	/// <summary>
	/// Offset added to StartPosition to form a control point. X is half the horizontal distance,
	/// and Y is Height/2 plus any rise toward the target.
	/// </summary>
	public Vector3 							CurvesControlValue 						= new Vector3(0, 0, 0);
	private Transform 						_cachedTrans;
	public float							DelayTime;
	[HideInInspector]
	public Vector3 							TargetPosition;
	[HideInInspector]
	public Vector3 							StartPosition;
	private float 							_accumulateTime;
	private float							_accumulateDelayTime;
	public bool 							dropEnd									= false;
	/// <summary>
	/// Start-to-target vector from launch. setRebound keeps using it, so every hop is scaled from
	/// the first one.
	/// </summary>
	private Vector3 						_moveDistance;
	public float 							ReboundMaxRatio
	{
		get{
			return _dampingRatio;
		}
		set{
			_dampingRatio 	= value;
		}
	}

	public float 							ReboundMinusRatio
	{
		get{
			return _minusRatio;
		}
		set{
			_minusRatio 	= value;
		}
	}
	private float 							_dampingRatio;
	private float 							_minusRatio;
	#endregion

	private void Awake() {
		_cachedTrans								= transform;
	}

	private void OnEnable() {
		_accumulateTime								= 0;
		_accumulateDelayTime						= 0f;
		SentMessage									= false;
	}

	public void Reset()
	{
		// Does nothing while the component is disabled.
		if(enabled)
		{
			_accumulateTime 						= 0;
			_accumulateDelayTime					= 0f;
			SentMessage								= false;
			dropEnd 								= false;
			_dampingRatio 							= ReboundMaxRatio;
			_moveDistance   						= TargetPosition - StartPosition;
			CurvesControlValue.x					= _moveDistance.x / 2;
			CurvesControlValue.y					= Height / 2;
			// Example: a start at (0,0), a target at (400,100) and Height 500 give a control
			// offset of (200,350).
			if(_moveDistance.y > 0){
				CurvesControlValue.y				+= _moveDistance.y;
			}
		}
	}

	protected virtual void OnSetInfo(IGTargetMoveInfo move)
	{
		if(enabled)
        {
			Speed									= move.Speed;				
			_accumulateTime 						= 0;
			_accumulateDelayTime					= 0f;
			SentMessage								= false;
			dropEnd 								= false;
			_dampingRatio 							= ReboundMaxRatio;
			TargetPosition							= move.TargetPosition;
			StartPosition							= move.StartPosition;
			_moveDistance   						= TargetPosition - StartPosition;
			CurvesControlValue.x					= _moveDistance.x / 2;
			CurvesControlValue.y					= Height / 2;
			if(_moveDistance.y > 0){
				CurvesControlValue.y				+= _moveDistance.y;
			}
		}
	}

	public void setRebound()
	{
		_accumulateTime 							= 0;
		SentMessage 								= false;
		dropEnd					 					= false;

		//蹦起来远跳下来近	  -大于0就是往右跳	-小于0就是往左跳
		if(TargetPosition.x > StartPosition.x) {
			// The new hop runs from the current position, level with it, and covers the original X
			// distance times the current ratio. Example: 400 × 0.6 = 240.
			TargetPosition 							= new Vector3(transform.position.x + _moveDistance.x * _dampingRatio, transform.position.y ,transform.position.z);
		} else {
			TargetPosition							= new Vector3(transform.position.x + _moveDistance.x * _dampingRatio , transform.position.y , transform.position.z);
		}
		TargetPosition.y 							= transform.position.y;

        StartPosition               				= transform.position;   
		//XZ	 水平
		CurvesControlValue.x						= _moveDistance.x / 2;
		CurvesControlValue.y						= Height / 2;
		if(_moveDistance.y > 0){
			CurvesControlValue.y					+= _moveDistance.y;
		}

		// Each rebound lowers the ratio, clamped at 0. Example: 0.6 minus 0.2 leaves 0.4 for the
		// next hop.
		_dampingRatio -= ReboundMinusRatio;
		if(_dampingRatio < 0) {
			_dampingRatio = 0;
		}
	}

	protected virtual void FixedUpdate()
	{	
		// Example: Speed 200 and a step of 0.02 give an increment of 0.02, so the parameter
		// reaches 1 after 50 steps.
		float increment 						= Speed * Time.deltaTime * 0.005f;

		// The delay uses the same speed-scaled increment, so DelayTime is in curve units, not
		// seconds.
		if(DelayTime > 0.00001f && _accumulateDelayTime < DelayTime) {
			_accumulateDelayTime				+= increment;
			return;
		}

		if(!dropEnd)
		{
			_accumulateTime 					+= increment ;
			// Evaluated with start, target, start again, and start plus the control offset, at the
			// accumulated parameter.
			Vector3 position  					= GBezier.CubicBezier1D(StartPosition,TargetPosition,StartPosition,StartPosition+CurvesControlValue,_accumulateTime);
			position.z	   						= TargetPosition.z - 1;
			float miniHeight					= Mathf.Min(StartPosition.y, TargetPosition.y);
			// The arc ends when it drops below the lower of the two endpoints. That frame's
			// position is discarded.
			if(position.y < miniHeight)
			{
				dropEnd 						= true;
				return;
			}
			_cachedTrans.position				= position;
		} else 
		{
			if(IsMoveDown)
            {
				_accumulateTime 				+= increment;
				// The target is lowered each step, which keeps pulling the object down after the
				// arc ends.
				TargetPosition.y 				-= increment * Speed * 2;
				Vector3 position  				= GBezier.CubicBezier1D(StartPosition,TargetPosition,StartPosition,StartPosition+CurvesControlValue,_accumulateTime);
				position.z		 				= TargetPosition.z-1;
				_cachedTrans.position			= position;
			} else if (!SentMessage && OnArrive != null)
			{
				SentMessage 					= true;
				OnArrive(gameObject);
			}
		}
	}
}
