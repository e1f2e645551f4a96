/*
 * Runs a stationary enemy that targets the nearest player within AttackRadius and attacks it. The
 * first time a target is found, it plays a Frighten animation on every model and pauses the
 * controller until that animation completes. Each update drops a target that has left range, aims
 * and attacks. A plain Fixed enemy whose base prefab name lacks "MSTurret" swaps itself to
 * EventsIdleController.
 */
using UnityEngine;
using UnityEngine.Events;

public class FixedIdleController : MSEnemyController
{
    /// <summary>
    /// Set when the scare animation starts and never cleared, so it plays at most once per
    /// component.
    /// </summary>
    private bool isPlayScareAni;

    private string scareAniName = "Frighten";

	public override void Initialize ()
	{
		base.Initialize ();

		// Fixedなら、攻撃時のみ反応するようにする.
		if (EnemyData != null && EnemyData.Info.AIType == EnemyAIType.FixedSame) {
			// Only FixedSame turns off the AI change on damage; plain Fixed keeps the default.
			ChangeAIDamagedState changeAIDamagedState = MSUtil.FindComponentInChildren_Parent<ChangeAIDamagedState> (this.gameObject);
			if (changeAIDamagedState != null) {
				changeAIDamagedState.IsChangeAi = false;
			}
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
		Owner.Target = CharacterManager.Instance.SearchNearestPlayer (Owner, EnemyData.Info.AttackRadius, enableHit: true);
		if (Owner.Target == null) {
			SetBaseState (StateType.Stand);
			if (Locomotion != null) {
				Locomotion.Stop ();
			}
		}

		// 待機状態なら、立っていることにする.
		if (!IsRetreating) {
			// While not retreating, the enemy is forced to stand whether or not a target was
			// found.
			SetBaseState(StateType.Stand);
			if (Locomotion != null) {
				Locomotion.Stop ();
			}
		}

        playScareAni();
    }

    private void playScareAni()
    {
        if ((Owner.Target != null) && !isPlayScareAni) {
            isPlayScareAni = true;
            for (int count = 0; count < Owner.MainModel.state.Data.SkeletonData.Animations.Count; count++) {
                string animationName = Owner.MainModel.state.Data.SkeletonData.Animations[count].Name;
                // A name containing "Frighten" is enough to match; the first match is played
                // and the search stops there.
                if (animationName.Contains(scareAniName)) {
                    for (int modelCount = 0; modelCount < Owner.ModelList.Count; modelCount++) {
                        Owner.ModelList[modelCount].state.SetAnimation (0, animationName, false);
                        // Every model gets the handler, so OnComplete can run once per model and
                        // call ResumeController each time.
                        Owner.ModelList[modelCount].state.Complete += OnComplete;
                    }
                    // The controller stays paused until OnComplete sees a matching completion.
                    PauseController ();
                    break;
                }
            }
        }
    }

    private void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        // Only completions whose sender's string contains the scare name resume the controller.
        if (!_sender.ToString().Contains(scareAniName)) {
            return;
        }
        ResumeController ();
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

		// 旧Fixedで発見した。新FIxedにする
		if (EnemyData != null && EnemyData.Info.AIType == EnemyAIType.Fixed && !EnemyData.Info.BasePrefabName.Contains("MSTurret")) {
			// The new controller is added and switched in, but the rest of this update still runs
			// on this one.
			Owner.ChangeController(Owner.Controller.gameObject.AddComponent<EventsIdleController>());
		}

		// ターゲットが攻撃範囲内に入っていないなら、ターゲットを外す
		if (Owner.Target != null) {
			// A target beyond AttackRadius in 3D distance is dropped, so a target that leaves
			// range stops the attack until ChangeTarget finds one again.
			if (Vector3.Distance (Owner.Center.position, Owner.Target.Center.position) > EnemyData.Info.AttackRadius) {
				Owner.Target = null;
			}
		}
	
		// 攻撃対象がいなければ、何もしない.
		if (Owner.Target == null) {
			return;
		}

		// ターゲットを変更
		m_targetProvider.SendUpdate (new SearchTargetParam { TargetTrans = Owner.Target.Center });

		// 攻撃する
		AttackByAttackType ();
	}
}
