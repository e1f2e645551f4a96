/*
 * Owns the six upper-body states, which it creates in Awake. InitStateController must run before
 * any switch so that each state gets its slug object and a back reference. ChangeUpperState only
 * reserves a state. Update waits until the current state reports it has ended, calling WillBeEnd
 * each frame, and then enables the reserved state.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlugUpperStateController : MonoBehaviour
{
    SlugUpperState m_curState = null;

    SlugController m_slugController = null;
    GameObject m_gameObject = null;

    MSObjectShareInof m_shareInfo = null;

	/// <summary>
	/// This is the pending request, and None means there is nothing to apply.
	/// </summary>
	StateType m_reserveState = StateType.None;

    List<SlugUpperState> m_states = new List<SlugUpperState>();

    public SlugController SlugController
    {
        set
        {
            m_slugController = value;
        }
        get
        {
            return m_slugController;
        }
    }

    public MSObjectShareInof ShareInfo
    {
        set
        {
            m_shareInfo = value;
        }
        get
        {
            return m_shareInfo;
        }
    }

    void Awake()
    {
        var standState = new SlugUpperStandState();
        var moveState = new SlugUpperMoveState();
        var jumpState = new SlugUpperJumpState();
        var attackState = new SlugUpperAttackState();
        var skillState = new SlugUpperSkillState();
        var dieState = new SlugUpperDieState();

        m_states.Add(standState);
        m_states.Add(moveState);
        m_states.Add(jumpState);
        m_states.Add(attackState);
        m_states.Add(skillState);
        m_states.Add(dieState);

        m_shareInfo = MSUtil.FindComponentInChildren_Parent<MSObjectShareInof>(gameObject);
    }

    public void InitStateController(MSSlugObject _slugObjectUpper)
    {
        for (int i = 0; i < m_states.Count; ++i)
        {
            m_states[i].SlugObjectUpper = _slugObjectUpper;
            m_states[i].StateController = this;
            m_states[i].Init();
        }
    }

    void Update()
    {
		// Once Die is current, every request is thrown away.
		if( m_curState != null && m_curState.StateType.HasValue( StateType.Die ))
		{
			m_reserveState = StateType.None;
			return;
		}

		if( m_reserveState == StateType.None )
		{
			return;
		}

        // The reservation is kept, so the switch happens on a later frame.
        if (m_curState != null && m_curState.IsEndState() == false)
        {
            // 다음 상태를 준비함
            m_curState.WillBeEnd();
            return;
        }

        SlugUpperState state = null;

        // Find returns null when no state matches. The reservation is cleared either way.
        state = m_states.Find(rhs => rhs.StateType == m_reserveState);
        if (state != null && state.EnableState() == true)
        {
            m_curState = state;
        }

		m_reserveState = StateType.None;
    }

	public void ChangeUpperState(StateType _stateType)
	{
		// 예약되어진 상태가 Skill 또는 Attack 인 경우 다른 상태로 바꿀 수 없도록 함.
		if( m_reserveState == StateType.Skill || m_reserveState == StateType.Attack )
		{
			return;
		}

		m_reserveState = _stateType;
	}

    public SlugUpperState GetCurrentState()
    {
        return m_curState;
    }

    public SlugUpperState GetStateType(StateType _stateType)
    {
        return m_states.Find(rhs => rhs.StateType == _stateType);
    }
}
