/*
 * Same chaser setup as the skeleton version: a delayed init activates FireCount chasers and tweens
 * the pad up, and a timer hides it after KeepAttackTime. After the rise, Update picks targets and
 * drives a fire alarm at the weapon's FireRate. This version differs in three ways. In PVP it
 * searches left and right along the owner's direction, keeping targets no higher than the pad. It
 * writes the first target into the skill's TargetTrans. It faces the target by yawing
 * GWapointRotation nodes instead of flipping skeletons.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class SkillMagicChaserParticlePad : SkillInterface
{
	private bool IsRotation = false;

	private MSWeapon[] _weapons;
	private GWapointMove[] _chasers;
	private GObjectLookAtTargetDetail[] _weaponLooks;
	private GWapointRotation[] _wapointRotation;

	private MSWeaponInfo _weaponInfo;

	private bool _isMoveUp;
	private bool _isInit;
	
	/// <summary>
	/// Set from "PauseSlug" messages and cleared on disable; while set, Fire does nothing.
	/// </summary>
	private bool _isPause;

	private GAlarm _alram = new GAlarm();
	private GHideObject _hideObject;

	public SkillMagicChaserParticlePad()
		: base()
	{
	}

	private void Awake()
	{
		_chasers = GetComponentsInChildren<GWapointMove>();
		_weapons = GetComponentsInChildren<MSWeapon>();
		_weaponLooks = GetComponentsInChildren<GObjectLookAtTargetDetail>();
		_wapointRotation = GetComponentsInChildren<GWapointRotation>();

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

		_weaponInfo = MSSlugWeaponInfoTable.Get(_skill.Property.SkillIndex);

		foreach (MSWeapon weapon in _weapons)
		{
			weapon.Property = _weaponInfo;
		}

		foreach (GWapointMove chaser in _chasers)
		{
			chaser.gameObject.SetActive(false);
		}
		// Only the first FireCount chasers are restarted, so FireCount must not exceed the number
		// of child chasers.
		for (int i = 0; i < _skill.Property.FireCount; i++)
		{
			_chasers[i].gameObject.SetActive(true);
			_chasers[i].transform.localPosition = Vector3.zero;
			_chasers[i].StartPath();
		}

		_alram.GoalEvent = new GAlarm.GoalEventDelegate(Fire);
		_alram.Stop = true;

		// Tweens the pad to local (0, 200, 0) over one second; the callback then clears _isMoveUp.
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
		transform.localRotation = Quaternion.identity;

		if (_isMoveUp == false && _hideObject.IsHiding == false)
		{
			System.Collections.Generic.List<IGSearchObject> targets = new List<IGSearchObject>();

			// In PVP, targets come from a left/right search along the owner's current direction
			// with 50000f. Only targets at or below the pad's height are kept.
			if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
			{
				System.Collections.Generic.List<IGSearchObject> LeftRightTargets =
				_skill.SearchLeftRightTarget(_skill.State.Owner.CurDirection, 50000f, true);

				//LeftRightTarget 높이가 자기 자신보다 낮아야함
				foreach (IGSearchObject target in LeftRightTargets)
				{
					if (target.SearchTransform.position.y <= base.transform.position.y)
					{
						targets.Add(target);
					}
				}
			}
			else
			{
				// Outside PVP a plain search with 700f is used.
				targets = _skill.SearchTarget(700f, true);
			}

			if (targets.Count > 0)
			{
				// Writes the first target into the skill so Fire aims at it.
				_skill.TargetTrans = targets[0].SearchTransform;

				Transform target = _skill.TargetTrans;
				LookAt(target.position);

				if (_alram.Stop == true)
				{
					// Started once per engagement; ticking each frame then calls Fire at the
					// weapon's FireRate.
					_alram.Start(_weaponInfo.FireRate, Time.time);
				}
				_alram.Update(Time.time);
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
			// Fires the first FireCount weapons toward the skill's target, each rotated about z by
			// the computed angle.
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
		if (null == _wapointRotation)
		{
			return;
		}

		foreach (GWapointRotation wapointRotation in _wapointRotation)
		{
			// A target to the left yaws the node 180 degrees, and one to the right resets it.
			// Equal x leaves the node as it is.
			var xValue = target.x - wapointRotation.transform.position.x;

			// 오른쪽에 있는 상태
			if (0f < xValue)
			{
				wapointRotation.transform.localRotation = Quaternion.identity;
			}
			// 왼쪽에 있는 상태
			else if (xValue < 0f)
			{
				wapointRotation.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
			}
		}
	}

	/// <summary>
	/// Unlike the skeleton version, only the rotation nodes are reset; weapon look-ats are left
	/// alone.
	/// </summary>
	private void SetDefaultLook()
	{
		foreach (GWapointRotation wapointRotation in _wapointRotation)
		{
			wapointRotation.transform.localRotation = Quaternion.identity;
		}
	}
}
