/*
 * Fires a fixed number of volleys from the skill's start position, each volley spawning several
 * bullets aimed from a start offset toward a randomly jittered end offset. OnSetInfo resets the
 * volley counter and, after an optional fireDelayTime, starts DelayShot. DelayShot fires one
 * volley and restarts itself after a random wait until maxShot volleys are done, then despawns the
 * object. _shotNum and _shotPointOffset are indexed by volley number, so each needs an entry for
 * every volley below maxShot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SkillMultipleFixedMissile : SkillInterface 
{
	private int _currentShot;
	private Vector3 _currentTargetPosition;
	private Quaternion _startRotation;
	public bool _checkRotation;
	
	/// <summary>
	/// As in the other skills, one bullet is created up front and immediately disabled or returned
	/// to the MSBullet pool.
	/// </summary>
	void Awake()
	{
		var bullet = MSObjectGenerator.Instance.GenerateBullet(BulletName);
		if (bullet.GetComponent<GObjectAutoDespawner>() && bullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
		{
			bullet.SetActive(false);
		}
		else
		{
			SpawnManager.Despawn(EPoolTypes.MSBullet, bullet.transform);
		}
	}
	
	Vector3 StartShotPosition = Vector3.zero;
	protected override void OnSetInfo( MSSkill skill )
	{
		base.OnSetInfo( skill );
		_currentShot = 0;
		_startRotation = skill.StartRotation;		
		StartShotPosition = skill.StartPosition;
				
		transform.position = StartShotPosition;
		
		// An exact zero skips the wait, and the first volley fires during this call because the
		// coroutine runs up to its first yield.
		if(fireDelayTime != 0f)
		{
			StartCoroutine(ShotDelayTime());
		}
		else
		{
			StartCoroutine(DelayShot());
		}
	}
	
	private IEnumerator ShotDelayTime()
	{
		yield return new WaitForSeconds(fireDelayTime);
		StartCoroutine(DelayShot());
	}
	
	private IEnumerator DelayShot()
	{
		// The count is checked before firing, so with maxShot 0 the object despawns without
		// shooting.
		if(_currentShot >= maxShot)
		{
			GetComponent<GObjectDespawner>().Despawn();
		}
		else
		{
			Shot();
			_currentShot++;
			// This is the float Random.Range, so the gap between volleys can be any value between
			// fireRateMin and fireRateMax.
			float fireRate = Random.Range(fireRateMin, fireRateMax);

			yield return new WaitForSeconds(fireRate);
			
			// Each volley chains a new coroutine rather than looping inside this one.
			StartCoroutine(DelayShot());
		}
	}
	
	
	public Vector3 starStandardOffset;
	public Vector3 endStandardOffset;
	public int maxShot;
	public int[] _shotNum;
	public Vector3[] _shotPointOffset;
	public float fireDelayTime;
	public float fireRateMin;
	public float fireRateMax;
	
	/// <summary>
	/// These overrides report the skill's start, the latest shot's end point and the captured
	/// rotation instead of the base values.
	/// </summary>
	public override Vector3 	StartPosition		{ get{ return StartShotPosition; } }
	public override Vector3 	TargetPosition		{ get{return _currentTargetPosition; } }
	public override Quaternion StartRotation		{ get{return _startRotation; } }
	
	private void Shot()
	{	
		for(int i=0; i < _shotNum[_currentShot];++i)
		{
			float shotOffsetX = Random.Range(-_shotPointOffset[_currentShot].x,_shotPointOffset[_currentShot].x);
			float shotOffsetY = Random.Range(-_shotPointOffset[_currentShot].y,_shotPointOffset[_currentShot].y);
			float shotOffsetZ = Random.Range(-_shotPointOffset[_currentShot].z,_shotPointOffset[_currentShot].z);
			
			Vector3 startPos = transform.position;
			Vector3 endPos = transform.position;
			
			// When _checkRotation is set, a start rotation with a positive y euler angle, such as
			// a 180-degree turn, mirrors the x offsets; only the x axis flips.
			if(_checkRotation)
			{
				if(_startRotation.eulerAngles.y > 0)
				{
					startPos.x -= starStandardOffset.x;
				}
				else
				{
					startPos.x += starStandardOffset.x;
				}
			}
			else
			{
				startPos.x += starStandardOffset.x;
			}
			startPos.y += starStandardOffset.y;
			startPos.z += starStandardOffset.z;
			
			if(_checkRotation)
			{
				if(_startRotation.eulerAngles.y > 0)
				{
					endPos.x -= endStandardOffset.x;
				}
				else
				{
					endPos.x += endStandardOffset.x;
				}
			}
			else
			{
				endPos.x += endStandardOffset.x;
			}			
			// The random jitter is added after mirroring and is not mirrored itself. At the
			// origin, endStandardOffset (100, 50, 0), jitter range (10, 5, 0) and y euler 180 give
			// an end x in -110..-90 and a y in 45..55.
			endPos.x += shotOffsetX;
			endPos.y += endStandardOffset.y + shotOffsetY;
			endPos.z += endStandardOffset.z + shotOffsetZ;
			
			onShotBullet(startPos, endPos);
		}
	}

	void onShotBullet(Vector3 _startPos, Vector3 _targetPos)
	{
		// Stored before spawning so that TargetPosition reports this shot's end point.
		_currentTargetPosition = _targetPos;
		GameObject bullet = _skill.GenerateSkillBullet(BulletName);
		
		GMoveDirection move = bullet.GetComponent<GMoveDirection>();
		Quaternion rotation = Quaternion.identity;
		if ( move )
		{
			// The bullet flies along the start-to-end line and is rotated around z to match: (0,
			// 0) to (100, 100) gives 45 degrees. Without a GMoveDirection the rotation stays
			// identity.
			move.Direction = (_targetPos - _startPos).normalized;
			float rotateDegrees = (Mathf.Atan2(move.Direction.y, move.Direction.x) * Mathf.Rad2Deg);
			rotation = Quaternion.AngleAxis(rotateDegrees, Vector3.forward);
		}
		GPositionSetter.SetPosition(bullet, this, _startPos, rotation);
	}

}
