/*
 * Handles the death of a destructible object. BeginState stops any stand effect, plays the Die
 * animation and its sound, spawns the die effect, fires an attached bomb weapon, turns off
 * colliders as configured and broadcasts OnDied. When the Die animation completes, OnDieComplete
 * either leaves the remains on screen by switching to the Victory state or despawns the owner,
 * depending on DieIsShow. InitializeAfterLoadData must run before BeginState, because it caches
 * the object data, the bomb weapon and the effect bone that the later steps read. The m_isDying
 * and m_isDead flags keep the begin and completion steps from running twice.
 */
using Holoville.HOTween;
using UnityEngine;
using System;

public class ObjectDieState : DieState
{
	private const string c_Effect_Point1 = "Eff_Point1";

	private MSObjectData	m_msObjectData = null;
	private MSWeapon		m_bombWeapon = null;
	private Spine.Bone		m_effectPoint1 = null;

	protected override void Awake()
	{
		base.Awake();
		StateType = StateType.Die;
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();

		//Bomb은 Pool관리를 안하므로 Check하지 않음.
		m_msObjectData = MSUtil.FindComponentInChildren_Parent<MSObjectData>(gameObject);
		m_bombWeapon = MSUtil.FindComponentInChildren_Parent<MSWeapon>(gameObject);

		// The bone is looked up only when a skeleton exists; while it stays null, the die effect
		// is placed at the owner's position instead.
		if (m_skeletonAnim.skeleton != null) {
			m_effectPoint1 = m_skeletonAnim.skeleton.FindBone(c_Effect_Point1);
		}
		Preload();
	}

	public void OnDieComplete( object _sender, Spine.CompleteArgs _args )
	{
		// Complete is raised for every animation on this skeleton, so only a sender whose text
		// contains "Die" is handled.
		if (_sender.ToString().Contains("Die") == false)
			return;

		if (StateController.Owner.CompareTag("Hero"))
			return;

		// m_isDead makes the completion handling run once, even if Complete fires again for a
		// repeated Die animation.
		if (m_isDead == true)
			return;
		m_isDead = true;


		//Die Effct는 재생함
		if (m_msObjectData.Info.DieIsShow == true)
		{
			// The object stays visible as wreckage, handled by the Victory state rather than by
			// despawning.
			setResidualState();
		}
		else
		{
			//Invisible오브젝트는 Die Stand 애니가 없으므로 사라지지 않는다.
			DespawnOwner();

			EnableDefaultState();
		}
	}

	public override void BeginState()
	{
		if (m_isDying == true)
			return;

		// Removing the handlers before adding one leaves exactly one OnDieComplete subscription,
		// even if BeginState runs again after EndState, and stops OnComplete from reacting to the
		// Die animation.
		m_skeletonAnim.state.Complete	-= new EventHandler<Spine.CompleteArgs>(OnComplete);
		m_skeletonAnim.state.Complete	-= new EventHandler<Spine.CompleteArgs>(OnDieComplete);
		m_skeletonAnim.state.Complete	+= new EventHandler<Spine.CompleteArgs>(OnDieComplete);
		
		StopStandEffect();

		PlayAnimation();
		PlayDieEffect();
		ExplodeBomb();

		// Colliders stay on only when the remains are shown and also block. DieIsShow true with
		// DieIsBlock true keeps them on; every other combination turns them off.
		if (m_msObjectData.Info.DieIsShow == false || (m_msObjectData.Info.DieIsShow == true && m_msObjectData.Info.DieIsBlock == false))
			SetAllColledersEnabled(false);

		if (m_msObjectData != null)
			m_msObjectData.NoticeOnDeathEnter();

		m_isDying = true;


		GMessenger<MSGameObject>.Broadcast("OnDied", StateController.Owner);

		// A non-zero Compensation also announces a bonus-box reward.
		if (m_msObjectData.Info.Compensation != 0)
			GMessenger.Broadcast("OnBonusBoxCompensation");
	}

	public override void EndState()
	{
		// Only the completion handler is removed here; the dying and dead flags are left as they
		// are.
		m_skeletonAnim.state.Complete -= new EventHandler<Spine.CompleteArgs>(OnDieComplete);
	}

	protected override void PlayAnimation()
	{
		ChangeAnimation(0, "Die", false);

		// 오브젝트 죽을때 사운드 출력
		SoundController._instance.Get(m_msObjectData.Info.SkeletonAnimationPath, "Die", 0);
	}

	private void Preload()
	{
		// An object with no die effect configured skips preloading, and PlayDieEffect skips it as
		// well.
		if (string.IsNullOrEmpty(m_msObjectData.Info.DieEffect))
			return;

		SpawnManager.PreloadEffect(m_msObjectData.Info.DieEffect, 1);
	}

	private void PlayDieEffect()
	{
		if (string.IsNullOrEmpty(m_msObjectData.Info.DieEffect))
			return;
		// 파괴용 오브젝트가 Offset일때 Coroutine Start가 되지 않아서 예외 처리 추가.
		if (gameObject.activeInHierarchy == false) return;

		// The effect asset is downloaded first. The callback then creates the effect, places it,
		// and unloads the asset once the instance exists.
		StartCoroutine(AssetManager.Instance.Down("Effects/" + m_msObjectData.Info.DieEffect, (u) =>
		{
			GameObject go = MSObjectGenerator.Instance.GenerateEffect(m_msObjectData.Info.DieEffect);
			if (go == null) return;

			Vector3 tPos = StateController.Owner.CachedTrans.position;

			if (m_effectPoint1 != null)
			{
				// The bone's world coordinates are in skeleton space, so they are converted
				// through the skeleton's transform, keeping the owner's z.
				tPos = m_skeletonAnim.transform.TransformPoint(new Vector3(m_effectPoint1.worldX, m_effectPoint1.worldY, tPos.z));
			}

			// For example, an owner at z 0 gets its effect at z -30.
			tPos.z -= 30f; // Behind terrain

			go.transform.position = tPos;

			Resource.UnloadAsset("Effects/" + m_msObjectData.Info.DieEffect);
		}));
	}

	private void ExplodeBomb()
	{
		if (m_bombWeapon != null)
		{
			m_bombWeapon.Fire();
		}
	}

	private void StopStandEffect()
	{
		// Only the first Stand state is checked, and only an EffectStandState has a stand effect
		// to stop.
		MSState tState = StateController.States.Find((MSState rhs) => rhs.StateType == StateType.Stand);
		if (tState == null) 
			return;

		EffectStandState tEffectStateStand = tState as EffectStandState;
		if (tEffectStateStand != null)
		{
			tEffectStateStand.StopStandEffect();
		}
	}

	/// <summary>
	/// 부서진 오브젝트가 지정된 위치에 남게 하도록
	/// </summary>
	private void setResidualState()
	{
		// Disabling this component before the switch keeps the die state from acting on the
		// remains while ObjectResidualState runs.
		enabled = false;
		StateController.Owner.DoAction(StateType.Victory);

		// The HUD child is hidden if present, so the remains show no health display.
		var hud = gameObject.transform.Find("HUD");
		if (hud != null)
		{
			hud.gameObject.SetActive(false);
		}
	}
}
