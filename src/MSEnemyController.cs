using UnityEngine;
using System.Collections;
using System;

public abstract class MSEnemyController : MSControllerBase 
{
	private MSEnemyData m_msEnemyData;
	
	private bool m_isParachuting = false;
	private bool m_isInitialMoving = false;
	private Vector3 m_initialMoveTargetPos = Vector3.zero;

	private float m_changeTargetStartTime = 0.0f;
	private static float s_changeTargetTime = 1.0f / 3.0f;
	
	private float m_skillUseTime = 0.0f;
	private bool m_canUseSkill = false;
	private bool m_isFirstSkillUse = true;
	private static float s_skillCoolTime = 3.0f;
	private bool m_isShieldingSkill = false;
	
	private bool m_isUsedRetreat = false;
	private bool m_isRetreating = false;
	private bool m_isEscaping = false;
	private static float s_retreatMoveDistance = 60.0f;
	private static string s_finishRetreatInTime = "FinishRetreatInTime";
	private Vector3 m_retreatPoint = Vector3.zero;
	private bool m_isWeaponReloading = true;
	
	private bool m_isPauseLookAtTarget = false;
	private bool m_preIsLookAtTargetValue = false;
	
	private float m_keepDistanceTime = 0.0f;
	
	private bool m_isAcareState = false;
	private EnemyRepeatActionState m_actionState;
	
	protected EnemyIdleState m_idleState = null;
	
	private bool m_isInCar = false;
	
	public MSEnemyData EnemyData 
	{ 
		get { return m_msEnemyData; } 
	}
	public bool IsShieldingSkill 
	{ 
		set { m_isShieldingSkill = value; }	
	}
	public bool IsRetreating 
	{ 
		get { return m_isRetreating; }
	}
	public bool IsWeaponReloading 
	{
		set { m_isWeaponReloading = value; }
	}
	public bool IsIgnoreGrounded 
	{
		get { return isIgnoreGrounded; }
		set { isIgnoreGrounded = value; }
	}
	public bool IsAcareState 
	{
		get { return m_isAcareState; }
		set { m_isAcareState = value; }
	}
	public bool IsInCar
	{
		get { return m_isInCar; }
		set { m_isInCar = value; }
	}
	
	#region MonoBehaviours
	
	protected override void Awake ()
	{
		base.Awake ();
		
		// 카메라 접근
		_camera = CameraController._instance.MainCam.GetComponent<Camera>();
		_viewPoint = _camera.WorldToViewportPoint(Owner.transform.position);
		
		// 적 데이터 접근
		if (EnemyData == null)
		{
			m_msEnemyData = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
		}
		
		if (Locomotion == null)
		{
			Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
		}
		
		if (m_actionState == null)
		{
			m_actionState = MSUtil.FindComponentInChildren_Parent<EnemyRepeatActionState>(gameObject);
		}
		
		if (m_idleState == null)
		{
			m_idleState = MSUtil.FindComponentInChildren_Parent<EnemyIdleState>(gameObject);
		}
	}
	
	#endregion
	
	#region MSControllerBase Override
	
	public override void Initialize ()
	{	
		
		if (m_actionState != null)
		{
			m_isAcareState = true;
		}
		else
		{
			m_isAcareState = false;
		}
		
		m_isInitialMoving = false;
		
		Owner.Target = null;
		
		if ( IsInCar )
		{	
			if ( string.IsNullOrEmpty( m_msEnemyData.Info.ReadyAniName ) )
			{	
				SetReady();
			}
		}
		else
		{
			// 안전한 시작 위치로 착지시까지 걷기를 종료
			DoReady();
		}
		
		if (EnemyData != null)
		{
			// Stopping a fresh enumerator does not stop an invincibility coroutine already
			// running, so re-initialising may run two at once.
			StopCoroutine( EnemyData.StartInvincibleMode() );
			StartCoroutine( EnemyData.StartInvincibleMode() );
		}
		
		m_changeTargetStartTime = 0.0f;
		m_skillUseTime = 0.0f;
		m_canUseSkill = false;
		m_isUsedRetreat = false;
		m_isRetreating = false;
		m_isEscaping = false;
		
		m_keepDistanceTime = Time.time;
		
		ResumeLookAtTarget();
	}
	
	public void EnemyOnCar()
	{
		IsInCar = true;
		
		Locomotion.IsInCar = true;
	}
	
	public void EnemyUnderCar()
	{
		StartCoroutine( InitialMove(true) );
		
		IsInCar = false;
		
		Locomotion.IsInCar = false;
	}
	
