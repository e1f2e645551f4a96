using UnityEngine;
using System;
using System.Text;
using Spine;

/// <summary>
/// The state extensions.
/// </summary>
public static class StateTypeExtensions
{
    /// <summary>
    /// To check whether a "mask" contains a "_input".
    /// </summary>
    /// <returns>
    /// Return <c>true</c> if a "mask" contains a "_input"; otherwise, <c>false</c>.
    /// </returns>
    /// <param name='_input'>
    ///  Direction that to check.
    /// </param>
    /// <param name='_mask'>
    /// Mask that contains.
    /// </param>
    public static bool HasValue(this StateType _input, StateType _mask)
    {
        // The bitwise test is true when any bit is shared, so a mask holding several flags matches
        // if just one of them is set.
        return ((_input & _mask) != 0);
    }
}

/// <summary>
/// An abstract class and is the base to AttackState, DamagedState, DieState and MoveState.
/// </summary>
public abstract class MSState : MonoBehaviour
{
    /// <summary>
    /// Is default state.
    /// </summary>
    [SerializeField]
    private bool m_isDefault;

    public bool m_isCanCombineWithAttack = true;

    /// <summary>
    /// 是否允许动作状态向上看
    /// </summary>
    [SerializeField]
    protected bool m_isCanLookUp = true;

    [SerializeField]
    protected bool m_canHaveWeapon = true;

    /// <summary>
    /// 是否可被AI状态所篡改
    /// </summary>
    protected bool m_isChangable = true;

    /// <summary>
    /// 当前主角使用武器的类型
    /// </summary>
    protected string m_animType = string.Empty;

    /// <summary>
    /// Animation name, same as animation trigger name.
    /// </summary>
    protected string m_animationName = string.Empty;

    /// <summary>
    /// SkeletonAnimation component.
    /// </summary>
    protected SkeletonAnimation m_skeletonAnim;

    /// <summary>
    /// Locomotion component.
    /// </summary>
    protected Locomotion m_locomotion;

    private StateType m_stateType;

    /// <summary>
    /// StateController component.
    /// </summary>
    private StateController m_stateController;

    private bool m_isNoAnimType;

    protected MSState()
    {
    }

    /// <summary>
    /// Subclasses stop reading weapons past index s_maxWeaponCount, which gives three slots.
    /// </summary>
    protected static int s_maxWeaponCount = 2;

    public bool IsDefault
    {
        get
        {
            return m_isDefault;
        }

        set
        {
            m_isDefault = value;
        }
    }

    public bool IsNoAnimType
    {
        set
        {
            m_isNoAnimType = value;
        }
    }

    /// <summary>
    /// Gets or sets the type of the state.
    /// </summary>
    /// <value>
    /// The type of the state.
    /// </value>
    public StateType StateType
    {
        get
        {
            return m_stateType;
        }

        set
        {
            m_stateType = value;
        }
    }

    /// <summary>
    /// Gets or sets the state controller.
    /// </summary>
    /// <value>
    /// The state controller.
    /// </value>
    public StateController StateController
    {
        get
        {
            return m_stateController;
        }

        set
        {
            m_stateController = value;
        }
    }

    /// <summary>
    /// Gets or sets the name of the animation.
    /// </summary>
    /// <value>
    /// The name of the animation.
    /// </value>
    protected string AnimationName
    {
        set
        {
            m_animationName = value;
        }
    }

    public SkeletonAnimation MainSkeleton
    {
        get
        {
            return m_skeletonAnim;
        }
    }

    /// <summary>
    /// Begin this state.
    /// </summary>
    public abstract void BeginState();

    /// <summary>
    /// End this state.
    /// </summary>
    public abstract void EndState();

    protected virtual void Awake()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    /// <summary>
    /// 根据每个子类的角色状态创建动画名称
    /// 例如：主角正常移动则动画为"Move_Front_AK"
    /// </summary>
    protected virtual void CreateAnimationName()
    {
        // If the enum lookup throws, the name becomes an empty prefix, giving for example
        // "_Front_AK".
        var stateName = string.Empty;
        try
        {
            stateName = Enum.GetName(typeof(StateType), StateType);
        }
        catch
        {
            stateName = string.Empty;
        }

        var builder = new StringBuilder(30);
        builder.Append(stateName);
        builder.Append("_");
        builder.Append(ConvertDirectionToString());
        builder.Append("_");
        if (!string.IsNullOrEmpty(m_animType))
        {
            builder.Append(m_animType);
        }

        AnimationName = builder.ToString();
    }

    protected virtual void PlayAnimation()
    {
    }

