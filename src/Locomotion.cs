/*
 * Moves a character each physics tick through its CharacterController. The horizontal speed is the
 * facing sign vx times moveSpeed, plus AddVX; the vertical speed in moveDirection.y builds up
 * under gravity and is capped going up. Other components steer it through Turn, Move, Jump and
 * Stop, each call passing a LockTrigger check. After each move the owner's z is pinned to a depth
 * that SetDepth picks at the end of the first frame, or the z from before the move is kept. When
 * the only contact is below and the ground is on the detect-ray layer, the owner is parented to
 * that ground at the end of the frame.
 */
using System.Collections;
using UnityEngine;
using Define = GameDefine;

public class Locomotion : MSComponent, IComponentLock
{
	public bool freeze;					// 固定の有無(横移動)
	/// <summary>
	/// Caps only upward speed: a y of 1200 plus an AddVY of 100 becomes 1250, while downward speed
	/// is not limited.
	/// </summary>
	private const float c_MaxHeight = 1250; // 上昇速度の最大値
	private const string c_OnHit = "OnHit";
    /// <summary>
    /// Holds the layer index that NameToLayer returns in OnEnable, and OnControllerColliderHit
    /// compares it directly with the hit object's layer; it is static, so all instances share it.
    /// </summary>
    private static int s_groundLayerMask = 0;   // 地面のレイヤー
	[SerializeField]
	private bool m_isGravityEnabled = true;
	private CharacterController _charController;
	/// <summary>
	/// Only Turn, the Move methods and FrontJump write this, and they write exactly -1 or 1, so
	/// GetDirection can compare it exactly; it stays 0 until the first command.
	/// </summary>
	private float vx;					// -1.0f or 1.0f
	/// <summary>
	/// Holds the launch speed from the last jump; a grounded tick with a positive vy clears it
	/// while leaving moveDirection.y in place, so the rise still starts.
	/// </summary>
	private float vy;
	
	public float gravity;				// 落下速度
	public float moveSpeed;				// 走行速度
	public float jumpHeight;			// ジャンプ高さ
	/// <summary>
	/// FixedUpdate rebuilds x every tick from vx and moveSpeed, while y carries vertical speed from
	/// one tick to the next.
	/// </summary>
	public Vector3 moveDirection;		// 総移動量=行先計算
	[HideInInspector]
	public float AddVX;		// 追加移動量
	[HideInInspector]
	public float AddVY;		// 追加落下量
	[HideInInspector]
	public float debuffSlow = 1f;// デバフによるスロー機能

	private Transform m_oldParent;

    /// <summary>
    /// The z that FixedUpdate forces onto the owner after every move while m_isStage is true.
    /// </summary>
    private float m_depth;

	/// <summary>
	/// OnControllerColliderHit sets this during the CharacterController.Move call, and FixedUpdate
	/// reads it right after that call.
	/// </summary>
	private Transform m_collidedTrans;

    private bool m_isInCar = false;
	/// <summary>
	/// SetDepth sets this to false when the owner has a PVPSlugControllerUpdater, so the z from
	/// before the move is kept.
	/// </summary>
	private bool m_isStage = true;

    private bool m_triggerBlock = false;
    /// <summary>
    /// The direction that was being faced when the block began; None means no block is in force.
    /// </summary>
    private MSDirection m_blockDirection;
	public Locomotion()
	{
	}
	
#region Property
	public bool IsGrounded { get { return _charController.isGrounded; } }
	public float CharacterRadius { get { return _charController.radius; } }
	public float CharacterHeight { get { return _charController.height; } }
	
	public Vector3 Velocity { get { return _charController.velocity; } }

	public bool IsStage {
		set { m_isStage = value; }
	}

    /// <summary>
    /// 重力が有効か
    /// </summary>
    public bool IsGravityEnabled { get { return m_isGravityEnabled; } }

	/// <summary>
	/// When set, only calls whose _commander is this same object are obeyed; when null, all calls
	/// are obeyed.
	/// </summary>
	public MonoBehaviour LockTrigger {
		get;
		set;
	}

    public bool IsInCar
    {
        get { return m_isInCar; }
        set { m_isInCar = value; }
    }

