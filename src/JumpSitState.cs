/*
 * Crouched jump state that builds its clip name from the carried weapons and the previous state,
 * like the plain jump. The name always uses the fixed "Down" part instead of a look direction,
 * giving for example "Jump_Down_AK" or "JumpShot_Down_AK". Melee and shot link flags set while
 * building the name steer PlayAnimation and the Complete handler, and EndState clears them.
 */
using Spine;
using System;
using System.Text;
using UnityEngine;


/// <summary>
/// 角色坐下跳跃状态类
/// </summary>
public class JumpSitState : MSState
{
    /// <summary>
    /// 跳跃动作是否链接Melee
    /// 当角色在Melee状态的过程中，按住跳跃键
    /// 则Melee动作被切换为附带跳跃的混合动作
    /// </summary>
    private bool m_linkToMoveMeleeAttak;

    /// <summary>
    /// 硬直
    /// 跳Shot_昆动作预留
    /// </summary>
    private bool m_linkToMoveShotAttak;

    /// <summary>
    /// 重建动画名时忽略前一状态, 生成不带Shot的跳跃动作名
    /// </summary>
    private bool m_buildPlainJump;

    /// <summary>
    /// 根据状态栈转换动画名
    /// </summary>
    private string m_meleeWeaponName = string.Empty;

    private string m_grenadeWeaponName = string.Empty;

    /// <summary>
    /// 连刀后动作表现
    /// </summary>
    private int addKnifeId = 1;

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
        addKnifeId = 1;
        // Removing before adding keeps a single OnComplete subscription on reload. The handler
        // runs for every completed clip on the main skeleton, whether or not this state is
        // enabled.
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;
    }

    protected override void SetAnimType()
    {
        var weapon = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);

        for (var i = 0; i < weapon.Length; i++)
        {
            // With s_maxWeaponCount at 2, only weapons at indexes 0 to 2 are read. Later matches
            // overwrite earlier ones, and names keep their old value when nothing matches.
            if (MSState.s_maxWeaponCount + 1 <= i)
            {
                return;
            }

            switch ((AttackType)weapon[i].Property.AttackType)
            {
                case AttackType.Melee:
                    m_meleeWeaponName = weapon[i].Property.AnimType;
                    break;
                case AttackType.Range:
                    m_animType = weapon[i].Property.AnimType;
                    break;
                case AttackType.Grenade:
                    m_grenadeWeaponName = weapon[i].Property.AnimType;
                    break;
                case AttackType.NoState:
                    // Nothing.
                    break;
                case AttackType.Skill:
                    m_animType = weapon[i].Property.AnimType;
                    break;
                default:
                    break;
            }
        }
    }

    protected override void Awake()
    {
        StateType = StateType.JumpSit;
    }

    public override void BeginState()
    {
        PlayAnimation();
    }

    public override void EndState()
    {
        m_linkToMoveMeleeAttak = false;
        m_linkToMoveShotAttak = false;
    }

    protected override void CreateAnimationName()
    {
        SetAnimType();

        var shotShootingAni = false;

        // When entered through MSState.EnableState, this runs before PreStateType is overwritten,
        // so it sees the previous state's type. m_buildPlainJump skips both checks during the
        // rebuild in OnComplete.
        if (!m_buildPlainJump && StateController.PreStateType.HasValue(StateType.Melee))
        {
            m_linkToMoveMeleeAttak = true;
            shotShootingAni = true;
        }
        else if (!m_buildPlainJump && (StateController.PreStateType.HasValue(StateType.Attack) ||
                 StateController.PreStateType.HasValue(StateType.Skill)))
        {
            shotShootingAni = true;
            // The shot link is kept only when CurBaseStateType still includes JumpSit.
            if (StateController.CurBaseStateType.HasValue(StateType.JumpSit))
            {
                m_linkToMoveShotAttak = true;
            }
        }

        var builder = new StringBuilder(30);
        if (shotShootingAni)
        {
            builder.Append("JumpShot_");
        }
        else
        {
            builder.Append("Jump_");
        }

        builder.Append("Down_");

        // The suffix priority is melee weapon, then reserved grenade, then the literal "Grenade"
        // for a reserved skill, then the ranged or skill anim type.
        if (m_linkToMoveMeleeAttak)
        {
            if (!string.IsNullOrEmpty(m_meleeWeaponName))
            {
                builder.Append(m_meleeWeaponName);
            }
        }
        else if (StateController.ReservedState.HasValue(StateType.Grenade))
        {
            if (!string.IsNullOrEmpty(m_grenadeWeaponName))
            {
                builder.Append(m_grenadeWeaponName);
            }
        }
        else if (StateController.ReservedState.HasValue(StateType.Skill))
        {
            builder.Append("Grenade");
        }
        else if (!string.IsNullOrEmpty(m_animType))
        {
            builder.Append(m_animType);
        }

        AnimationName = builder.ToString();
    }

    protected override void PlayAnimation()
    {
        // Knife shot clips alternate variants. "JumpShot_Down_Knife" becomes
        // "JumpShot_Down_Knife1" if that clip exists, the next play tries "JumpShot_Down_Knife2",
        // and the counter wraps back to 1.
        if (m_animationName.Contains("Shot_") && m_animationName.Contains("Knife"))
        {
            if (m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + addKnifeId.ToString()) != null)
                m_animationName = m_animationName + addKnifeId.ToString();
            addKnifeId++;
            if (addKnifeId > 2)
            {
                addKnifeId = 1;
            }
        }

        if (m_linkToMoveMeleeAttak)
        {
            // The melee clip's track 0 time is carried over, so the blended clip resumes at the
            // same point.
            var nowTime = 0f;
            var entry = this.StateController.Owner.MainModel.state.GetCurrent(0);
            if (entry != null)
            {
                nowTime = entry.Time;
            }

            ChangeAnimation(0, m_animationName);
            entry = this.StateController.Owner.MainModel.state.GetCurrent(0);
            if (entry != null)
            {
                entry.Time = nowTime;
            }
        }
        else
        {
            if (m_linkToMoveShotAttak)
            {
                // A shot link leaves the running clip playing and skips the jump sound.
                return;
            }
            ChangeAnimation(0, m_animationName);
        }

        // 音效
        MasterAudio.PlaySound("e_jump_hero");
    }

    private void OnComplete(object _sender, CompleteArgs _args)
    {
        // Only completions whose sender text contains "Shot", arriving while a link flag is set,
        // are handled.
        if (!_sender.ToString().Contains("Shot"))
        {
            return;
        }

        if (!m_linkToMoveMeleeAttak && !m_linkToMoveShotAttak)
        {
            return;
        }

        var ctrller = StateController.Owner.Controller as MSHeroController;
        if (ctrller == null || (!ctrller.IsPressShootButton && !ctrller.IsPressSkillButton))
        {
            m_linkToMoveMeleeAttak = false;
            m_linkToMoveShotAttak = false;
            m_buildPlainJump = true;
            CreateAnimationName();
            m_buildPlainJump = false;
            // Unlike the standing jump, the rebuilt plain clip is played without looping.
            ChangeAnimation(0, m_animationName);
        }
        else
        {
            StateController.Owner.BroadcastMessage("Broadcast_AttackEnd");
        }
    }
}
