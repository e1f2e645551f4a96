/*
 * Moves an enemy back and forth between x bounds centred on its position at the time the bounds
 * are first computed, and stops to attack whenever a target is set. ChangeTarget picks the nearest
 * player within AttackRadius. UpdateAI attacks while Owner.Target is set and otherwise patrols,
 * turning at the bounds. The bounds are computed once per Initialize, guarded by m_isInitialized.
 * That happens at the end of the frame, or earlier if StartPatrol or the attack path runs first.
 */
using UnityEngine;
using System.Collections;

public class FixedPatrolController : MSEnemyController
{
    // 순찰 범위
    private Vector3 m_startPosition; // 스타트 지점
    private float m_leftPatrolPosition; // 순찰의 왼쪽 경계
    private float m_rightPatrolPosition; // 순찰의 오른쪽 경계
    private float m_patrolRadius; // 순찰의 반지름
    /// <summary>
    /// True once the bounds are set. Initialize clears it, so the bounds are measured again from
    /// the new position.
    /// </summary>
    private bool m_isInitialized;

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

        if (EnemyData != null)
        {
            m_patrolRadius = EnemyData.Info.PatrolRadius;
        }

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

        // 공격후 리로드 중이라면 스탠딩해라
        if (true == MSUtil.IsWeaponReloading(Owner))
        {
            SetBaseState(StateType.Stand);
        }
    }

    protected override void ChangeTarget()
    {
		Owner.Target = CharacterManager.Instance.SearchNearestPlayer(Owner, EnemyData.Info.AttackRadius);
    }

	protected override void UpdateAI()
    {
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

        // 공격대상이 있다면
		if (null != Owner.Target)
        {
            m_targetProvider.SendUpdate(new SearchTargetParam { TargetTrans = Owner.Target.Center });
         
			// Makes sure bounds exist if a target appears before any patrol setup. Once they are
			// set, this call does nothing.
			SetPatrolRange();

            // 멈추도록 하고 공격
            Locomotion.Stop();
            SetBaseState(StateType.Stand);

            AttackByAttackType();
        }
        // 기본 패턴
        else
        {
            // 패턴이 변경되었다면
            if (false == Owner.GetCurState.HasValue(StateType.Damaged | StateType.Move))
            {
                StartPatrol();
                SetBaseState(StateType.Move);

                return;
            }

            // 좌우 방향 경계선 초과시 방향 변경
            if (Locomotion.GetDirection() == MSDirection.Left)
            {
                // 왼쪽 초과 판단
                if (Owner.transform.position.x < m_leftPatrolPosition)
                {
                    Locomotion.Move(MSDirection.Right);
                    // Sets the Move state again on each turn.
                    SetBaseState(StateType.Move);
                }
            }
            else if (Locomotion.GetDirection() == MSDirection.Right)
            {
                // 오른쪽 초과 판단
                if (m_rightPatrolPosition < Owner.transform.position.x)
                {
                    Locomotion.Move(MSDirection.Left);
                    SetBaseState(StateType.Move);
                }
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

        m_startPosition = gameObject.transform.position;
        // Unlike the attacking variant, there is no InitialMove offset. For example, x = 10 with
        // radius 4 gives bounds 6 to 14.
        m_leftPatrolPosition = m_startPosition.x - m_patrolRadius;
        m_rightPatrolPosition = m_startPosition.x + m_patrolRadius;

        m_isInitialized = true;
    }

    // 시작 방향 초기화
    private void SetStartPatrolDirction()
    {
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
