/*
 * Moves the object in a straight line and, on each fire tick, spawns a fan of bullets around it.
 * OnSetInfo places it at the skill start, starts the fire chain and either starts movement or
 * delays it by DelayMoveTime. The Fire coroutine only raises IsFile, and Update consumes that flag
 * to spawn the fan at the current position. After FireCount ticks spaced by KeepAttackTime,
 * OnFinished waits KeepAttackTime again and despawns.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SkillMoveCircleMachineGun : SkillInterface
{
	/// <summary>
	/// Scaled by m_Speed per second and not normalized, so its length also scales the speed.
	/// </summary>
	public Vector3 Direction;

	public float m_Speed;

	public float DelayMoveTime;

	public float FireDelayTime;

	public float FireBeginAngle;

	public float FireEndAngle;

	public float FireIntervalAngle;

	/// <summary>
	/// Radius from the center at which each bullet of the fan appears.
	/// </summary>
	public float StartPositionDistance;

	private bool IsFile;

	private float FireCurNum;

	private float FireMaxNum;

	private float FireRate;

	private bool _isMove = true;

	/// <summary>
	/// While set, Move skips movement regardless of _isMove.
	/// </summary>
	private bool _isDelayMove;                  // 딜레이 이동을 체크합니다...

	public SkillMoveCircleMachineGun()
		: base()
	{
	}

	private void Awake()
	{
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
		IsFile = false;
		FireCurNum = 0f;
		FireMaxNum = skill.Property.FireCount;
		FireRate = skill.Property.KeepAttackTime;
		transform.position = skill.StartPosition;

		StartCoroutine(DelayFire());

		if (DelayMoveTime > 0.00001f)
		{
			_isDelayMove = true;
			MoveStop();
			StartCoroutine(MoveDelay());
		}
		else
			MoveStart();
	}

	private void Update()
	{
		Move();

		if (IsFile == true)
		{
			IsFile = false;

			// 현재 위치...
			Vector3 pos = transform.position;

			// 뱡항 설정...
			float curAngle = FireBeginAngle;
			// The end angle is excluded: begin 0, end 90, interval 30 spawns at 0, 30 and 60. A
			// positive FireIntervalAngle is needed to advance.
			while (curAngle < FireEndAngle)
			{
				Quaternion rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, curAngle);

				Vector3 dir = (rotation * Vector3.right);

				// The bullet starts StartPositionDistance along the rotated right vector and is
				// oriented by the same rotation.
				Vector3 newPos = pos + (dir * StartPositionDistance);

				GameObject pGameObej = _skill.GenerateSkillBullet(BulletName);
				if (null != pGameObej)
				{
					GPositionSetter.SetPosition(pGameObej, _skill, newPos, rotation);
				}

				curAngle += FireIntervalAngle;
			}
		}
	}

	private void Move()
	{
		if (!_isDelayMove && _isMove == true)
		{
			gameObject.transform.position += Direction * Time.deltaTime * m_Speed;
		}
	}

	private IEnumerator MoveDelay()
	{
		yield return new WaitForSeconds(DelayMoveTime);
		MoveStart();
	}

	private void MoveStart()
	{
		_isMove = true;
		_isDelayMove = false;
	}

	private void MoveStop()
	{
		_isMove = false;
	}

	private IEnumerator DelayFire()
	{
		yield return new WaitForSeconds(FireDelayTime);

		StartCoroutine(Fire());
	}

	private IEnumerator Fire()
	{
		// 발사...
		DoFire();

		yield return new WaitForSeconds(FireRate);

		FireCurNum++;
		// The count rises after each wait, so FireCount 3 gives three fans. FireCount 0 or 1 still
		// gives one.
		if (FireCurNum < FireMaxNum)
		{
			StartCoroutine(Fire());
		}
		else
		{
			StartCoroutine(OnFinished());
		}
	}

	/// <summary>
	/// 발사 함수...
	/// </summary>
	private void DoFire()
	{
		IsFile = true;
	}

	private IEnumerator OnFinished()
	{
		yield return new WaitForSeconds(_skill.KeepAttackTime);
		// Cleared so no fan spawns between this point and the despawn.
		IsFile = false;
		StopAllCoroutines();
		
		GetComponent<GObjectDespawner>().Despawn();
	}
}