    /// <summary>
    /// Will be end.
    /// </summary>
    public virtual void WillBeEnd()
    {
    }

    /// <summary>
    /// To implement by derived class.
    /// Is the end of this state.
    /// </summary>
    /// <returns>
    /// Return <c>true</c> if this state is end; otherwise, <c>false</c>.
    /// </returns>
    public virtual bool IsEndState()
    {
        return true;
    }

    /// <summary>
    /// 根据动作状态返回方向字符串变量
    /// </summary>
    /// <returns>The direction to string.</returns>
    protected string ConvertDirectionToString()
    {
        // Up is checked before the diagonals; a state that cannot look up falls back to "Front".
        if (StateController.Owner.CurDirection.HasValue(MSDirection.Up))
        {
            return m_isCanLookUp ? "Top" : "Front";
        }

        if (StateController.Owner.CurDirection.HasValue(MSDirection.LeftUp) ||
            StateController.Owner.CurDirection.HasValue(MSDirection.RightUp))
        {
            return m_isCanLookUp ? "FrontUp" : "Front";
        }

        return "Front";
    }

    public virtual void InitializeAfterLoadData()
    {
        // The main model is cached before SetAnimType, and subclasses subscribe to m_skeletonAnim
        // after base initialization, so it must be set first.
        CacheMainModel();

        SetAnimType();

        m_isChangable = true;

        m_isNoAnimType = false;
    }

    protected void CacheMainModel()
    {
        m_skeletonAnim = StateController.Owner.MainModel;
    }

    protected virtual void SetAnimType()
    {
        if (!m_canHaveWeapon)
        {
            return;
        }

        // m_isNoAnimType clears the weapon suffix; it is reset to false on every
        // InitializeAfterLoadData.
        if (m_isNoAnimType)
        {
            // 重置动作类型
            m_animType = string.Empty;
            return;
        }


        var weapon = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
        // With several weapons the first ranged one is used; if none is ranged, m_animType keeps
        // its previous value. An empty array also leaves it as it was.
        if (1 < weapon.Length)
        {
            for (var i = 0; i < weapon.Length; i++)
            {
                if (!MSUtil.IsRangedWeapon(weapon[i]))
                {
                    continue;
                }

                // 更换武器类型
                m_animType = weapon[i].Property.AnimType;
                break;
            }
        }
        else if (weapon.Length == 1)
        {
            // 更换武器类型
            m_animType = weapon[0].Property.AnimType;
        }
    }

    /// <summary>
    /// 变更动作
    /// </summary>
    protected bool ChangeAnimation(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false)
    {
        if (m_skeletonAnim == null)
        {
            return false;
        }

        if (_aniName == null)
        {
            return false;
        }
        // Comparing with the main model's current name avoids restarting a clip that is already
        // playing, unless _forcePlay is set.
        if (!_forcePlay && m_skeletonAnim.animationName == _aniName)
        {
            return false;
        }

        // Every model in ModelList gets the same animation so body parts stay in sync; a model
        // with no state is skipped.
        for (var i = 0; i < StateController.Owner.ModelList.Count; ++i)
        {
            if (StateController.Owner.ModelList[i].state != null)
            {
                // Change animation.
                StateController.Owner.ModelList[i].state.SetAnimation(trackIndex, _aniName, _loop);                
            }
        }

        return true;
    }

    /// <summary>
    /// To make the state to enable.
    /// </summary>
    /// <returns>
    /// Return <c>true</c> if is enabled; otherwise <c>false</c>.
    /// </returns>
    public bool EnableState()
    {
        if (!HasStateController())
        {
            return false;
        }

        // With no current state, PreStateType is not updated.
        var curState = this.StateController.GetCurrentState();
        if (curState == null)
        {
            this.enabled = true;
            CreateAnimationName();
            BeginState();
            return true;
        }

        // The old state is ended before the new name is built, so its link flags are cleared
        // first. PreStateType is written only after BeginState, so CreateAnimationName still sees
        // the previous state.
        curState.EndState();
        curState.enabled = false;
        this.enabled = true;
        CreateAnimationName();
        BeginState();
        m_stateController.PreStateType = StateType;

        return true;
    }

    /// <summary>
    /// Enables the default state.
    /// </summary>
    public void EnableDefaultState()
    {
        if (!HasStateController())
        {
            return;
        }

        // Only the first state marked as default is enabled.
        foreach (var state in StateController.States)
        {
            if (state.IsDefault)
            {
                state.EnableState();
                return;
            }
        }
    }

    private bool HasStateController()
    {
        return StateController != null;
    }
}
