/*
 * Runs an enemy that targets the nearest player at any range, attacks within AttackRadius, and
 * otherwise walks toward the player along X. A failed attack, or a target above or below it on X,
 * starts a pursuit with look-at paused and sets m_isAttackFail. While that flag is set, the enemy
 * keeps re-pursuing from Stand until it is on the ground. Then look-at resumes and normal attack
 * checks return.
 */
using UnityEngine;

public class EventsIdleController : MSEnemyController
{
	private bool m_isAttackFail;									// 攻撃失敗時に、追跡に移る.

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
				// 着地していて行動を再開したら、リトライ可能にする.
				if (IsGround ()) {
					// Recovery waits for landing, so a failed attack in mid-air cannot be retried
					// until the enemy is grounded.
					ResumeLookAtTarget ();
					m_isAttackFail = false;
				
				// 着地するまでは、追跡する.
				} else {
					if (!Owner.GetCurState.HasValue (StateType.Stand)) {
						// While airborne in failed mode, pursuit restarts only once the state has
						// returned to Stand.
						return;
					}
					PursueTarget ();
					ResumeLookAtTarget ();
					PauseLookAtTarget ();
				}
			} else if (Vector3.Distance (Owner.Center.position, Owner.Target.Center.position) <= EnemyData.Info.AttackRadius) {
				// Attack range is the full 3D distance between centres, not just the X gap.
				if (!AttackByAttackType ()) {
					PursueTarget ();
					PauseLookAtTarget ();
					m_isAttackFail = true;
				} else {
					SetBaseState (StateType.Stand);
					if (Locomotion != null) {
						Locomotion.Stop ();
					}
				}

			// 同じ平面 -> 静止する.
			} else if ( IsGround () && IsSamePosOnXAxis () ) {
				// When the enemy is grounded and the target is within its own X width, it stands
				// still rather than walking back and forth.
				SetBaseState (StateType.Stand);
				if (Locomotion != null) {
					Locomotion.Stop ();
				}
			// 足場が違う -> 追跡してくる.
			} else if ( IsSamePosOnXAxis () ) {
				// Same X but not grounded is handled like a failed attack, so recovery waits for
				// landing.
				PursueTarget ();
				PauseLookAtTarget ();
				m_isAttackFail = true;
			} else {
				PursueTarget ();
			}
		} else {
			SetBaseState(StateType.Stand);
		}
	}

	/// <summary>
	/// ターゲットを追跡する処理.
	/// </summary>
	private void PursueTarget() {
		Locomotion.moveSpeed = EnemyData.Info.MoveSpeed;

		// X軸上での座標に応じて、左右の移動を変更する.
		if (Owner.Target.Center.position.x < Owner.Center.position.x) {
			Locomotion.Move(MSDirection.Left);
		} else if (Owner.Center.position.x < Owner.Target.Center.position.x) {
			Locomotion.Move(MSDirection.Right);

		// 距離が少しでも、X軸の座標が同じなら、向いている方向へ移動する.
		} else {
			Locomotion.Move(Owner.CurDirection);
		}

		SetBaseState(StateType.Move);
	}

	/// <summary>
	/// X軸と向きの座標が同じ平面にあるか.
	/// </summary>
	private bool IsSamePosOnXAxis() {
		// True when the target's X lies within plus or minus CharacterRadius of the owner's
		// centre; centre 5 with radius 0.5 accepts 4.5 to 5.5.
		if (Owner.Center.position.x - Locomotion.CharacterRadius <= Owner.Target.Center.position.x)  {
			if (Owner.Target.Center.position.x <= Owner.Center.position.x + Locomotion.CharacterRadius ){
				return true;
			}
		}
		return false;
	}
}
