/*
 * Handles an enemy's death. On entry it subscribes to Spine events, hides the HP bar and shadow,
 * and raises the death notices. CreateAnimationName picks a die animation, sometimes swapping in a
 * weapon-specific death skeleton and attaching an effect that follows its "DIe_Effects" bone.
 * Spine "Move" events can make the body slide or pace during the animation, and Update tracks that
 * motion. When a "Die" animation completes, it may activate a zombie in the enemy's place,
 * restores the base skeleton, resets to the default state and returns the owner to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class EnemyDieState : DieState
{
	protected MSEnemyData m_enemyData;
	/// <summary>
	/// Set once a revive attempt has run, so one death brings up the zombie at most once. OnEnable
	/// clears it.
	/// </summary>
	protected bool m_isZombieRevived = false;
	protected EWeaponAttackTypes m_weaponType = EWeaponAttackTypes.Gun;
	protected Transform m_attackTransform = null;
	protected string m_weaponDieSkeleton = string.Empty;
	protected string m_weaponDieAni = string.Empty;
	protected string m_weaponDieEffect = string.Empty;
	protected MSGameObject m_zombieGameObjComp = null;

	/// <summary>
	/// True while a death skeleton is swapped in, which tells OnComplete to switch back to the base
	/// skeleton.
	/// </summary>
	protected bool m_isChangeSkeleton = false;
	protected GameObject m_dieEffect = null;
	protected Bone m_dieEffectBone = null;

	//触发移动属性的特殊死亡状态
	protected bool isDieMove = false;
	private Vector3 leftMovePos = Vector3.zero;
	private Vector3 rightMovePos = Vector3.zero;

	public EWeaponAttackTypes WeaponType
	{
		set
		{
			m_weaponType = value;
			// Negative values, such as -1, fall back to Gun.
			if ((int)m_weaponType < 0)
			{
				m_weaponType = EWeaponAttackTypes.Gun;
			}
		}
	}

	public string WeaponDieSkeleton
	{
		set { m_weaponDieSkeleton = value; }
	}

	public string WeaponDieAni
	{
		set { m_weaponDieAni = value; }
	}

	public string WeaponDieEffect
	{
		set { m_weaponDieEffect = value; }
	}

	public Transform AttackTransform
	{
		set { m_attackTransform = value; }
	}

	public MSGameObject ZombieGameObjComp
	{
		get { return m_zombieGameObjComp; }
		set { m_zombieGameObjComp = value; }
	}

	protected override void Awake()
	{
		base.Awake();
		m_enemyData = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		// Clears the per-death flags, because a despawned owner returns from the pool with this
		// same component.
		m_isZombieRevived = false;

		isDieMove = false;
		leftMovePos = Vector3.zero;
		rightMovePos = Vector3.zero;
	}

	public void Update()
	{
		// Every frame, the attached effect is moved to the bone, since the bone's world X and Y
		// change as the animation plays.
		if (m_isChangeSkeleton
			&& m_dieEffect != null
			&& m_dieEffectBone != null)
		{
			Vector3 tmpPos = m_dieEffect.transform.localPosition;
			tmpPos.x = m_dieEffectBone.WorldX;
			tmpPos.y = m_dieEffectBone.WorldY;
			m_dieEffect.transform.localPosition = tmpPos;
		}

		if (isDieMove)
		{
			// After MoveBegin both bounds are zero, so the owner keeps moving one way. After
			// MoveCycle the bounds sit 200 units on either side and the owner turns at each one.
			// For example, MoveCycle at x=500 gives bounds 300 and 700, so a left-moving owner
			// turns right once x ≤ 300.
			if (leftMovePos == rightMovePos)
			{
				return;
			}

			if (m_locomotion.GetDirection() == MSDirection.Left)
			{
				if (transform.position.x <= leftMovePos.x)
				{
					m_locomotion.Move(MSDirection.Right, 700f);
				}
			}
			else if (m_locomotion.GetDirection() == MSDirection.Right)
			{
				if (transform.position.x >= rightMovePos.x)
				{
					m_locomotion.Move(MSDirection.Left, 700f);
				}
			}
		}
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();

		// Removes the handlers so the += in BeginState does not stack on a subscription left from
		// an earlier death.
		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Event -= OnEvent;

		m_isChangeSkeleton = false;
		m_dieEffect = null;
		m_dieEffectBone = null;
	}

	protected virtual void OnEvent(object _sender, EventTriggeredArgs _args) 
	{
		if (_args.Event.Data.Name.Contains("Event_Shake"))
		{
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
		}
		else if (_args.Event.Data.Name.Contains("MoveBegin"))
		{
			// Keeps the current direction at speed 700 and turns on die-move tracking with no
			// bounds.
			m_locomotion.Move(m_locomotion.GetDirection(), 700f);
			isDieMove = true;
			leftMovePos = Vector3.zero;
			rightMovePos = Vector3.zero;
		}
		else if (_args.Event.Data.Name.Contains("MoveCycle"))
		{
			m_locomotion.Move(m_locomotion.GetDirection(), 700f);
			isDieMove = true;
			leftMovePos = transform.position + new Vector3(-200, 0, 0);
			rightMovePos = transform.position + new Vector3(200, 0, 0);
		}
		else if (_args.Event.Data.Name.Contains("MoveEnd"))
		{
			// Stops motion and clears the bounds, which ends the pacing.
			m_locomotion.Stop();
			isDieMove = false;
			leftMovePos = Vector3.zero;
			rightMovePos = Vector3.zero;
		}
	}

	protected override void OnComplete(object _sender, CompleteArgs _args)
	{
		// This is a substring test on the sender, so any completed animation whose name contains
		// "Die" ends the death.
		if (_sender.ToString().Contains("Die"))
		{
			ReviveAsZombie();
			DespawnWeapons();

			if (m_isChangeSkeleton)
			{
				// Restores the base skeleton from Info.SkeletonAnimationPath, only for MSEnemy
				// prefabs, which are the only ones CreateAnimationName swaps.
				if (m_enemyData != null
					&& m_enemyData.Info != null
					&& m_enemyData.Info.BasePrefabName.Equals("MSEnemy"))
				{
					m_enemyData.ChangeSkeletonAnimation(m_enemyData.Info.SkeletonAnimationPath);
				}

				// The effect is parented to this object, so it is despawned here before the owner
				// goes back to the pool.
				if (m_dieEffect != null)
				{
					GObjectDespawner despawner = m_dieEffect.GetComponent<GObjectDespawner>();
					if (despawner != null)
					{
						despawner.Despawn();
					}
				}

				m_dieEffect = null;
				m_dieEffectBone = null;
				m_isChangeSkeleton = false;
			}

			// Resets to the default state and resumes the controller, then returns the owner to
			// the "MSGameObject" pool.
			EnableDefaultState();
			StateController.Owner.ResumeController();
			SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);
		}

	}

	protected override void CreateAnimationName()
	{
		string tmpEffectName = null;
		string matchAniName = null;

		m_animationName = string.Empty;

		int matchIndex = 0;
		// Picks one die animation at random from the '|' list. The same index picks the effect,
		// falling back to index 0 when the effect list is shorter. For example, "A|B|C" with
		// "E1|E2" and index 2 plays C with effect E1.
		if (!string.IsNullOrEmpty(m_weaponDieAni))
		{
			string[] dieAniListBySep = m_weaponDieAni.Split('|');
			if (dieAniListBySep.Length > 0)
			{
				matchIndex = Random.Range(0, dieAniListBySep.Length);
				matchAniName = dieAniListBySep[matchIndex];
			}
		}

		if (!string.IsNullOrEmpty(m_weaponDieEffect))
		{
			string[] effectListBySep = m_weaponDieEffect.Split('|');
			if (matchIndex >= effectListBySep.Length)
			{
				matchIndex = 0;
			}

			if (effectListBySep.Length > 0)
			{
				tmpEffectName = effectListBySep[matchIndex];
			}
		}

		m_isChangeSkeleton = false;
		// This is the weapon-specific death skeleton path. If ChangeSkeletonAnimation fails here,
		// the else-if below is not tried, and the code falls through to the general animation
		// choice.
		if ((m_enemyData != null)
			&& (m_enemyData.Info != null)
			&& m_enemyData.Info.BasePrefabName.Equals("MSEnemy")
			&& !string.IsNullOrEmpty(m_weaponDieSkeleton)
			&& !string.IsNullOrEmpty(matchAniName))
		{
			if (m_enemyData.ChangeSkeletonAnimation(m_weaponDieSkeleton))
			{
				m_isChangeSkeleton = true;
				m_animationName = matchAniName;

				SkeletonAnimation skeletonAni = GetComponentInChildren<SkeletonAnimation>();
				m_dieEffectBone = skeletonAni.skeleton.FindBone("DIe_Effects");

				if (!string.IsNullOrEmpty(tmpEffectName))
				{
					m_dieEffect = MSObjectGenerator.Instance.GenerateEffect(tmpEffectName);
					if (m_dieEffect != null)
					{
						// 被武器打死播放，怪物尸体身上的特效
						m_dieEffect.transform.parent = gameObject.transform;
						// The effect is parented here, so the bone's WorldX and WorldY are written
						// as a local position relative to this object. Update repeats this every
						// frame.
						m_dieEffect.transform.localRotation = Quaternion.identity;
						m_dieEffect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

						// 根据骨骼变化，调整特效位置
						if (m_dieEffectBone != null)
						{
							Vector3 tmpPos = m_dieEffect.transform.localPosition;
							tmpPos.x = m_dieEffectBone.WorldX;
							tmpPos.y = m_dieEffectBone.WorldY;
							m_dieEffect.transform.localPosition = tmpPos;
						}
						else
						{
							m_dieEffect.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
						}
					}
				}

				// Skips the general choice below, including the spawn of Info.DieEffect.
				return;
			}
		}
		else if ((m_enemyData != null)
			&& (m_enemyData.Info != null)
			&& m_enemyData.Info.BasePrefabName.Equals("MSEnemy")
			&& !string.IsNullOrEmpty(m_enemyData.Info.DieSkeleton)
			&& m_enemyData.ChangeSkeletonAnimation(m_enemyData.Info.DieSkeleton))
		{
			// This swaps in the enemy-level death skeleton, but the animation name is still chosen
			// below.
			m_isChangeSkeleton = true;
		}
			
		// The chosen weapon animation is used only if the current skeleton has it. Otherwise
		// parachuting owners use "Gun_Die".
		if (!string.IsNullOrEmpty(matchAniName) && m_skeletonAnim.state.Data.SkeletonData.FindAnimation(matchAniName) != null)
		{
			m_animationName = matchAniName;
		}
		else if (MSUtil.IsParachuting(StateController.Owner))
		{
			m_animationName = "Gun_Die";
		}
		else
		{
			// 武器攻击类型
			switch (m_weaponType)
			{
			case EWeaponAttackTypes.Bomb:
			case EWeaponAttackTypes.KnifeLikeBomb:
				{
					// 计算类似炸弹死亡动画
					m_animationName = EWeaponAttackTypes.Bomb + "Die_";

					// 查看是向前还是向后死亡
					if (IsLookAtPoint(m_attackTransform.position))
					{
						m_animationName += "Back";
					}
					else
					{
						m_animationName += "Front";
					}

					ApplyKnockBack();
				}
				break;

			case EWeaponAttackTypes.GunAtTarget:
			case EWeaponAttackTypes.Grenade:
			case EWeaponAttackTypes.PlayerAtTarget:
			case EWeaponAttackTypes.CamelGun:
				{
					m_animationName = "Gun_Die";
				}
				break;

			default:
				{
					// 计算武器死亡动画
					m_animationName = m_weaponType + "_Die";
				}
				break;
			}


			// 搜索 Spine 资源
			List<string> AnimationNameList = new List<string>();
			// Every skeleton animation whose name contains the base name is a candidate, and one
			// is picked at random. For example, "BombDie_Front" matches "BombDie_Front1" and
			// "BombDie_Front2". With no candidates, the base name itself is played.
			List<Spine.Animation> SearchResult = m_skeletonAnim.state.Data.SkeletonData.Animations;
			for (int i = 0, count = SearchResult.Count; i < count; i++)
			{
				Spine.Animation tmp = SearchResult[i];

				if (tmp.Name.Contains(m_animationName))
				{
					AnimationNameList.Add(tmp.Name);
				}
			}

			// 随机选择动画效果
			if (AnimationNameList.Count > 0)
			{
				m_animationName = AnimationNameList[Random.Range(0, AnimationNameList.Count)];
			}
		}

		if (m_animationName == string.Empty
			&& m_enemyData.Info.DieAni != null
			&& m_enemyData.Info.DieAni != string.Empty)
		{
			m_animationName = m_enemyData.Info.DieAni;
		}

		// Only when no weapon effect was attached, spawns Info.DieEffect at the owner's x and y
		// with z set to -10.
		if ((m_dieEffect == null)
			&& (m_enemyData.Info.DieEffect != null)
			&& (m_enemyData.Info.DieEffect != string.Empty))
		{
			// 根据 XML 的参数生成特效
			EffectManager.GetInstance.CreateEffect(m_enemyData.Info.DieEffect
				, new Vector3(transform.position.x, transform.position.y, -10)
				, 0);
		}
	}

	private void ApplyKnockBack()
	{
		int tmpdirx = 0;

		// Knock-back pushes away from the attacker. An owner at x=100 with the attacker at 300
		// gets an AddVX of -150, and equal x gives 0.
		if(this.StateController.Owner.CachedTrans.position.x < m_attackTransform.position.x)
		{
			tmpdirx = -1;
		}
		else if (m_attackTransform.position.x < this.StateController.Owner.CachedTrans.position.x)
		{
			tmpdirx = 1;
		}
    
		
		m_locomotion.AddVX = tmpdirx * 150f;
	}

	private void StopKnockBack()
	{
		m_locomotion.AddVX = 0;
	}

	// 透明方向是否朝向指定位置
	private bool IsLookAtPoint(Vector3 _targetPos)
	{
		// CurDirection is tested as bit flags, with Left checked first. The result is true only
		// when the target lies on the side the owner faces.
		if ((StateController.Owner.CurDirection & MSDirection.Left) != 0)
		{
			if (_targetPos.x < StateController.Owner.transform.position.x)
			{
				return true;
			}
		}
		else if ((StateController.Owner.CurDirection & MSDirection.Right) != 0)
		{
			if (StateController.Owner.transform.position.x < _targetPos.x)
			{
				return true;
			}
		}

		return false;
	}

	public override void BeginState()
	{
		// The handlers are attached here and removed in EndState.
		m_skeletonAnim.state.Complete += OnComplete;
		m_skeletonAnim.state.Event += OnEvent;

		base.BeginState();

		StateController.Owner.ComponentsObject.SendMessage("HideHPBar", SendMessageOptions.DontRequireReceiver);
		StateController.Owner.ComponentsObject.SendMessage("HideShadow", SendMessageOptions.DontRequireReceiver);
		StateController.Owner.Controller.SendMessage("EnemyDie", SendMessageOptions.DontRequireReceiver);

		// 敌人死亡指引回调
		GMessenger.Broadcast("EnemyDie");
		LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "EnemyDie");

		if (m_enemyData != null)
		{
			m_enemyData.NoticeOnDeathEnter();
		}
	}

	public override void EndState()
	{
		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Event -= OnEvent;
	}

	protected override void PlayAnimation()
	{
		// Stops locomotion and pauses the controller before the one-shot die animation, and
		// OnComplete resumes it.
		m_locomotion.Stop();
		StateController.Owner.PauseController();

		ChangeAnimation(0, m_animationName, false, false);

		if (GetComponent<MSEnemyData>())
		{
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Die", 0);
		}
	}
	

	private void ReviveAsZombie()
	{
		// Only enemies whose Info.ZombieIndex is not -1 can revive, and only once per enable. The
		// flag is set even when no zombie object is assigned.
		if (IsCanReviveAsZombie() == false)
			return;

		if (m_isZombieRevived == true)
			return;

		if (m_zombieGameObjComp != null)
		{
			m_zombieGameObjComp.gameObject.SetActive(true);

			MSEnemyController tmpObjController = MSUtil.FindComponentInChildren_Parent<MSEnemyController>(m_zombieGameObjComp.gameObject);
			if (tmpObjController != null)
			{
				tmpObjController.IsAcareState = false;
			}

			// 让僵尸节点和怪物节点平级
			m_zombieGameObjComp.transform.parent = StateController.Owner.CachedTrans.parent;

			// 改变僵尸位置，并击飞
			m_zombieGameObjComp.transform.position = StateController.Owner.CachedTrans.position;
			m_zombieGameObjComp.transform.localScale = StateController.Owner.CachedTrans.localScale;
			m_zombieGameObjComp.CurSectorID = StateController.Owner.CurSectorID;

			// 隐藏模型，防止进入游戏时，闪一闪人
			m_zombieGameObjComp.MainModel.gameObject.SetActive(false);
			MSUtil.SetOwnerColliderEnabled(m_zombieGameObjComp.gameObject, false, true);

			// 播放僵尸变化资源
			if (m_enemyData.Info.ZombiesAppearType == ZombiesAppearType.NormalZombies)
			{
				PlayZombieResource();
			}
		}

		m_isZombieRevived = true;
	}

	private bool IsCanReviveAsZombie()
	{
		if (m_enemyData == null)
			return false;

		return m_enemyData.Info.ZombieIndex != -1;
	}

	private void PlayZombieResource()
	{
		PlayZombieTransformEffect();
		PlayZombieTransformSound();
	}

	private void PlayZombieTransformEffect()
	{
		GameObject tmpObj = MSObjectGenerator.Instance.GenerateEffect("Transform");
		if (tmpObj != null)
		{
			// The effect sits 30 units above the owner and 1 unit lower on z.
			Vector3 pos = StateController.Owner.CachedTrans.position;
			pos.y = pos.y + 30;
			pos.z = pos.z - 1;

			tmpObj.transform.position = pos;
		}
	}

	static private string s_zombieTransformSoundName = "ZombieTransform1";

	static private void PlayZombieTransformSound()
	{
		SoundController._instance.Get(s_zombieTransformSoundName);
	}
}
