/*
 * Ready state for items. It plays "Item_Ready" once and resumes the owner's controller when Spine
 * reports that animation complete. The Complete handler is attached in BeginState and removed in
 * EndState, and the remove-then-add keeps it registered at most once.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 아이템 ready상태 클래스
/// </summary>
public class ItemReadyState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.Ready;
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
    }

    private void OnComplete(object _sender, CompleteArgs _args)
    {
        if (!enabled)
        {
            return;
        }

        // ready 애니메이션 완료 처리
        if (m_animationName == null)
        {
            return;
        }
        // Completes of other animations on the skeleton are ignored by matching the sender's name
        // against the ready animation.
        if (!_sender.ToString().Contains(m_animationName))
        {
            return;
        }

        StateController.Owner.ResumeController(null);
    }

    protected override void CreateAnimationName()
    {
        m_animationName = "Item_Ready";
    }

    public override void BeginState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;

        PlayAnimation();
    }

    public override void EndState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, m_animationName, false, false);
    }
}