    /// <summary>
    /// 移動ブロック
    /// </summary>
    public bool TriggerBlock
    {
        get { return m_triggerBlock; }
        set { m_triggerBlock = value; }
    }
#endregion
	protected override void OnEnable()
	{
        // Resolved on each enable because the static layer value is compared in
        // OnControllerColliderHit.
        s_groundLayerMask = LayerMask.NameToLayer("DetectRayGround");
		_charController = MSUtil.FindComponentInChildren_Parent<CharacterController>(gameObject);
		// SetDepth reads Owner, which MSComponent.Awake fills in before OnEnable runs.
		StartCoroutine(SetDepth());
	}

	protected override void OnDisable()
	{
        // Extra velocities and the remembered parent are cleared, so a re-enabled object starts
        // without leftover pushes.
        Clear();
	}

    /// <summary>
    /// WaitEndOfFrame する事で全てのオブジェクトが生成仕切ったあとで
    /// zの値を指定出来るようにする
    /// </summary>
    private IEnumerator SetDepth()
    {
		PVPSlugControllerUpdater pvpController = Owner.GetComponentInChildren<PVPSlugControllerUpdater>();
		if (pvpController != null)
		{
			m_isStage = false;
		}
		// Waits until the end of the frame so that tags, the slug controller and the boss's parent
		// are in place before the depth is read.
		yield return new WaitForEndOfFrame();

        if( Owner.CompareTag( "Hero" ) )
        {
            m_depth = -10f;
        }
        else if( Owner.CompareTag( "Slug" ) )
        {
            SlugController controller = Owner.Controller as SlugController;
            if( controller != null )
            {
                // A friend slug is placed at z 11 and any other slug at -9; a slug without a
                // SlugController keeps the default depth of 0.
                m_depth = controller.IsFriendSlug ? 11f : -9f;
            }
        }
        else if( Owner.CompareTag( "Boss" ) )
        {
            // 乗り物に乗っていない可能性があるよ.
            m_depth = Owner.transform.parent.localPosition.z;
        }
        else
        {
            m_depth = Owner.transform.localPosition.z;
        }
    }

	private void Clear()
	{
		AddVX = 0;
		AddVY = 0;
		m_oldParent = null;
	}

	private void FixedUpdate()
	{
        // 車に乗っている時は以下の処理を実行しない
        if( IsInCar )
            return;

		if (!_charController.enabled)
		{
			return;
		}

        // 重力の処理
        if( m_isGravityEnabled )
        {
            // When grounded and not launching, y is reset to 0 and then has gravity times the tick
            // subtracted, so a small downward push keeps the controller touching the ground; for
            // example, with gravity 2000 and a tick of 0.02, y becomes -40.
            if (IsGrounded)
            {
                if (vy <= 0)
                {
                    moveDirection.y = 0;
                }
                else
                {
                    vy = 0;
                }
            }
            moveDirection.y -= gravity * Time.fixedDeltaTime;
        }

        // While blocked, the direction faced at the start is locked in, and speed and AddVX are
        // zeroed every tick as long as the character still faces it. Facing the other way stops
        // the zeroing, but moveSpeed stays 0 until a Move call sets it again.
        if (m_triggerBlock)
        {
		    if (m_blockDirection == MSDirection.None || m_blockDirection == GetDirection())
            {
                m_blockDirection = GetDirection();
                moveSpeed = 0f;
                AddVX = 0f;
            }
        }
        else if (m_blockDirection != MSDirection.None)
        {
            m_blockDirection = MSDirection.None;
        }

        moveDirection.x = vx * moveSpeed;
		Vector3 direction = moveDirection;
        // freeze drops all horizontal motion, AddVX included.
        direction.x = freeze ? 0.0f : direction.x + AddVX;
        direction.y = Mathf.Min(direction.y + AddVY, c_MaxHeight);

        // 移動前の奥行きを保存
        float delta = Owner.transform.position.z;
		// debuffSlow scales the whole step on both axes; 1 is normal speed and 0.5 halves it.
		_charController.Move(direction * Time.fixedDeltaTime * debuffSlow);

		if (m_collidedTrans != null)
		{
			// XOR with Below gives None only when the flags are exactly Below. With no contact it
			// gives Below, and with contact below plus a side or above that contact is left over;
			// either way the candidate parent is dropped.
			CollisionFlags collisions = _charController.collisionFlags ^ CollisionFlags.Below;
			if (collisions == CollisionFlags.None)
			{
				// Parenting is put off until the end of the frame, and the candidate is cleared
				// only after that.
				StartCoroutine(DelaySetOwnerParent(m_collidedTrans));
			}
			else
			{
				m_collidedTrans = null;
			}
		}
        
        // 移動した後に奥行きを設定
		Owner.CachedTrans.position = new Vector3( Owner.CachedTrans.position.x,
												  Owner.CachedTrans.position.y,
												  (m_isStage) ? m_depth : delta );
	}

