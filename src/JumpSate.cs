/*
 * Jump state that picks its clip from the weapons the character carries and the state it came
 * from. CreateAnimationName refreshes the weapon anim names, then builds a name such as
 * "Jump_Front_AK" or "JumpShot_Top_AK", setting link flags when the jump follows a melee, attack
 * or skill. PlayAnimation reads those flags, and the Complete handler either falls back to a plain
 * looping jump or broadcasts Broadcast_AttackEnd.
 */
using Spine;
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 角色跳跃状态类
/// </summary>
public class JumpSate : MSState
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

    protected override void Awake()
    {
        StateType = StateType.Jump;
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
        addKnifeId = 1;
        // Removing before adding keeps a single OnComplete subscription when this runs again on
        // reload. The handler fires for every completed clip on the main skeleton, not only while
        // this state is enabled.
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;
    }

    protected override void SetAnimType()
    {
        var weapon = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);

        for (var i = 0; i < weapon.Length; i++)
        {
            // With s_maxWeaponCount at 2, only weapons at indexes 0 to 2 are read. Later weapons
            // of the same attack type overwrite earlier ones, and a name keeps its old value when
            // no weapon matches.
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

    protected override void CreateAnimationName()
    {
        SetAnimType();

        var shotShootingAni = false;

        // When entered through MSState.EnableState, this runs before PreStateType is overwritten
        // with this state's type, so it sees the type recorded for the previous state.
        // m_buildPlainJump skips both checks when OnComplete rebuilds the name.
        if (!m_buildPlainJump && StateController.PreStateType.HasValue(StateType.Melee))
        {
            m_linkToMoveMeleeAttak = true;
            shotShootingAni = true;
        }
        else if (!m_buildPlainJump && (StateController.PreStateType.HasValue(StateType.Attack) ||
                 StateController.PreStateType.HasValue(StateType.Skill)))
        {
            shotShootingAni = true;
            if (StateController.CurBaseStateType.HasValue(StateType.Jump))
            {
                m_linkToMoveShotAttak = true;
            }
        }

        var builder = new StringBuilder(30);
        builder.Append(StateType);

        if (shotShootingAni)
        {
            builder.Append("Shot");
        }

        builder.Append("_");
        builder.Append(ConvertDirectionToString());
        builder.Append("_");

        // The suffix priority is melee weapon, then reserved grenade, then the literal "Grenade"
        // for a reserved skill, then the ranged or skill anim type. An empty weapon name leaves
        // the trailing underscore.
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

    public override void BeginState()
    {
        PlayAnimation();
    }

    public override void EndState()
    {
        // The link flags are only set in CreateAnimationName and cleared here, or in OnComplete
        // when the plain jump clip is rebuilt.
        m_linkToMoveMeleeAttak = false;
        m_linkToMoveShotAttak = false;
    }

    protected override void PlayAnimation()
    {
        // Knife shot clips alternate between numbered variants. With addKnifeId at 1,
        // "JumpShot_Front_Knife" becomes "JumpShot_Front_Knife1" if that clip exists, and the next
        // play tries "JumpShot_Front_Knife2". The counter advances even when no variant exists.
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
            // Track 0's time is read before the switch and written back after it, so the
            // jump-and-melee clip continues from the point the melee clip had reached.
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
                // A shot link leaves the running clip on track 0 and skips the jump sound.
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
            // ChangeAnimation is called directly, so the rebuilt plain clip gets no knife variant
            // suffix and no jump sound.
            ChangeAnimation(0, m_animationName, true);
        }
        else
        {
            StateController.Owner.BroadcastMessage("Broadcast_AttackEnd");
        }
    }
}
