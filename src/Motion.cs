/*
 * Moves one unit each physics step through its CharacterController and keeps its facing, depth and
 * parent in step with that movement. Commands such as Move, Fly, Jump, Boarding and Stop only set
 * shared state (vx, moveSpeed, moveDirection, TargetPos). OnFixedUpdate then applies gravity or
 * the engine path, moves the controller, pins z, checks for obstacles ahead, reparents onto ground
 * or lifts recorded by OnControllerColliderHit, and updates facing. Init must run before OnEnable
 * and the first OnFixedUpdate, because it sets the unit and creates the fly-height helper those
 * steps use. While a LockTrigger is set, only that holder can issue the commands that check it.
 */
using UnityEngine;
using Vectrosity;
using System;

public class Motion
{
	public delegate void DGSetOwnerParent(Transform _parent);
	public delegate void DGUpdateFunc();
	public delegate void JumpFinishFunc();
	public delegate void BoardindFinishFunc();

	/// <summary>
	/// Cap on upward movement. Divided by 30 in OnFixedUpdate, it limits moveDirection.y to about
	/// 41.67 per step; falling is not capped.
	/// </summary>
	private const float kMaxYVelocity = 1250.0f;
	private const string c_OnHit = "OnHit";
	private const float kGroundOffset = 5.0f;
	private const float kFloorOffset = 5.0f;
	private static int groundLayerMask = 0;

	private bool isBeatBack;
	public bool IsBeatBack
	{
		get { return isBeatBack; }
		set { isBeatBack = value; }
	}

	private MSUnitObject unit;
	public MSUnitObject Unit
	{
		get { return unit; }
		set { unit = value; }
	}

	/// <summary>
	/// Runs once at the end of the next physics step and is then cleared. OnEnable sets it to
	/// SetDepth, so depth is read after the first move.
	/// </summary>
	public DGUpdateFunc updateFunc;
	public DGUpdateFunc UpdateFunc
	{
		get { return updateFunc; }
		set { updateFunc = value; }
	}
	/// <summary>
	/// One-shot callback, invoked with the recorded ground or lift after the block check in
	/// OnFixedUpdate, then cleared.
	/// </summary>
	public DGSetOwnerParent setOwnerParent;
	
	private bool m_lookAtTarget = true;
	private bool m_lookTowardMyDirection = true;
	private LayerMask rayMask = 0;
	private bool isCurDirection = true;
	private bool m_isGravityEnabled = true;

	private bool isStartJump = false;
	private bool isStartBoard = false;

	// jump info
	private float gravity = 41.666668f;
	public float moveSpeed = 200.0f;
	public float jumpHeight = 900f;
	/// <summary>
	/// Displacement passed to CharacterController.Move each physics step, not a per-second
	/// velocity. x is rebuilt every step from vx and moveSpeed, while y carries over between steps.
	/// </summary>
	public Vector3 moveDirection = Vector3.zero;

	// Управление перемещением.
	private CharacterController _charController;
	/// <summary>
	/// -1 for left and 1 for right. It stays 0 until the first Move, Fly or FrontJump, and it
	/// multiplies moveSpeed to give the horizontal step.
	/// </summary>
	private float vx = 0.0f;
	private Vector3 startPos = Vector3.zero;
	private Vector3 targetPos = Vector3.zero;
	private bool isBlocked = false;
	private bool isRunning = false;

	private bool isEngineWorking = false;
	private bool isJumping = false;
	private bool isBoarding = false;
	/// <summary>
	/// Parent the unit had before it was attached to ground or a lift; restored when SetOwnerParent
	/// receives null.
	/// </summary>
	private Transform m_oldParent = null;
	/// <summary>
	/// When true, OnFixedUpdate writes m_depth as world z after every move; when false, the z from
	/// before the move is kept.
	/// </summary>
	private bool m_isStage = true;
	private float m_depth = 0.0f;
	/// <summary>
	/// Ground or lift hit during the last controller move; it is consumed within the same physics
	/// step.
	/// </summary>
	private Transform m_collidedTrans = null;
	private bool m_isInCar = false;
	private bool m_triggerBlock = false;
	/// <summary>
	/// Holds a layer index, not a bit mask, so it is compared directly against GameObject.layer.
	/// </summary>
	private LayerMask m_sectorBlockMask = 0;
	private UpdateFlyHeightNew updateFlyHeight = null;
	public VechileSubState JumpSubState = VechileSubState.None;
	public VechileSubState MoveSubState = VechileSubState.None;

