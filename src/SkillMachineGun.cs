/*
 * Attaches a gun emitter to the skill's start transform at an offset and fires bullets at a fixed
 * rate until FireCount shots are made. It despawns after KeepAttackTime. OnSetInfo parents and
 * places the object, then starts DelayFire, which after FireDelayTime begins a self-restarting
 * Fire loop, and OnFinished, which later stops all coroutines and despawns. Update keeps the z
 * offset matched to the start transform's facing. Each bullet can show one of its animation
 * variants, in order or at random.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SkillMachineGun : SkillInterface
{
	private Vector3 _currentTargetPosition;

	/// <summary>
	/// 현재 발사 갯수
	/// </summary>
	private int curFileNum;

	/// <summary>
	/// 최대 발사 갯수
	/// </summary>
	private int maxFileNum;

	/// <summary>
	/// 발사 딜레이 Time
	/// </summary>
	public float FireDelayTime;

	/// <summary>
	/// 발사후 또 발사할때 Rate 초기화...
	/// </summary>
	public float FireRate;

	/// <summary>
	/// 왼쪽을 보았는지 체크합니다.
	/// </summary>
	public bool _checkRotation;

	/// <summary>
	/// 발사체 시작 위치 수정
	/// </summary>
	public Vector3 Offset;

	/// <summary>
	/// 생성되는 현재 아바타 인덱스
	/// </summary>
	private int curAniIndex;

	/// <summary>
	/// 순차생성입니다.
	/// 즉, 1,2,3 이런식으로 만들어 집니다... ㅎㅎ 
	/// false제외는 랜덤으로 나옴...
	/// </summary>
	public bool isOrderAni = true;

	public SkillMachineGun()
		: base()
	{
	}

	private void Awake()
	{
		// Generates one bullet and puts it away at once: deactivated if its auto-despawner
		// disables on despawn, otherwise returned to the MSBullet pool.
		GameObject pGameObj = MSObjectGenerator.Instance.GenerateBullet(BulletName);

		if (pGameObj.GetComponent<GObjectAutoDespawner>() &&
			pGameObj.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
		{
			pGameObj.SetActive(false);
		}
		else
		{
			SpawnManager.Despawn(EPoolTypes.MSBullet, pGameObj.transform);
		}
	}

	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		curFileNum = 0;
		curAniIndex = 0;
		maxFileNum = skill.Property.FireCount;

		// Parenting makes the position below local, so the emitter follows the start transform.
		transform.parent = skill.StartTrans;

		Vector3 pos = Vector3.zero;
		pos.z = 0f;
		// With _checkRotation set, the x offset flips when the start rotation's y is positive.
		// Offset.x 30 gives x -30 for that facing and +30 otherwise.
		if (_checkRotation)
		{
			if (skill.StartRotation.y > 0f)
			{
				pos.x -= Offset.x;
			}
			else
			{
				pos.x += Offset.x;
			}
		}
		else
		{
			pos.x += Offset.x;
		}
		pos.y += Offset.y;

		if (skill.StartRotation.y > 0f)
		{
			pos.z += Offset.z;
		}
		else
		{
			pos.z -= Offset.z;
		}

		transform.localPosition = pos;

		StartCoroutine(DelayFire());
		// Both run side by side; StopAllCoroutines in OnFinished also ends the Fire loop.
		StartCoroutine(OnFinished());
	}

	private void Update()
	{
		if (null == _skill.StartTrans)
		{
			return;
		}

		Vector3 pos = transform.localPosition;
		pos.z = 0f;

		// This reads the quaternion's y component, so any positive value counts as the flipped
		// facing.
		if (0f < _skill.StartTrans.localRotation.y)
		{
			pos.z += Offset.z;
		}
		else
		{
			pos.z -= Offset.z;
		}
		transform.localPosition = pos;
	}

	private IEnumerator OnFinished()
	{
		yield return new WaitForSeconds(_skill.KeepAttackTime);
		StopAllCoroutines();

		GetComponent<GObjectDespawner>().Despawn();
	}

	private IEnumerator DelayFire()
	{
		yield return new WaitForSeconds(FireDelayTime);
		StartCoroutine(Fire());
	}

	private IEnumerator Fire()
	{
		DoFire();
		yield return new WaitForSeconds(FireRate);
		// Restarts itself every FireRate seconds. After FireCount shots DoFire returns early, but
		// the loop continues until OnFinished stops it.
		StartCoroutine(Fire());
	}

	/// <summary>
	/// 발사 함수...
	/// </summary>
	private void DoFire()
	{
		if (curFileNum >= maxFileNum)
			return;

		curFileNum++;

		GameObject go = _skill.GenerateSkillBullet(BulletName);
		// The bullet is placed at the emitter's world position with the skill's start rotation.
		GPositionSetter.SetPosition(go, _skill, transform.position, _skill.StartRotation);

		GAniObjectSelect ani_select = go.GetComponent<GAniObjectSelect>();
		if (ani_select != null)
		{
			int len = ani_select.getAniListLen();
			if (isOrderAni == true)
			{
				// In order mode the index wraps past the last variant; with 3 variants, shots use
				// 0, 1, 2, 0, and so on.
				if (curAniIndex >= len)
					curAniIndex = 0;
			}
			else
			{
				curAniIndex = Random.Range(0, len);
			}

			ani_select.setAniActive(curAniIndex);
			curAniIndex++;
		}
	}

	public override float Speed
	{
		get
		{
			if (this.Skill != null && this.Skill.Property != null)
			{
				return this.Skill.Property.Speed;
			}
			// Falls back to 250 when the skill or its property is missing.
			return 250f;
		}
	}

	public override Vector3 TargetPosition
	{
		get
		{
			return _currentTargetPosition;
		}
	}
}