	private IEnumerator InitialMove( bool isStand )
	{
		m_isInitialMoving = true;
		
		while ( false == Owner.IsInitializeAfterLoadData)
		{
			yield return null;
		}
		
		// Must wait for Owner data to finish loading before reading InitialJump and InitialMove.
		if ( Locomotion != null && m_msEnemyData != null && 0.0f != m_msEnemyData.Info.InitialJump )
			Locomotion.NoGroundedJump( m_msEnemyData.Info.InitialJump );
		
		if ( m_msEnemyData != null )
		{
			if ( 0.0f < m_msEnemyData.Info.InitialMove )
			{
				// Waits one frame end so the position and facing set this frame are used for the
				// target point.
				yield return new WaitForEndOfFrame();
				
				// 시작 위치에서 이동할 목표지점 계산 
				SetInitialMoveTargetPos();
				
				// 방향과 속도 설정 및 이동 
				Locomotion.Move( Owner.CurDirection );
				
				if ( string.IsNullOrEmpty( m_msEnemyData.Info.ReadyAniName ) )
				{
					// 이동 액션 시작
					Owner.DoAction( StateType.Move );
				}
				
				// Walk continues until x passes the target in the facing direction; with no left
				// or right facing this never finishes.
				while ( false == IsReachTargetPos(m_initialMoveTargetPos.x) )
				{
					yield return null;
				}
				
				// 대기 액션
				if ( m_msEnemyData != null && m_idleState != null && false == string.IsNullOrEmpty(m_msEnemyData.Info.IdleAniName) )
				{
					Locomotion.Stop();
					Owner.DoAction( StateType.Idle );
				}
				else
				{
					Locomotion.Stop();
					Owner.DoAction( StateType.Stand );
				}
			}
			else if ( isStand || string.IsNullOrEmpty(m_msEnemyData.Info.ReadyAniName) )
			{
				if ( m_msEnemyData != null && m_idleState != null && false == string.IsNullOrEmpty(m_msEnemyData.Info.IdleAniName) )
				{
					if (Locomotion != null) Locomotion.Stop();
					Owner.DoAction( StateType.Idle );
				}
				else
				{
					if (Locomotion != null) Locomotion.Stop();
					Owner.DoAction( StateType.Stand );
				}
			}
		}
		
		m_isInitialMoving = false;
	}
	
	private void SetInitialMoveTargetPos()
	{
		m_initialMoveTargetPos = Owner.CachedTrans.position;
		
		if ( Owner.CurDirection.HasValue(MSDirection.Left) )
		{
			m_initialMoveTargetPos.x -= m_msEnemyData.Info.InitialMove;
		}
		else if ( Owner.CurDirection.HasValue(MSDirection.Right) )
		{
			m_initialMoveTargetPos.x += m_msEnemyData.Info.InitialMove;
		}
	}
	
	private bool IsReachTargetPos(float _targetX)
	{
		if ( Owner.CurDirection.HasValue(MSDirection.Left) )
		{
			if (Owner.CachedTrans.position.x < _targetX)
				return true;
		}
		else if ( Owner.CurDirection.HasValue(MSDirection.Right) )
		{
			if (_targetX < Owner.CachedTrans.position.x)
				return true;
		}	
		
		return false;
	}
	
	private void DoReady()
	{
		StartCoroutine( StartParachuting() );
	}
	
	private IEnumerator StartParachuting( bool isRead = false )
	{
		// 낙하 대기
		yield return new WaitForEndOfFrame();
		
		if ( Locomotion != null )
			Locomotion.enabled = false;
		
		while ( MSUtil.IsParachuting(Owner) )
		{
			if (false == m_isParachuting)
			{
				PlayParachuteAnimation();
				m_isParachuting = true;
			}
			
			yield return null;
		}
		
		if ( Locomotion != null )
			Locomotion.enabled = true;
		
		m_isParachuting = false;
		
		// 착지 후 대기
		if ( isRead )
		{	
			StartReadyStage();
		}
		else
		{
			StartReadyStage();			
			
			StartCoroutine( InitialMove(false) );
		}
	}
	
	private void StartReadyStage()
	{
		SetReady();
	}
	
