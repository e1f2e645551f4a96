/*
 * Flies a bomber across the top of the camera view and drops FireCount bullets along the way.
 * OnSetInfo puts the object at the left or right viewport edge, depending on StartRotation.y, at
 * the owner's height plus orthographicSize plus FlyAddHeight. It then tweens the object
 * horizontally by twice FlyingDistance over FlyingTime. A coroutine chain waits FireDelayTime and
 * then fires one bullet from _shotPoint every FireRate seconds. When the horizontal tween ends, a
 * HOTween climb-and-rotate runs and then despawns the object. Awake generates one bullet and then
 * returns it to the pool or deactivates it.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

/// <summary>
/// SkillDrop의 가장 상위
/// </summary>
public class SkillAirBomb : SkillInterface
{
	Camera mMainCamera;	
	[SerializeField] Transform _shotPoint;
	Vector3 _destPosition = Vector3.zero;
	Vector3 _currentTargetPosition = Vector3.zero;
	public float FlyingDistance = 500.0f;
	public float FlyingTime = 3.0f;
	public float FireDelayTime;
	public float FireRate;
	public float FlyAddHeight;
	/// <summary>
	/// Never read or written anywhere else in this class.
	/// </summary>
	float[] shotPoints = null;
	int _currentShot = 0;
	int maxShot;
	int _dir;

	public override float Speed
	{
		// Speed is fixed at 450 regardless of the skill data.
		get { return 450f; }
	}

	/// <summary>
	/// Updated on every shot to a point straight below _shotPoint at y -200.
	/// </summary>
	public override Vector3 TargetPosition
	{
		get { return _currentTargetPosition; }
	}

	void Awake()
	{
		GameObject mainCam = GameObject.FindGameObjectWithTag("MainCamera");
		if( mainCam == null )
		{
			GLog.LogError("not found main camera");
			return;
		}
		mMainCamera = mainCam.GetComponent<Camera>();
		GameObject generateSkillBullet = MSObjectGenerator.Instance.GenerateBullet(BulletName);
		if (generateSkillBullet.GetComponent<GObjectAutoDespawner>() && generateSkillBullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
			generateSkillBullet.SetActive(false);
		else
			SpawnManager.Despawn(EPoolTypes.MSBullet, generateSkillBullet.transform);
	}

	/// <summary>
	/// SourceObject와 skill에서 발사 방향,목표방향을 받아와서 생성
	/// </summary>
	protected override void OnSetInfo(MSSkill skill)
	{
		// bullet 생성
		base.OnSetInfo(skill);
		// Without a main camera found in Awake, nothing is positioned, tweened or fired.
		if (mMainCamera == null)
		{
			return;
		}

		float flyingDistance = FlyingDistance;
		maxShot = skill.Property.FireCount;
		_currentShot = 0;
		float mainCameraHorizontalSize = mMainCamera.orthographicSize;
		Vector3 pos = skill.State.Owner.CachedTrans.position;
		float camTop = pos.y + mainCameraHorizontalSize;
		pos.y = camTop + FlyAddHeight;
		pos.z = 0;

		// 오른쪽 보고있는지 확인
		if (skill.StartRotation.y > 0)		// 오른쪽
		{
			_dir = -1;
			mainCameraHorizontalSize = -mainCameraHorizontalSize;
			flyingDistance = -flyingDistance;
			// When facing right, the bomber starts at the right viewport edge and flies left. For
			// example, FlyingDistance 500 gives a destination x equal to the start x minus 1000.
			pos.x = mMainCamera.ViewportToWorldPoint(new Vector3(1f, 1f, mMainCamera.nearClipPlane)).x;
		}
		else
		{
			_dir = 1;
			pos.x = mMainCamera.ViewportToWorldPoint(new Vector3(0f, 1f, mMainCamera.nearClipPlane)).x;
		}
		// 카메라가 움직이면서 좌or우, 외곽 벽으로 이동
		Vector3 transPos = pos;
		transPos.x = pos.x;
		transform.position = transPos;
		
		_destPosition = pos;
		_destPosition.x = pos.x + flyingDistance * 2;
		
		// The finish callback is looked up by the name string, so renaming
		// OnFinishedMoveHorizontal breaks the exit move.
		GTweenPosition tween = GTweenPosition.Begin(gameObject, FlyingTime, _destPosition);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "OnFinishedMoveHorizontal";
		
		StartCoroutine(DelayFire());
	}
	
	IEnumerator DelayFire()
	{
		yield return new WaitForSeconds(FireDelayTime);
		
		StartCoroutine(Fire());
	}
	
	/// <summary>
	/// Each run fires once, waits FireRate and starts a fresh Fire coroutine. The chain ends when
	/// maxShot is reached. For example, FireCount 3 with FireRate 0.5 fires at FireDelayTime, plus
	/// 0.5 and plus 1.0 seconds.
	/// </summary>
	IEnumerator Fire()
	{
		if (_currentShot >= maxShot)
		{
			yield break;
		}
		
		DoFire();
		
		yield return new WaitForSeconds(FireRate);
		
		StartCoroutine(Fire());
	}
	
	void DoFire()
	{
		_currentShot += 1;

		// Set before the bullet is generated, so TargetPosition reflects this shot's drop point.
		_currentTargetPosition = _shotPoint.position;
		_currentTargetPosition.y = -200;
		GameObject go = _skill.GenerateSkillBullet( BulletName );

		GPositionSetter.SetPosition(go, _skill, _shotPoint.position, StartRotation);
	}

	/// <summary>
	/// 이동이 끝났으면 회전을 하면서 위쪽으로 이동한다.
	/// </summary>
	/// <param name="tween"></param>
	void OnFinishedMoveHorizontal(GTweener tween)
	{
		Vector3 pos = transform.position;
		// _dir keeps the exit heading the same way as the flight, so a left-flying bomber exits
		// further left.
		pos.x += 500 * _dir;
		pos.y += 500f;	// 아무리 멀리가도 뷰포트 밖에 있도록
		
		// Both Prop calls pass true, so the position and the 80-degree z rotation are relative to
		// the current values. OnStepComplete ends the sequence with the despawn.
		HOTween.To(transform, 5, new TweenParms().Prop("position", pos, true).Prop("rotation", new Vector3(0, 0, 80), true).Ease(EaseType.Linear)
		           .OnStepComplete(OnFinished));
	}

	void OnFinished()
	{
		GObjectDespawner despawn = GetComponent<GObjectDespawner>();
		despawn.Despawn();
	}
}