	private void OnControllerColliderHit(ControllerColliderHit _hit)
	{
		// Contacts with the current parent are ignored, so standing on it does not parent it
		// again.
		if (Owner.CachedTrans.parent == _hit.gameObject.transform)
		{
			return;
		}
        // 地面のアングルのみに影響を与えるようにする
        if( s_groundLayerMask != _hit.gameObject.layer )
        {
            return;
        }
		// MEMO: 移動床が崩れる床だった場合は、親子関係を結ばない
		if (_hit.gameObject.CompareTag("BreakableFloor"))
		{
			return;
		}
		m_collidedTrans = _hit.gameObject.transform;
	}

	/// <summary>
	/// Runs SetOwnerParent at the end of the frame and then clears the pending candidate.
	/// </summary>
	private IEnumerator DelaySetOwnerParent(Transform _parent)
	{
		yield return new WaitForEndOfFrame();
		SetOwnerParent(_parent);
		m_collidedTrans = null;
	}

	/// <summary>
	/// With null, it restores the parent saved before the last re-parenting, or does nothing if
	/// none was saved.
	/// </summary>
	private void SetOwnerParent(Transform _parent)
	{
        // 設定していた親の情報を元に戻す
        if (_parent == null)
        {
            if (m_oldParent == null)
            {
                return;
            }
            Owner.CachedTrans.parent = m_oldParent;
            return;
        }

        // Saves the parent being replaced, so moving from one platform to another saves the first
        // platform.
        m_oldParent = Owner.CachedTrans.parent;
		Owner.CachedTrans.parent = _parent;
	}
	
#region Method
	/// <summary>
	/// 重力を有効化する
	/// </summary>
	public void EnableGravity(bool _enable)
	{
        m_isGravityEnabled = _enable;
	}/// <summary>
	 /// 行方向取得
	 /// </summary>
	public MSDirection GetDirection()
	{
		if (vx == -1)
		{
			return MSDirection.Left;
		}
		if (vx == 1)
		{
			return MSDirection.Right;
		}
		return MSDirection.None;
	}
	/// <summary>
	/// 方向転換
	/// </summary>
	/// <param name="_direction">方向</param>
	public void Turn(MSDirection _direction, MonoBehaviour _commander = null)
	{
		// When the lock check fails, nothing changes; otherwise the opposite flag is removed, vx
		// is set, and the requested flags are added to the owner's CurDirection.
		if (!IsCanCommand(_commander))
		{
			return;
		}
		if (_direction.HasValue(MSDirection.Left))
		{
			RemoveDirection(MSDirection.Right);
			vx = -1;
		}
		else if (_direction.HasValue(MSDirection.Right))
		{
			RemoveDirection(MSDirection.Left);
			vx = 1;
		}

		Owner.CurDirection |= _direction;
	}
	
	/// <summary>
	/// 移動
	/// </summary>
	/// <param name="_direction">方向</param>
	public void Move(MSDirection _direction, MonoBehaviour _commander = null, float accel = 1.0f)
	{
		if (!IsCanCommand(_commander))
		{
			return;
		}

		if (_direction.HasValue(MSDirection.Left))
		{
			RemoveDirection(MSDirection.Right);
			vx = -1;
		}
		else if (_direction.HasValue(MSDirection.Right))
		{
			RemoveDirection(MSDirection.Left);
			vx = 1;
		}
		// Speed is the owner data's MoveSpeed times accel, so 300 with an accel of 1.5 gives 450;
		// if the owner has no data, moveSpeed is left as it was.
		if( Owner.GameObjectData != null )
		{
			moveSpeed = Owner.GameObjectData.MoveSpeed * accel;
		}
			
		Owner.CurDirection |= _direction;
	}

