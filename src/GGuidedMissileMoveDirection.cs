/*
 * Launches a missile with an optional tweened move-up, then flies it straight along its local x
 * axis. OnSetInfo starts the tween when Distance is positive and copies the launch speed into
 * Speed. FixedUpdate moves the object only after OnMoveUpFinished, or at once when no move-up was
 * started.
 */
using UnityEngine;

public class GGuidedMissileMoveDirection : GPositionSetter
{

    private Transform _cachedTrans;
    private bool _finishedMoveUp = false;          // When FinishedMoveUp, move target
	public float Speed = 0; 
    public bool IsShootOutRotation = false;     // Is ShootOutDirection Enable Rotation Direction (Example Left or Right)
    public float Distance = 0.0f;               // MoveUp distance
    public float Delay = 0.0f;                  // How much delay then start shot out movement

    public float ShootOutTime = 1.0f;
    public Vector3 Direction = Vector3.zero;    // ShootOut direction 0 - 360 angle
    private IGTargetMoveInfo move  = null;

    private AnimationCurve _moveUpAnimationCuve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 2f, 2f));

	void Awake()
	{
		_cachedTrans = transform;
	}

    void OnSetInfo(IGTargetMoveInfo _move)
    {
        move = _move;
        if (Distance > 0.0001f)
        {
            Vector3 moveDir = Direction;
            if (IsShootOutRotation)
            {
                // Both tests read quaternion components, not Euler angles; either one being
                // positive mirrors the move-up in x.
                if (_move.StartRotation.z > 0.0f || _move.StartRotation.y > 0.0f)
                {
                    moveDir.x *= -1;
                }
            }
			int angle = (int)_move.StartRotation.eulerAngles.z;
			float shootOutTime = ShootOutTime;
			// A start z angle of 90 or 270 (truncated to an int) zeroes the offset and cuts the
			// tween to 0.1 seconds, so the tween ends where it began.
			if (angle == 90 || angle == 270)
			{
				moveDir.x = 0;
				moveDir.y = 0;
				shootOutTime = 0.1f;
			} 
            Vector3 movePos = transform.position + moveDir * Distance;
            GTweenPosition tween = GTweenPosition.Begin(gameObject, shootOutTime, movePos);
            tween.animationCurve = _moveUpAnimationCuve;
            tween.eventReceiver = this.gameObject;
            tween.callWhenFinished = "OnMoveUpFinished";
            tween.delay = Delay;
            _finishedMoveUp = false;
        }
        else
        {
            _finishedMoveUp = true;
        }
		Speed = move.Speed;
    }

	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed step; for example Speed 600 with a
		// 0.02-second step moves 12 units per step.
		if(_finishedMoveUp)
			_cachedTrans.Translate( 1.0f * Time.deltaTime * Speed, 0 , 0); 
	}

	void OnMoveUpFinished(GTweener tweener)
	{
		_finishedMoveUp = true;	
	
	}
}
