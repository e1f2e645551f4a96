/*
 * Die state for a cannon: it stops movement, pauses the controller and loops the Die animation.
 */
using UnityEngine;
using Spine;

public class ConnonDieState : EnemyDieState
{
	#region implemented abstract members of EnemyDieState

	private void Start(){

	}

	private void Update(){

	}

	protected override void CreateAnimationName ()
	{
		m_animationName = "Die";
	}

	protected override void PlayAnimation ()
	{
		if (m_locomotion != null) m_locomotion.Stop();
		this.StateController.Owner.PauseController();
		ChangeAnimation(0, "Die", true);

	}

	protected override void OnComplete (object _sender, CompleteArgs _args)
	{
		// Die loops, so completion repeats; m_isDead is set on the first Die completion only.
		if (!_sender.ToString().Contains("Die")) return;

		if (m_isDead) return;
		m_isDead = true;

	}
	#endregion
}