	private void PlayParachuteAnimation()
	{
		SkeletonAnimation msSkeleton = Owner.MainModel;
		
		if ( msSkeleton == null )			return;
		
		if ( msSkeleton.animationName == "Parachute" )			return;
		
		// 적 캐릭터 낙하용 에니메이션 설정.
		if ( msSkeleton.state.Data.SkeletonData.FindAnimation("Parachute") == null )			return;
		
		// 한번만 세팅하면 됨.
		msSkeleton.state.SetAnimation( 0, "Parachute", true );
	}
	
	public void SetReady()
	{	
		if ( m_msEnemyData == null )
			return;
		
		// 대기 해야 하는 경우 대기 하고 있다가 깨운다
		if ( string.IsNullOrEmpty(m_msEnemyData.Info.ReadyAniName) )
		{
			// Ready 대기가 필요 없을 경우에는 Stand 애니메이션 작동시킨다.
			Owner.DoForceAction( StateType.Stand );
		}
		else
		{	
			Owner.DoForceAction( StateType.Ready );
			
			PauseController();
		}
	}
	
	#endregion
	
	#region Update Main
	
	/// <summary>
	/// Priority order each frame: dead, in car, parachuting or initial move, Ready, alert,
	/// escaping, escape roll, then retreat, keep distance, retreat progress, reload wait and
	/// finally UpdateAI. An earlier branch that returns hides every later one.
	/// </summary>
	private void Update ()
	{		
		if ( Owner.IsDead )			return;
		
		// 차량 탑승 중
		if(IsInCar) return;
		
		// 낙하 중
		if ( m_isParachuting || m_isInitialMoving )	return;
		
		// 대기 중
		if ( Owner.GetCurState.HasValue(StateType.Ready) )
		{
			// Any enemy still in Ready when the controller runs is pushed into InitialMove with
			// isStand true, so it ends standing or idle even if a ready animation exists.
			StartCoroutine( InitialMove(true) );
			return;
		}
		
		// 주의 중
		if (m_isAcareState)
		{
			AcareState();
			return;
		}
		
		// 도망 상태로 변경 시 최우선 처리
		if ( m_isEscaping )
		{
			Owner.DoForceAction( StateType.Escape );
			PauseController();
			return;
		}
		
		// 도망 시작 확인
		if ( TryEscape() )
		{
			return;
		}
		
		// 적 타겟 갱신, Melee, Shot, Omni 만 해당
		ProcessTarget();
		
		// 퇴각 호출
		if ( IsToRetreat() )
		{
			TryStartRetreat();
		}
		// 거리유지 호출
		else if ( IsKeepDistance() )
		{
			TryKeepDistance();
		}
		// 퇴각 처리
		else if ( m_isRetreating )
		{
			ProcessRetreat();
		}
		// 무기 딜레이 처리
		else
		if ( MSUtil.IsWeaponReloading(Owner, false) && m_isWeaponReloading )
		{
			// 리로딩 중에는 공격 하지 않으며 움직이지 않는다.
			return;
		}
		// 패턴에 의한 Controller Update, AlwaysRun, Fixed, Trace, Patrols 가 
		else
		{
			UpdateAI();
		}
	}
	
	/// <summary>
	/// 체력이 low 값 이하면 도주처리.
	/// </summary>
	/// <returns></returns>
	private bool TryEscape()
	{
		// Escape is rolled every frame while HP is below 30%, so even a small EscapeRate fires
		// within a few frames; zero or negative disables it.
		if ( EnemyData.Info.EscapeRate <= 0.0f )	return false;
		
		// 체력이 low 값 이하
		if (!IsHPBelow(0.3f))	return false;
		
		// 확률
		if (!IsCanOperate(EnemyData.Info.EscapeRate))	return false;
		
		Escape();
		Owner.DoForceAction( StateType.Escape );
		PauseController();
		
		return true;
	}
	
	/// <summary>
	/// 주의 상태
	/// </summary>
	private void AcareState()
	{
		if (Owner.GetCurState.HasValue(StateType.RepeatAcion))
		{
			Locomotion.Stop();
			Owner.DoAction( StateType.Stand );
			m_isAcareState = false;
			return;
		}
		
		
		float searchRadius = m_msEnemyData.Info.AlertRadius;
		MSGameObject target = CharacterManager.Instance.SearchNearestPlayer(
			Owner, searchRadius);
		
		if (target != null)
		{
			//액션 있음 & 사운드 있음: 실행 후 종료
			if (m_actionState != null && m_actionState.IsCreateAnimationName() == true)
			{
				Locomotion.Stop();
				Owner.DoAction( StateType.RepeatAcion );
				Owner.PauseController();
			}
			//액션 없음 & 사운드 있음: 아무 것도 안함
			else
			{
				Locomotion.Stop();
				Owner.DoAction( StateType.Stand);
				
				m_isAcareState = false;
				
				return;
			}
		}	
	}
	
