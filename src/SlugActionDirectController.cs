/*
 * Plays a scripted display loop for a slug using only Spine animations and direct weapon fire,
 * with no AI. Outside the lobby, Play starts the PlayAction cycle. Each cycle walks for
 * m_standDuration and then fires for m_fireDuration through PlayFire. In the lobby the loop is not
 * started, and shots come from OnClick instead. All instances aim at one static dummy enemy target
 * and share a static popup flag that IsMainLobby reads. Spine shot events reach OnEvent only after
 * Broadcast_InitializeAfterDataLoad has subscribed it.
 */
using PathologicalGames;
using Spine;
using System.Collections;
using UnityEngine;

public class SlugActionDirectController : MonoBehaviour
{
	/// <summary>
	/// PlayAction sets Standing at the start of every cycle. PlayFire and FireWithDelay stop as
	/// soon as they see Standing.
	/// </summary>
	private enum ActionState
	{
		Standing = 0,
		Firing = 1,
	}

	private const string c_StandShot_Front_ = "StandShot_Front_";
	/// <summary>
	/// Written into the shared materials of weapons and fire effects each time a shot is fired.
	/// </summary>
	private const int c_renderQueue = 3400;

	private SkeletonAnimation m_skeletonAnim = null;
	private MSWeapon[] m_weapons = null;
	private MSWeaponMain m_mainWeapon = null;
	/// <summary>
	/// Static, so every showcase unit shares one dummy target; cleared when the last instance is
	/// destroyed so the next instance regenerates it.
	/// </summary>
	private static MSGameObject s_enemyTarget = null;
	/// <summary>
	/// Incremented in Awake and decremented in OnDestroy. Reaching zero drops the shared target.
	/// </summary>
	private static int s_instanceCount = 0;
	private ActionState m_actionState = ActionState.Standing;
	/// <summary>
	/// Static, so the popup listener of any instance updates the one flag that IsMainLobby reads.
	/// </summary>
	private static bool s_isUIPopupMainOpen = false;
	/// <summary>
	/// Set by SetDieAnimaion. After that, PlayAction and PlayFire exit on their next entry, which
	/// ends both chains.
	/// </summary>
	private bool m_DieAni = false;

	[SerializeField]
	private float m_standDuration = 5f;
	[SerializeField]
	private float m_fireDuration = 3f;

	/// <summary>
	/// Gates OnClick. It is false while StartFireCooltime runs and is reset on every enable.
	/// </summary>
	private bool m_isCanFire = true;

	#region Public Methods

