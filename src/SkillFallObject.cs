/*
 * Spawns FireCount falling objects in a row from its position, each CreateDelayTime later and
 * Distance further along, then despawns itself after the last. Without a GPositionSetter it first
 * moves to the skill's target plus Offset; each spawned object is given BulletName as its
 * follow-up.
 */
using UnityEngine;
using System.Collections;

public class SkillFallObject :  SkillInterface {
	int _fireCount;
	int _currentFireCount;
	float Direction;
	
	public float CreateDelayTime = 0.1f;
	public float Distance = 50.0f;
	public Vector3 Offset = Vector3.zero;
	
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
		
		GPositionSetter positionSetter = GetComponent<GPositionSetter>();
		if(positionSetter == null)
		{
			transform.position = _skill.TargetPosition + Offset;
		}
		
		_fireCount = skill.Property.FireCount;
		_currentFireCount = 0;
		for(int i=0;i<_fireCount;i++)
		{
			// With 3 shots, delay 0.1 and distance 50, objects appear at 0, 0.1 and 0.2 seconds,
			// at 0, 50 and 100 units along.
			StartCoroutine(Fire(i*CreateDelayTime, i * Distance));
		}
		Direction = transform.localEulerAngles.y  > 0.0f ? -1 : 1;
	}
	
	IEnumerator Fire(float delay, float distance)
	{
		yield return new WaitForSeconds(delay);
		_currentFireCount++;
		GameObject go = _skill.GenerateSkillBullet("Fall_Object");
		Vector3 pos = transform.position;
		pos.x += Direction * distance;
				
		TriggerAffterAttack after = go.GetComponent<TriggerAffterAttack>();
		if(after != null)
		{
			after.BulletName = BulletName;
		}
		GPositionSetter.SetPosition<MSSkill>(go, _skill, pos, transform.localRotation);
		
		if(_fireCount <= _currentFireCount)
			GetComponent<GObjectDespawner>().Despawn();
	}
}