	/// <summary>
	/// 도망 상태로 변경.
	/// </summary>
	private void Escape()
	{
		// 타겟이 있으면 타겟 반대 방향으로 이동.
		if ( null != Owner.Target ) 
		{
			// 타겟의 위치가 좌측
			if ( Owner.Target.CachedTrans.position.x < Owner.CachedTrans.position.x )
			{
				Locomotion.Move( MSDirection.Right );
			}
			// 타겟의 위치가 우측
			else
			{
				Locomotion.Move( MSDirection.Left );
			}
		}
		// 타겟이 없으면 시선 반대 방향으로 이동.
		else
		{
			if ( Owner.CurDirection.HasValue(MSDirection.Left) )
			{
				Locomotion.Move( MSDirection.Right );
			}
			else if ( Owner.CurDirection.HasValue(MSDirection.Right) )
			{
				Locomotion.Move( MSDirection.Left );
			}
		}
		
		// 복귀 속도로 바꾸고 도망 상태로 변경.
		Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;
		
		IgnoreSectorBlock ignoreSectorBlock = Owner.ComponentsObject.GetComponent<IgnoreSectorBlock>();
		if (ignoreSectorBlock != null)
		{
			ignoreSectorBlock.IgnoreCameraType = IgnoreCameraBlockType.AllIgnore;
		}
		
		// 타겟을 초기화해서 도망 처리가 타겟에 방해 받지 않도록 한다.		
		Owner.Target = null;
		
		// 도망갈 방향을 향해 뒤돌아서 보고 있도록 한다.
		PauseLookAtTarget();
		
		m_isEscaping = true;
	}
	
	#endregion
	
	#region LateUpdate
	
	private void LateUpdate ()
	{
		// 스킬 사용 시도
		PostProcessSkill();
	}
	
	#endregion
	
	#region Retreat
	
	private bool IsToRetreat()
	{
		// 퇴각중이면 퇴각 호출하지 않음.
		if ( m_isRetreating )	return false;
		
		// 퇴각 확률이 0보다 작거나 같으면 호출하지 않음.
		if ( 0.0f < EnemyData.Info.RetreatRate )
		{
			// 1회만 퇴각을 시도하며 체력이 50% 미만일 경우에만 퇴각을 호출한다.
			if ( false == m_isUsedRetreat && IsHPBelow(0.5f) )
			{	
				// 퇴각 시도는 한번만
				m_isUsedRetreat = true;
				return true;
			}
		}
		
		return false;
	}
	
	// 적과 나의 x, y값이 70 이상 떨어진 경우에는 거리유지 사용 안함
	private bool IsKeepDistance()
	{
		// 퇴각중이면 호출하지 않음.
		if ( m_isRetreating )	return false;
			
		// 이동 속도가 없을 경우 무시
		if ( Locomotion == null )	return false;
		
		// 적 타겟이 없을 경우 무시
		if ( Owner.Target == null )	return false;
		
		// Fixed, Patrol, Trace 만 적용
		if ( EnemyData.Info.AIType != EnemyAIType.Fixed &&
			 EnemyData.Info.AIType != EnemyAIType.Patrol &&
			 EnemyData.Info.AIType != EnemyAIType.Trace)
		{
			return false;
		}
		
		// Shot, Omni 에만 적용
		if ( EnemyData.Info.AttackType != AttackType.Shot &&
			 EnemyData.Info.AttackType != AttackType.Omni )
		{
			return false;
		}
		
		// The 3 to 6 second wait is re-rolled on every call, so the effective interval varies
		// frame to frame rather than being fixed per attempt.
		float time = UnityEngine.Random.Range (3.0f, 6.0f); 
		if (Time.time - m_keepDistanceTime < time)
		{
			// 시간 체크
			return false;
		}
		
		var dir = Owner.Target.transform.position - Owner.transform.position;
		
		// 타겟의 x, y 가 다음 거리 이내일 경우 시작
		if (Mathf.Abs(dir.x) > 70 || Mathf.Abs(dir.y) > 70 )
		{
			return false;
		}

		// 시야 방향에 블록이 존재하는 경우 시작하지 않음
		MSDirection ckeckDirection = MSDirection.Left;
		if (Owner.CurDirection.HasValue(MSDirection.Left))
		{
			ckeckDirection = MSDirection.Right;
		}
		
		if (IsDefaultCollision(ckeckDirection))
		{
			m_keepDistanceTime = Time.time;
			return false;
		}
		
		m_keepDistanceTime = Time.time;
		return true;
	}
	
