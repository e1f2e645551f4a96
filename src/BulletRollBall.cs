/*
 * Drives a bullet that rolls along the ground under a CharacterController. Init picks the
 * horizontal direction and loads speed, gravity and height settings. Each FixedUpdate, UpdateTrans
 * spins the model, applies gravity and moves the controller, and Unity raises
 * OnControllerColliderHit for each contact during that Move. That callback decides whether a
 * contact ends the bullet or counts as a landing, and uses CheckCollisionByMask to raycast ahead
 * for walls. Until the first landing on Floor, Ground or Lift the bullet can fall straight down;
 * after that it rolls sideways.
 */
using UnityEngine;

public class BulletRollBall : NewBullet
{
    /// <summary>
    /// Horizontal sign, -1 for left and 1 for right, set only by Move. It stays 0 if Move matches
    /// neither direction, and CheckCollisionByMask then casts to the right.
    /// </summary>
    float _vx = 0;
    /// <summary>
    /// Set at the first landing to the landing point raised by _limitHeight, and used afterwards as
    /// a ceiling when height limiting is on.
    /// </summary>
    Vector3 _startPosition;
    Vector3 _moveDirection;
    private float _moveSpeed;
    bool _isLimitHeight = false;
    CharacterController _charController;
    private int _rayUserBlockLayer = -1;

    private LayerMask _rayGroundMask = 0;
    private LayerMask _rayDefaultMask = 0;
    private LayerMask _rayUserBlockMask = 0;

    private float _gravity = 1000;
    private float _limitHeight = 20;
    /// <summary>
    /// While true, horizontal motion is suppressed. The first contact with Floor, Ground or Lift
    /// clears it.
    /// </summary>
    bool _isVerticalDrop = true;

