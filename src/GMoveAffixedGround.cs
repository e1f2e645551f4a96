/*
 * Moves a projectile with a CharacterController in a fixed left or right direction under gravity,
 * keeping its Z fixed. It despawns it on a height limit, a travel distance, a time limit, or
 * certain collisions. OnSetInfo picks the direction, speed and start point. FixedUpdate integrates
 * gravity and moves the controller. OnControllerColliderHit and the three raycast helpers decide
 * which contacts end the projectile. The layer masks are built in OnEnable, and the raycasts need
 * them.
 */
using UnityEngine;

public class GMoveAffixedGround : GPositionSetter 
{
	#region Variable
	/// <summary>
	/// Upper bound on vertical speed, including the extra AddVY.
	/// </summary>
	private const float						c_MaxHeight								= 1250f;
	public bool                             isVerticalDrop;
	public bool								isLimitHeight;
	public float							gravity;
	public float							maxMoveX;
	public float							maxMoveTime;
	private Vector3							moveDirection;
	private GObjectDespawner				_despawner;
	private Vector3							startPosition;
	private float							startMoveTime;
	private CharacterController				_charController;
	private float 							vx;
	private float 							vy;
	/// <summary>
	/// Extra velocity added on top of the base motion. It is cleared whenever the component is
	/// disabled.
	/// </summary>
	private float 							AddVX;
	private float 							AddVY;
	private Transform 						_cachedTrans;
	/// <summary>
	/// Per-launch copy of isVerticalDrop. While it is true, horizontal motion is zero, and it is
	/// cleared when the projectile touches Floor, Ground or Lift.
	/// </summary>
	private bool							_isVerticalDrop;
	private float 							moveSpeed;
	#endregion

	private void Awake() {
		_cachedTrans						= transform;
	}

	#region Delegate
	public bool IsGrounded
	{
		get{
			return _charController.isGrounded;
		}
	}

    private LayerMask m_rayGroundMask = 0;
    private LayerMask m_rayDefaultMask = 0;
    private LayerMask m_rayUserBlockMask = 0;
    private int m_rayUserBlockLayer = -1;

	public float CharacterHeight
	{
		get
		{
			return _charController.height;
		}
	}
	public float CharacterRadius
	{
		get
		{
			return _charController.radius;
		}
	}

	public void OnEnable() 
	{ 
		if(_despawner == null)
		{
			_despawner						= GetComponent<GObjectDespawner>();
		}


        // Each mask is a single-layer bitmask for Physics.Raycast.
        m_rayGroundMask                 = 1 << LayerMask.NameToLayer("DetectRayGround");
        m_rayDefaultMask                = 1 << LayerMask.NameToLayer("Default");
        m_rayUserBlockMask              = 1 << LayerMask.NameToLayer("UserBlock");

        if (m_rayUserBlockLayer == -1) {
            m_rayUserBlockLayer         = LayerMask.NameToLayer("UserBlock");
        }
		
        _charController						= MSUtil.FindComponentInChildren_Parent<CharacterController>(gameObject);
	}

	public void OnDisable() {
		Clear();
	}

	private void Clear() {
		AddVX 								= 0f;
		AddVY 								= 0f;
	}

	private void OnSetInfo(MSWeapon move) {
		// Direction comes from the owner's facing when there is an owner; otherwise, from a
		// positive Y Euler angle, which means left.
		if(move.SourceObject != null && move.SourceObject.Owner != null) {
			if(move.SourceObject.Owner.CurDirection == MSDirection.Left){
				Move( MSDirection.Left);	
			} else {
				Move( MSDirection.Right);	
			}
		
		} else if(transform.localRotation.eulerAngles.y > 0) {
			Move( MSDirection.Left);	
		}	else {
			Move( MSDirection.Right);
		}

		moveSpeed							= move.Speed;
		moveDirection						= Vector3.zero;
		startPosition						= transform.position;
		// The start point is raised by 20. With isLimitHeight, rising above it despawns the
		// projectile.
		startPosition.y						+= 20;
		_isVerticalDrop						= isVerticalDrop;
		startMoveTime						= Time.time;
	}

