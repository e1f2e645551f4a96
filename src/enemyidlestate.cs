/*
 * Plays the enemy's looping idle animation named in its data. With no enemy data, or an empty
 * IdleAniName, the state starts without changing the animation.
 */
using UnityEngine;

using Spine;

public class EnemyIdleState : MSState
{
	private MSEnemyData m_enemyData = null;

	protected override void Awake()
	{
		StateType = global::StateType.Idle;

		m_enemyData = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();
	}

	protected override void CreateAnimationName()
	{
		// Without enemy data, AnimationName keeps whatever value it already had.
		if (m_enemyData != null)
		{
			AnimationName = m_enemyData.Info.IdleAniName;
		}
	}

	public override void BeginState()
	{
		if ((m_enemyData != null)
			&& (!string.IsNullOrEmpty(m_enemyData.Info.IdleAniName)))
		{
			PlayAnimation();
		}
	}

	public override void EndState()
	{
	}

	protected override void PlayAnimation()
	{
		ChangeAnimation(0, m_animationName, true, false);
	}
}
