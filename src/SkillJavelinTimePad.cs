/*
 * Fires bullets from the skill owner at a fixed interval until a time limit passes, then despawns
 * itself. OnSetInfo reads KeepAttackTime as the interval and FireCount as a duration in seconds.
 * It fires once immediately and then starts mShotAlarm, which Update drives so each tick calls
 * Shot. Reading TargetTrans runs a search that prefers targets not picked before.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillJavelinTimePad : SkillInterface
{
	// time
	private float _maxTime;

	/// <summary>
	/// Interval between shots; overwritten in OnSetInfo by the skill's KeepAttackTime.
	/// </summary>
	private float _FireRate = 0.5f;

	/// <summary>
	/// 现在发射的位置
	/// </summary>
	private Vector3 _startShotPosition;

	/// <summary>
	/// 发射目标值
	/// </summary>
	private Transform _targetTrans;

	/// <summary>
	/// 命中闹钟
	/// </summary>
	private GAlarm mShotAlarm = new GAlarm();

	protected List<IGSearchObject> _attackedTargets = new List<IGSearchObject>(7);

	public SkillJavelinTimePad()
		: base()
	{
	}

	public override Vector3 StartPosition
	{
		get
		{
			return _startShotPosition;
		}
	}

	public override Vector3 TargetPosition
	{
		get
		{
			if (null == _targetTrans)
			{
				Vector3 pos = transform.position;

				if (0f < _skill.transform.eulerAngles.y)
				{
					pos.x -= 500f;
				}
				else
				{
					pos.x += 500f;
				}

				return pos;
			}

			return _targetTrans.position;
		}
	}

	public override Transform TargetTrans
	{
		get
		{
			GetSearchTargetTrans();
			return _targetTrans;
		}
	}

	private void Awake()
	{
		mShotAlarm.SetAlarm(new GAlarm.GoalEventDelegate(Shot), 0.1f, 0);
		mShotAlarm.Stop = true;

		// Generates one bullet and puts it away at once. If its auto-despawner disables on
		// despawn, the bullet is only deactivated; otherwise it goes back to the MSBullet pool.
		GameObject go = MSObjectGenerator.Instance.GenerateBullet(BulletName);

		if (go.GetComponent<GObjectAutoDespawner>() &&
			go.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
		{
			go.SetActive(false);
		}
		else
		{
			SpawnManager.Despawn(EPoolTypes.MSBullet, go.transform);
		}
	}

	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		_FireRate = skill.Property.KeepAttackTime;
		// The deadline adds FireCount as seconds. Starting at time 10 with FireCount 3 and
		// interval 0.5, shots continue through time 13, about seven in all.
		_maxTime = Time.time + skill.Property.FireCount;

		// Called before the alarm starts so the first bullet appears immediately.
		Shot();

		mShotAlarm.Start(_FireRate, Time.time);

		_targetTrans = null;
		_attackedTargets.Clear();
	}

	private void Update()
	{
		mShotAlarm.Update(Time.time);
	}

	private void Shot()
	{
		// The comparison is strictly greater, so a tick landing exactly on the deadline still
		// fires.
		if (Time.time > _maxTime)
		{
			mShotAlarm.Stop = true;

			GetComponent<GObjectDespawner>().Despawn();
			return;
		}

		GameObject go = _skill.GenerateSkillBullet(BulletName);

		Vector3 pos = _skill.transform.position;
		pos.z -= 1f;
		// x is jittered within ±20 of the owner, and the bullet sits one unit lower on z.
		pos.x = Random.Range(pos.x - 20f, pos.x + 20f);
		_startShotPosition = pos;

		GPositionSetter.SetPosition(go, this, pos, StartRotation);

		_skill.ShowFireEffect(_startShotPosition);
	}

	private void GetSearchTargetTrans()
	{
		// Reset first so an empty search returns null and TargetPosition falls back to a point 500
		// units ahead.
		_targetTrans = null;

		List<IGSearchObject> targets = _skill.SearchTarget(700f, true);

		foreach (IGSearchObject target in targets)
		{
			bool isAttckedTarget = false;

			foreach (IGSearchObject attackedTarget in _attackedTargets)
			{
				if (target == attackedTarget)
				{
					isAttckedTarget = true;
					break;
				}
			}

			if (false == isAttckedTarget)
			{
				_targetTrans = target.SearchTransform;
				_attackedTargets.Add(target);

				break;
			}
		}

		// Once every found target has been picked, the picked list restarts and the first found
		// target is used.
		if (null == _targetTrans && 0 < targets.Count)
		{
			_attackedTargets.Clear();
			_targetTrans = targets[0].SearchTransform;
		}
	}
}