	private void FixedUpdate()
	{
		if(!_charController.enabled){		
			return;
		}
		if(moveSpeed <= 0)
		{
			return;
		}
		// While grounded and not moving up, vertical speed resets to 0 so gravity does not build
		// up.
		if(IsGrounded) {
			if(vy <= 0)
			{
				moveDirection.y				= 0;
			}
			else 
			{
				vy							= 0;
			}
		} 	

		// 计算出重力
		moveDirection.y						-= gravity * Time.fixedDeltaTime;
		// 控制横坐标的移动速度
		moveDirection.x						= vx * moveSpeed;

		Vector3 motion 						= moveDirection; 
		if(_isVerticalDrop) 
		{
			motion.x						= 0;
		} 
		else 
		{
			_isVerticalDrop					= false;
			motion.x						+= AddVX;
		}
		motion.y							= Mathf.Min(motion.y + AddVY, c_MaxHeight);

		var beginZ 							= _cachedTrans.position.z;

		_charController.Move(motion * Time.fixedDeltaTime);
		// Puts back the Z from before the move, so collisions cannot push the projectile off its
		// plane.
		_cachedTrans.position				= new Vector3(_cachedTrans.position.x, _cachedTrans.position.y, beginZ);

		if(!_isVerticalDrop)
		{
			if(isLimitHeight)
			{
				if(transform.position.y > startPosition.y)
				{
					_despawner.Despawn();
				}
			}
		}

		float moveX							= Mathf.Abs(transform.position.x - startPosition.x);
		// A zero limit disables the check. Example: starting at x 100 with maxMoveX 300, the
		// projectile despawns at x 400 or at x -200.
		if(maxMoveX != 0 && moveX >= maxMoveX)
		{
			_despawner.Despawn();

		}

		float moveTime						= Time.time - startMoveTime;
		if(maxMoveTime != 0 && moveTime >= maxMoveTime)
		{
			_despawner.Despawn();
		}
	}

	private void OnControllerColliderHit(ControllerColliderHit _hit)
	{
		if(_hit.gameObject.CompareTag("CameraBlock"))
		{
                _despawner.Despawn();
        } else if(_hit.gameObject.CompareTag("Floor") || _hit.gameObject.CompareTag("Lift")){
			if(IsCollisionDespawn()){
				_despawner.Despawn();	
				return;
			}
		} else if(_hit.gameObject.layer == m_rayUserBlockLayer && IsCollisionUserBlock()){
			_despawner.Despawn();
			return;
		}
		if(_hit.gameObject.CompareTag("Floor") || _hit.gameObject.CompareTag("Ground") || _hit.gameObject.CompareTag("Lift")){
			_isVerticalDrop = false;
		}
		if(_hit.gameObject.CompareTag("Ground"))
		{
			if(isCollGround())
			{
				_despawner.Despawn();
			}
		}
	}

	/// <summary>
	/// Only Left or Right changes vx. Any other direction keeps the previous value.
	/// </summary>
	public void Move(MSDirection _direction) 
	{
		if(MSDirectionExtensions.HasValue(_direction, MSDirection.Left))
		{
			vx 								= -1f;
		} else if(MSDirectionExtensions.HasValue(_direction, MSDirection.Right))
		{
			vx 								= 1f;
		}
	}

	// 沿移动方向发出射线，判断前方是否碰到地面。
	private bool isCollGround()
	{
		Ray ray;
		if(vx == -1)
		{
			ray 							= new Ray(transform.position, Vector3.left);// 新建一条射线，然后把Ray方向设置成左边
		}else
		{
			ray 							= new Ray(transform.position, Vector3.right);
		}
		
		RaycastHit hit;
		// The ray only looks ahead by the radius plus 2 units, on the DetectRayGround layer.
		if (Physics.Raycast(ray.origin, ray.direction, out hit, CharacterRadius + 2f, (int)m_rayGroundMask))
		{
			if(hit.collider.GetComponent<Collider>().CompareTag("Ground"))
			{
				return true;
			}
		}

		return false;
	}

	private bool IsCollisionDespawn()
	{
		Ray ray;
		if(vx == -1)
		{
			ray 							= new Ray(transform.position, Vector3.left);// 新建一条射线，然后把Ray方向设置成左边
		}else
		{
			ray 							= new Ray(transform.position, Vector3.right);
		}
		
		RaycastHit hit;
		if (Physics.Raycast(ray.origin, ray.direction, out hit, CharacterRadius + 2f, (int)m_rayDefaultMask))
		{
			if(hit.collider.CompareTag("Floor") || hit.collider.CompareTag("Lift"))
			{
				return true;
			}
		}

		return false;
	}

	private bool IsCollisionUserBlock()
	{
		Ray ray;
		if(vx == -1)
		{
			ray 							= new Ray(transform.position, Vector3.left);// 新建一条射线，然后把Ray方向设置成左边
		}else
		{
			ray 							= new Ray(transform.position, Vector3.right);
		}
		
		RaycastHit hit;
		// Reaches twice the controller height ahead, and any hit on the UserBlock layer counts.
		if (Physics.Raycast(ray.origin, ray.direction, out hit, CharacterHeight * 2f, (int)m_rayUserBlockMask))
		{
			return true;
		}

		return false;
	}
	#endregion

}
