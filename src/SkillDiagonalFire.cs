/*
 * Fires two bullets of the skill toward points beside the spot where the skill started, then
 * despawns itself. The first bullet flies at once toward the start position shifted by
 * targetXOffset; after NextFireTime the second is spawned from a mirrored offset and aimed
 * bulletInterval closer. Both bullets get a follow-up bullet name on TriggerAfterSkill and
 * lifetimes that end at the same moment.
 */
using UnityEngine;
using System.Collections;

public class SkillDiagonalFire :  SkillInterface {
	
	bool _doFirstFire;
	public float NextFireTime =  0.3f;
	public float targetXOffset = 100.0f;
	public float bulletInterval = 100.0f;
	private float direction = 1;
	private Vector3 _startPosition;
	
	public override Quaternion StartRotation
	{
		get
		{
			return Quaternion.identity;
        }
    }
	
	void Awake()
	{
		// Creates one bullet up front and puts it straight back: it is deactivated if its
		// auto-despawner handles disabled despawns, otherwise it is returned to the MSBullet pool.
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
		_startPosition = StartPosition;
		Fire();
		StartCoroutine(SecondFire());
	}
	
	void Fire()
	{
		GameObject go = _skill.GenerateSkillBullet(BulletName);
		TriggerAfterSkill affterSkill = go.GetComponent<TriggerAfterSkill>();
		affterSkill.BulletName = "Bullet_Skill_NuclearNotAttack";
		GPositionSetter.SetPosition<SkillInterface>(go, this, StartPosition, StartRotation);
		GMoveDirection dirSet = go.GetComponent<GMoveDirection>();
		
		Vector3 p1 = go.transform.position;
		Vector3 p2 = _startPosition;
		// The side comes from the skill's start rotation: y above 1 aims left (-1), anything else
		// aims right (+1).
		direction = _skill.StartRotation.y > 1 ? -1 :1;
		p2.x += direction * targetXOffset;
		dirSet.Direction = (p2 - p1).normalized;
		
		go.transform.localRotation = GetDirection(p1, p2);
		
		
		go.GetComponent<GObjectDespawner>().Despawn(_skill.Property.KeepAttackTime);

	}
	
	IEnumerator SecondFire()
	{
		yield return new WaitForSeconds(NextFireTime);
		GameObject go = _skill.GenerateSkillBullet(BulletName);
		TriggerAfterSkill affterSkill = go.GetComponent<TriggerAfterSkill>();
		affterSkill.BulletName = "Bullet_Skill_NuclearAttack";
		GMoveDirection dirSet = go.GetComponent<GMoveDirection>();
		// Flipping Offset.x around SetPosition spawns the second bullet on the mirrored side, then
		// restores the offset for later use.
		dirSet.Offset.x *= -1.0f;
		GPositionSetter.SetPosition<SkillInterface>(go, this, StartPosition, StartRotation);
		dirSet.Offset.x *= -1.0f;
		
		Vector3 _bulletPos = go.transform.position;
        Vector3 targetPos = _startPosition;
		targetPos.x += direction * (targetXOffset - bulletInterval);
		dirSet.Direction =  (targetPos - _bulletPos).normalized;
		go.transform.localRotation = GetDirection(_bulletPos, targetPos);
		// Subtracting NextFireTime makes both bullets expire together, for example 3 - 0.3 = 2.7
		// seconds for the second.
		go.GetComponent<GObjectDespawner>().Despawn(_skill.Property.KeepAttackTime - NextFireTime);
		
		GetComponent<GObjectDespawner>().Despawn();
	}	
	

	
	Quaternion GetDirection(Vector3 bulletPosition, Vector3 mTargetPosition)
	{				
		float angle = MSUtil.GetAngle(bulletPosition, mTargetPosition);
		return Quaternion.Euler(0, 0, angle);
	}
}
