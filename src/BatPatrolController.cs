/*
 * Runs a flying enemy that patrols left and right between two X limits around where it starts, and
 * can break off to chase and attack the nearest player, depending on its attack mode. Initialize
 * reads EnemyData to pick the mode and patrol radius, then defers SetPatrolRange to the end of the
 * frame. UpdateAI does nothing until that range is set, then calls updateMove and updateAttack
 * each frame. Both methods share m_curMoveState and m_lastMoveState. Once m_isTrackPlay is set,
 * updateMove re-centres the patrol limits on the player every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

/// <summary>
/// 瞑想凶のAI.
/// </summary>
public class BatPatrolController : MSEnemyController
{
	/// <summary>
	/// Captured once by SetPatrolRange; its Y and Z are kept whenever the limits are moved to
	/// follow a player.
	/// </summary>
	private Vector3 m_startPosition;							// 開始位置.
	/// <summary>
	/// X is the start X minus m_patrolRadius; for example, start X 10 with radius 3 gives a left
	/// limit of 7 and a right limit of 13.
	/// </summary>
	private Vector3 m_leftPatrolPosition;						// 左側移動限界位置.
	private Vector3 m_rightPatrolPosition;						// 右側移動限界位置.

	/// <summary>
	/// Set by SetPatrolRange; UpdateAI returns early until it is true, and while it is true
	/// SetPatrolRange does nothing.
	/// </summary>
	private bool m_isInitialized;								// 初期化したか.
	private bool m_isStartPatrolDirction;						// 開始時侵撒方向を設定したか.
	private float m_patrolRadius;								// 巡回範囲

	/// <summary>
	/// Selects the branch of updateAttack; OneShot becomes ManyMelee after its first successful
	/// skill.
	/// </summary>
	private BatAttackNum m_attackNum;							// 攻撃回数.
	private BatMoveState m_curMoveState;						// 現在の移動状態.
	/// <summary>
	/// Holds the patrol direction to go back to when a chase ends in an attack.
	/// </summary>
	private BatMoveState m_lastMoveState;						// 前の移動状態.

	private AttackState m_attackState;							// 攻撃のステート
	private MoveState m_moveState;								// 移動のステート

	/// <summary>
	/// Once set, it stays set until Initialize and makes updateMove move the patrol limits onto the
	/// player each frame.
	/// </summary>
	private bool m_isTrackPlay;									// プレイヤーを追跡しているか.
	/// <summary>
	/// EnemyDie fires the skill only while this is true; attacking from above clears it.
	/// </summary>
	private bool m_isDieFile;									// 死んだ際に爆発するかどうか.

	private LayerMask m_raySlugMask = 0;						// スラッグのレイヤーマスク.
	private LayerMask m_rayPlayerMask = 0;						// プレイヤーのレイヤーマスク.

	protected override void Awake ()
	{
		base.Awake ();

		IsShieldingSkill = true;
		m_isInitialized = false;
		m_isStartPatrolDirction = false;
		IsWeaponReloading = false;
		// Gravity is turned off and grounding is ignored because updateMove moves the bat by
		// writing its transform position directly.
		IsIgnoreGrounded = true;
		m_isTrackPlay = false;
		m_isDieFile = false;

		m_attackNum = BatAttackNum.ManyMelee;
		m_curMoveState = BatMoveState.Left;
		m_lastMoveState = BatMoveState.Left;

		// Shifting 1 by the layer index gives a single-layer mask for the downward raycasts in
		// IsHeroBelow.
		m_raySlugMask = 1 << LayerMask.NameToLayer ("Slug");
		m_rayPlayerMask = 1 << LayerMask.NameToLayer ("Player");

		if (Locomotion != null) {
			Locomotion.EnableGravity (false);
		}
	}

	public override void Initialize ()
	{
		base.Initialize ();

		// 各フラグを初期化する
		m_isInitialized = false;
		// The same flags as Awake are reset, so a re-initialized bat computes its range and start
		// direction again.
		m_isStartPatrolDirction = false;
		IsWeaponReloading = false;
		IsIgnoreGrounded = true;
		m_isTrackPlay = false;
		m_isDieFile = false;

		m_curMoveState = BatMoveState.Left;
		m_lastMoveState = BatMoveState.Left;

		// Both states are looked up so the BatNormal and OneShot paths can set IsNoAnimType on
		// them.
		m_attackState = MSUtil.FindComponentInChildren_Parent<AttackState> (this.gameObject);
		m_moveState = MSUtil.FindComponentInChildren_Parent<MoveState> (this.gameObject);

		// 左右のみの方向転換にする
		UpdateLeftRightDirection updateLeftRightDirection = MSUtil.FindComponentInChildren_Parent<UpdateLeftRightDirection> (this.gameObject);
		if (updateLeftRightDirection != null) {
			updateLeftRightDirection.IsCurDirection = true;
		}

		// ダメージ時にAIを変更しない
		ChangeAIDamagedState changeAIDamagedState = MSUtil.FindComponentInChildren_Parent<ChangeAIDamagedState> (this.gameObject);
		if (changeAIDamagedState != null) {
			changeAIDamagedState.IsChangeAi = false;
		}

		// 設定をもとに振る舞いを変更する.
		if (EnemyData != null) {
			// Used as the half-width of the patrol; updateAttack reads the same setting directly
			// as its search radius.
			m_patrolRadius = EnemyData.Info.PatrolRadius;

			// BatNormal chases and melees. BatNormalOne and BatNormalMany use the from-above skill
			// and set the death flag. Any other AI type keeps ManyMelee from Awake.
			if( EnemyData.Info.AIType == EnemyAIType.BatNormal ) {
				m_attackNum = BatAttackNum.ManyMelee;

				m_attackState.IsNoAnimType = true;
				m_moveState.IsNoAnimType = true;
			} else if( EnemyData.Info.AIType == EnemyAIType.BatNormalOne ) {
				m_attackNum = BatAttackNum.OneShot;
				m_isDieFile = true;
			} else if( EnemyData.Info.AIType == EnemyAIType.BatNormalMany ) {
				m_attackNum = BatAttackNum.ManyShot;
				m_isDieFile = true;
			} 
		}

		// WaitForEndOfFrame delays the start position until the rest of this frame's work has run.
		StartCoroutine (SetPatrolRangeAtEndOfFrame ());
	}

	/// <summary>
	/// フレーム終了時に、移動巡回する位置を設定する.
	/// </summary>
	private IEnumerator SetPatrolRangeAtEndOfFrame () {
		yield return new WaitForEndOfFrame ();
		SetPatrolRange ();
	}

	public override void ResumeController ()
	{
		base.ResumeController ();
		// Resuming always puts the bat back into the Move state.
		SetBaseState (StateType.Move);
	}

	/// <summary>
	/// ターゲットを変更する.
	/// </summary>
	protected override void ChangeTarget ()
	{
		/* 何もしない：巡回を行うので、ターゲットを変更しない */
	}

	/// <summary>
	/// AIを更新する.
	/// </summary>
	protected override void UpdateAI ()
	{
		if (this.Locomotion == null) {
			return;
		}
		if (!m_isInitialized) {
			return;
		}
		if (EnemyData == null) {
			return;
		}
		if (Owner.IsDead || EnemyData.IsFrozen) {
			return;
		}

		// updateMove runs first, so a move-state change made in updateAttack steers the bat from
		// the next frame.
		updateMove ();
		updateAttack ();
	}

	/// <summary>
	/// 移動について更新する.
	/// </summary>
	private void updateMove() {
		// 移動ステートになっていなければ、移動させる
		if (!Owner.GetCurState.HasValue (StateType.Damaged | StateType.Move)) {
			// StartPatrol's steps are guarded by flags, so calling it again after the first time
			// only zeroes Locomotion.moveSpeed.
			StartPatrol ();
			SetBaseState (StateType.Move);
		}

		float moveSpeed = EnemyData.Info.MoveSpeed;
		MSGameObject targetMsGameObject = null;
		// Starts from the owner's own position, so Z is never changed and only X and Y are
		// replaced below.
		Vector3 targetPosition = new Vector3 (Owner.transform.position.x, Owner.transform.position.y, Owner.transform.position.z);

		// 移動状態に応じて、X,Yの値をずらす.
		if (m_curMoveState == BatMoveState.Left) {
			targetPosition.x = m_leftPatrolPosition.x;
			targetPosition.y = m_leftPatrolPosition.y;
		} else if (m_curMoveState == BatMoveState.Right) {
			targetPosition.x = m_rightPatrolPosition.x;
			targetPosition.y = m_rightPatrolPosition.y;
		} else if (m_curMoveState == BatMoveState.Player) {
			// If no hittable player is found, targetPosition stays at the bat's own position, the
			// direction vector is zero, and the bat does not move this frame.
			targetMsGameObject = CharacterManager.Instance.SearchNearestPlayer (Owner, 10000f, enableHit: true);
			if (targetMsGameObject != null) {
				targetPosition.x = targetMsGameObject.transform.position.x;
				targetPosition.y = targetMsGameObject.transform.position.y;
			}
		}

		// 目標座標を計算し、移動させる.
		Vector3 targetVec = targetPosition - Owner.transform.position;
		// Each frame moves moveSpeed times deltaTime toward the target; speed 2 at 0.02 s gives
		// 0.04 units. The step is not clamped, so the bat can pass a limit by up to one step.
		Owner.transform.position += targetVec.normalized * moveSpeed * Time.deltaTime;

		// 移動した結果、左右の限界を超えたら、移動状態と方向を変更する.
		if (m_curMoveState == BatMoveState.Left) {
			// Crossing a limit switches to the opposite state and turns with Locomotion.Move at
			// speed 0; the Player state has no limit check.
			if (Owner.transform.position.x <= m_leftPatrolPosition.x) {
				this.Locomotion.Move (MSDirection.Right, null, 0f);
				m_curMoveState = BatMoveState.Right;
			}
		} else if (m_curMoveState == BatMoveState.Right) {
			if (m_rightPatrolPosition.x <= Owner.transform.position.x) {
				this.Locomotion.Move (MSDirection.Left, null, 0f);
				m_curMoveState = BatMoveState.Left;
			}
		}

		// プレイヤーを追跡していれば、左右の限界位置を追跡する.
		if (m_isTrackPlay) {
			targetMsGameObject = CharacterManager.Instance.SearchNearestPlayer (Owner, 10000f, enableHit: true);
			if (targetMsGameObject != null) {
				// The limits keep the start Y and Z and take X as the player X plus or minus the
				// radius; player X 20 with radius 3 gives 17 to 23.
				m_leftPatrolPosition = m_startPosition;
				m_rightPatrolPosition = m_startPosition;

				m_leftPatrolPosition.x = targetMsGameObject.transform.position.x - m_patrolRadius;
				m_rightPatrolPosition.x = targetMsGameObject.transform.position.x + m_patrolRadius;
			}
		}
	}

	/// <summary>
	/// 攻撃について更新する.
	/// </summary>
	public void updateAttack() {
		// 攻撃方法が繰り返し攻撃を行うなら、近くにプレイヤーがいれば攻撃する
		if (m_attackNum == BatAttackNum.ManyMelee) {
			// ManyMelee first searches within PatrolRadius; with no player found, nothing changes
			// this frame.
			Owner.Target = CharacterManager.Instance.SearchNearestPlayer (Owner, EnemyData.Info.PatrolRadius, enableHit: true);
			if (Owner.Target == null) {
				return;
			}
			m_isTrackPlay = true;
			// While reloading, tracking is on but no chase or attack starts.
			if (MSUtil.IsWeaponReloading (Owner, false)) {
				return;
			}

			// This works in two phases. The first frame in range saves the patrol direction and
			// switches to chasing. Later frames check AttackRadius, and when a player is that
			// close they restore the saved direction, aim and attack. Owner.Target is overwritten
			// by this narrower search.
			if (m_curMoveState != BatMoveState.Player) {
				m_lastMoveState = m_curMoveState;
				m_curMoveState = BatMoveState.Player;
			} else {
				Owner.Target = CharacterManager.Instance.SearchNearestPlayer (Owner, EnemyData.Info.AttackRadius, enableHit: true);
				if (Owner.Target != null) {
					m_curMoveState = m_lastMoveState;
					m_targetProvider.SendUpdate (new SearchTargetParam { TargetTrans = Owner.Target.Center });
					AttackByAttackType ();
				}
			}
		} else {		// 一発の攻撃なら主人公が画面内にいて下にいるか確認したら攻撃する
			// The skill fires only when IsAcquittalSkill and IsHeroBelow both pass; the death flag
			// is then cleared. On success, OneShot turns into the ManyMelee mode, while ManyShot
			// keeps using the skill.
			if (IsAcquittalSkill() && IsHeroBelow()) {
				m_isDieFile = false;
				m_isTrackPlay = true;
				bool isSkillSuccess = AcquittalSkill ();
				if (isSkillSuccess && m_attackNum == BatAttackNum.OneShot) {
					m_attackState.IsNoAnimType = true;
					m_moveState.IsNoAnimType = true;
					m_attackNum = BatAttackNum.ManyMelee;
				}
			}
		}
	}

	/// <summary>
	/// 主人公のレイヤーがあるか探す.
	/// </summary>
	private bool IsHeroBelow() {
		// 取得したレイをもとにシューティングスレイヤーがあるかチェックする
		Ray ray = new Ray (transform.position, Vector3.down);
		// Two casts run straight down for up to 5000 units, first on the Slug layer and then on
		// the Player layer. One hit result is reused, and the method returns true on the first tag
		// match.
		var hits = new RaycastHit ();
		if (Physics.Raycast (ray.origin, ray.direction, out hits, 5000.0f, m_raySlugMask)) {
			if (hits.collider.CompareTag ("Slug") || hits.collider.CompareTag ("SlugBody")) {
				return true;
			}
		}
		// 取得したレイをもとにランアンドガンレイヤーがあるかチェックする
		if (Physics.Raycast (ray.origin, ray.direction, out hits, 5000.0f, m_rayPlayerMask)) {
			if (hits.collider.CompareTag ("Hero") || hits.collider.CompareTag ("HeroBody")) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 死んだエネミーを爆発させる.
	/// </summary>
	private void EnemyDie() {
		if (!m_isDieFile) {
			return;
		}
		// The flag is cleared before the skill lookup, so later calls return early even if no
		// skill was found.
		m_isDieFile = false;
		SkillState skillState = Owner.GetComponent<SkillState>();
		if (skillState == null) {
			return;
		}
		// A SkillID of 0 fires nothing.
		if (EnemyData.Info.SkillID == 0) {
			return;
		}
		MSSkill skill = skillState.GetSkill (EnemyData.Info.SkillID);
		if (skill == null) {
			return;
		}
		skill.Fire();
	}

	/// <summary>
	/// 左右の移動制限を初期化する.
	/// </summary>
	private void StartPatrol () {
		SetPatrolRange ();
		SetStartPatrolDirction ();
		Locomotion.moveSpeed = 0.0f;			// 設定した場合Update()でmoveSpeedが先に参照されてしまうため、0を設定
	}

	/// <summary>
	/// 巡回する範囲を設定する.
	/// </summary>
	private void SetPatrolRange()
	{
		// Whichever runs first, the end-of-frame coroutine or StartPatrol, sets the range.
		if (m_isInitialized) {
			return;
		}

		m_startPosition = gameObject.transform.position;

		m_leftPatrolPosition = m_startPosition;
		m_rightPatrolPosition = m_startPosition;
		m_leftPatrolPosition.x = m_leftPatrolPosition.x - m_patrolRadius;
		m_rightPatrolPosition.x = m_rightPatrolPosition.x + m_patrolRadius;

		Locomotion.Stop ();

		m_isInitialized = true;
	}

	/// <summary>
	/// エネミーデータの方向に応じて開始時の巡回方向を設定する.
	/// </summary>
	private void SetStartPatrolDirction()
	{
		if (m_isStartPatrolDirction) {
			return;
		}

		// Left is checked first, so it wins if both flags are set. With neither flag, the Left
		// state from Initialize stays and Move is not called, but the flag is still marked done.
		if (EnemyData.Info.StartDirection.HasValue (MSDirection.Left)) {
			Locomotion.Move (MSDirection.Left, null, 0f);
			m_curMoveState = BatMoveState.Left;
		} else if (EnemyData.Info.StartDirection.HasValue (MSDirection.Right)) {
			Locomotion.Move (MSDirection.Right, null, 0f);
			m_curMoveState = BatMoveState.Right;
		}

		m_isStartPatrolDirction = true;
	}
}
