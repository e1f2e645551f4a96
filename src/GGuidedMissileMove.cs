/*
 * Flies a missile in two phases: an optional tweened move-up, then a chase run by
 * GLerpChaseTarget. OnSetInfo stores the launch info, starts the tween when Distance is positive
 * (otherwise chasing begins at once), and caches the target with the IGBaseicState found in its
 * parents. OnMoveUpFinished points the chaser at the target. FixedUpdate advances the chaser each
 * physics step. Once the target can no longer be hit, it redirects the chaser once to a fixed
 * point far past the target.
 */
using UnityEngine;

public class GGuidedMissileMove : GPositionSetter
{

    private bool _finishedMoveUp = false;         // When FinishedMoveUp, move target
    public  bool IsShootOutRotation = false;    // Is ShootOutDirection Enable Rotation Direction (Example Left or Right)
    public float Distance = 0.0f;               // MoveUp distance
    public float Delay = 0.0f;                  // How much delay then start shot out movement
    public bool IsMoveTargetVector = false;     // Direct move target direction without modify position

    private bool _isGoneTarget = false;

    public float ShootOutTime = 1.0f;
    public Vector3 Direction = Vector3.zero;    // ShootOut direction 0 - 360 angle
    public bool IsMoveDir = true;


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

        if (Direction == Vector3.zero)
        {
            // Default using forward direction.
            Direction = transform.localRotation * Vector3.right;
        }

        if (Distance > 0.0001f)
        {
            Vector3 moveDir = Direction;
            // A positive y component of the start rotation mirrors the move-up in x; for example
            // Direction (1, 1, 0) becomes (-1, 1, 0).
            if (IsShootOutRotation)
            {
                if (info.StartRotation.y > 0.0f)
                {
                    moveDir.x *= -1;
                }
            }
            Vector3 movePos = transform.position + moveDir * Distance;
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

        // When GetTargetDir returns -1, the missile turns 180 degrees about y and keeps its z
        // tilt.
        if (IsMoveDir)
        {
            if (MSUtil.GetTargetDir(transform.position, _targetPosition) == -1)
            {
                transform.localRotation = Quaternion.Euler(0.0f, 180.0f, transform.localRotation.eulerAngles.z);
            }
        }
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
                tmpPos.y = transform.position.y; 
                Vector3 dirVec = tmpPos - transform.position;
                dirVec.Normalize();
                // dirVec is in world space, so a left-facing rotation moves along it unmirrored.
                if (transform.localRotation.y > 0.0f)
                {
                    // Both branches push the point 2000 units further along dirVec in x and y.
                    // dirVec.y is zero because tmpPos.y was set to the missile's height, so the
                    // missile keeps flying level past the target; only the else branch also shifts
                    // z.
                    tmpPos.x += dirVec.x * 2000.0f;
                    tmpPos.y += dirVec.y * 2000.0f;
                }
                else
                {
                    tmpPos = tmpPos + dirVec * 2000.0f;
                }
                _targetPosition = tmpPos;
                // _isGoneTarget is already set, so this redirect happens once and CheckGoneTarget
                // returns false afterwards.
                mChaseTarget.Reset(transform, tmpPos);
            }
            mChaseTarget.Update();
        }
    }

    void OnMoveUpFinished(GTweener tweener)
    {
        _finishedMoveUp = true; 

        // A gone target is re-read from _info, so whatever target the info holds now is chased.
        // The chaser follows that transform if there is one, else the fixed position.
        if (CheckGoneTarget())
        {
            _targetTrans = _info.TargetTrans;
            _targetPosition = _info.TargetPosition;
            if (_targetTrans != null)
            {
                _state = GComponentUtil.GetInterfaceInParent<IGBaseicState>(_targetTrans);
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
        // True only when IsMoveTargetVector is off, the target state is missing or has EnableHit
        // false, and no redirect has happened yet.
        return !IsMoveTargetVector && (_state == null || _state.EnableHit == false) && _isGoneTarget == false;
    }
}