	private bool IsHPBelow ( float _percent )
	{
		// Integer HP is cast to float before dividing, so 40 of 100 gives 0.4 rather than 0. MaxHP
		// of zero gives infinity or NaN and the comparison fails.
		float hpRatio = (float)Owner.GameObjectData.HP / (float)Owner.GameObjectData.MaxHP;
		
		if ( hpRatio < _percent )
		{
			return true;
		}
		
		return false;
	}
	
	private void TryStartRetreat()
	{
		// 퇴각 수행 시도
		if ( false == IsCanOperate(EnemyData.Info.RetreatRate) )
		{
			return;
		}
		
		m_retreatPoint = Owner.transform.position;
		
		if ( Owner.CurDirection.HasValue(MSDirection.Left) )
		{
			m_retreatPoint.x += s_retreatMoveDistance;
			
			Locomotion.Move( MSDirection.Right );
		}
		else if ( Owner.CurDirection.HasValue(MSDirection.Right) )
		{
			m_retreatPoint.x -= s_retreatMoveDistance;
			
			Locomotion.Move( MSDirection.Left );	
		}
		
		m_isRetreating = true;
		
		// 타겟을 초기화해서 퇴각이 타겟에 방해 받지 않도록 한다.		
		Owner.Target = null;
		
		// 도망갈 방향을 향해 뒤돌아서 보고 있도록 한다.
		PauseLookAtTarget();
		
		// 복귀 속도로 바꾸고 도망 상태로 변경.
		Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;
		
		Owner.DoAction( StateType.Move );
		
		// Retreat 실패시 복구를 위한 시간 체크 코루틴
		StartCoroutine( s_finishRetreatInTime, 2.0f );
	}
	
	private void TryKeepDistance()
	{
		// 일반적인 항거리의 0.5배부터 1배 사이의 랜덤한 값 사용
		float minRange = EnemyData.Info.AttackRadius * 0.5f;
		float maxRange = EnemyData.Info.AttackRadius;
	
		float avoidRange = UnityEngine.Random.Range(minRange, maxRange);

		m_retreatPoint = Owner.transform.position;
		
		if ( Owner.CurDirection.HasValue(MSDirection.Left) )
		{
			m_retreatPoint.x += avoidRange;
			
			Locomotion.Move( MSDirection.Right );
		}
		else if ( Owner.CurDirection.HasValue(MSDirection.Right) )
		{
			m_retreatPoint.x -= avoidRange;
			
			Locomotion.Move( MSDirection.Left );	
		}
		
		// 타겟을 초기화해서 퇴각이 타겟에 방해 받지 않도록 한다.		
		Owner.Target = null;
		
		// 도망갈 방향을 향해 뒤돌아서 보고 있도록 한다.
		PauseLookAtTarget();
		
		// 복귀 속도로 바꾸고 도망 상태로 변경.
		Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;
		
		Owner.DoAction( StateType.Move );
		
		// Retreat 실패시 복구를 위한 시간 체크 코루틴
		float time = avoidRange/30; // 30 = 최대 속도
		StartCoroutine( s_finishRetreatInTime, time );
		
		m_isRetreating = true;
	}
	
	/// <summary>
	/// Returns true with probability of about _percent; 1 or more always passes, 0 or less passes
	/// only when the random value is exactly 0.
	/// </summary>
	private static bool IsCanOperate ( float _percent )
	{
		float rand = UnityEngine.Random.Range((float)0.0f, (float)1.0f);
		
		if ( _percent < rand )
		{
			return false;
		}
		
		return true;
	}
	
	#endregion
	
	#region Update Item
	
	protected void PauseLookAtTarget()
	{
		// Guarded so a second pause cannot overwrite the saved looking state with the
		// already-cleared false value.
		if (false == m_isPauseLookAtTarget)
		{
			UpdateLeftRightDirection colUpdateLeftRightDirection = 
				Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
			
			if (colUpdateLeftRightDirection != null)
			{
				m_preIsLookAtTargetValue = colUpdateLeftRightDirection.IsLookingAtTarget;
				colUpdateLeftRightDirection.IsLookingAtTarget = false;
			}
			
			m_isPauseLookAtTarget = true;			
		}
	}
	
