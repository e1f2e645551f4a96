/*
 * Plays the "Frighten" animation a set number of times, counting down in OnComplete and resuming
 * the owner's controller when the count runs out. BeginState sets the count to 1, so the animation
 * runs once. IsCreateAnimationName lets callers check that the skeleton has "Frighten" before
 * choosing this state.
 */
using UnityEngine;
using System;

using Spine;

public class EnemyRepeatActionState : MSState
{
	private int m_repeatCount = 0;

	protected override void Awake()
	{
		StateType = global::StateType.RepeatAcion;
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		m_repeatCount = 0;
	}

	public void OnComplete(object _sender, CompleteArgs _args)
	{
		// With a count of 1, the first completion lowers it to 0 and resumes. With a count of 3,
		// the animation would replay twice more.
		if (_sender.ToString().Contains(m_animationName))
		{
			m_repeatCount--;
			if (m_repeatCount <= 0)
			{
				StateController.Owner.ResumeController();
			}
			else
			{
				PlayAnimation();
			}           
		}
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();

		// Removing before adding keeps exactly one subscription however often this runs.
		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Complete += OnComplete;
	}

	protected override void CreateAnimationName()
	{
		m_animationName = "Frighten";
	}

	/// <summary>
	/// 检查当前是否可以播放动画
	/// </summary>
	/// <returns>True：可以播放</returns>
	public bool IsCreateAnimationName()
	{
		if (m_skeletonAnim == null)
		{
			return false;
		}

		Spine.Animation name = m_skeletonAnim.state.Data.SkeletonData.FindAnimation("Frighten");
		if (name == null)
		{
			return false;
		}

		return true;
	}

	public override void BeginState()
	{
		// The count is reset every time the state starts.
		m_repeatCount = 1;

		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Complete += OnComplete;

		PlayAnimation();
	}

	public override void EndState()
	{
		// Unsubscribing here; a later BeginState subscribes the completion callback again.
		m_skeletonAnim.state.Complete -= OnComplete;
	}

	protected override void PlayAnimation()
	{
		ChangeAnimation(0, m_animationName, false, true);
	}
}
