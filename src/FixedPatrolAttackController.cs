/*
 * Moves an enemy back and forth between a left and a right x bound, and attacks the nearest player
 * within attack range. After its first attack, the bounds are re-centred on the nearest player on
 * every AI update. Initialize resets the flags and adjusts the state components it finds through
 * MSUtil. It then defers computing the bounds to the end of the frame. UpdateAI computes the
 * bounds first if they are missing, restarts the patrol when the state is neither Move nor Attack,
 * attacks, and turns at the bounds. m_isAttack allows only one attack between calls to
 * ResumeController.
 */
using UnityEngine;
using System.Collections;

public class FixedPatrolAttackController : MSEnemyController
{
    // 순찰 범위
    private Vector3 m_startPosition; // 스타트 지점
    private float m_leftPatrolPosition; // 순찰의 왼쪽 경계
    private float m_rightPatrolPosition; // 순찰의 오른쪽 경계
    private float m_patrolRadius; // 순찰의 반지름
    /// <summary>
    /// True once the patrol bounds have been computed. SetPatrolRange returns early while it is
    /// set, and Initialize clears it so the bounds are computed again.
    /// </summary>
    private bool m_isInitialized;
    /// <summary>
    /// Set when an attack is issued and cleared only in ResumeController, so no second attack
    /// starts until the controller has been resumed.
    /// </summary>
    private bool m_isAttack;
    /// <summary>
    /// Set by the first attack and cleared only by Initialize. While it is set, the patrol bounds
    /// follow the nearest player.
    /// </summary>
    private bool m_isFindPlay;

    protected override void Awake()
    {
        base.Awake();

        m_isInitialized = false;
    }


    public override void Initialize()
    {
        base.Initialize();

        // 순찰지역 초기화
        m_isInitialized = false;
        m_isAttack = false;

        m_isFindPlay = false;

        IsWeaponReloading = false;

        if (EnemyData != null)
        {
            m_patrolRadius = EnemyData.Info.PatrolRadius;
        }

		AttackState attackState = MSUtil.FindComponentInChildren_Parent<AttackState>(gameObject);
		if(null != attackState)
		{
			attackState.m_isCanCombineWithAttack = true;
		}

		// 방향 고정
		UpdateLeftRightDirection updateLeftRightDirection = MSUtil.FindComponentInChildren_Parent<UpdateLeftRightDirection>(gameObject);
		if(null != updateLeftRightDirection)
		{
			updateLeftRightDirection.IsCurDirection = true;
		}

		MoveState moveState = MSUtil.FindComponentInChildren_Parent<MoveState>(gameObject);
		if(null != moveState)
		{
			moveState.IsDefault = true;
		}

		StandState standState = MSUtil.FindComponentInChildren_Parent<StandState>(gameObject);
		if(null != standState)
		{
			standState.IsDefault = false;
		}

		ChangeAIDamagedState changeAIDamagedState = MSUtil.FindComponentInChildren_Parent<ChangeAIDamagedState>(gameObject);
		if(null != changeAIDamagedState)
		{
			changeAIDamagedState.IsChangeAi = false;
		}

        // If UpdateAI runs before the frame ends, StartPatrol computes the bounds first, and the
        // flag makes this deferred call do nothing.
        StartCoroutine(SetPatrolRangeAtEndOfFrame());
    }

