/*
 * Launches a salvo from a point above the main camera toward randomly spread target points, one
 * shot each time a 0.1 s alarm driven from Update fires. OnSetInfo computes the shared start point
 * and one target per FireCount, then starts the alarm. Shot walks the targets from the last index
 * down and despawns the object once they run out.
 */
using UnityEngine;

public class SkillMultipleMissile : SkillInterface 
{
	private Vector3[] shotPoints;
	private int _currentShot;
	private Vector3 _currentTargetPosition;
	public Quaternion _startRotation;
	
	private GAlarm mShotAlarm = new GAlarm();
	void Awake()
	{
		// Without a MainCamera-tagged object, the alarm is never configured and no bullet is
		// created up front.
		var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		if(mainCamera == null)
		{
			GLog.LogError("not found main camera");
			return;
		}
        // The alarm is configured stopped, and OnSetInfo starts it.
        mShotAlarm.SetAlarm(Shot, 0.1f, 0.0f);
        mShotAlarm.Stop = true;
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
		
    private Vector3 StartShotPosition = Vector3.zero;
	protected override void OnSetInfo( MSSkill skill )
	{
		// Captured before base.OnSetInfo, so the StartRotation override already returns this
		// activation's value while the base call runs.
		_startRotation = skill.StartRotation;
		base.OnSetInfo( skill );
        int shotCount = skill.Property.FireCount;
		// Shots count down. With FireCount 3, Shot fires indices 2, 1 and 0 and the next call
		// despawns; FireCount 0 gives -1 and despawns on the first call.
		_currentShot = shotCount - 1;
		
		// The array is reused across activations and reallocated only when it is too small.
		if(shotPoints == null || shotPoints.Length < skill.Property.FireCount)
		{
			shotPoints = new Vector3[shotCount];
		}
		
		FromCameraPositionUtil util = Camera.main.GetComponent<FromCameraPositionUtil>();
		Vector3 cameraPos = Camera.main.transform.position;
		StartShotPosition = cameraPos;
		float height;
		if(util != null)
		{
			height = util.GetHeight();		
			// Compares the quaternion's y component, not an euler angle, to choose which side of
			// the camera the fallback targets are shifted to.
			if(_startRotation.y > 0.000001f)
			{
				cameraPos.x -= util.GetWidth();
			}
			else
			{
				cameraPos.x += util.GetWidth();
			}
		}
		else
		{
			// Without the helper, the height is twice the orthographic size, the full view height.
			height = Mathf.Abs(Camera.main.orthographicSize) * 2f;
		}
		
		StartShotPosition.y += height;
		StartShotPosition.z = 0f;
		
		for(int i=0; i < shotCount; ++i)
		{
            Vector3 posTarget = Vector3.zero;
            if (TargetTrans != null)
            {
                // base.TargetPosition is the inherited value; this class's own override returns
                // the current shot's point instead.
                posTarget = base.TargetPosition; 
            }
            else
            {
                posTarget = Vector3.zero;
                posTarget.x = cameraPos.x + 800f; 
            }
			// Integer Random.Range excludes its maximum, so the spread is -250 to 249.
			posTarget.x += Random.Range(-250, 250);
			posTarget.z -=10f;
			shotPoints[i] = posTarget; 
		}
		mShotAlarm.Start(0.1f,Time.time);
	}
	
	// Update is called once per frame
	void Update ()
	{
		float time = Time.time;
        mShotAlarm.Update(time);
	}
	
	
	void Shot()
	{	
		if(_currentShot < 0)
		{
			mShotAlarm.Stop = true;
			GetComponent<GObjectDespawner>().Despawn();
			return;
		}
				
		GameObject bullet = _skill.GenerateSkillBullet(BulletName);
		_currentTargetPosition = shotPoints[_currentShot];
				
		GMoveDirection move = bullet.GetComponent<GMoveDirection>();
		Quaternion rotation = Quaternion.identity;
		if ( move )
		{
			// Uses the overrides, so the direction runs from the shared start point to this shot's
			// target.
			move.Direction = (TargetPosition - StartPosition).normalized;
			float rotateDegrees = (Mathf.Atan2(move.Direction.y, move.Direction.x) * Mathf.Rad2Deg);
			rotation = Quaternion.AngleAxis(rotateDegrees, Vector3.forward);
		}
		GPositionSetter.SetPosition(bullet, this, StartPosition, rotation);
		
		_currentShot--;
	}
	
	public override Vector3 StartPosition 			
	{ 
		get{ return StartShotPosition; }
	}
	
	public override Vector3 TargetPosition 		
	{ 
		get{return _currentTargetPosition; }
	}
	public override Quaternion StartRotation		
	{ 
		get{return _startRotation; }
	}
}
