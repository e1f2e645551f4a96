/*
 * Flies a sniper marker along a cubic Bezier from the skill's start to an on-screen enemy, fires a
 * bullet at the enemy on arrival, and repeats for up to three hits. OnSetInfo picks the first
 * alive enemy inside the middle of the main camera's view and activates the object, or deactivates
 * it when there is none. FixedUpdate advances the curve and, once within 10 units of the target,
 * spawns the bullet. It then either despawns after the third hit or schedules reSet to pick a new
 * target a second later.
 */
using UnityEngine;

public class SkillSniperGlass : SkillInterface 
{
	void Awake()
	{
		_cachedTrans = transform;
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

	protected override void OnSetInfo( MSSkill skill )
	{
		base.OnSetInfo( skill );
		transform.position = skill.StartPosition;
		
		Speed = 200f;
		_accumulateTime = 0f;
		_accumulateDelayTime = 0f;
		
		TargetPosition = skill.TargetPosition;
		StartPosition = skill.StartPosition;
		_moveDistance = TargetPosition - StartPosition;
		
		// The control points sit 200 below the start, and 200 below and 200 to the right of it.
		CurvesControlValue = new Vector3(StartPosition.x,StartPosition.y - 200f,StartPosition.z);
		CurvesControlValue2 = new Vector3(CurvesControlValue.x + 200f,CurvesControlValue.y,CurvesControlValue.z);

		var objs = CharacterManager.Instance.SearchActiveAliveEnemy();
		
		MSGameObject obj = null;

			GameObject camera =CameraController._instance.MainCam;
			Camera cam = camera.GetComponent<Camera>();

			for(int i=0;i<objs.Count;i++)
			{
				Vector3 pos = cam.WorldToViewportPoint(objs[i].transform.position);

				// A viewport x between 0.06 and 0.94 leaves out enemies near the left and right
				// screen edges.
				if(pos.x >0.06 && pos.x < 0.94)
				{
					obj = objs[i];
					break;
				}
			}
			
			if(obj != null)
			{
				_targetTrans = obj.transform;
				startMove = true;
				// attack_num counts successful target picks across reSet calls; finding no target
				// resets it to 0.
				attack_num++;
				gameObject.SetActive(true);
			}
			else
			{
				startMove = false;
				gameObject.SetActive(false);
				attack_num = 0;
			}
	}

	void reSet()
	{
		// Reruns the whole setup, so each pass starts again from the skill's start position and
		// searches for a new target.
		OnSetInfo(_skill);
	}

	void FixedUpdate()
	{
		if(!startMove)
		{
			return;
		}
		
		
		// This is the curve parameter step. Speed 200 at a 0.02 s fixed step adds 0.02, so the
		// parameter reaches 1 after 50 steps, one second.
		float time = Speed * Time.deltaTime * 0.005f;
		if(DelayTime > 0.00001f)
		{
			if(_accumulateDelayTime < DelayTime)
			{
				_accumulateDelayTime += time;
				return;
			}
		}
		_accumulateTime += time;
		
		if(_targetTrans != null)
		{
			// Reading the live transform lets the end of the curve follow a moving target.
			TargetPosition = _targetTrans.position;
		}

		Vector3 bezierPos = GBezier.CubicBezier2D(StartPosition, TargetPosition, CurvesControlValue, CurvesControlValue2, _accumulateTime);
		bezierPos.z = TargetPosition.z - 1f;
        // Arrival needs both x and y within 10 units of the target.
        if (Mathf.Abs(TargetPosition.x - _cachedTrans.position.x) < 10)
        {
			if ( Mathf.Abs(TargetPosition.y - _cachedTrans.position.y) < 10)
			{
				startMove = false;
				gameObject.SetActive(false);
				GameObject bullet = _skill.GenerateSkillBullet(BulletName);
				if(bullet != null)
				{
					GPositionSetter.SetPosition(bullet, _skill, this.TargetPosition , bullet.transform.localRotation);
				}

				// The third arrival ends the skill; earlier arrivals wait one second and retarget.
				if (attack_num == 3)
				{
					attack_num = 0;
					GetComponent<GObjectDespawner>().Despawn();	
				}
				else
				{
					Invoke("reSet",1);
				}
			}
			else
			{
				_cachedTrans.position = bezierPos;
			}
        }
		else {
			_cachedTrans.position = bezierPos;
		}		
	}

	
	private Transform _cachedTrans;
	private Transform _targetTrans;
	private Vector3 CurvesControlValue = new Vector3(0f,0f,0f);
	private Vector3 CurvesControlValue2 = new Vector3(0f,0f,0f);
	private float DelayTime;
	private Vector3 TargetPosition;
	private Vector3 StartPosition;
	private float _accumulateTime;
	private float _accumulateDelayTime;
	private float Speed;
	private Vector3 _moveDistance;
	private bool startMove = false;
	private int attack_num = 0;
}
