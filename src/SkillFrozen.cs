/*
 * Fires the skill's bullet from its own position every FireRate seconds after an initial
 * FireDelayTime, until KeepAttackTime ends and the object despawns.
 */
using UnityEngine;
using System.Collections;

public class SkillFrozen : SkillInterface {
	public float FireDelayTime;
	public float FireRate;
	public Vector3 Offset;	
	Vector3 _currentTargetPosition;
	
	void Awake()
	{
		GameObject go = MSObjectGenerator.Instance.GenerateBullet(BulletName);
		if(go.GetComponent<GObjectAutoDespawner>()
		   && go.GetComponent<GObjectAutoDespawner>().IsDisableDespawn){
			go.SetActive(false);
		}else{
			SpawnManager.Despawn(EPoolTypes.MSBullet, go.transform);
		}
	}
	
	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		StartCoroutine(DelayFire());
		StartCoroutine(OnFinished());
	}

	IEnumerator OnFinished()
	{
		yield return new WaitForSeconds(_skill.KeepAttackTime);
		// Ends the self-restarting Fire chain so no more bullets spawn after despawning.
		StopAllCoroutines();
		GetComponent<GObjectDespawner>().Despawn();
	}
	
	
	IEnumerator DelayFire()
	{
		yield return new WaitForSeconds(FireDelayTime);
		StartCoroutine(Fire());
	}
	
	/// <summary>
	/// Each run fires once and starts a fresh run after FireRate, so with delay 0.5 and rate 1
	/// shots come at 0.5, 1.5 and 2.5 seconds.
	/// </summary>
	IEnumerator Fire()
	{
		DoFire();
		yield return new WaitForSeconds(FireRate);
		StartCoroutine(Fire());
	}
	
	void DoFire()
	{
		GameObject go = _skill.GenerateSkillBullet(BulletName);
		GPositionSetter.SetPosition<MSSkill>(go, _skill, transform.position, _skill.StartRotation);
	}
	
	
	public override float Speed
	{
		get 
		{
			// Uses the skill's configured speed, falling back to 250 before a skill with
			// properties is set.
			if(Skill != null && Skill.Property != null)
				return Skill.Property.Speed;
			
			return 250.0f;
		}
	}
	
	public override Vector3 TargetPosition
	{
		get { return _currentTargetPosition; }
	}
}