    public override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);
        // NameToLayer returns a layer index, so each mask is a single bit for one layer. For layer
        // 9 the mask is 1 << 9 = 512.
        _rayGroundMask = 1 << LayerMask.NameToLayer("DetectRayGround");
        _rayDefaultMask = 1 << LayerMask.NameToLayer("Default");
        _rayUserBlockMask = 1 << LayerMask.NameToLayer("UserBlock");
        _rayUserBlockLayer = LayerMask.NameToLayer("UserBlock");
        _charController = GetComponent<CharacterController>();

        // Direction follows the owner's current facing. Anything other than Left, including Up,
        // rolls to the right.
        if ((null != skill.Owner) && (null != skill.Owner.Unit))
        {
            if (skill.Owner.Unit.CurDirection == MSDirection.Left)
            {
                Move(MSDirection.Left);
            }
            else
            {
                Move(MSDirection.Right);
            }
        }
        else
        {
            // HACK: 刷挂的时候,Sikll已经被置空回收了,这时根据朝向来算方向
            if (transform.localRotation.eulerAngles.y > 0)
                Move(MSDirection.Left);
            else
                Move(MSDirection.Right);
        }
        // These settings are loaded after Move, which only sets _vx, so the order of these two
        // steps does not matter.
        transform.position = castPos;
        _moveSpeed = skill.Res.BulletSpeed;
        _gravity = res.Gravity;
        _isLimitHeight = res.IsLimitHeight;
        _isVerticalDrop = res.IsVerticalDrop;
        _limitHeight = res.LimitHeight;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        UpdateTrans();
    }

    public virtual void UpdateTrans()
    {
        if (isDelay)
        {
            return;
        }

        if (!_charController.enabled)
        {
            return;
        }

        if (_moveSpeed <= 0)
            return
        ;
        // Spins 10 degrees about the z axis each fixed step, turning opposite to _vx so that the
        // model appears to roll toward its travel direction.
        transform.Rotate(-_vx * Vector3.forward, 10f);

        // Resetting on ground keeps fall speed from building up while rolling. For example, with
        // gravity 1000 and a fixed step of 0.02, y speed drops by 20 per step and restarts from 0
        // on each grounded step.
        if (_charController.isGrounded)
        {
            _moveDirection.y = 0;
        }
        _moveDirection.y -= _gravity * Time.fixedDeltaTime;
        _moveDirection.x = _vx * _moveSpeed;
        Vector3 move = _moveDirection;
        // During a vertical drop only the x of the applied move is zeroed, so _moveDirection.x is
        // already set for the step after landing.
        if (_isVerticalDrop)
        {
            move.x = 0;
        }
        // CharacterController.Move can shift z on contact. Restoring z afterwards keeps the bullet
        // on its depth plane.
        float savedZ = gameObject.transform.position.z;
        _charController.Move(move * Time.fixedDeltaTime);
        // HACK: z value lead to monster dissappear sometimes.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, savedZ);

        // Once rolling with a height limit, rising above the landing height plus _limitHeight
        // despawns the bullet. With a landing y of 100 and a limit of 20, it goes at y > 120.
        if ((!_isVerticalDrop) && (_isLimitHeight))
        {
            if (transform.position.y > _startPosition.y)
            {
                Despawn();
            }
        }
    }

    /// <summary>
    /// Left is tested first, so a value carrying both flags rolls left. A value with neither flag
    /// leaves _vx unchanged.
    /// </summary>
    public void Move(MSDirection _direction)
    {
        if (_direction.HasValue(MSDirection.Left))
        {
            _vx = -1;
        }
        else if (_direction.HasValue(MSDirection.Right))
        {
            _vx = 1;
        }
    }

    /// <summary>
    /// Unity calls this during _charController.Move for each collider touched. CameraBlock or
    /// Object tags and fixed-object monsters end the bullet outright.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit _hit)
    {
        if (_hit.gameObject.CompareTag("CameraBlock")
            || _hit.gameObject.CompareTag("Object"))
        {
            Despawn();
        }
        else
        {
            if (null != _hit.gameObject.GetComponent<MSUnitObject>())
            {
                MSUnitObject unit = _hit.gameObject.GetComponent<MSUnitObject>();
                if (unit.UnitType == UnitType.Monster)
                {
                    MonsterObject monster = unit as MonsterObject;
                    if (null != monster && monster.MonsterInfo.MonsterType == MonsterType.FixedObject)
                    {
                        Despawn();
                        return;
                    }
                }
            }
            else if (_hit.gameObject.CompareTag("Floor") || _hit.gameObject.CompareTag("Lift"))
            {
                // Touching a Floor or Lift only despawns the bullet when a ray along the travel
                // direction also finds one within reach, which treats it as a wall in front rather
                // than the surface underneath.
                if (CheckCollisionByMask(_rayDefaultMask, "Floor", "Lift"))
                {
                    Despawn();
                    return;
                }
            }
            else if (_hit.gameObject.layer == _rayUserBlockLayer)
            {
                if (CheckCollisionByMask(_rayUserBlockMask, "UserBlock"))
                {
                    Despawn();
                    return;
                }
            }

            // The ceiling is recorded only on the first landing, while still in vertical drop, so
            // later landings do not move it.
            if (_hit.gameObject.CompareTag("Floor")
                || _hit.gameObject.CompareTag("Ground")
                || _hit.gameObject.CompareTag("Lift"))
            {
                if (_isVerticalDrop)
                {
                    _startPosition = this.transform.position;
                    _startPosition.y += _limitHeight;
                }
                _isVerticalDrop = false;
            }
            // Ground ends the bullet only when the forward ray also hits Ground, meaning ground
            // stands in the path ahead.
            if (_hit.gameObject.CompareTag("Ground")
                && CheckCollisionByMask(_rayGroundMask, "Ground"))
            {
                Despawn();
            }
        }
    }
    /// <summary>
    /// Casts from the bullet's centre in the travel direction for the controller radius plus 2
    /// units. Only the first hit in the mask is examined, and it returns true if that collider has
    /// any of the given tags.
    /// </summary>
    private bool CheckCollisionByMask(LayerMask mask, params string[] tags)
    {
        Ray ray;
        if (_vx == -1.0f)
        {
            ray = new Ray(transform.position, Vector3.left);
        }
        else
        {
            ray = new Ray(transform.position, Vector3.right);
        }
        RaycastHit hit;
        if (Physics.Raycast(ray.origin, ray.direction, out hit, _charController.radius + 2f, mask))
        {
            foreach (var tag in tags)
            {
                if (hit.collider.CompareTag(tag))
                    return true;
            }
        }
        return false;
    }
}
