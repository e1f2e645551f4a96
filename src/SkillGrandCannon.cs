/*
 * Places a cannon just outside a top corner of the orthographic camera view, moves it sideways
 * across the screen each physics step, and fires skill bullets from its shot point on a repeating
 * timer. It despawns itself once it passes the opposite top corner. Awake finds the camera and
 * creates one bullet, then deactivates it or returns it to the pool. OnSetInfo positions the
 * cannon, sets _dir and starts the fire loop. FixedUpdate reads _dir to choose which screen edge
 * ends the run.
 */
using UnityEngine;
using System.Collections;

public class SkillGrandCannon : SkillInterface
{
	

	private Camera mMainCamera;
	private Vector3 _destPosition;
	private float[] shotPoints;
	private int _currentShot;
	[SerializeField]
	private Transform _shotPoint;
	private Vector3 _currentTargetPosition;
	private int maxShot;
	private int _dir;
	public float FireDelayTime;
	public float FireRate;
	public float offsetX;
    public float offsetY;
    public bool isDir;

	private void Awake ()
	{
	
		GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");

		if (camera == null) {
			GLog.LogError ("not found main camera");
			return;
		}
		mMainCamera = camera.GetComponent<Camera> ();

		var bullet = MSObjectGenerator.Instance.GenerateBullet (this.BulletName);
		//设置子弹休眠
		if (bullet.GetComponent<GObjectAutoDespawner> () && bullet.GetComponent<GObjectAutoDespawner> ().IsDisableDespawn)
			bullet.SetActive (false);
		else
			SpawnManager.Despawn (EPoolTypes.MSBullet, bullet.transform);
	}
    protected override void OnSetInfo(MSSkill skill)
	{
        base.OnSetInfo(skill);
		// If Awake found no camera, the cannon is neither placed nor fired; FixedUpdate also
		// returns early in that case.
		if (mMainCamera == null)
			return;
		maxShot = skill.Property.FireCount;
		_currentShot = 0;

		float length = mMainCamera.orthographicSize;
		var pos = skill.State.Owner.CachedTrans.position;
		pos.y = pos.y + length;
		pos.z = 0;

		Vector3 screenPos = pos;
		// The right-side start needs both isDir and a positive y in the start rotation. Offsets
		// push the start further outside the view: with offsetX 50, the right start sits 50 units
		// past the right edge and the left start 50 units past the left edge.
		if (skill.StartRotation.y > 0f && isDir)
		{
			//右侧发射
			_dir = -1;
			screenPos = mMainCamera.ViewportToWorldPoint (new Vector3 (1, 1, mMainCamera.nearClipPlane));
			screenPos.x += offsetX;
			screenPos.y += offsetY;
		}
		else
		{
			//左发射
			_dir = 1;
			screenPos = mMainCamera.ViewportToWorldPoint (new Vector3 (0, 1, mMainCamera.nearClipPlane));
			screenPos.x -= offsetX;
			screenPos.y -= offsetY;
		}
		screenPos.z = pos.z;
		this.transform.position = screenPos;
		// With isDir off, the rotation is reset to identity, so the local Translate in FixedUpdate
		// moves along world +x, away from the left-edge start.
		if (!isDir) {
			this.transform.localRotation = new Quaternion (0f, 0f, 0f, 1);
		}
	
		StartCoroutine (DelayFire ());

	}

	private void FixedUpdate ()
	{
		if (mMainCamera == null)
			return;

		// The edge is recomputed every step from the camera, so the end test follows a moving
		// camera. A cannon running leftward ends when it passes the left edge; otherwise it ends
		// past the right edge.
		if (_dir == -1) {
			Vector3 otherPos = mMainCamera.ViewportToWorldPoint (new Vector3 (0, 1, mMainCamera.nearClipPlane));
			if (this.transform.position.x < otherPos.x) {
				OnFinished ();
				return;
			}
		} else {
			Vector3 otherPos = mMainCamera.ViewportToWorldPoint (new Vector3 (1, 1, mMainCamera.nearClipPlane));
			if (this.transform.position.x > otherPos.x) {
				OnFinished ();
				return;
			}
		}

		// Translate is in local space. Inside FixedUpdate, Time.deltaTime gives the fixed
		// timestep, so the default speed of 250 covers 250 units per second.
		this.transform.Translate (Time.deltaTime * Speed, 0, 0);
	}

	private IEnumerator DelayFire ()
	{
		yield return new WaitForSeconds (FireDelayTime);
		StartCoroutine (Fire ());
	}

	/// <summary>
	/// Each pass fires once, waits FireRate seconds, then starts a new copy of itself. The loop
	/// ends only when the object stops running coroutines.
	/// </summary>
	private IEnumerator Fire ()
	{
		DoFire ();
		yield return new WaitForSeconds (FireRate);
		StartCoroutine (Fire ());
	}

	private void DoFire ()
	{
		_currentShot++;
		// The target is the point straight below the shot point at y -200. TargetPosition exposes
		// it to code that reads this object as target info.
		_currentTargetPosition = _shotPoint.position;
		_currentTargetPosition.y = -200;
		GameObject bullet = _skill.GenerateSkillBullet (this.BulletName);
		GPositionSetter.SetPosition (bullet, _skill, _shotPoint.position, _shotPoint.rotation);
	}


	void OnFinished ()
	{
		GetComponent<GObjectDespawner> ().Despawn ();
	}

	/// <summary>
	/// Falls back to 250 when no skill or property is set.
	/// </summary>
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
