/*
 * Moves or watches Owner until it comes within 25 units of a horizontal target, then fires a
 * one-shot callback. StartFollowTillArrival steers Owner each frame toward a Transform that may be
 * moving. StartCheck drives nothing: it only watches a move someone else started toward a fixed
 * point. Both paths end in OnArrival, and Stop ends a path early but still fires the callback.
 */
using System.Collections;
using UnityEngine;

public class CheckArrival : MSComponent {
    public delegate void OnFinished();

    /// <summary>
    /// Tolerance in world units for counting Owner as arrived.
    /// </summary>
    private const float adjustValue = 25f;
    
    private OnFinished onFinished;

    private Vector3 m_targetPos = Vector3.zero;
    private Transform m_targetTrans;

    /// <summary>
    /// Passed on to Move and DoAction as the caller issuing the commands.
    /// </summary>
    private MonoBehaviour m_commander;

    private MSDirection m_targetDirection;

    public void StartFollowTillArrival(Transform _targetTrans, OnFinished _onFinished = null, MonoBehaviour _commander = null)
    {
        m_targetTrans = _targetTrans;
        onFinished = _onFinished;
        m_commander = _commander;

        // With no horizontal offset, the callback fires at once and no coroutine starts.
        if (SetTargetDirection() == false) {
            OnArrival();
            return;
        }

        StopAllCoroutines();
        StartCoroutine(UpdateFollowTillArrival());
    }

    private IEnumerator UpdateFollowTillArrival()
    {
        yield return new WaitForEndOfFrame();
        
        bool isArrived = false;

		while (isArrived == false)
		{
			PursueTarget(m_targetTrans);

			// Arrival is checked on Owner's facing side. Example: facing left with the target at
			// 200, Owner at 220 arrives because 220 <= 225.
			if (MSDirectionExtensions.HasValue(Owner.CurDirection, MSDirection.Left))
			{
				if (Owner.transform.position.x <= m_targetTrans.position.x + adjustValue)
				{
					OnArrival();
					isArrived = true;
				}
			}
			else if (MSDirectionExtensions.HasValue(Owner.CurDirection, MSDirection.Right))
			{
				if (m_targetTrans.position.x - adjustValue <= Owner.transform.position.x)
				{
					OnArrival();
					isArrived = true;
				}
			}

			yield return null;
		}
	}

    private void PursueTarget(Transform _target)
    {
        Locomotion loco = Owner.GetComponent<Locomotion>();

        // Owner's Center is compared with the target, and on a tie it keeps moving the way it
        // faces.
        if (_target.position.x < Owner.Center.position.x) {
            loco.Move(MSDirection.Left, m_commander);
        } else if (Owner.Center.position.x < _target.position.x) {
            loco.Move(MSDirection.Right, m_commander);
        } else {
            loco.Move(Owner.CurDirection, m_commander);
        }

        SetState(StateType.Move, m_commander);
    }

    private void SetState(StateType _stateType, MonoBehaviour _commander = null)
    {
        // Calls DoAction only when Owner is not already in that state, so the move state is not
        // restarted every frame.
        if (Owner.GetCurState.HasValue(_stateType) == false) {
            Owner.DoAction(_stateType, _commander);   
        }
    }

    public void Stop()
    {
        StopAllCoroutines();
        // Stop still fires a pending callback, so anyone waiting on it always gets an answer.
        OnArrival();
    }

    public void StartCheck(Vector3 _targetPos, OnFinished _onFinished)
    {
        m_targetPos = _targetPos;
        onFinished = _onFinished;

        if (SetTargetDirection() == false) {
            OnArrival();
            return;
        }

        StopAllCoroutines();
        StartCoroutine(UpdateCheckArrival());
    }

    /// <summary>
    /// Returns false only when Owner's x equals the target's x.
    /// </summary>
    private bool SetTargetDirection()
    {
        if (m_targetPos.x < Owner.CachedTrans.position.x) {
            m_targetDirection = MSDirection.Left;
            return true;
        }

        if (Owner.CachedTrans.position.x < m_targetPos.x) {
            m_targetDirection = MSDirection.Right;
            return true;
        }

        m_targetDirection = MSDirection.None;
        return false;
    }

    private IEnumerator UpdateCheckArrival()
    {
        yield return new WaitForEndOfFrame();

        Locomotion locomotion = Owner.GetComponentInChildren<Locomotion>();

        while (true)
        {
            // Arrival is reported early when locomotion stops, or when Owner faces away from the
            // target.
            if (locomotion.IsMoving() == false) {
                OnArrival();
                yield break;
            }

            if (m_targetDirection.HasValue(MSDirection.Left))
            {
                if (Owner.CurDirection.HasValue(MSDirection.Left))
                {
                    if (Owner.transform.position.x < m_targetPos.x + adjustValue)
                    {
                        OnArrival();
                        yield break;
                    }
                }
                else
                {
                    OnArrival();
                    yield break;
                }
            }
            else if (m_targetDirection.HasValue(MSDirection.Right))
            {
                if (Owner.CurDirection.HasValue(MSDirection.Right))
                {
                    // Example: target 500 and Owner at 480 arrive, because 500 < 505.
                    if (m_targetPos.x < Owner.transform.position.x + adjustValue)
                    {
                        OnArrival();
                        yield break;
                    }
                }
                else
                {
                    OnArrival();
                    yield break;
                }
            }

            yield return null;
        }
    }

    private void OnArrival()
    {
        if (onFinished == null)
            return;

        // Cleared before the call so a later Stop or loop pass cannot fire it again.
        OnFinished finished = onFinished;
        onFinished = null;
        finished();
    }
}
