/*
 * Spawns child chasers with weapons that rise, then aim at and fire on targets until
 * KeepAttackTime ends. OnSetInfo starts WaitInit and a timer that hides the pad. WaitInit, one
 * frame later, loads weapon data, activates FireCount chasers on their paths and tweens the pad
 * up. After the rise, Update searches every frame. While targets exist it flips skeletons toward
 * the skill's target, runs the fire alarm and updates weapon aim; otherwise it resets the look and
 * stops the alarm. "PauseSlug" messages suppress firing.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Spine;
using Holoville.HOTween;

public class SkillMagicChaserPad : SkillInterface
{
	private bool IsRotation = false;

	private MSWeapon[] _weapons;
	private GWapointMove[] _chasers;
	private GObjectLookAtTargetDetail[] _weaponLooks;
	private SkeletonAnimation[] _skeletonAnims;

	private MSWeaponInfo _weaponInfo;

	private bool _isMoveUp;
	private bool _isInit;
	
	/// <summary>
	/// Set from "PauseSlug" messages and cleared on disable; while set, Fire does nothing.
	/// </summary>
	private bool _isPause;

	private GAlarm _alram = new GAlarm();
	private GHideObject _hideObject;

	public SkillMagicChaserPad()
		: base()
	{
	}

	private void Awake()
	{
		_chasers = GetComponentsInChildren<GWapointMove>();
		_weapons = GetComponentsInChildren<MSWeapon>();
		_weaponLooks = GetComponentsInChildren<GObjectLookAtTargetDetail>();
		_skeletonAnims = GetComponentsInChildren<SkeletonAnimation>();

		GMessenger<bool>.AddListener("PauseSlug", OnPauseSlug);
	}

	private void Destory()
	{
		GMessenger<bool>.RemoveListener("PauseSlug", OnPauseSlug);
	}

	private void OnPauseSlug(bool isPause)
	{
		_isPause = isPause;
	}

	private void OnDisable()
	{
		_isPause = false;

		if (_isInit == true)
		{
			// ObjectHide에서 Despawn을 안해줬다면 강제로 Despawn시킴... (충돌체에 다른 객체가 닿지 않았을 경우 등등...)
			if (false == gameObject.GetComponent<GHideObject>().IsHid)
			{
				GObjectDespawner objDesPawner = gameObject.GetComponent<GObjectDespawner>();
				if (null != objDesPawner)
				{
					objDesPawner.Despawn();
				}

				gameObject.SetActive(false);
			}
		}
		// Clearing _isInit means another disable before the next OnSetInfo skips the forced
		// despawn.
		_isInit = false;
	}

	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		_isMoveUp = true;
		_isInit = true;

		StartCoroutine(WaitInit());

		_hideObject = GetComponent<GHideObject>();
		_hideObject.Init();
		StartCoroutine(HideObject(_skill.KeepAttackTime));

	}

	private IEnumerator WaitInit()
	{
		yield return new WaitForEndOfFrame();

		// Weapon data is looked up by the skill's SkillIndex and shared by every child weapon.
		_weaponInfo = MSSlugWeaponInfoTable.Get(_skill.Property.SkillIndex);

		foreach (MSWeapon weapon in _weapons)
		{
			weapon.Property = _weaponInfo;
		}

		// All chasers are switched off, then only the first FireCount are restarted from the pad's
		// origin. This requires FireCount to be no larger than the number of child chasers.
		foreach (GWapointMove chaser in _chasers)
		{
			chaser.gameObject.SetActive(false);
		}
		for (int i = 0; i < _skill.Property.FireCount; i++)
		{
			_chasers[i].gameObject.SetActive(true);
			_chasers[i].transform.localPosition = Vector3.zero;
			_chasers[i].StartPath();
		}

		// The alarm stays stopped here; Update starts it with the weapon's FireRate once a target
		// is found.
		_alram.GoalEvent = new GAlarm.GoalEventDelegate(Fire);
		_alram.Stop = true;

		// Tweens the pad to local (0, 200, 0) over one second. Its step-complete callback clears
		// _isMoveUp so targeting can begin.
		var tweenParms = new TweenParms().Prop("localPosition", new Vector3(0, 200, 0)).Ease(EaseType.Linear).OnStepComplete(MoveUpComplete);
		HOTween.To(transform, 1f, tweenParms);
	}

	private IEnumerator HideObject(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		_hideObject.Hide();
	}

	private void Update()
	{
		// Reset every frame so the pad stays unrotated relative to its parent.
		transform.localRotation = Quaternion.identity;

		if (_isMoveUp == false && _hideObject.IsHiding == false)
		{
			// The search result is only checked for count; aiming uses the skill's TargetTrans.
			System.Collections.Generic.List<IGSearchObject> targets = _skill.SearchTarget(700f, true);

			if (targets.Count > 0)
			{
				Transform target = _skill.TargetTrans;
				LookAt(target.position);

				// Starts the alarm only when it is stopped. The alarm is then ticked each frame
				// and calls Fire once per interval.
				if (_alram.Stop == true)
				{
					_alram.Start(_weaponInfo.FireRate, Time.time);
				}
				_alram.Update(Time.time);

				foreach (GObjectLookAtTargetDetail lookDetail in _weaponLooks)
				{
					lookDetail.OnUpdateObserverState(new SearchTargetParam()
					{
						TargetTrans = target,
					});
				}
			}
			else if (false == _alram.Stop)
			{
				SetDefaultLook();
				_alram.Stop = true;
			}
		}
	}

	private void Fire()
	{
		if (false == _isPause)
		{
			// Uses the first FireCount weapons, each turned about z toward the skill's target by
			// the angle from MSUtil.GetAngle.
			for (int i = 0; i < _skill.Property.FireCount; i++)
			{
				MSWeapon weapon = _weapons[i];

				Transform trans = weapon.transform;

				float angle = MSUtil.GetAngle(trans.position, _skill.TargetTrans.position);
				weapon.Fire(trans.position, Quaternion.Euler(0, 0, angle));
			}
		}
	}

	private void MoveUpComplete()
	{
		_isMoveUp = false;
	}

	private void LookAt(Vector3 target)
	{
		if (null == _skeletonAnims)
		{
			return;
		}

		foreach (SkeletonAnimation ske in _skeletonAnims)
		{
			// A positive difference means the target is to the right. Equal x matches neither
			// branch and leaves the flip unchanged.
			var xValue = target.x - ske.transform.position.x;

			// 오른쪽에 있는 상태
			if (0f < xValue)
			{
				ske.skeleton.FlipX = false;
			}
			// 왼쪽에 있는 상태
			else if (xValue < 0f)
			{
				ske.skeleton.FlipX = true;
			}
		}
	}

	/// <summary>
	/// Unflips all skeletons and points every weapon look-at to the right.
	/// </summary>
	private void SetDefaultLook()
	{
		foreach (SkeletonAnimation ske in _skeletonAnims)
		{
			ske.skeleton.FlipX = false;
		}

		foreach (GObjectLookAtTargetDetail lookDetail in _weaponLooks)
		{
			lookDetail.SetDefaultRotation(MSDirection.Right);
		}
	}
}
