/*
 * Extends the Bezier mover to follow a live target: each step copies the target's position into
 * TargetPosition until its IGBaseicState is missing or stops allowing hits. After that, the object
 * falls through the base class's sinking branch.
 */
using UnityEngine;

public class GMoveBezierCurveToTarget : GMoveBezierCurveToPosition
{
	#region Variable
	private Transform							_targetTrans;
	private IGBaseicState						_state;
	#endregion

	public GMoveBezierCurveToTarget():base(){}

	protected override void OnSetInfo(IGTargetMoveInfo move)
	{
		base.OnSetInfo(move);
		_targetTrans							= move.TargetTrans;
		_state									= null;
		if(_targetTrans != null){
			_state								= GComponentUtil.GetInterfaceInParent<IGBaseicState>(_targetTrans);
		}
	}

	protected override void FixedUpdate()
	{
		if(CheckGoneTarget()){
			_state								= null;
			IsMoveDown							= true;
		} else {
			TargetPosition						= _targetTrans.position;
		}
		base.FixedUpdate();
	}

	private bool CheckGoneTarget(){
		// A null target always leaves _state null, so this check guards the dereference in
		// FixedUpdate.
		return _state == null || !_state.EnableHit;
	}
}