	/// <summary>
	/// 移動、スピード設定可能
	/// </summary>
	/// <param name="_direction">方向</param>
	/// <param name="moveSpeed">移動スピード</param>
	public void Move(MSDirection _direction, float moveSpeed, MonoBehaviour _commander = null, float accel = 1.0f)
	{
		if (!IsCanCommand(_commander))
		{
			return;
		}

		if (_direction.HasValue(MSDirection.Left))
		{
			RemoveDirection(MSDirection.Right);
			vx = -1;
		}
		else if (_direction.HasValue(MSDirection.Right))
		{
			RemoveDirection(MSDirection.Left);
			vx = 1;
		}
		// The parameter hides the field, hence this.; accel is ignored in this overload.
		this.moveSpeed = moveSpeed;

		Owner.CurDirection |= _direction;
	}

	/// <summary>
	/// 方向に関係なく移動
	/// </summary>
	/// <param name="_direction">方向</param>
	public void MoveNoDirection(MSDirection _direction, MonoBehaviour _commander = null, float accel = 1.0f)
	{
		if (!IsCanCommand(_commander))
		{
			return;
		}
		if (_direction.HasValue(MSDirection.Left))
		{
			vx = -1;
		}
		else if (_direction.HasValue(MSDirection.Right))
		{
			vx = 1;
		}
		if( Owner.GameObjectData != null )
		{
			moveSpeed = Owner.GameObjectData.MoveSpeed * accel;
		}
	}

	private void RemoveDirection(MSDirection _removeDir)
	{
		if (Owner.CurDirection.HasValue(_removeDir))
		{
			Owner.CurDirection ^= _removeDir;
		}
	}
	
	/// <summary>
	/// 移動しているか
	/// </summary>
	public bool IsMoving()
	{
		// Reports movement from moveSpeed alone, so a character that is only falling or being
		// pushed by AddVX counts as not moving.
		if (0 < moveSpeed)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// ジャンプ
	/// </summary>
	public bool Jump(float _height = 0, MonoBehaviour _commander = null)
	{
		if (!IsCanCommand(_commander))
		{
			return false;
		}

		// The CharacterController's flag is backed up by MSUtil's own ground test from the owner's
		// center.
		if( IsGrounded || MSUtil.IsOnGroundCollision( Owner.Center.position, CharacterHeight ) )
		{
			// Any positive _height overrides jumpHeight: Jump(0) uses jumpHeight and Jump(800)
			// uses 800.
			vy = 0f < _height ? _height : jumpHeight;
			moveDirection.y = vy;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 必ずジャンプする
	/// </summary>
	/// <returns></returns>
	public bool NoGroundedJump(float _height = 0, MonoBehaviour _commander = null)
	{
		if (!IsCanCommand(_commander))
		{
			return false;
		}
		// Same as Jump but without any ground test, so it can launch in mid-air.
		vy = 0f < _height ? _height : jumpHeight;
		moveDirection.y = vy;
		return true;
	}
	
	/// <summary>
	/// 前方にジャンプ
	/// </summary>
	public void FrontJump()
	{
		if (Owner.CurDirection.HasValue(MSDirection.Left))
		{
			vx = -1;
		}
		else if (Owner.CurDirection.HasValue(MSDirection.Right))
		{
			vx = 1;
		}
		vy = jumpHeight * 0.8f;
		moveDirection.y = vy;
	}
	
	/// <summary>
	/// 移動を止める
	/// </summary>
	public void Stop(MonoBehaviour _commander = null)
	{
		if (!IsCanCommand(_commander))
		{
			return;
		}
		// Only speed is cleared; vx keeps its value, so GetDirection still reports the last
		// facing.
		moveSpeed = 0f;
	}
	
	public float GetDir()
	{
		return vx;
	}
	#endregion
	
	#region IComponentLock implementation

	private bool IsCanCommand(MonoBehaviour _commander)
	{
		if (LockTrigger == null)
		{
			return true;
		}
		// Compares references, so when a lock is set, a call made with a null commander is
		// refused.
		return (LockTrigger == _commander);
	}
	#endregion
}