	protected void ResumeLookAtTarget()
	{
		if (m_isPauseLookAtTarget == true)
		{
			UpdateLeftRightDirection colUpdateLeftRightDirection = 
				Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
			
			if (colUpdateLeftRightDirection != null)
			{
				colUpdateLeftRightDirection.IsLookingAtTarget = m_preIsLookAtTargetValue;
			}
			
			m_isPauseLookAtTarget = false;	
		}
	}
	
	private IEnumerator FinishRetreatInTime( float time = 2.0f )
	{
		yield return new WaitForSeconds(time);
		
		OnFinished_Retreat();
	}
	
	private void ProcessRetreat()
	{
		if ( IsReachTargetPos(m_retreatPoint.x) )
		{
			StopCoroutine( s_finishRetreatInTime );
			OnFinished_Retreat();
		}
		else if ( IsDefaultCollision(Locomotion.GetDirection()) )
		{
			StopCoroutine( s_finishRetreatInTime );
			OnFinished_Retreat();	
		}
	}
	
	private void OnFinished_Retreat()
	{
		Locomotion.Stop();
		
		Owner.DoAction( StateType.Stand );
		
		ResumeLookAtTarget();
		
		m_isRetreating = false;
	}
	
	protected bool AttackByAttackType()
	{
		// 고정 몬스터 일때
		if( m_msEnemyData.Info.AIType != EnemyAIType.FixedSame && Locomotion != null)
		{
			// 카메라 시야 밖으로 나가면 타겟을 향해 이동
			_viewPoint = _camera.WorldToViewportPoint(Owner.transform.position);
			
			// Outside the middle 88% of the viewport width the enemy walks back toward its target
			// instead of attacking, and the call reports no attack.
			if (_viewPoint.x < 0.06 || _viewPoint.x > 0.94)
			{
				Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;
				Owner.DoForceAction( StateType.Move );
			
				if (Owner.Target != null)
				{
					if ( Owner.Target.CachedTrans.position.x < Owner.CachedTrans.position.x )
					{
						Locomotion.Move( MSDirection.Left );
					}
					else
					{
						Locomotion.Move( MSDirection.Right );
					}
				}
				
				return false;
			}
		}
		
		switch ( EnemyData.Info.AttackType )
		{
			case AttackType.Melee :
			{
				EnableCanUseSkill();
				
				Owner.DoAction( StateType.MeleeAttack );
				Owner.PauseController();
				
				return true;
			}
			case AttackType.Shot :
			{
				EnableCanUseSkill();
				
				Owner.DoAction( StateType.Attack );
				Owner.PauseController();
				
				return true;
			}
			case AttackType.Omni :
			{
				EnableCanUseSkill();
				
				Owner.DoAction( StateType.Attack );
				Owner.PauseController();
				
				return true;
			}
		}
		
		return false;
	}
	
	// 무장한 동안 Idle 등의 동작으로 리셋하지 않는다.
	protected void SetBaseState( StateType _stateType )
	{
		// A looping Ready animation is not replaced by Stand, so a waiting enemy keeps its ready
		// pose.
		if ( Owner.GetCurState.HasValue(StateType.Ready) && m_msEnemyData.Info.IsReadyAnimLoop && _stateType.HasValue(StateType.Stand) )
		{
			return;
		}
		
		if ( Locomotion == null )
			return;
		
		if ( m_isRetreating )
		{
			Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;
			
			Owner.DoAction( StateType.Move );
			
			return;
		}
		
		// 낙하 중이면 낙하 상태로 변경...
		// Locomotion.IsGrounded, isIgnoreGrounded, IsGround
		// 안전 차원의 이중 체크.
		if ( Locomotion.IsGrounded || IsIgnoreGrounded )
		{	
			if (false == Owner.GetCurState.HasValue(_stateType))
			{
				// 기본 동작으로 변경.
				Owner.DoAction( _stateType );
			}
		}
		else
		{
			if ( IsGround() )
			{	
				if ( false == Owner.GetCurState.HasValue(_stateType) )
				{
					// 기본 동작으로 변경.
					Owner.DoAction( _stateType );
				}
				
				return;
			}
			
			// 중력 사용을 중단시킨 경우 낙하 진행.
			if ( false == Locomotion.IsGravityEnabled )	return;
			
			if ( false == Owner.GetCurState.HasValue(StateType.Down) )
			{	
				Owner.DoAction( StateType.Down );
			}
		}
	}
	
