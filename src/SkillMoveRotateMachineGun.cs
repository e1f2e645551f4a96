/*
 * Drives a moving emitter for a skill. It travels along Direction, and while firing is on it
 * periodically spawns one bullet at each listed Spine bone, aimed outward from the emitter through
 * that bone. OnSetInfo resets state, resolves the bones and starts three independent coroutines:
 * one enables firing after FireDelayTime, one releases movement after DelayMoveTime, and one ends
 * everything after the skill's KeepAttackTime. Update both moves the object and counts frames
 * between volleys, with IsFile as the switch shared between the coroutines and Update.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;
using Spine.Unity.Modules;

public class SkillMoveRotateMachineGun : SkillInterface 
{
	void Awake()
	{
		// Creates one bullet up front and puts it straight away: it is disabled in place if its
		// auto-despawner has despawning turned off, and otherwise returned to the MSBullet pool.
		var bullet = MSObjectGenerator.Instance.GenerateBullet(BulletName);
		if (bullet.GetComponent<GObjectAutoDespawner>() && bullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
		{
			bullet.SetActive(false);
		}
		else
		{
			SpawnManager.Despawn(EPoolTypes.MSBullet, bullet.transform);
		}
		if(_boneName.Length > 0)
		{
			// The bone array is sized once from the bone names, and OnSetInfo refills its slots on
			// every activation.
			_bone = new Bone[_boneName.Length];		
		}
	}
	
	protected override void OnSetInfo( MSSkill skill )
	{
		base.OnSetInfo( skill );
		if(IsSetRotation)
		{	
			transform.localRotation = skill.StartRotation;
		}
		else
		{	
			transform.localRotation = Quaternion.identity;
		}
		// Firing stays off and the frame counter restarts from zero until DelayFire sets IsFile.
		IsFile = false;
		curFileInterval = 0;
		transform.position = skill.StartPosition;
		
		for(int i = 0; i < _boneName.Length; ++i)
		{
			_bone[i] = FindBone(_boneName[i]);
		}	
		StartCoroutine(DelayFire());
		// Values at or below 0.00001 count as no delay. Otherwise movement is held through
		// MoveStop and _isDelayMove until MoveDelay calls MoveStart.
		if(DelayMoveTime > 0.00001f)
		{
			_isDelayMove = true;
			MoveStop();
			StartCoroutine(MoveDelay());
		}
		else
		{
			MoveStart();
		}
		StartCoroutine(OnFinished());
	}
	
	void Update()
	{
		Move();
		if(IsFile)
		{
			// Counts Update calls, not seconds. With maxFileInterval 3 the counter goes 1 and 2
			// (return), then 3, so a volley fires on every third frame and the counter resets.
			++curFileInterval;
			if(curFileInterval < maxFileInterval)
			{
				return;
			}
            curFileInterval = 0;
            foreach (Bone bone in _bone)
			{
                if (bone != null)
				{
					Vector3 targetPos;
                    targetPos = new Vector3();
					
					targetPos.x = bone.WorldX;
					targetPos.y = bone.WorldY;
					if(_skeletonAnimation != null)
					{
						// Bone coordinates are used as an offset from this object, scaled by the
						// skeleton's local scale when a skeleton is set. For example, WorldX 3 and
						// WorldY 4 at scale 1 give an offset of (3, 4).
						targetPos.x = bone.WorldX * _skeletonAnimation.transform.localScale.x;
						targetPos.y = bone.WorldY * _skeletonAnimation.transform.localScale.y;
					}
					targetPos = targetPos + transform.position;	
					
					// The direction is just the scaled bone offset, so each bullet faces away from
					// the emitter through its bone: (3, 4) normalizes to (0.6, 0.8), which is
					// about 53.1 degrees around the z axis.
					Vector3 normal = (targetPos - transform.position).normalized;
					float rotateDegrees = (Mathf.Atan2(normal.y, normal.x)* Mathf.Rad2Deg);
					
					Quaternion rot = Quaternion.AngleAxis(rotateDegrees , Vector3.forward);
					Quaternion _startRotation = rot;
					
					Vector3 StartShotPosition = targetPos;
					GameObject bullet = _skill.GenerateSkillBullet(BulletName);
		
					if(bullet != null)
					{
						GPositionSetter.SetPosition(bullet, _skill, StartShotPosition, _startRotation);
					}
				}
			}
		}
	}
	
	private void Move()
	{
		if(!_isDelayMove && _isMove)
		{
			// Direction is not normalized, so its length scales the speed. Direction (1, 0, 0)
			// with m_Speed 100 at 0.02 s per frame moves 2 units per frame.
			transform.position = transform.position + (Direction * Time.deltaTime * m_Speed);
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
		IsFile = true;
	}
	private IEnumerator OnFinished()
	{
		yield return new WaitForSeconds(_skill.KeepAttackTime);
		IsFile = false;
		// Stopping all coroutines also cancels a DelayFire or MoveDelay that is still waiting. A
		// KeepAttackTime shorter than those delays therefore ends the skill before firing or
		// moving starts.
		StopAllCoroutines();
		GetComponent<GObjectDespawner>().Despawn();
	}
	
	private bool IsFile;
	public Vector3 Direction;
	public float m_Speed;
	public bool IsSetRotation = true;
	public float DelayMoveTime;     //ディレイ->移動
	public float FireDelayTime; 	//ディレイ->攻撃
	public SkeletonAnimation _skeletonAnimation;
	public string[] _boneName;
	public int maxFileInterval;
	private int curFileInterval;
	private float fileNum;
	private Bone[] _bone;
	private bool _isMove = true;
    private bool _isDelayMove;
	
	/// <summary>
	/// Looks a bone up by name on the assigned skeleton, returning null when there is no skeleton
	/// and logging a warning when the name is not found.
	/// </summary>
	private Bone  FindBone( string _boneName )
	{
		Bone bone = null;
		
		if ( _skeletonAnimation != null && !string.IsNullOrEmpty( name ) )
		{
			if(bone == null)
            {
				if(_skeletonAnimation.skeleton == null)
				{
					return null;			
				}
                bone = _skeletonAnimation.skeleton.FindBone( _boneName );

                if ( bone == null )
				{
                   	GLog.LogWarning("can not found bone ( name : {0} )", _boneName);
				}
            }
            else
			{
				if(_skeletonAnimation.skeleton == null)
				{
					return null;			
				}
                if (bone.Data.Name != _boneName)
                {
                 	bone = _skeletonAnimation.skeleton.FindBone( _boneName );
					
               		if ( bone == null )
					{
						GLog.LogWarning("can not found bone ( name : {0} )", _boneName);
					}
				}
			}
		}
		
		return bone;
	}
}
