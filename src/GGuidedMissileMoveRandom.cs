/*
 * Launches a missile along a random move-up, then has GLerpChaseTarget chase the target. OnSetInfo
 * picks a direction between MinDirection and MaxDirection and a distance between MinDistance and
 * MaxDistance. It tweens the move-up when that distance is positive and faces the missile left.
 * OnMoveUpFinished turns the missile toward the target and points the chaser at it. FixedUpdate
 * advances the chaser and, once the target stops taking hits, redirects it once to a point below
 * and beyond the target.
 */
using System;
using UnityEngine;

public class GGuidedMissileMoveRandom : GPositionSetter
{

    private bool _finishedMoveUp = false;         // When FinishedMoveUp, move target
    public bool IsShootOutRotation = false;    // Is ShootOutDirection Enable Rotation Direction (Example Left or Right)
    public float MaxDistance = 0.0f;               // MoveUp MaxDistance
    public float MinDistance = 0.0f;               // MoveUp MinDistance
    public float Delay = 0.0f;                  // How much delay then start shot out movement
    public bool IsMoveTargetVector = false;     // Direct move target direction without modify position
	private Vector3 movePos;	
	private float Distance = 0;		//在max和min里面取得距离
	
	

    private bool _isGoneTarget = false;

    public float ShootOutTime = 1.0f;
    public Vector3 MaxDirection = Vector3.zero;    // ShootOut direction 0 - 360 angle
	public Vector3 MinDirection = Vector3.zero;
	private Vector3 Direction = Vector3.zero;		// Max与Min连线中取得点当作方向
    [SerializeField]
    private GLerpChaseTarget mChaseTarget = new GLerpChaseTarget();

    private Transform _targetTrans = null;
    private Vector3 _targetPosition;
    private IGBaseicState _state = null;
    private IGTargetMoveInfo _info = null;

    [SerializeField]
    private AnimationCurve _moveUpAnimationCuve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 2f, 2f));

    public void OnSetInfo(IGTargetMoveInfo info)
    {
        _info = info;

        Vector3 startPos = info.StartPosition;
        startPos.z -= 10; 
     
		// 在max与min之间随机一个向量
		int val = UnityEngine.Random.Range(0 , 10);

		// The integer Range excludes 10, so the lerp factor is one of 0.0 to 0.9; for example val
		// 3 gives 70% MinDirection plus 30% MaxDirection.
		Direction = Vector3.Lerp(MinDirection , MaxDirection ,(float)val / 10);
	

		// 随机一个距离
		Distance = UnityEngine.Random.Range(MinDistance , MaxDistance);

        // The float Range includes both bounds; with both at zero, Distance is zero and the
        // move-up is skipped.
        if (Distance > 0.0001f)
        {
            Vector3 moveDir = Direction;
            if (IsShootOutRotation)
            {
                // A positive y component of the start rotation mirrors the random move-up in x.
                if (info.StartRotation.y > 0.0f)
                {
                    moveDir.x *= -1;
                }
            }
             movePos = transform.position + moveDir * Distance;
           GTweenPosition tween = GTweenPosition.Begin(gameObject, ShootOutTime, movePos);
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

        _isGoneTarget = false;

        _targetTrans = info.TargetTrans;
        _targetPosition = info.TargetPosition;
        mChaseTarget.speed = info.Speed;

        if (_targetTrans != null)
        {
            _state = GComponentUtil.GetInterfaceInParent<IGBaseicState>(_targetTrans);
        }

		// 默认面朝左边
		transform.localRotation = Quaternion.Euler(0.0f , 180.0f , transform.localRotation.eulerAngles.z);
    }	

    void FixedUpdate()
    {
        if (_finishedMoveUp)
        {
            if (CheckGoneTarget())
            {
                _isGoneTarget = true;

                Vector3 tmpPos;
                if (_targetTrans != null)
                {
                    tmpPos = _targetTrans.position;
                }
                else
                {
                    tmpPos =  _targetPosition;
                }
                // The aim point drops 500 units below the missile, so the redirect dives. Example:
                // a missile at (0, 0) and a target at x 300 give tmpPos (300, -500), dirVec about
                // (0.51, -0.86) and a final point near (1329, -2215).
                tmpPos.y = transform.position.y - 500; 
                Vector3 dirVec = tmpPos - transform.position;
                dirVec.Normalize();
                if (transform.localRotation.y > 0.0f)
                {
                    tmpPos.x += dirVec.x * 2000.0f;
                    tmpPos.y += dirVec.y * 2000.0f;
                }
                else
                {
                    tmpPos = tmpPos + dirVec * 2000.0f;
                }
                _targetPosition = tmpPos;

                mChaseTarget.Reset(transform, tmpPos);
            }
            mChaseTarget.Update();
        }
    }

    void OnMoveUpFinished(GTweener tweener)
    {
        _finishedMoveUp = true; 

        if (CheckGoneTarget())
        {
            _targetTrans = _info.TargetTrans;
            _targetPosition = _info.TargetPosition;
            if (_targetTrans != null)
            {
                _state = GComponentUtil.GetInterfaceInParent<IGBaseicState>(_targetTrans);
            }
        }

		// 更新面朝方向
		if (_targetTrans != null) {
		// A result of -1 turns the missile to y 180 and 1 to y 360, which is the same facing as 0;
		// any other result keeps the current facing.
		if (MSUtil.GetTargetDir (transform.position, _targetTrans.position) == -1) {
						
						transform.localRotation = Quaternion.Euler (0.0f, 180.0f, transform.localRotation.eulerAngles.z);
				
				}
				
		if (MSUtil.GetTargetDir (transform.position, _targetTrans.position) == 1) {
		
			
						transform.localRotation = Quaternion.Euler (0.0f , 360.0f ,  transform.localRotation.eulerAngles.z);
		
				}
		}


        if (_targetTrans != null)
        {
            mChaseTarget.Reset(transform, _targetTrans);
        }
        else
        {
            mChaseTarget.Reset(transform, _targetPosition);
        }
    }

    bool CheckGoneTarget()
    {
        // True only when IsMoveTargetVector is off, the target state is missing or refuses hits,
        // and no redirect has happened yet.
        return !IsMoveTargetVector && (_state == null || _state.EnableHit == false) && _isGoneTarget == false;
    }
}
