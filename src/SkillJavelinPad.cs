/*
 * Fires a burst of bullets from the skill owner, one per alarm tick, then despawns itself.
 * OnSetInfo resets the shot count and the picked-target list, then starts mShotAlarm. Update
 * drives the alarm with Time.time. Each tick calls Shot, which spawns one bullet near the owner
 * and counts it. Each read of TargetTrans runs a fresh search that prefers targets not handed out
 * before.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillJavelinPad : SkillInterface
{
	/// <summary>
	/// 现在发射的数量
	/// </summary>
	private int _currentShot;

	/// <summary>
	/// 现在发射的位置
	/// </summary>
	private Vector3 _startShotPosition;

	/// <summary>
	/// 发射目标值
	/// </summary>
	private Transform _targetTrans;

	/// <summary>
	/// 最大发射数
	/// </summary>
	private int _maxShot = 7;

	/// <summary>
	/// 命中闹钟
	/// </summary>
	private GAlarm mShotAlarm = new GAlarm();

	/// <summary>
	/// 移动速度
	/// </summary>
	[SerializeField]
	private float _moveUpSpeed = 0.5f;

	/// <summary>
	/// Targets already handed out by GetSearchTargetTrans, so later reads choose different ones;
	/// emptied on each OnSetInfo.
	/// </summary>
	protected List<IGSearchObject> _attackedTargets = new List<IGSearchObject>(7);

	public SkillJavelinPad()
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

				// With no target, aims 500 units along x from the pad: toward -x when the owner's
				// y Euler angle is above zero, otherwise toward +x. For example, pad x=100 at
				// angle 180 gives x=-400.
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
			// Every read runs a new search and may add to _attackedTargets, so reading this
			// property changes state.
			GetSearchTargetTrans();
			return _targetTrans;
		}
	}

	private void Awake()
	{
		// Binds Shot as the alarm callback; the alarm stays stopped until OnSetInfo starts it.
		mShotAlarm.SetAlarm(new GAlarm.GoalEventDelegate(Shot), 0.1f, 0);
		mShotAlarm.Stop = true;
		CreateBullet();
	}

	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		mShotAlarm.Start(_moveUpSpeed, Time.time);

		// FireCount sets the burst size. With FireCount 3 the alarm ticks four times: three shots,
		// then a tick that despawns.
		_maxShot = skill.Property.FireCount;
		_currentShot = 0;

		// Clears target memory so each activation starts without earlier picks.
		_targetTrans = null;
		_attackedTargets.Clear();
	}

	private void Update()
	{
		mShotAlarm.Update(Time.time);
	}

	private void Shot()
	{
		// The check runs before shooting, so the despawn happens on the tick after the last shot.
		// A FireCount of 0 despawns on the first tick.
		if (_currentShot == _maxShot)
		{
			mShotAlarm.Stop = true;

			// Requires a GObjectDespawner on the same object.
			GetComponent<GObjectDespawner>().Despawn();
			return;
		}

		GameObject go = _skill.GenerateSkillBullet(BulletName);

		Vector3 pos = _skill.transform.position;
		pos.z -= 1f;
		// Spawn point is the owner's position moved one unit lower on z, with x jittered within
		// ±20. Owner x=100 gives x between 80 and 120.
		pos.x = Random.Range(pos.x - 20f, pos.x + 20f);
		// Stored so StartPosition reports this shot's origin while the bullet is being placed.
		_startShotPosition = pos;

		GPositionSetter.SetPosition(go, this, pos, StartRotation);

		_skill.ShowFireEffect(_startShotPosition);

		++_currentShot;
	}

	private void GetSearchTargetTrans()
	{
		// Reset first so an empty search leaves null, which makes TargetPosition use its 500-unit
		// fallback.
		_targetTrans = null;

		// The foreach below needs a non-null list from this search.
		List<IGSearchObject> targets = _skill.SearchTarget(700f, true) as List<IGSearchObject>;

		// Takes the first found target not yet in _attackedTargets and records it, so successive
		// reads spread across targets.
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

		// When every found target was already picked, one is chosen at random. With three targets
		// all picked, any of the three may come back.
		if (null == _targetTrans && 0 < targets.Count)
		{
			int randomIndex = Random.Range(0, targets.Count);

			_targetTrans = targets[randomIndex].SearchTransform;
		}

		if (null == _targetTrans && 0 < targets.Count)
		{
			_attackedTargets.Clear();
			_targetTrans = targets[0].SearchTransform;
		}
	}
}