	/// <summary>
	/// 연출용 다이렉트 슬러그 컨트롤러.
	/// AI를 사용하지 않고 애니뭬이션만 연출한다.
	/// </summary>
	public void Play()
	{
		// Get a reference to the Spine.Skeleton component from it's root object.
		m_skeletonAnim = MSUtil.FindComponentInChildren_Parent<SkeletonAnimation>(gameObject);
		if(m_skeletonAnim == null)
		{
			return;
		}

		SetAnimation("Stand_Front_", true);

		// In the lobby only the stand pose is shown, and firing waits for OnClick.
		if(IsMainLobby())
		{
			return;
		}

		// Stops any earlier PlayAction/PlayFire chains so that repeated Play calls do not run
		// cycles side by side.
		StopAllCoroutines();

		CreateEnemyTarget();

		StartCoroutine(PlayAction());
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Sets the dies animaion.
	/// </summary>
	public void SetDieAnimaion()
	{
		// Calls the Spine state directly instead of SetAnimation, so the clip is set without
		// looping even when that name is already current.
		m_skeletonAnim.state.SetAnimation(0, "Stand_Front_", false);
		m_DieAni = true;
	}

	#endregion

	#region Play Action

	/// <summary>
	/// Plays the action.
	/// </summary>
	/// <returns>The action.</returns>
	private IEnumerator PlayAction()
	{
		if(m_DieAni)
		{
			yield break;
		}

		m_actionState = ActionState.Standing;
		yield return new WaitForEndOfFrame();
		HideWeaponDefaultEffect();
		SetAnimation("Move_Front_", true);
		yield return new WaitForSeconds(m_standDuration);

		// PlayFire runs on its own chain. When PlayAction restarts it sets Standing, which ends
		// that chain on its next tick. With the defaults, each cycle is 5 s of walking plus 3 s of
		// firing, plus one frame.
		m_actionState = ActionState.Firing;
		StartCoroutine(PlayFire());
		yield return new WaitForSeconds(m_fireDuration);

		StartCoroutine(PlayAction());
	}

	/// <summary>
	/// Hides the weapon default effect.
	/// 슬러그를 생성 시 슬러그의 무기에 기본적으로 붙어있는 이펙트를 숨긴다.
	/// </summary>
	private void HideWeaponDefaultEffect()
	{
		if(m_mainWeapon == null)
		{
			return;
		}

		if(m_mainWeapon.DefaultEffect != null)
		{
			m_mainWeapon.HideDefaultEffect(MSDirection.Left);
		}
	}

	/// <summary>
	/// Plays the fire.
	/// 공격을 반복한다.
	/// </summary>
	/// <returns>The fire.</returns>
	private IEnumerator PlayFire()
	{
		if(m_DieAni)
		{
			yield break;
		}

		if(m_actionState == ActionState.Standing)
		{
			yield break;
		}

		// Waits frame by frame until either weapon field is set.
		while(m_mainWeapon == null
			&& m_weapons == null)
		{
			yield return null;
		}

		// With a main weapon, the looping shot clip drives firing through its Event_Shot events in
		// OnEvent. Without one, all weapons are fired directly after a frame.
		if(m_mainWeapon != null)
		{
			SetAnimation(c_StandShot_Front_, true);
		}
		else
		{
			SetAnimation("Move_Front_", true);
			StartCoroutine(FireWithDelay());
		}

		// The repeat interval is the FireRate of the main weapon, or else of the first weapon. For
		// example, a FireRate of 0.5 gives about six passes in a 3 s window.
		yield return new WaitForSeconds((m_mainWeapon != null)? m_mainWeapon.FireRate : m_weapons[0].FireRate);
		StartCoroutine(PlayFire());
	}

	/// <summary>
	/// Animation이 바뀔 때만 설정한다.
	/// </summary>
	/// <param name="_animName"></param>
	/// <param name="_loop"></param>
	private void SetAnimation(string _animName, bool _loop = true)
	{
		if(m_skeletonAnim.state == null)
		{
			return;
		}

		// Skipping a matching name keeps the repeated calls on each fire tick from restarting a
		// looping clip.
		if(m_skeletonAnim.animationName != _animName)
		{
			m_skeletonAnim.state.SetAnimation(0, _animName, _loop);
		}
	}

	private IEnumerator FireWithDelay()
	{
		yield return new WaitForEndOfFrame();

		// A frame has passed, so a new cycle may already have reset the state to Standing.
		if(m_actionState == ActionState.Standing)
		{
			yield break;
		}

		SetEnemyTargetPosition();

		Fire();
	}

	#endregion

	#region Fire

	/// <summary>
	/// 무기를 발사한다.
	/// </summary>
	private void Fire()
	{
		SpawnPool msEffectPool;
		PoolManager.Pools.TryGetValue("MSEffect", out msEffectPool);

		// The main weapon fires alone. Otherwise every weapon in m_weapons fires.
		if(m_mainWeapon != null)
		{
			FireByWeapon(m_mainWeapon, msEffectPool);
		}
		else
		{
			for(int i = 0; i < m_weapons.Length; i++)
			{
				FireByWeapon(m_weapons[i], msEffectPool);
			}
		}
	}

	private static void FireByWeapon(MSWeapon _msWeapon, SpawnPool _spawnPool)
	{
		GameObject fireEffect = Fire(_msWeapon);

		SetRenderQueue(fireEffect, c_renderQueue);
		SetRenderQueue(_msWeapon.gameObject, c_renderQueue);

		if(string.IsNullOrEmpty(_msWeapon.Property.FireEffectName))
		{
			return;
		}

		// Only the first pool child whose name contains the weapon's fire effect name is updated.
		for(int i = 0; i < _spawnPool.transform.childCount; i++)
		{
			Transform childTrans = _spawnPool.transform.GetChild(i);
			if(childTrans.name.Contains(_msWeapon.Property.FireEffectName) == false)
			{
				continue;
			}

			SetRenderQueue(childTrans.gameObject, c_renderQueue);
			break;
		}
	}

	private static GameObject Fire(MSWeapon _msWeapon)
	{
		_msWeapon.FireTarget(s_enemyTarget.transform);

		GameObject fireEffect;
		GLookAtTrget gLookAtTarget = _msWeapon.GetComponent<GLookAtTrget>();
		// Weapons with GLookAtTrget aim at the target's Center and fire without a direction. All
		// others fire to the Right.
		if(gLookAtTarget != null)
		{
			gLookAtTarget.TargetTrans = s_enemyTarget.Center;
			fireEffect = _msWeapon.Fire();
		}
		else
		{
			fireEffect = _msWeapon.Fire(MSDirection.Right);
		}

		return fireEffect;
	}


	private static void SetRenderQueue(GameObject _gameObject, int _renderQueue)
	{
		if(_gameObject == null)
		{
			return;
		}

		Renderer[] renderers = _gameObject.GetComponentsInChildren<Renderer>();
		if(renderers == null)
		{
			return;
		}

		for(int i = 0; i < renderers.Length; i++)
		{
			if(renderers[i].sharedMaterial == null)
			{
				continue;
			}

			// Because the shared material is changed, every renderer that uses that material gets
			// the new queue.
			renderers[i].sharedMaterial.renderQueue = _renderQueue;
		}
	}

	#endregion

	#region Event

	/// <summary>
	/// Runs in editor & game.
	/// </summary>
	/// <param name="_sender"></param>
	/// <param name="_args"></param>
	private void OnEvent(object _sender, EventTriggeredArgs _args)
	{
		// Events other than shots only play the main weapon's sound, when there is a main weapon.
		if(_args.Event.Data.Name.Contains("Event_Shot") == false)
		{
			if(m_mainWeapon)
			{
                MasterAudio.PlaySound(m_mainWeapon.Property.SoundName);
			}
			
			return;
		}

		// In the lobby the shot fires at once. Elsewhere FireWithDelay also repositions the target
		// and rechecks the state.
		if(IsMainLobby())
		{
			Fire();
		}
		else
		{
			StartCoroutine(FireWithDelay());
		}
	}

	/// <summary>
	/// Completes the animation.
	/// Runs while model is animated in unity editor component. Useful for triggering events when an animation (not necessarily the current one) is completed.
	/// </summary>
	/// <param name="_sender"></param>
	/// <param name="_args"></param>
	private void OnComplete(object _sender, CompleteArgs _args)
	{
		// Tests the sender's string form for "Shot" and returns to the stand pose. For example,
		// this happens after the one-shot clip started by OnClick ends.
		if(_sender.ToString().Contains("Shot"))
		{
			SetAnimation("Stand_Front_", true);
		}
	}

	#endregion

	#region Fire Cooltime

	/// <summary>
	/// Starts the fire cooltime.
	/// </summary>
	/// <returns>The fire cooltime.</returns>
	private IEnumerator StartFireCooltime()
	{
		m_isCanFire = false;

		yield return new WaitForSeconds((m_mainWeapon != null)? m_mainWeapon.FireRate : m_weapons[0].FireRate);

		m_isCanFire = true;
	}

	#endregion

	private void SetEnemyTargetPosition()
	{
		// The target is placed 1000 units along x, with y lowered by Center's local y so that
		// Center lines up with the weapon. For example, with a weapon at y 2 and Center local y
		// 0.5, the target goes to y 1.5.
		s_enemyTarget.transform.position = new Vector3(gameObject.transform.position.x + 1000f,
			(m_mainWeapon != null)? m_mainWeapon.transform.position.y - s_enemyTarget.Center.localPosition.y : m_weapons[0].transform.position.y - s_enemyTarget.Center.localPosition.y, 
			gameObject.transform.position.z);
	}

	private void OnEnable()
	{
		// The handlers are static, so every registered instance updates the same flag.
		GMessenger<PopupStyle>.AddListener("OnOpenUIPopup", GMessenger_OnOpenUIPopup);
		GMessenger<PopupStyle>.AddListener("OnCloseUIPopup", GMessenger_OnCloseUIPopup);
		m_isCanFire = true;
	}

	private void OnDisable()
	{
		GMessenger<PopupStyle>.RemoveListener("OnOpenUIPopup", GMessenger_OnOpenUIPopup);
		GMessenger<PopupStyle>.RemoveListener("OnCloseUIPopup", GMessenger_OnCloseUIPopup);
	}

	private void Awake()
	{
		s_instanceCount++;
	}

	private void OnDestroy()
	{
		s_instanceCount--;
		// Clamps at zero and clears the shared target so that the next CreateEnemyTarget generates
		// a new one.
		if(s_instanceCount <= 0)
		{
			s_instanceCount = 0;
			s_enemyTarget = null;
		}
	}

	/// <summary>
	/// Gmessenger s_ on open UI popup.
	/// </summary>
	/// <param name="_popupStyle">Popup style.</param>
	private static void GMessenger_OnOpenUIPopup(PopupStyle _popupStyle)
	{
		if(_popupStyle == PopupStyle.Main)
		{
			s_isUIPopupMainOpen = true;
		}
	}

	/// <summary>
	/// Gmessenger s_ on close UI popup.
	/// </summary>
	/// <param name="_popupStyle">Popup style.</param>
	private static void GMessenger_OnCloseUIPopup(PopupStyle _popupStyle)
	{
		if(_popupStyle == PopupStyle.Main)
		{
			s_isUIPopupMainOpen = false;
		}
	}

	private void OnClick()
	{
		if(IsMainLobby() == false)
		{
			return;
		}

		if(m_isCanFire == false)
		{
			return;
		}

		// The target is created and positioned before the shot so that the main weapon's shot
		// event has something to aim at.
		CreateEnemyTarget();
		SetEnemyTargetPosition();
		PlayShotAnimation();
		// The cooldown lasts one FireRate of the main or first weapon. During it, m_isCanFire
		// rejects further clicks.
		StartCoroutine(StartFireCooltime());
		HideWeaponDefaultEffect();
	}

	private void PlayShotAnimation()
	{
		if(m_mainWeapon != null)
		{
			SetAnimation(c_StandShot_Front_, false);
		}
		else
		{
			Fire();
		}
	}

	private void CreateEnemyTarget()
	{
		// Created once and then shared by every instance. The dummy's gravity is turned off and
		// its HUD and Shadow children are hidden.
		if(s_enemyTarget != null)
		{
			return;
		}

		GameObject msEnemyDummyObj = MSObjectGenerator.Instance.GenerateMSDummyEnemy();
		s_enemyTarget = msEnemyDummyObj.GetComponent<MSGameObject>();

		Locomotion locomotion = s_enemyTarget.GetComponentInChildren<Locomotion>();
		if(locomotion != null)
		{
			locomotion.EnableGravity(false);
		}

		Transform hudTrans = s_enemyTarget.transform.FindChild("HUD");
		if(hudTrans != null)
		{
			hudTrans.gameObject.SetActive(false);
		}

		Transform shodowTrans = s_enemyTarget.transform.FindChild("Shadow");
		if(shodowTrans != null)
		{
			shodowTrans.gameObject.SetActive(false);
		}
	}

	private void Broadcast_InitializeAfterDataLoad()
	{
		// Get a reference to the Spine.Skeleton component from it's root object.
		m_skeletonAnim = MSUtil.FindComponentInChildren_Parent<SkeletonAnimation>(gameObject);
		if(m_skeletonAnim == null)
		{
			return;
		}

		// Removing each handler before adding it keeps repeated initialization from subscribing it
		// twice.
		m_skeletonAnim.state.Event -= OnEvent;
		m_skeletonAnim.state.Event += OnEvent;
		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Complete += OnComplete;
	}

	private static bool IsMainLobby()
	{
		// True only in the GameLobby game state, and only while either the Main popup is open or
		// the lobby state is Main.
		return (s_isUIPopupMainOpen ||
			GameDataManager.GetInstance.lobbyState == LobbyStateStyle.Main)
			&& InstanceManager.GetInstance.GameState == GameStateType.GameLobby;
	}
}
