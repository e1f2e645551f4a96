/*
 * Sweeps the object across the main camera's view, dropping bullets at evenly spaced points, then
 * flies it off diagonally and despawns it. OnSetInfo places it left of the camera, tweens it right
 * over two seconds and computes maxShot drop distances; Update fires whenever the distance left
 * falls below the next one. On arrival HOTween moves and rotates it before OnFinished despawns.
 */
using UnityEngine;
using Holoville.HOTween;

public class SkillExplosive : SkillInterface
{
	int maxShot =  7;
	Camera mMainCamera;
	[SerializeField]
	Transform _shotPoint;
	Vector3 _destPosition;
	float _totalDistance;
	float[] shotPoints;
	int _currentShot = 0;
	Vector3 _currentTargetPosition;
	
	void Awake()
    {
        GameObject mainCameraObject = GameObject.FindGameObjectWithTag("MainCamera");
        if (mainCameraObject == null)
        {
            GLog.LogError("not found main camera");
            return;
        }

        mMainCamera = mainCameraObject.GetComponent<Camera>();
    }
	
	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);

        if (mMainCamera == null)            
            return;
		//착탄지점 결정.
		_currentShot =  maxShot - 1;
		float camViewPortSize =  mMainCamera.orthographicSize;
		Vector3 cameraPosition =  mMainCamera.transform.position;
		// The path sits half an orthographic size below the camera centre and runs two sizes to
		// either side of it.
		float posY = cameraPosition.y - camViewPortSize * 0.5f;
        cameraPosition.y = posY;
		cameraPosition.z = 0.0f;
		Vector3 startPosition = cameraPosition;
		startPosition.x = cameraPosition.x - camViewPortSize * 2;
		transform.position = startPosition;
		_destPosition = cameraPosition;
		_destPosition.x = cameraPosition.x + camViewPortSize * 2;
		_totalDistance = _destPosition.x - startPosition.x;
		
		
		GTweenPosition tweenPos = 	GTweenPosition.Begin(gameObject, 2.0f, _destPosition);
		tweenPos.eventReceiver = gameObject;
		tweenPos.callWhenFinished = "OnFinishedMoveHorizontal";
		shotPoints = new float[maxShot];
		
		// With 7 shots the path is cut into 8 parts, so drop distances from the end run from 1/8
		// to 7/8 of the full length.
		float distancePart = 1.0f / (maxShot + 1.0f);
		for(int i=0;i<maxShot;i++)
		{
			shotPoints[i] = _totalDistance * ((i+1)*distancePart);	
		 }
		 transform.localRotation = Quaternion.identity;
	} 
	
	void Update()
	{
		if(_currentShot < 0)
			return;
					
		float dist = Mathf.Abs(Vector3.Distance(transform.position, _destPosition));	
		if(dist < shotPoints[_currentShot])
		{
			_currentShot--;
    	
			_currentTargetPosition = _shotPoint.position;
			// TargetPosition returns this point, straight below the shot point at y -200.
			_currentTargetPosition.y = -200;
			
			GameObject go = _skill.GenerateSkillBullet(BulletName);
			GPositionSetter.SetPosition<SkillInterface>(go, this, _shotPoint.position, StartRotation);
		}
	}
	
	
	public override float Speed
	{
		get { return 450.0f;}
	}
	
	public override Vector3 TargetPosition
	{
		get { return _currentTargetPosition; }
	}
	
	void OnFinishedMoveHorizontal(GTweener tween)
	{
		Vector3 position = transform.position;
		position.x += 500;
		position.y += 500;
		HOTween.To(transform, 2.0f, new TweenParms().Prop("position", position, true)  
		           .Prop("rotation", new Vector3(0,0,80), true)             
		           .Ease(EaseType.Linear)
		           .OnStepComplete(OnFinished) );
	}
	
	void OnFinished()
	{
		GetComponent<GObjectDespawner>().Despawn();
	}	
}
