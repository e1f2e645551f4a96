/*
 * Runs an enemy that chases the nearest player along X and attacks in bursts. ChangeTarget picks
 * the nearest player at any range and caches its centre in attackTrans. UpdateAI attacks once the
 * horizontal distance to that cached point is within AttackRadius, and pursues otherwise.
 * SendMessage_OnFireFinished counts shots in attackTimes; after the limit the burst ends,
 * m_isAttackFail is set, and the next update re-arms look-at and pursuit.
 */
using UnityEngine;

public class BomberController : MSEnemyController
{
	/// <summary>
	/// attackTimes starts a burst at 1 and grows by 1 per fire-finished callback; it ends when it
	/// passes 6, after six callbacks.
	/// </summary>
	private const int AttackOneTime = 6;

	private bool m_isAttackFail;									// 攻撃失敗時に、追跡に移る.
	private Transform attackTrans;
	/// <summary>
	/// Ensures PursueTarget is called once per chase rather than every frame; it is cleared when a
	/// failed burst is reset.
	/// </summary>
	private bool isPursuingTarget;
	private int attackTimes;

	public override void Initialize ()
	{
		base.Initialize ();

		ChangeAIDamagedState changeAIDamagedState = MSUtil.FindComponentInChildren_Parent<ChangeAIDamagedState> (this.gameObject);
		if (changeAIDamagedState != null) {
			changeAIDamagedState.IsChangeAi = false;
		}
	}

	public override void ResumeController ()
	{
		base.ResumeController ();

		if (MSUtil.IsWeaponReloading (Owner, false)) {
			SetBaseState (StateType.Stand);
		}
	}

	/// <summary>
	/// ターゲットを変更する.
	/// </summary>
	protected override void ChangeTarget ()
	{
		Owner.Target = CharacterManager.Instance.SearchNearestPlayer (Owner, float.PositiveInfinity, enableHit: true);
		if (Owner.Target != null) {
			attackTrans = Owner.Target.Center;
		}
	}
	
	/// <summary>
	/// AIを更新する.
	/// </summary>
	protected override void UpdateAI ()
	{
		// 死亡中 or 凍っている時は、何もしない.
		if (Owner == null) {
			return;
		}
		if (Owner.IsDead || EnemyData.IsFrozen) {
			return;
		}

		// 空中での行動なら、処理しない.
		if (DoActionInAir ()) {
			return;
		}

		// ターゲットを狙う -> 攻撃 という流れ.
		if (Owner.Target != null) {

			// 失敗したら再度追跡するように.
			if (m_isAttackFail) {
				ResumeLookAtTarget ();
				m_isAttackFail = false;
				isPursuingTarget = false;
			} else if (attackTimes > 0) {
				attackTarget ();
			} else if (Mathf.Abs (Owner.Center.position.x - attackTrans.position.x) <= EnemyData.Info.AttackRadius) {
				// Only the X distance is compared, and it is measured to the cached attackTrans,
				// not to the target's live centre.
				attackTimes = 1;
				attackTarget ();
			} else if (!isPursuingTarget) {
				isPursuingTarget = true;
				PursueTarget ();
			}
		} else {
			SetBaseState(StateType.Stand);
		}
	}

	private void SendMessage_OnFireFinished () {
		// A value of 0 means no burst is running, so callbacks outside a burst are ignored.
		if (attackTimes == 0) {
			return;
		}
		attackTimes++;
		if (attackTimes > AttackOneTime) {
			attackTimes = 0;
			m_isAttackFail = true;
			attackTrans = Owner.Target.Center;
		}
	}

	/// <summary>
	/// ターゲットを狙う処理.
	/// </summary>
	private void attackTarget () {
		// 攻撃可能な相手なら、狙う.
		if (!AttackByAttackType ()) {
			// If AttackByAttackType fails, the enemy starts moving toward the target instead.
			isPursuingTarget = true;
			PursueTarget ();
		} else {
			if (Locomotion != null) {
				Locomotion.Stop ();
			}
		}
	}

	/// <summary>
	/// ターゲットを追跡する処理.
	/// </summary>
	private void PursueTarget() {
		Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;

		// Direction is taken from the cached attack point; equal X keeps the current facing.
		if (attackTrans.position.x < Owner.Center.position.x) {
			Locomotion.Move(MSDirection.Left);
		} else if (Owner.Center.position.x < attackTrans.position.x) {
			Locomotion.Move(MSDirection.Right);
		} else {
			Locomotion.Move(Owner.CurDirection);
		}

		SetBaseState(StateType.Move);
	}

}
