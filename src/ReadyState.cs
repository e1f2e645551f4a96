/*
 * Plays an optional entry animation supplied by an IReadyAnimation found in the parents, then
 * hands control back to the owner and, for a one-shot animation, switches it to Stand. With no
 * ready animation, or one with an empty name, control comes back at once. In every case the
 * owner's main model and colliders are turned on at the end of the frame in which the state
 * begins.
 */
using UnityEngine;
using System.Collections;

using Spine;


public class ReadyState : MSState
{
	private IReadyAnimation m_readyAnim = null;

	protected override void Awake()
	{
		StateType = global::StateType.Ready;

		m_readyAnim = GComponentUtil.GetInterfaceInParent<IReadyAnimation>(transform);
	}

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();

        if (m_skeletonAnim.state != null)
        {
            // Other states also subscribe to this same Complete event, so OnComplete filters by
            // the enabled flag and by animation name.
            m_skeletonAnim.state.Complete += OnComplete;
        }
    }

    // 动画播放完以后，进入空闲状态
    private void OnComplete(object _sender, CompleteArgs _args)
    {
        if (this.enabled == false)
            return;

        if (m_animationName == null)
            return;

        // This is a substring test on the sender's text, so a completed animation whose name
        // merely contains this one also passes.
        if (_sender.ToString().Contains(m_animationName) == false)
            return;

        StateController.Owner.ResumeController();

        SetStandAnimationIfNotLoop();
    }

	protected override void CreateAnimationName()
	{
		if (m_readyAnim != null)
		{
			AnimationName = m_readyAnim.AniName;
		}
	}

	public override void BeginState()
	{
		if (m_readyAnim == null || string.IsNullOrEmpty(m_readyAnim.AniName))
		{
			StateController.Owner.ResumeController();
            SetStandAnimationIfNotLoop();
		}
		else
		{
			PlayAnimation();
		}

		StartCoroutine(MakeOwnerVisible());
	}

	private IEnumerator MakeOwnerVisible()
	{
		yield return new WaitForEndOfFrame();

		// EnemyDieState hides a revived zombie's model and colliders, and this is the shown code
		// that turns them back on.
		StateController.Owner.MainModel.gameObject.SetActive(true);
		MSUtil.SetOwnerColliderEnabled(StateController.Owner.gameObject, true, true);
	}

	public override void EndState() 
	{
		
	}

	protected override void PlayAnimation()
	{
		// The loop argument is the ready animation's IsLoop, or false when there is none. A
		// looping animation never reaches Stand through SetStandAnimationIfNotLoop.
		ChangeAnimation(0, m_animationName, (m_readyAnim != null && true == m_readyAnim.IsLoop), false);
	}

    private void SetStandAnimationIfNotLoop()
    {
        if (m_readyAnim != null && false == m_readyAnim.IsLoop)
        {
            StateController.Owner.DoAction(StateType.Stand);
        }
    }
}
