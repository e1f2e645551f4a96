/*
 * Keeps one reserved StateType bitmask that callers fill through DoAction or DoForceAction, and
 * each Update turns it into the enabled MSState component on this object. Requests are merged by
 * rules: Die overrides everything and then blocks further requests, while Damaged is added
 * alongside. Attack or skill bits combine with another state when that state allows it. Damaged is
 * enabled at once, but any other target waits until the current state reports its end, after which
 * the base state is recorded without attack bits.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class StateController : MonoBehaviour, IComponentLock
{
    /// <summary>
    /// Pending request held as combined StateType flags. It is cleared at the end of each Update
    /// unless the current state is still winding down.
    /// </summary>
    private StateType m_reserveState;
    private MSGameObject m_owner;
    private CapsuleCollider m_collider;

    public event System.Action<StateType> OnStateEnableEvent;

    /// <summary>
    /// Filled once by RegisterState. GetCurrentState returns the first enabled entry, so only one
    /// state is meant to be enabled at a time.
    /// </summary>
    List<MSState> m_states = new List<MSState>();

    StateType m_curBaseStateType = StateType.Stand;
    Vector3 m_originColliderPos = Vector3.zero;

    public MSGameObject Owner { get { return m_owner; } set { m_owner = value; } }
    public StateType PreStateType { get; set; }
    public List<MSState> States { get { return m_states; } }
    public StateType ReservedState { get { return m_reserveState; } set { m_reserveState = value; } }
    /// <summary>
    /// The last entered state that carries no Ready, Damaged, Die or Attack bits, as set by
    /// SetBaseState.
    /// </summary>
    public StateType CurBaseStateType { get { return m_curBaseStateType; } set { m_curBaseStateType = value; } }
    /// <summary>
    /// When non-null, IsCanCommand accepts commands only from this behaviour.
    /// </summary>
    public MonoBehaviour LockTrigger { get; set; }

    // void Awake() => call before CharacterObject::LoadModel() - This is Step !!!
    void Awake()
    {
        m_collider = MSUtil.FindComponentInChildren_Parent<CapsuleCollider>(this.gameObject);

    }

    public void InitializeAfterLoadData()
    {
        PreStateType = StateType.None;

        // A state is initialized only while the owner's main model and its animation state exist;
        // the check is repeated for each state.
        foreach (MSState state in m_states)
        {
            if (Owner.MainModel != null && Owner.MainModel.state != null)
            {
                state.InitializeAfterLoadData();
            }
        }

        DoStandIfNoController();
    }

    public void EnableDefaultState()
    {
        foreach (MSState state in States)
        {
            // Only the first state flagged as default is enabled.
            if (state.IsDefault)
            {
                state.EnableState();
                break;
            }
        }
    }

    private void DoStandIfNoController()
    {
        MSControllerBase controller = Owner.GetComponentInChildren<MSControllerBase>();
        if (controller == null)
        {
            DoAction(StateType.Stand);
        }
    }

    public void RegisterState()
    {
        // Registers only once; later calls return while the list is non-empty.
        if (0 < m_states.Count)
            return;

        MSState[] states = this.gameObject.GetComponents<MSState>();

        foreach (MSState state in states)
        {
            if (!m_states.Contains(state))
            {
                m_states.Add(state);
            }

            // Every state starts disabled and points back to this controller, so no state runs
            // until the reserve enables one.
            state.enabled = false;
            state.StateController = this;
        }
    }

    public MSState GetCurrentState()
    {
        for (int i = 0; i < States.Count; i++)
        {
            MSState state = States[i];

            if (state.enabled)
            {
                return state;
            }
        }
        return null;
    }

    public StateType GetCurrentStateType()
    {
        MSState state = GetCurrentState();
        return (state != null) ? state.StateType : StateType.None;
    }

    private void Callback_OnSit()
    {
        FitColliderForSit();
    }

    private void Callback_OnStand()
    {
        FitColliderForStand();
    }

    public void FitColliderForSit()
    {
        // Sit must come before Stand, because the center saved here is what FitColliderForStand
        // restores. Before any sit, the saved value is Vector3.zero.
        m_originColliderPos = m_collider.center;
        m_collider.center = new Vector3(m_collider.center.x, 5f, m_collider.center.z);
    }

    public void FitColliderForStand()
    {
        m_collider.center = m_originColliderPos;
    }

    public void DoAction(StateType _stateType, MonoBehaviour _commander = null)
    {
        if (!IsCanDoAction(_stateType, _commander))
        {
            return;
        }

        // Merges into the reserve, whereas DoForceAction overwrites it.
        CombineReserveStateWith(_stateType);
    }

    public void DoForceAction(StateType _stateType, MonoBehaviour _commander = null)
    {
        if (!IsCanDoAction(_stateType, _commander))
        {
            return;
        }

        // Replaces the whole reserve, dropping any attack or base bits combined so far.
        m_reserveState = _stateType;
    }

    private bool IsCanDoAction(StateType _stateType, MonoBehaviour _commander)
    {
        // Once Die is reserved, no request is accepted until Update clears the reserve.
        if (m_reserveState.HasValue(StateType.Die))
        {
            return false;
        }

        return (IsCanCommand(_commander) || _stateType.HasValue(StateType.Damaged | StateType.Die));
    }

    private void CombineReserveStateWith(StateType _stateType)
    {
        if (m_reserveState.HasValue(StateType.Die))
        {
            return;
        }

        // Die replaces whatever was reserved, and Damaged is added on top of it.
        if (_stateType.HasValue(StateType.Die))
        {
            m_reserveState = _stateType;
            return;
        }

        if (_stateType.HasValue(StateType.Damaged))
        {
            m_reserveState |= _stateType;
            return;
        }

        // With no attack pending, an attack or skill is added only when no Ready, Damaged or Die
        // is reserved. Any other request replaces the reserve.
        if (!m_reserveState.HasValue(StateType.Attack))
        {
            if (_stateType.HasValue(StateType.Attack))
            {
                // 공격 상태일 경우 뒤에 입력할 수 있는 공격에 대한 값 추가
                if (IsReserveStateAttackableState())
                    m_reserveState |= _stateType;
            }
            else if (_stateType.HasValue(StateType.Skill))
            {
                if (IsReserveStateAttackableState())
                    m_reserveState |= _stateType;
            }
            else
            {
                // 공격 상태일 경우 뒤에 입력할 수 있는 공격에 대한 값 추가
                m_reserveState = _stateType;
            }
        }
        else
        {
            if (_stateType.HasValue(StateType.Attack))
            {
                // 공격 상태일 경우 뒤에 입력할 수 있는 공격에 대한 값 추가
                m_reserveState |= _stateType;
            }
            else
            {
                // With an attack already reserved, a non-attack request keeps only the attack kind
                // and adds itself. For example, a reserve holding Melee and a state A becomes
                // MeleeAttack | B when B arrives, so A is dropped.
                m_reserveState = (m_reserveState.HasValue(StateType.Melee) ? StateType.MeleeAttack : m_reserveState.HasValue(StateType.Grenade) ? StateType.GrenadeAttack : StateType.Attack);
                m_reserveState |= _stateType;
            }
        }
    }

    private bool IsReserveStateAttackableState()
    {
        if (!m_reserveState.HasValue(StateType.Ready) &&
            !m_reserveState.HasValue(StateType.Damaged) &&
            !m_reserveState.HasValue(StateType.Die))
        {
            return true;
        }

        return false;
    }

    void Update()
    {
        ExecuteReservedAction();
    }

    /// <summary>
    /// When State is ended
    /// Execute Reserved Action 
    /// Invoked in Update Method.
    /// </summary>
    protected virtual void ExecuteReservedAction()
    {
        // A dead owner discards any pending request.
        if (Owner.GetCurState.HasValue(StateType.Die))
        {
            m_reserveState = StateType.None;
            return;
        }

        if (m_reserveState == StateType.None)
        {
            return;
        }


        MSState targetState = null;

        // Damaged is enabled right away, without waiting for the current state to end. It is then
        // removed from the reserve so the remaining bits are handled below.
        if (m_reserveState.HasValue(StateType.Damaged))
        {
            targetState = m_states.Find(rhs => rhs.StateType == StateType.Damaged);
            targetState.EnableState();
            RemoveFromReserveState(StateType.Damaged);
            if (OnStateEnableEvent != null) OnStateEnableEvent(targetState.StateType);
        }

        // An attack or skill combined with a state that allows it enables the Attack state, or
        // failing that the Skill state. Any other reserve must equal a registered state's type
        // exactly, or nothing is found and the request is dropped.
        if (m_reserveState != StateType.None)
        {
            // 연계 공격 가능한가?
            // reservedAction에 AttackState가 포함되어 있고
            if (IsReserveStateContainAttackState() &&
        // 1번. 공격 중에 예약된 예약된 State는 공격과 함께 진행 될 수 있는 것이면 
        // Arm State와 같이 공격하는 State는 공격과 조합할 수 있음    
                IsCanCombineWithAttackState()
                )
            {
                // 2번. 달리면서 공격하는 State는 공격과 조합 가능, Sit State는 공격과 조합 불가능 
                // AttackState와 조합 가능하다면 AttackState를 찾아 바로 Enable 시킨다.
                if (m_reserveState.HasValue(StateType.Attack))
                {
                    targetState = m_states.Find(rhs => rhs.StateType == StateType.Attack);
                }
                else if (m_reserveState.HasValue(StateType.Skill))
                {
                    targetState = m_states.Find(rhs => rhs.StateType == StateType.Skill);
                }
            }
            else
            {
                targetState = m_states.Find(rhs => rhs.StateType == m_reserveState);
            }

            if (targetState != null)
            {
                MSState curState = GetCurrentState();
                // If the current state is still running, it is asked to wind down and the method
                // returns before clearing, so the same reserve is retried next frame.
                if (curState != null && !curState.IsEndState())
                {
                    curState.WillBeEnd();
                    return;
                }

                if (targetState.EnableState())
                {
                    // PreStateType keeps the full combined request, while the base state receives
                    // it with the attack bits stripped.
                    PreStateType = m_reserveState;
                    m_reserveState = RemoveAttackStateType(m_reserveState);
                    SetBaseState(m_reserveState);
                }
            }
        }

        // Also reached when no state matched or EnableState failed, so such requests are
        // discarded.
        m_reserveState = StateType.None;
    }

    // Condition 1. 공격 중에 예약된 예약된 State는 공격과 함께 진행 될 수 있는 것이면
    // Consition 2. 달리면서 공격하는 State는 공격과 조합 가능, Sit State는 공격과 조합 불가능 

    protected bool IsCanCombineWithAttackState()
    {
        // A pure attack leaves None and always combines. Otherwise the first state carrying the
        // remaining flags decides through m_isCanCombineWithAttack.
        StateType newStateType = RemoveAttackStateType(m_reserveState);
        if (newStateType == StateType.None)
            return true;

        MSState findState = m_states.Find(rhs => rhs.StateType.HasValue(newStateType));
        return (findState != null && findState.m_isCanCombineWithAttack);
    }

    protected bool IsReserveStateContainAttackState()
    {
        return (!m_reserveState.HasValue(StateType.Ready) &&
                !m_reserveState.HasValue(StateType.Damaged) &&
                !m_reserveState.HasValue(StateType.Die) &&
                        (m_reserveState.HasValue(StateType.Attack) || m_reserveState.HasValue(StateType.Skill)));

    }

    protected static StateType RemoveAttackStateType(StateType _targetState)
    {
        // Strips only one attack kind, checked in the order Melee, Grenade, Attack, Skill, by XOR.
        // For example, Attack | A gives A.
        if (_targetState.HasValue(StateType.Melee))
        {
            _targetState ^= StateType.MeleeAttack;
        }
        else if (_targetState.HasValue(StateType.Grenade))
        {
            _targetState ^= StateType.GrenadeAttack;
        }
        else if (_targetState.HasValue(StateType.Attack))
        {
            _targetState ^= StateType.Attack;
        }
        else if (_targetState.HasValue(StateType.Skill))
        {
            _targetState ^= StateType.Skill;
        }

        return _targetState;
    }

    /// <summary>
    /// Remove _removeState from ReserveState
    /// </summary>
    /// <param name="_removeState"></param>
    protected void RemoveFromReserveState(StateType _removeState)
    {
        // XOR clears the bits only when they are present, which is why the caller checks HasValue
        // first.
        m_reserveState ^= _removeState;
    }

    protected void SetBaseState(StateType _stateType)
    {
        if (_stateType == StateType.None)
            return;

        // Always changable state
        if (_stateType.HasValue(StateType.Ready) ||
            _stateType.HasValue(StateType.Damaged) ||
            _stateType.HasValue(StateType.Die) ||
            _stateType.HasValue(StateType.Attack))
        {
            return;
        }

        m_curBaseStateType = _stateType;
    }

    public void Revive()
    {
        foreach (var state in States)
        {
            // Only DieState components are turned off here, and nothing else is enabled, so the
            // next reserved request decides what runs.
            if (state is DieState)
                state.enabled = false;
        }

        m_curBaseStateType = StateType.None;
    }

    private bool IsCanCommand(MonoBehaviour _commander)
    {
        if (LockTrigger == null)
        {
            return true;
        }
        return LockTrigger == _commander;
    }
}
