/*
 * Drives its owner horizontally to a MoveElement's position and optionally jumps there, taking
 * control away from the owner's controllers while it runs. ForceMove stores the request and starts
 * DelayForceMvoe. That coroutine waits out skills and freezes, starts Locomotion toward the point,
 * pauses control, forces the Move state and asks CheckArrival to call OnArrival. OnArrival stops
 * and optionally jumps with the element's force, and OnFinished restores Stand and control.
 * m_isProcessing marks a move in flight, and OnDisable uses it to stop and stand the owner.
 */
using UnityEngine;
using System.Collections;

public class ForceMoveTo : MSComponent
{
    private Locomotion m_locomotion;
    private MoveElement m_moveElement;
    private CheckArrival m_checkArrival;
    private bool m_isPauseLookAtTarget;
    private bool m_isProcessing;
    /// <summary>
    /// Stays false until Broadcast_InitializeAfterDataLoad runs; owners with an UpdateFlyHeight
    /// component never jump.
    /// </summary>
    private bool m_canJump = false;

    #region MonoBehaviour Functions
    protected override void Awake()
    {
        base.Awake();
        m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
        m_checkArrival = Owner.ComponentsObject.GetComponent<CheckArrival>();
    }

    protected override void OnDisable()
    {
        Owner.ResumeController(this);

        if (m_isProcessing == false)
            return;

        m_locomotion.Stop(null);

        Owner.DoForceAction(StateType.Stand, null);

        m_isProcessing = false;
    }
    #endregion

    private void Broadcast_InitializeAfterDataLoad()
    {
        m_canJump = Owner.ComponentsObject.GetComponent<UpdateFlyHeight>() == null;
    }

    /// <summary>
    /// MoveElement만큼 이동하며, ForceMove가 진행 중이면 호출하지 못한다.
    /// </summary>
    private void ForceMove(MoveElement _moveElement)
    {
        if (Owner.IsDead)
            return;

        if (m_isProcessing)
            return;

        // A request for the same position as the stored one is ignored.
        if (m_moveElement.position == _moveElement.position)
            return;

        m_moveElement = _moveElement;

        StartCoroutine(DelayForceMvoe());
    }

    /// <summary>
    /// 가까운 시점에 ForceMove 처리를 한다.
    /// ForceMove를 사용하는 Script에서 ForceMove를 하고, 곧 이어 Stop이나 SetAnimation 처리를 하고 있다.
    /// 매 프레임 명령을 처리하기 때문에 Stop이나 SetAnimation 처리 이후에 ForceMove가 처리될 수 있다.
    /// 이를 방지하기 위해 프레임이 보정된 이후 처리할 수 있도록 한다.
    /// </summary>
    private IEnumerator DelayForceMvoe()
    {
        while (WaitForSkillEnd())
            yield return null;

        while (IsOwnerFreezed())
            yield return null;

        // When the target x equals the owner's x, no move starts and the request ends without
        // changing state.
        if (StartMove() == false)
            yield break;

        if (Owner.IsDead)
            yield break;

        Owner.ClearCommander();
        StopControl();

        Owner.DoForceAction(StateType.Move, this);

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        // Called again after the two frames to re-pause the controller and clear any Target
        // assigned in the meantime.
        StopControl();

        // 죽었을 수 있으므로 체크.
        if (m_checkArrival == null)
            yield break;

        m_checkArrival.StartCheck(m_moveElement.position, OnArrival);
        m_isProcessing = true;
    }

    private bool WaitForSkillEnd()
    {
        return Owner.GetCurState.HasValue(StateType.Skill);
    }

    private bool IsOwnerFreezed()
    {
        Locomotion locomotion = Owner.GetComponent<Locomotion>();
        return locomotion != null && locomotion.freeze;
    }

    /// <summary>
    /// 왼쪽으로 이동하는지 오른쪽으로 이동하는지 판단 후 이동 시작
    /// </summary>
    private bool StartMove()
    {
        if (m_moveElement.position.x < Owner.CachedTrans.position.x)
        {
            m_locomotion.Move(MSDirection.Left, this, 1);
            return true;
        }

        if (Owner.CachedTrans.position.x < m_moveElement.position.x)
        {
            m_locomotion.Move(MSDirection.Right, this, 1);
            return true;
        }

        return false;
    }

    /// <summary>
    /// ForceMove 이동 도착 시
    /// </summary>
    private void OnArrival()
    {
        if (Owner.IsDead)
            return;

        m_locomotion.Stop(this);

        // Without jump permission, or with a force of 0 or below, arrival ends the move
        // immediately.
        if (m_canJump == false || m_moveElement.force <= 0)
        {
            OnFinished();
            return;
        }

        m_locomotion.Jump(m_moveElement.force, this);
        Owner.DoForceAction(StateType.Jump, this);

        // Jump 처리가 온전히 처리될 수 있도록 약간의 텀을 둔다.
        StartCoroutine(UpdateJumpLanding());
    }

    private IEnumerator UpdateJumpLanding()
    {
        // Three frames pass before IsGrounded is polled, so the jump has lifted the owner and the
        // loop does not end at once.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        while (m_locomotion.IsGrounded == false)
            yield return null;

        OnFinished();
    }

    private void OnFinished()
    {
        Owner.DoForceAction(StateType.Stand, this);

        // ResumeControl runs before m_isProcessing is cleared because it restores look-at only
        // while the flag is still true.
        ResumeControl();

        m_isProcessing = false;
    }

    private void StopControl()
    {
        Owner.PauseController(this);
        Owner.Target = null;

        // The result of pausing look-at is kept so ResumeControl can undo exactly that pause.
        if (MSUtil.IsLookingAtTarget(Owner))
            m_isPauseLookAtTarget = MSUtil.PauseLookAtTarget(Owner, true);
    }

    private void ResumeControl()
    {
        Owner.ResumeController(this);

        if (m_isProcessing == false)
            return;

        MSUtil.ResumeLookAtTarget(Owner, m_isPauseLookAtTarget);
        m_isPauseLookAtTarget = false;
    }
}
