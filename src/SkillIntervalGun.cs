/*
 * Fires up to maxFileNum bullets from the skill's start position. The first comes after
 * FireDelayTime and the rest every FireRate seconds. Once the skill's KeepAttackTime has passed, a
 * separate timer stops all coroutines and despawns the object, whether or not every shot was
 * fired.
 */
using UnityEngine;
using System.Collections;

public class SkillIntervalGun : SkillInterface
{
	public bool IsSetRotation = true;
	public float FireDelayTime ;
	public float FireRate ;
	public int maxFileNum;
	private int curFileNum;

	private void Awake ()
	{
		GameObject bullet = MSObjectGenerator.Instance.GenerateBullet (this.BulletName);
		//设置子弹休眠
		if (bullet.GetComponent<GObjectAutoDespawner> () && bullet.GetComponent<GObjectAutoDespawner> ().IsDisableDespawn)
			bullet.SetActive (false);
		else
			SpawnManager.Despawn (EPoolTypes.MSBullet, bullet.transform);
	}
	private Vector3 _currentTargetPosition;

	protected override void OnSetInfo (MSSkill skill)
	{
        base.OnSetInfo(skill);

		curFileNum = 0;
		// The skill's local rotation is copied only when IsSetRotation is on.
		Quaternion rotation = skill.transform.localRotation;
		if (IsSetRotation)
			this.transform.localRotation = rotation;
		StartCoroutine (DelayFire ());
		StartCoroutine (OnFinished ());
	}

	void Update ()
	{

	}

	private IEnumerator OnFinished ()
	{
		yield return new WaitForSeconds (_skill.KeepAttackTime);
		// Stopping all coroutines also ends the Fire loop, which would otherwise keep restarting
		// itself after despawn.
		StopAllCoroutines ();
		GetComponent<GObjectDespawner> ().Despawn ();
	}

	private IEnumerator DelayFire ()
	{
		yield return new WaitForSeconds (FireDelayTime);
		StartCoroutine (Fire ());
	}

	private IEnumerator Fire ()
	{

		DoFire ();
		yield return new WaitForSeconds (FireRate);
		// The loop keeps ticking after the cap is reached; DoFire simply does nothing on those
		// ticks.
		StartCoroutine (Fire ());
	}

	private void DoFire ()
	{
		// With maxFileNum 3, FireDelayTime 0 and FireRate 0.5, shots fire at 0, 0.5 and 1.0
		// seconds, and later ticks return here.
		if (curFileNum >= maxFileNum)
			return;
		GameObject bullet = _skill.GenerateSkillBullet (this.BulletName);
		GPositionSetter.SetPosition (bullet, _skill, _skill.StartPosition, _skill.StartRotation);
		curFileNum++;
	}


	public override float Speed {
		get {
			if (this.Skill != null && this.Skill.Property != null) {
				return  this.Skill.Property.Speed;
			}
			return 250f;
		}
	}

	public override Vector3 TargetPosition {
		get {
			return _currentTargetPosition;
		}
	}
}