	public JumpFinishFunc JumpFinish;
	public BoardindFinishFunc BoardFinish;

	public bool IsBlocked
	{
		get { return isBlocked; }
		set { isBlocked = value; }
	}

	public float FlyHeight
	{ 
		get { return updateFlyHeight.FlyHeight; }
		set { updateFlyHeight.FlyHeight = value; }
	}

	public float FlySpeed
	{
		get { return updateFlyHeight.FlySpeed; }
		set { updateFlyHeight.FlySpeed = value; }
	}

	public Vector3 TargetPos
	{
		get 
		{
			return targetPos;
		}
		set
		{
			targetPos = value;
		}
	}

	public CharacterController CharController 
	{
		get 
		{ 
			if (_charController == null && Unit != null)
			{
				_charController = Unit.gameObject.GetComponent<CharacterController>();
			}
			
			return _charController;
		}
	}

	/// <summary>
	/// False while moving upward, so a jump that has just started never counts as landed, even if
	/// the controller still touches the ground.
	/// </summary>
	public bool IsGrounded
	{
		get 
		{ 
			if (CharController == null)
			{
				return false;
			}

			if (IsJumpUp())
			{
				return false;
			}

			if (CharController.isGrounded)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	public float CharacterRadius
	{
		get 
		{ 
			if (Unit.BodyCollider == null)
			{
				return 0.0f;
			}

			// Half the width of the body box; 0 when there is no body collider.
			return Unit.BodyCollider.size.x / 2;
		}
	}

	public float CharacterHeight
	{
		get 
		{ 
			if (Unit.BodyCollider == null)
			{
				return 0.0f;
			}

			return Unit.BodyCollider.size.y;
		}
	}

	/// <summary>
	/// Returns the per-step displacement, or zero when the unit has no body collider.
	/// </summary>
	public Vector3 Velocity
	{
		get 
		{ 
			if (Unit.BodyCollider == null)
			{
				return Vector3.zero;
			}
			
			return moveDirection;
		}
	}

	public bool IsStage
	{
		set
		{
			m_isStage = value;
		}
	}

	public bool IsGravityEnabled
	{
		get 
		{ 
			return m_isGravityEnabled;
		}
		set
		{
			m_isGravityEnabled = value;
		}
	}

	public MonoBehaviour LockTrigger { get; set; }

	public bool IsInCar
	{
		get { return m_isInCar;	}
		set { m_isInCar = value; }
	}

	public bool TriggerBlock
	{
		get { return m_triggerBlock; }
		set { m_triggerBlock = value; }
	}

	public bool IsEngineWorking
	{
		get { return isEngineWorking; }
		set { isEngineWorking = value; }
	}
	
	public float Gravity
	{
		get { return gravity; }
		set { gravity = value; }
	}
		
	private SkeletonAnimation OwnerModel
	{
		get { return Unit.MainModel; }
	}

	private SkeletonAnimation UpperModel
	{
		get { return Unit.UpperModel; }
	}

	public bool IsLookingAtTarget
	{
		get { return m_lookAtTarget; }
		// Turning the flag on first applies target facing and then CurDirection facing. The target
		// call still sees the old flag value, so it only acts when the flag was already on.
		set 
		{
			if (value)
			{
				LookAtTarget();
				LookAt(Unit.CurDirection);
			}
			
			m_lookAtTarget = value;
		}
	}

	public bool IsCurDirection
	{
		get { return isCurDirection; }
		set { isCurDirection = value; }
	}

	public bool IsLookTowardMyDirection
	{
		get { return m_lookTowardMyDirection; }
		set { m_lookTowardMyDirection = value; }
	}

	/// <summary>
	/// Must be called before OnEnable, which reads Unit, and before OnFixedUpdate, which uses the
	/// fly-height helper created here.
	/// </summary>
	public void Init(MSUnitObject unit)
	{
		Unit = unit;
		InitRayMask();
		updateFlyHeight = new UpdateFlyHeightNew();
		updateFlyHeight.Init(unit);
	}

	private void InitRayMask()
	{
		// Obstacle rays in IsTouchedBlock hit only these three layers.
		int mask = (1 << LayerMask.NameToLayer("DetectRayTarget"));
		mask |= (1 << LayerMask.NameToLayer("SectorBlock"));
		mask |= (1 << LayerMask.NameToLayer("Player"));
		rayMask = mask;
		m_sectorBlockMask = LayerMask.NameToLayer("SectorBlock");
	}

	public void OnEnable()
	{
		isRunning = true;

		if (updateFlyHeight != null)
		{
			updateFlyHeight.OnEnable();
		}

		// Only monsters get engine mode: assistants when they are aircraft, other monsters when
		// they are aircraft or fixed objects. Other unit types keep their current value.
		if (Unit.UnitType == UnitType.Monster)
		{
			MonsterObject unit = Unit as MonsterObject;
			if(unit)
			{
				AssistantObject aiUnit = unit as AssistantObject;
				if(aiUnit != null)
					IsEngineWorking = (aiUnit.AssistantInfo.MonsterType == MonsterType.Aircraft);
				else
					IsEngineWorking = (unit.MonsterInfo.MonsterType == MonsterType.Aircraft || unit.MonsterInfo.MonsterType == MonsterType.FixedObject);
			}
		}

		// Инициализация управления перемещением.
		groundLayerMask = (1 << LayerMask.NameToLayer("DetectRayGround"));
		groundLayerMask |= (1 << LayerMask.NameToLayer("Floor"));
		_charController = Unit.gameObject.GetComponent<CharacterController>();

		// A PVP slug updater among the children turns off the depth pin, so such units keep their
		// own z.
		PVPSlugControllerUpdater updater = Unit.GetComponentInChildren<PVPSlugControllerUpdater>();
		if (updater != null)
		{
			m_isStage = false;
		}

		UpdateFunc = SetDepth;
	}

	public void OnDisable()
	{
		isRunning = false;
		Clear();
	}

	/// <summary>
	/// Heroes and slugs get fixed depths of -10 and -9. Bosses take their parent's local z, and
	/// other units take their own local z. OnFixedUpdate later writes the result as world z.
	/// </summary>
	private void SetDepth()
	{
		if (Unit.CompareTag("Hero"))
		{
			m_depth = -10.0f;
		}
		else if (Unit.CompareTag("Slug"))
		{
			m_depth = -9.0f;
		}
		else if (Unit.CompareTag("Boss"))
		{
			m_depth = Unit.CachedTrans.parent.localPosition.z;
		}
		else
		{
			m_depth = Unit.CachedTrans.localPosition.z;
		}
	}

	private void Clear()
	{
		m_oldParent = null;
	}

	/// <summary>
	/// The order of steps matters. Grounded state is sampled before the move, so landing and
	/// reparenting react to where the unit stood. Depth is pinned after the move, and reparenting
	/// runs only after the block check.
	/// </summary>
	public void OnFixedUpdate()
	{   
		if (isRunning == false)
		{
			return; // Выход.
		}

		// A dead unit is stopped but still runs the rest of the step. The Stop is refused while a
		// LockTrigger is set, because no commander is passed.
		if (Unit.IsDead)
		{
			Stop();	 // Умер - остановись.
		}

		if (IsInCar)
		{
			return;
		}

		if (CharController == null || !CharController.enabled)
		{
			return;
		}

		if (Unit.BodyCollider == null || !Unit.BodyCollider.enabled)
		{
			return;
		}

		// Была ли юнует на земле до этого
		bool IsGroundedBefore = IsGrounded;

		if (IsGravityEnabled)
		{

			// Engine mode applies no gravity. While the unit is in the Move state, it heads for
			// TargetPos at its own move speed.
			if (IsEngineWorking)
			{
				if(MSUtil.CheckState(Unit.StateID, StateID.Move))
				{
					Vector3 curPos = Unit.CachedTrans.position;
					// The target's height is replaced by the current height before the step toward
					// it is computed.
					targetPos.y = curPos.y;
					// For example, a move speed of 200 with a 0.02 s fixed step gives a step of 4
					// units.
					float delta = Unit.GetMoveSpeed() * Time.fixedDeltaTime;
					moveDirection = MSUtil.GetXYVelocityComponent(delta, delta, curPos, TargetPos);
				}
			}
			else
			{
				// Each start flag consumes one step, so the landing reset below is skipped on the
				// first step after Jump, Boarding or FrontJump.
				if (isStartJump == true)
				{
					isStartJump = false;
				}
				else if (isStartBoard == true)
				{
					isStartBoard = false;
				}
				else if(IsGroundedBefore) 
				{
					isBoarding = false;
					moveDirection.y = 0;
					isJumping = false;
					
					if(isBeatBack)
					{
						isBeatBack = false;
						Unit.Controller.enabled = true;
						Stop();
					}
				}
				
				// Set horisontal movement.
				if (isBoarding)
				{
					// While boarding, the unit moves only vertically.
					moveDirection.x = 0.0f;
				}
				else
				{	
					// For example, vx -1, moveSpeed 200 and a 0.02 s step give x = -4.
					moveDirection.x = vx * moveSpeed * Time.fixedDeltaTime;
				}
				
				// The default gravity of 41.67 with a 0.02 s step takes about 0.83 off y per step.
				// A default jump (900 / 30 = 30) therefore rises for about 36 steps.
				moveDirection.y -= gravity * Time.fixedDeltaTime;
			}
		}
		else
		{
			// Without gravity only x is rebuilt, and y keeps its last value.
			moveDirection.x = vx * moveSpeed * Time.fixedDeltaTime;
		}

		moveDirection.y = Mathf.Min(moveDirection.y, kMaxYVelocity / 30.0f);
		
		// Move character.
		float z = Unit.CachedTrans.position.z;
		// Move can raise OnControllerColliderHit, which fills m_collidedTrans for the check just
		// below. z was read beforehand so non-stage units can get it back.
		CharController.Move(moveDirection);

		// A ground or lift hit is kept only if the unit was grounded before this step; a hit while
		// airborne is dropped.
		if (m_collidedTrans != null)
		{
			if (IsGroundedBefore)
			{
				setOwnerParent = DelaySetOwnerParent;
			}
			else
			{
				m_collidedTrans = null;
			}
		}

		if (UpdateFunc != null)
		{
			UpdateFunc();
			UpdateFunc = null;
		}

		Vector3 position = Unit.CachedTrans.position;
		position.z = m_isStage ? m_depth : z;
		Unit.CachedTrans.position = position;

		// An obstacle ahead sets IsBlocked and clears horizontal motion through Stop. Move and Fly
		// clear IsBlocked again.
		if (IsTouchedBlock())
		{
			IsBlocked = true;
			Stop();
		}

		if (setOwnerParent != null)
		{
			setOwnerParent(m_collidedTrans);
			setOwnerParent = null;
		}

		UpdateDirection();

		// Requires Init to have created the helper.
		updateFlyHeight.OnUpdate();
	}

	private bool IsJumpUp()
	{
		if(moveDirection.y > 0)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Casts a short ray on the facing side and returns true only for hits that should stop this
	/// unit. Ground hits and any hit during a jump never block.
	/// </summary>
	private bool IsTouchedBlock()
	{
		// Add raycast to jump ahead, that some hero does not hide in the cardboard box.
		
		Vector3 rayVec = Unit.CachedTrans.position;
		// The ray starts 10 units above the pivot. Bosses start 30 above at z -10 and always cast
		// to the left.
		rayVec.y += 10;
		Vector3 rayDir = Vector3.zero;
		if (Unit.gameObject.CompareTag("Boss"))
		{
			rayVec = new UnityEngine.Vector3(rayVec.x,rayVec.y+20,-10);
			rayDir = Vector3.left;
		}
		else if (Unit.CurDirection.HasValue(MSDirection.Left))
		{
			rayDir = Vector3.left;
		}
		else if (Unit.CurDirection.HasValue(MSDirection.Right))
		{
			rayDir = Vector3.right;
		}

		Ray ray = new Ray(rayVec, rayDir);
		if (Unit.ResUnit == null)
		{
			return false;
		}

		RaycastHit rayHit;
		// The ray reaches 20 units past the unit's collider radius; for example, a radius of 30
		// gives 50.
		float rayDistance = Unit.ResUnit.ColliderRadius + 20f;
		if (!Physics.Raycast(ray.origin, ray.direction, out rayHit, rayDistance, rayMask))
		{
			StopPush();
			return false;
		}

		// Ground is checked before the jump flag, and both cases end any push.
		if(rayHit.collider.CompareTag("Ground"))
		{
			StopPush();
			return false;
		}

		// In Jump, do not block.
		if (isJumping == true)
		{
			StopPush();
			return false;
		}

		// Either the hit collider or its parent may carry a blocking tag.
		if (IsBlockedTag(rayHit.collider.gameObject))
		{
			StopPush();
			return true;
		}
		else if (rayHit.collider.transform.parent != null)
		{
			GameObject parent = rayHit.collider.transform.parent.gameObject;
			if (IsBlockedTag(parent))
			{
				StopPush();
				return true;
			}
			else if (Unit.gameObject.GetInstanceID() == parent.GetInstanceID())
			{
				return false;
			}
			else if (parent.CompareTag("Enemy") || parent.CompareTag("Boss"))
			{
				MonsterObject monster = parent.GetComponent<MonsterObject>();
				if(monster != null && !(monster is AssistantObject) && monster.Res.BlockBoxTag)
				{
					StopPush();
					return true;
				}
			}
			else if (parent.CompareTag("Hero") && Unit.UnitType == UnitType.Monster)
			{
				MonsterObject monster = Unit as MonsterObject;
				if(monster != null && !(monster is AssistantObject) && monster.Res.BlockBoxTag)
				{
					HeroObject hero = parent.GetComponent<HeroObject>();
					if (hero != null)
					{
						Push(hero, Unit.CurDirection, moveSpeed);
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Decides by tag whether the hit object stops this unit. Nothing blocks inside an ignore
	/// sector, and assistants, aircraft and bosses are never blocked. Other monsters stop only at
	/// camera blocks they are moving toward. Object, Lift and CameraBlock tags stop only NPCs,
	/// unless the NPC's resource has BlockBoxTag off; every other case returns false.
	/// </summary>
	private bool IsBlockedTag(GameObject hitObj)
	{
		if (IsInIgnoreEnterSector())
		{
			return false;
		}

		if (Unit.UnitType == UnitType.Monster)
		{
			AssistantObject aiUnit = Unit as AssistantObject;
			if(aiUnit != null)
			{
				return false;
			}

			MonsterObject monster = Unit as MonsterObject;
			if(monster != null)
			{
				MonsterType type = monster.MonsterInfo.MonsterType;
				if(type == MonsterType.Aircraft || type == MonsterType.Boss)
				{
					return false;
				}

				// For example, a monster at x 100 facing Right is blocked by a CameraBlock at x
				// 150, but facing Left it passes.
				if (hitObj.CompareTag("CameraBlock"))
				{
					if ((Unit.CachedTrans.position.x < hitObj.transform.position.x && Unit.CurDirection.HasValue(MSDirection.Right)) ||
					    (Unit.CachedTrans.position.x > hitObj.transform.position.x && Unit.CurDirection.HasValue(MSDirection.Left)))
					{
						return true;
					}
				}
			}
		}

		if (hitObj.CompareTag("Object") || hitObj.CompareTag("Lift") || hitObj.CompareTag("CameraBlock"))
		{
			if (Unit.UnitType == UnitType.NPC)
			{
				NPCObject npc = Unit as NPCObject;
				if (npc != null && !npc.Res.BlockBoxTag)
				{
					return false;
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// True when the unit stands outside an active sector bound: left of the far start wall, left
	/// of the left camera block, or right of the right camera block. A bound counts only if it is
	/// on the SectorBlock layer, active and with its collider enabled, and only while this unit's
	/// controller collider is enabled.
	/// </summary>
	private bool IsInIgnoreEnterSector()
	{
		if (IgnoreGameObjectManger.Instance == null)
		{
			return false;
		}

		if (CharController == null || CharController.collider == null)
		{
			return false;
		}

		if (Unit.BodyCollider == null)
		{
			return false;
		}

		GameObject startWallObj = IgnoreGameObjectManger.Instance.GetFarStartWall();
		GameObject leftCameraBlkObj = IgnoreGameObjectManger.Instance.GetFarLeftCameraBlockBySector();
		GameObject rightCameraBlkObj = IgnoreGameObjectManger.Instance.GetFarRightCameraBlockBySector();
		
		if (startWallObj != null 
		    && startWallObj.layer == m_sectorBlockMask 
		    && CharController.collider.enabled
		    && startWallObj.activeInHierarchy 
		    && startWallObj.collider.enabled)
		{
			if (Unit.CachedTrans.position.x < startWallObj.transform.position.x)
			{
				return true;
			}
		}
		
		if (leftCameraBlkObj != null 
		    && leftCameraBlkObj.layer == m_sectorBlockMask 
		    && CharController.collider.enabled
		    && leftCameraBlkObj.activeInHierarchy 
		    && leftCameraBlkObj.collider.enabled)
		{
			if (Unit.CachedTrans.position.x < leftCameraBlkObj.transform.position.x)
			{
				return true;
			}
		}
		
		if (rightCameraBlkObj != null 
		    && rightCameraBlkObj.layer == m_sectorBlockMask 
		    && CharController.collider.enabled
		    && rightCameraBlkObj.activeInHierarchy 
		    && rightCameraBlkObj.collider.enabled)
		{
			if (Unit.CachedTrans.position.x > rightCameraBlkObj.transform.position.x)
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Records ground or lift hits for reparenting. Non-assistant monsters and items never ride
	/// them, and the current parent is skipped so it is not recorded again.
	/// </summary>
	public void OnControllerColliderHit(ControllerColliderHit _hit)
	{
		GameObject hitObj = _hit.gameObject;

		if (Unit.UnitType == UnitType.Monster && !(Unit is AssistantObject))
		{
			return;
		}

		if (Unit.UnitType == UnitType.Item)
		{
			return;
		}

		if (Unit.CachedTrans.parent == hitObj.transform)
		{
			return;
		}

		if (hitObj.CompareTag("Ground") || hitObj.CompareTag("Lift"))
		{
			m_collidedTrans = hitObj.transform;
		}
	}

	/// <summary>
	/// Clears the recorded hit after reparenting, so the next step starts fresh.
	/// </summary>
	private void DelaySetOwnerParent(Transform _parent)
	{
		SetOwnerParent(_parent);
		m_collidedTrans = null;
	}
	
	/// <summary>
	/// Null restores the saved parent, if there is one. A non-null parent first saves the current
	/// parent, so attaching twice saves the first platform instead of the original parent.
	/// </summary>
	private void SetOwnerParent(Transform _parent)
	{
		if (_parent == null)
		{
			if (m_oldParent == null)
			{
				return;
			}

			Unit.CachedTrans.parent = m_oldParent;
			return;
		}

		m_oldParent = Unit.CachedTrans.parent;
		Unit.CachedTrans.parent = _parent;
	}

	public void EnableGravity(bool _enable)
	{
		IsGravityEnabled = _enable;
	}
	
	/// <summary>
	/// Maps vx to a direction; a vx of 0, as before any horizontal command, gives None.
	/// </summary>
	public MSDirection GetDirection()
	{
		if (MSUtil.FloatEqual(vx, -1.0f))
		{
			return MSDirection.Left;
		}
		else if (MSUtil.FloatEqual(vx, 1.0f))
		{
			return MSDirection.Right;
		}
		
		return MSDirection.None;
	}

	/// <summary>
	/// Sets direction and speed for OnFixedUpdate. Left wins if both bits are set, and a direction
	/// with neither bit keeps the previous vx. A speed of 0 means the unit's own speed, so a unit
	/// speed of 200 with accel 1.5 gives 300, while speed 100 with accel 1.5 gives 150.
	/// </summary>
	public void Move(MSDirection dir, float accel = 1.0f, bool IsChangeDirection=true, float speed=0)
	{
		//Move speed
		if (dir.HasValue(MSDirection.Left))
		{
			// Clears the opposite facing bit so that CurDirection does not keep both.
			RemoveDirection(MSDirection.Right);
			vx = -1.0f;
		}
		else if (dir.HasValue(MSDirection.Right))
		{
			RemoveDirection(MSDirection.Left);
			vx = 1.0f;
		}

		if (MSUtil.FloatEqual(speed, 0))
			moveSpeed = Unit.GetMoveSpeed() * accel;
		else
		    moveSpeed = speed * accel;
		
		IsBlocked = false;
		if(IsChangeDirection)
			Unit.SetModelDirection(dir);
	}

	/// <summary>
	/// Sets the destination that engine mode heads for while the unit is in the Move state. It
	/// always uses the unit's own speed and turns the model.
	/// </summary>
	public void Fly(MSDirection dir, Vector3 pos)
	{
		if (dir.HasValue(MSDirection.Left))
		{
			RemoveDirection(MSDirection.Right);
			vx = -1.0f;
		}
		else if (dir.HasValue(MSDirection.Right))
		{
			RemoveDirection(MSDirection.Left);
			vx = 1.0f;
		}

		moveSpeed = Unit.GetMoveSpeed();
		startPos = Unit.CachedTrans.position;
		TargetPos = pos;
		IsBlocked = false;
		
		Unit.SetModelDirection(dir);
	}

	public void Push(MSUnitObject target, MSDirection dir, float speed)
	{
	}

	public void StopPush()
	{
	}

	/// <summary>
	/// The bit is checked before the XOR, so this only clears it and never sets it.
	/// </summary>
	private void RemoveDirection(MSDirection _removeDir)
	{
		if (Unit.CurDirection.HasValue(_removeDir))
		{
			Unit.CurDirection ^= _removeDir;
		}
	}	
	
	/// <summary>
	/// moveSpeed starts at 200, so this is true until the first Stop.
	/// </summary>
	public bool IsMoving()
	{
		return moveSpeed > 0;
	}

	// Set by attack tasks while the unit attacks.
	public bool IsAttacking { get; set; }

	private UnitBehaviorSensor unitBehaviorSensor;
	public UnitBehaviorSensor UnitBehaviorSensor
	{
		get
		{
			if (unitBehaviorSensor == null)
			{
				unitBehaviorSensor = new UnitBehaviorSensor(Unit);
			}

			return unitBehaviorSensor;
		}
	}

	/// <summary>
	/// Pausing stops the unit where it stands; false when a lock holder refuses the command. A
	/// later Move starts it again.
	/// </summary>
	public bool Pause(bool pause)
	{
		if (IsCanCommand(null) == false)
		{
			return false;
		}

		if (pause)
		{
			Stop();
		}

		return true;
	}

	// Applies the facing now instead of at the end of the next physics step.
	public void LateUpdate()
	{
		UpdateDirection();
	}

	public bool IsJumping
	{
		get { return isJumping; }
		set { isJumping = value; }
	}

	public bool IsBoarding
	{
		get { return isBoarding; }
		set { isBoarding = value; }
	}

	/// <summary>
	/// Starts a jump only when grounded, or when a ground-collision check at the unit's center
	/// succeeds. A height of 0 or less uses jumpHeight, and the value is divided by 30 into a
	/// per-step displacement; for example, 900 gives 30.
	/// </summary>
	public bool Jump(float _height = 0f, MonoBehaviour _commander = null)
	{
		if (IsCanCommand(_commander) == false)
		{
			return false;
		}

		if (IsGrounded == true || MSUtil.IsOnGroundCollision(Unit.Center.position, CharacterHeight))
		{
			moveDirection.y = (0 < _height) ? _height : jumpHeight;
			moveDirection.y /= 30.0f;
			isStartJump = true;
			IsJumping = true;
			
			MasterAudio.PlaySound("e_jump_hero");
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same launch as Jump but without a sound; the boarding flag keeps x at zero until landing.
	/// </summary>
	public bool Boarding(float _height = 0f, MonoBehaviour _commander = null)
	{
		if (IsCanCommand(_commander) == false)
		{
			return false;
		}

		if (IsGrounded == true || MSUtil.IsOnGroundCollision(Unit.Center.position,CharacterHeight))
		{
			moveDirection.y = (0 < _height) ? _height : jumpHeight;
			moveDirection.y /= 30.0f;
			isStartBoard = true;
			IsBoarding = true;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Launches without a ground check and without setting the jump or start flags, so an obstacle
	/// ahead can still stop it.
	/// </summary>
	public bool NoGroundedJump(float _height = 0f, MonoBehaviour _commander = null)
	{
		if (IsCanCommand(_commander) == false)
		{
			return false;
		}

		moveDirection.y = (0 < _height) ? _height : jumpHeight;
		moveDirection.y /= 30.0f;

		MasterAudio.PlaySound("e_jump_hero");

		return true;
	}

	/// <summary>
	/// Launches forward along the current facing at the unit's own speed, with no lock check or
	/// ground check.
	/// </summary>
	public void FrontJump(float _height = 0f)
	{
		isStartJump =  true;
		IsJumping = true;
		moveDirection.y = (0 < _height) ? _height : jumpHeight;
		moveDirection.y /= 30.0f;
		if (Unit.CurDirection.HasValue(MSDirection.Left))
		{
			vx = -1.0f;
		}
		else if (Unit.CurDirection.HasValue(MSDirection.Right))
		{
			vx = 1.0f;
		}
		moveSpeed = Unit.GetMoveSpeed();
		MasterAudio.PlaySound("e_jump_hero");
	}

	/// <summary>
	/// Like the other FrontJump but without a sound. dir is used directly as vx, and the height has
	/// no jumpHeight fallback.
	/// </summary>
	public void FrontJump(float _height, float dir, float moveSpeed)
	{
		isStartJump =  true;
		IsJumping = true;
		moveDirection.y = _height;
		moveDirection.y /= 30.0f;
		vx = dir;
		this.moveSpeed = moveSpeed;
	}

	/// <summary>
	/// Grounded units lose all motion, while airborne ones keep y so they still rise or fall. It
	/// also undoes the Move action on the unit's controller.
	/// </summary>
	public void Stop(MonoBehaviour _commander = null)
	{
		if (IsCanCommand(_commander) == false)
		{
			return;
		}

		moveSpeed = 0.0f;
		if (IsGrounded == true)
		{
			moveDirection = Vector3.zero;
		}
		else
		{
			moveDirection.x = 0.0f;
		}

		if (Unit.Controller != null)
		{
			Unit.Controller.UndoAction(StateID.Move);
		}
	}

	public float GetDir()
	{
		return vx;
	}

	/// <summary>
	/// With no lock, every caller may command. With a lock, only that exact holder may, so a null
	/// commander is refused.
	/// </summary>
	private bool IsCanCommand(MonoBehaviour _commander)
	{
		if (LockTrigger == null)
		{
			return true;
		}

		return (LockTrigger == _commander);
	}
	
	/// <summary>
	/// If the unit is looking at a target and not following CurDirection, it faces the target.
	/// Then, if allowed, it faces CurDirection when there is no target or when CurDirection is
	/// preferred.
	/// </summary>
	private void UpdateDirection()
	{
		if (Unit.IsDead)
		{
			return;
		}

		if (IsLookingAtTarget)
		{
			if (!IsCurDirection)
			{
				LookAtTarget();
			}
		} 

		if (!IsLookTowardMyDirection)
		{
			return;
		}

		if (Unit.Target == null)
		{
			LookAt(Unit.CurDirection);
		}
		else
		{
			if (IsCurDirection)
			{
				LookAt(Unit.CurDirection);
			}
		}
	}

	public void LookAtTarget()
	{
		if( Unit == null)
		{
			return;
		}
		
		if (Unit.Target != null)
		{
			LookAt(Unit.Target.transform.position);
		}
	}

	/// <summary>
	/// Bosses are never flipped by this overload. Left flips the skeletons and Right unflips them,
	/// CurDirection is updated to match, and a direction with neither bit does nothing.
	/// </summary>
	public void LookAt(MSDirection _direction)
	{
		if (Unit.CompareTag("Boss"))
		{
			return;
		}

		if (OwnerModel == null || OwnerModel.skeleton == null)
		{
			return;
		}

		if (_direction.HasValue(MSDirection.Left))
		{
			OwnerModel.skeleton.FlipX = true;
			if (UpperModel != null && UpperModel.skeleton != null)
			{
				UpperModel.skeleton.flipX = true;
			}
			
			SetToLeftDirection();
		}
		else if (_direction.HasValue(MSDirection.Right))
		{
			OwnerModel.skeleton.FlipX = false;
           	if (UpperModel != null && UpperModel.skeleton != null)
			{
           		UpperModel.skeleton.flipX = false;
			}

			SetToRightDirection();
		}
	}

	/// <summary>
	/// Faces a world point by the sign of the x offset, and an equal x changes nothing. Unlike the
	/// direction overload, this one does not skip bosses.
	/// </summary>
	public void LookAt(Vector3 _target)
	{
		if (IsLookingAtTarget == false)
		{
			return;
		}

		if (OwnerModel == null || OwnerModel.skeleton == null)
		{
			return;
		}

		Vector3 direction = (_target - Unit.CachedTrans.position);
		
		if (direction.x > 0)
		{
			OwnerModel.skeleton.FlipX = false;
			if (UpperModel != null && UpperModel.skeleton != null)
			{
				UpperModel.skeleton.flipX = false;
			}
			
			SetToRightDirection();
		}
		else if (direction.x < 0)
		{
			OwnerModel.skeleton.FlipX = true;
			if (UpperModel != null && UpperModel.skeleton != null)
			{
				UpperModel.skeleton.flipX = true;
			}
			
			SetToLeftDirection();
		}
	}

	/// <summary>
	/// Swaps the Right bit for Left and leaves any other direction flags as they were.
	/// </summary>
	private void SetToLeftDirection()
	{
		if (Unit.CurDirection.HasValue(MSDirection.Right))
		{
			Unit.CurDirection ^= MSDirection.Right;
		}
		
		Unit.CurDirection |= MSDirection.Left;
	}

	private void SetToRightDirection()
	{
		if (Unit.CurDirection.HasValue(MSDirection.Left))
		{
			Unit.CurDirection ^= MSDirection.Left;
		}

		Unit.CurDirection |= MSDirection.Right;
	}

	/// <summary>
	/// Does nothing when neither side is set.
	/// </summary>
	public void TurnAround()
	{
		if (Unit.CurDirection.HasValue(MSDirection.Left))
		{
			LookAt(MSDirection.Right);
		}
		else if (Unit.CurDirection.HasValue(MSDirection.Right))
		{
			LookAt(MSDirection.Left);
		}
	}
}