	// 기본 루틴 처리를 위해 사용.
	protected bool DoActionInAir()
	{
		if ( Locomotion == null )	return false;
		
		if ( false == Locomotion.IsGravityEnabled )	return false;
		
		// 플레이어가 없거나 그라운드 처리를 위해 사용함.
		if ( Locomotion.IsGrounded )	return false;
		
		// 낙하 중이면 낙하 상태로 변경...
		if ( MSUtil.IsParachuting(Owner) )
		{
			PlayParachuteAnimation();
		}
		else
		{
			// 장애물이 있을 경우 낙하상태로 변경해서는 안된다.
			if ( IsGround() ) 				return false;
				
			if ( false == Owner.GetCurState.HasValue(StateType.Down) )
			{	
				Owner.DoAction( StateType.Down );
			}
		}
		
		return true;
	}
	
	protected bool IsGround()
	{		
		if ( Locomotion == null )	return true;
		
		// 중력을 사용하지 않을 경우 항상 true 리턴
		if ( false == Locomotion.IsGravityEnabled )	return true;
		
		Ray ray = new Ray(Owner.Center.position, Vector3.down);
		
		RaycastHit hitInfo;
		
        // The downward ray reaches one character height and only hits the DetectRayGround layer; a
        // hit not tagged Ground counts as no ground.
        if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Locomotion.CharacterHeight, 1 << LayerMask.NameToLayer("DetectRayGround") ) )
		{
			if ( hitInfo.collider.CompareTag("Ground") )
				return true;
		}
		
		// In the brave tower game state ground is always reported, so enemies there never switch
		// to falling.
		if ( InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower )
			return true;
		
		return false;
	}
	
	private void PostProcessSkill()
	{
		// 방어 상태
		if ( m_isShieldingSkill )	return;
		
		// 사망 상태
		if ( Owner.IsDead )		return;
		
		if ( m_msEnemyData.Info.SkillID <= 0 ) return;
		
		// 타겟이 없을 경우 스킬 사용 시도하지 않음
		if ( Owner.Target == null ) return;
		
		// UpdateAI()에 의한 Attack 진행 중이 아닐 경우 무시
		if ( m_canUseSkill == false )	return;
		
		// 쿨 타임 계산
		float skillUseElapsedTime = ( Time.time - m_skillUseTime );
		
		// param 시간 보다 작을 경우 무시
		if ( skillUseElapsedTime < s_skillCoolTime )	return;
		
		// 스킬 사용
		if (UseSkill(skillUseElapsedTime) == true)
		{
			m_skillUseTime = Time.time;
		}
	}
	
	protected bool IsAcquittalSkill()
	{	
		// 쿨 타임 계산
		float skillUseElapsedTime = ( Time.time - m_skillUseTime );
		
		// param 시간 보다 작을 경우 무시
		if ( skillUseElapsedTime < s_skillCoolTime )	return false;
		
		return true;
	}
	
	protected bool AcquittalSkill()
	{
		// 쿨 타임 계산
		float skillUseElapsedTime = ( Time.time - m_skillUseTime );
		
		// param 시간 보다 작을 경우 무시
		if ( skillUseElapsedTime < s_skillCoolTime )	return false;
		
		// SkillState 가져오기
		SkillState skillState = Owner.GetComponent<SkillState>();
		
		if ( skillState == null )	return false;
		
		// 현재 스킬 인덱스 설정
		int index = 0;
		int skillID = 0;
		
		// 설정된 스킬 인덱스에 따른 스킬 ID 설정
		skillID = GetSkillIDByIndex(index);
		
		// 스킬 쿨 타임 체크
		MSSkill skill = skillState.GetSkill(skillID);
		
		if ( skill == null )	return false;
		
		if ( CheckCoolTime(skill, skillUseElapsedTime) == false )	return false;
		
		// 스킬State 파라미터 설정
		skillState.skillIndex = index;
		skillState.skillID = skillID;
		
		// 스킬 발동
		Owner.DoForceAction( StateType.Skill );
		Owner.PauseController(skillState);		// 스킬 발동에 의한 AI 정지
		
		m_skillUseTime = Time.time;
		
		return true;
	}
	
	private void EnableCanUseSkill()
	{
		// Only the first call records the time, so the 3 second cooldown is counted from the first
		// attack, not from each one.
		if ( m_canUseSkill == true )	return;
		
		m_skillUseTime = Time.time;
		m_canUseSkill = true;
	}
	
	private bool UseSkill(float _skillUseElapsedTime)
	{
		// SkillState 가져오기
		SkillState skillState = Owner.GetComponent<SkillState>();
		
		if ( skillState == null )	return false;
		
		// 현재 스킬 인덱스 설정
		int index = 0;
		int skillID = 0;
		
		// 설정된 스킬 인덱스에 따른 스킬 ID 설정
		skillID = GetSkillIDByIndex(index);
		
		// 스킬 쿨 타임 체크
		MSSkill skill = skillState.GetSkill(skillID);
		
		if ( skill == null )	return false;
		
		if ( CheckCoolTime(skill, _skillUseElapsedTime) == false )	return false;
		
		// 이동정지
		Locomotion.Stop();
		
		// 스킬State 파라미터 설정
		skillState.skillIndex = index;
		skillState.skillID = skillID;
		
		// 스킬 발동
		Owner.DoForceAction( StateType.Skill );
		Owner.PauseController(skillState);		// 스킬 발동에 의한 AI 정지
		
		return true;
	}
	
	private int GetSkillIDByIndex( int _index )
	{
		int id = 0;
		
		switch ( _index )
		{
			case 0:
			{
				id = m_msEnemyData.Info.SkillID;
			}
			break;
		}
		
		return id;
	}
	
	private bool CheckCoolTime( MSSkill _skill, float _skillUseElapsedTime )
	{
		// 첫 사용에는  쿨 타임 체크하지 않음
		if ( m_isFirstSkillUse == true )
		{
			m_isFirstSkillUse = false;
		}
		else
		{
			// 초기값일 경우 ( m_skillUseTime = 0.0f )
			// or
			// elaspedTime 이 클 경우
			if ( m_skillUseTime <= 0.0f )
				return true;
			
			if ( _skillUseElapsedTime < _skill.CoolTime )
				return false;
		}
		
		return true;
	}
	
	private void ProcessTarget()
	{
		switch ( EnemyData.Info.AttackType )
		{
			case AttackType.Melee :
			case AttackType.Shot :
			case AttackType.Omni :
			{
				// Only melee, shot and omni attackers choose targets here; other attack types keep
				// whatever target they have.
				if ( Owner.Target == null ||
					 Owner.Target.IsDead )
				{
					ChangeTarget();
				}
			}
			break;
		}
	}
	
	// 몬스터가 Damage를 입으면 주의 상태 종료.
	public virtual void EnemyBeDamaged()
	{
		if (m_isAcareState == false)	return;
		
		m_isAcareState = false;
	}
	
	// 앞 충돌 처리
	protected bool IsDefaultCollision( MSDirection direction )
	{
		if ( Locomotion == null )	return false;
		
		Ray ray;
		
		if (direction == MSDirection.Left)
			ray = new Ray( Owner.Center.position, Vector3.left );
		else
			ray = new Ray( Owner.Center.position, Vector3.right );
		
		RaycastHit hitInfo;
		
        if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Locomotion.CharacterRadius * 2.0f ) )
		{
			// Any hit within two character radii on a Floor, Door, Ground or CameraBlock tag, or
			// on an object named "Gate", counts as blocked; other colliders never stop the move.
			if ( hitInfo.collider.CompareTag("Floor") 
				|| hitInfo.collider.CompareTag("Door")
				|| hitInfo.collider.CompareTag("Ground")	)
				return true;
			
			if ( hitInfo.collider.CompareTag("CameraBlock") )
				return true;
			
			// 카메라 블록 처리에 의한 특별 체크
			if ( hitInfo.collider.name == "Gate" )
				return true;
		}
		
		return false;
	}
	
	protected static void UpdateDirection( MSGameObject _target, MSDirection _direction )
    {
		_target.CurDirection = _direction;
		
		if ( _direction.HasValue(MSDirection.Left) )
		{
			// Left facing flips every model in ModelList; a direction without left or right
			// changes only CurDirection.
			for ( int i = 0; i < _target.ModelList.Count; ++i )
			{
				_target.ModelList[i].skeleton.FlipX = true;
			}
		}
		else if ( _direction.HasValue(MSDirection.Right) )
		{
			for ( int i = 0; i < _target.ModelList.Count; ++i )
			{
				_target.ModelList[i].skeleton.FlipX = false;
			}
		}
    }
	
	#endregion
	
	// Sub Class Implementation
	
	protected abstract void UpdateAI();
	protected abstract void ChangeTarget();
		
	

	private Vector3 _viewPoint;
	
	private Camera _camera;
	
	private bool isIgnoreGrounded = false;
}