    IEnumerator SetPatrolRangeAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        SetPatrolRange();
    }

    public override void ResumeController()
    {
        base.ResumeController();

        // 공격후 리로드 중이라면 이동해라
        if (true == MSUtil.IsWeaponReloading(Owner))
        {
            SetBaseState(StateType.Move);
        }

        m_isAttack = false;
    }

    /// <summary>
    /// Left empty because the target is searched for directly in UpdateAI.
    /// </summary>
    protected override void ChangeTarget()
    {
    }

	protected override void UpdateAI()
    {
        // On an update with no bounds yet, this only sets the bounds, direction and speed, and
        // returns without attacking.
        if (false == m_isInitialized)
        {
            StartPatrol();
            return;
        }

        if (EnemyData == null)
        {
            return;
        }

		if (Owner.IsDead || EnemyData.IsFrozen)
		{
			return;
		}

        // 공중에서 AI 업데이트를 한다면? 공중에서 동작을 할 수 있도록 해라.
        if (DoActionInAir())
        {
            return;
        }

		// 이동 또는 공격 상태가 아니라면 순찰을 다시 시작
        if (false == Owner.GetCurState.HasValue(StateType.Move | StateType.Attack))
        {
            StartPatrol();
            SetBaseState(StateType.Move);

            return;
        }

		// Searched for on every update within AttackRadius. It is cleared right after attacking,
		// so it does not carry over to later updates.
		Owner.Target = CharacterManager.Instance.SearchNearestPlayer(Owner, EnemyData.Info.AttackRadius);

        if (null != Owner.Target && false == m_isAttack && false == MSUtil.IsWeaponReloading(Owner))
        {
            m_targetProvider.SendUpdate(new SearchTargetParam { TargetTrans = Owner.Target.Center });

            AttackByAttackType();
            Owner.Target = null;

            m_isAttack = true;
            m_isFindPlay = true;
        }

        if (true == m_isFindPlay)
        {
            // Uses a search radius of 10000. With a player at x = 5 and PatrolRadius 3, the bounds
            // become 2 to 8. If no player is found, the previous bounds are kept.
            MSGameObject character = CharacterManager.Instance.SearchNearestPlayer(Owner, 10000);

            if (null != character)
            {
                m_startPosition = character.transform.position;
                m_leftPatrolPosition = m_startPosition.x - m_patrolRadius;
                m_rightPatrolPosition = m_startPosition.x + m_patrolRadius;
            }
        }

        // 경계에 닿으면 돌아가라
        // 방향 반대 전환
        if (Locomotion.GetDirection() == MSDirection.Left)
        {
            // Turns back when the enemy is past the left bound or when IsDefaultCollision reports
            // true in the current direction.
            if (Owner.transform.position.x < m_leftPatrolPosition || IsDefaultCollision(Locomotion.GetDirection()))
            {
                Locomotion.Move(MSDirection.Right);
            }
        }
        else if (Locomotion.GetDirection() == MSDirection.Right)
        {
            if (m_rightPatrolPosition < Owner.transform.position.x || IsDefaultCollision(Locomotion.GetDirection()))
            {
                Locomotion.Move(MSDirection.Left);
            }
        }
    }

    // 순찰 시작
    private void StartPatrol()
    {
        SetPatrolRange();
        SetStartPatrolDirction();

        Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;
    }

    private void SetPatrolRange()
    {
        if (m_isInitialized)
        {
            return;
        }

        // Leaves m_isInitialized false, so a later call can still compute the bounds.
        if (EnemyData == null)
        {
            return;
        }

        m_startPosition = gameObject.transform.position;

        // InitialMove shifts the patrol centre toward the start direction. With spawn x = 10,
        // Left, InitialMove 2 and PatrolRadius 3, the centre is 8 and the bounds are 5 to 11. Left
        // is checked first, so it wins if both flags are set.
        if (EnemyData.Info.StartDirection.HasValue(MSDirection.Left) && EnemyData.Info.InitialMove > 0)
        {
            m_startPosition.x -= EnemyData.Info.InitialMove;
        }
        else if (EnemyData.Info.StartDirection.HasValue(MSDirection.Right) && EnemyData.Info.InitialMove > 0)
        {
            m_startPosition.x += EnemyData.Info.InitialMove;
        }

        m_leftPatrolPosition = m_startPosition.x - m_patrolRadius;
        m_rightPatrolPosition = m_startPosition.x + m_patrolRadius;

        m_isInitialized = true;
    }

    // 시작 방향 초기화
    private void SetStartPatrolDirction()
    {
        // Left takes precedence over Right. If neither flag is set, the current direction stays as
        // it is.
        if (EnemyData.Info.StartDirection.HasValue(MSDirection.Left))
        {
            Locomotion.Move(MSDirection.Left);
        }
        else if (EnemyData.Info.StartDirection.HasValue(MSDirection.Right))
        {
            Locomotion.Move(MSDirection.Right);
        }
    }
}
