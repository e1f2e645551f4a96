/*
 * Fires the skill's FireCount bullets in waves from the skill's position, spacing the bullets in a
 * wave by _FireRate. Each time mShotAlarm goes off, DelayShot starts one wave. Once the count is
 * met, it stops the alarm, waits for the last wave to finish plus one second, and despawns.
 * Reading TargetTrans runs a search that prefers objects not yet attacked in this activation, and
 * _attackedTargets is cleared on each OnSetInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class SkillJavelinGunPad : SkillInterface
{

	private float maxDespawnTime;
	private int _currentShot;
	private GAlarm mShotAlarm = new GAlarm ();
	[SerializeField]
	float _FireWaveRate = 0.5f;
	[SerializeField]
	float _FireRate = 0.5f;
	private int _maxShot = 7;
	[SerializeField]
	private int _FireWaveNum = 1;

    /// <summary>
    /// 光箭主攻方向是否由技能设置方向决定
    /// </summary>
    [SerializeField]
    private bool isDirectionSearch = false;
	[SerializeField]
	private float distance = 700;
	/// <summary>
	/// 目标是否按优先级排序
	/// </summary>
	[SerializeField]
	private bool sortTarget = true;


	 protected List<IGSearchObject> _attackedTargets = new List<IGSearchObject> (7);

	private Vector3 _startShotPosition;
	/// <summary>
	/// Returns the position of the most recent shot, which Shot sets just before placing each
	/// bullet.
	/// </summary>
	public override Vector3 StartPosition {
		get {
			return _startShotPosition;
		}
	}

	private Transform _targetTrans;
	public override Vector3 TargetPosition {
		get {
			if (_targetTrans == null) {
				Vector3 a = transform.position; 
				// With no target, the point is 500 units to the left when the skill's y euler
				// angle is positive, and 500 units to the right otherwise.
				if (_skill.transform.eulerAngles.y > 0f)
					a.x -= 500;
				else
					a.x += 500;
				return a;
			}
			return _targetTrans.position;
		}
	}

	/// <summary>
	/// Every read runs a fresh search and marks the object it finds as attacked, so two reads in a
	/// row take two different targets when enough exist.
	/// </summary>
	public override Transform TargetTrans {
		get {
			GetSearchTargetTrans ();
			return _targetTrans;
		}
	}
    /// <summary>
    /// 初始化时的移动范围
    /// </summary>
    public bool isInitialMove = false;
    public Vector3 initialMoveMin;
    public Vector3 initialMoveMax;

    private void Awake ()
	{

		mShotAlarm.SetAlarm (DelayShot, 0.1f, 0);
		mShotAlarm.Stop = true;

		GameObject bullet = MSObjectGenerator.Instance.GenerateBullet (this.BulletName);
		//设置子弹休眠
		if (bullet.GetComponent<GObjectAutoDespawner> () && bullet.GetComponent<GObjectAutoDespawner> ().IsDisableDespawn)
			bullet.SetActive (false);
		else
			SpawnManager.Despawn (EPoolTypes.MSBullet, bullet.transform);
	}

	protected override void OnSetInfo (MSSkill skill)
	{
        base.OnSetInfo(skill);
		// Each activation restarts the wave alarm at _FireWaveRate and resets the shot count, the
		// target and the attacked list.
		mShotAlarm.Start (_FireWaveRate, Time.time); 
		_maxShot = skill.Property.FireCount;
		_currentShot = 0;
		_targetTrans = null;

		_attackedTargets.Clear ();
	}

	void Update ()
	{
		mShotAlarm.Update (Time.time);
	}

	void DelayShot ()
	{
		// Stops once the shot counter reaches or passes FireCount; each wave advances it by at least one.
		if (_currentShot >= _maxShot) {
			mShotAlarm.Stop = true;
			StartCoroutine (DoDespawnTimer ());
			return;
		} else {
			StartCoroutine (Shot ());
			// Bullets per wave are FireCount divided by _FireWaveNum, using whole-number division.
			// With FireCount 7 and _FireWaveNum 2, each wave fires 3 bullets and the count goes 0,
			// 3, 6, 9. That gives three waves and 9 bullets before 9 >= 7 stops it. When
			// _FireWaveNum exceeds FireCount, a wave fires nothing but the count still rises by 1.
			_currentShot += Mathf.Max (1, _maxShot / _FireWaveNum);
		}
	}

	protected IEnumerator DoDespawnTimer ()
	{
		//计算非铺箭残留时间
		if (maxDespawnTime - Time.time > 0)
			yield return new WaitForSeconds (maxDespawnTime - Time.time + 1f);
		else
			yield return new WaitForSeconds (1f);
	
		GetComponent<GObjectDespawner> ().Despawn ();
	}

	protected IEnumerator Shot ()
	{
		//最大休眠时间计算(铺箭)
		maxDespawnTime = Time.time + _maxShot / _FireWaveNum * _FireRate;
        for (int i = 0; i < _maxShot / _FireWaveNum; i++)
        {
            GameObject obj = _skill.GenerateSkillBullet(this.BulletName);
            Vector3 curPos = _skill.transform.position;
            curPos.z -= 1;
            // When a bullet has a guided mover, it is first sent to a random point within the min
            // and max offsets around the skill's position.
            if(isInitialMove)
            {
                GGuidedMissileMoveToTarget guidedMissileMoveTarget = obj.GetComponent<GGuidedMissileMoveToTarget>();
                if(guidedMissileMoveTarget != null)
                {
                    //根据范围算出随机座标位置
                    Vector3 posV;
                    posV.x = curPos.x + Random.Range(initialMoveMin.x, initialMoveMax.x);
                    posV.y = curPos.y + Random.Range(initialMoveMin.y, initialMoveMax.y);
                    posV.z = curPos.z;
                    guidedMissileMoveTarget.AddMoveCustomTaget(posV);
                }
            }
            _startShotPosition = curPos;
            // This object is passed as the info, so the overridden StartPosition, TargetPosition
            // and TargetTrans apply to the bullet.
            GPositionSetter.SetPosition(obj, (SkillInterface)this, curPos, StartRotation);
			yield return new WaitForSeconds (_FireRate);
		}
	}

	/// <summary>
	/// 搜索目标
	/// </summary>
	private void GetSearchTargetTrans(){
		_targetTrans = null;
        List<IGSearchObject> searchObjList = new List<IGSearchObject>();
        // The search runs along the owner's current direction with range 4000 when
        // isDirectionSearch is set and the owner exists. Otherwise it searches within distance.
        if (isDirectionSearch && _skill.State != null && _skill.State.Owner != null)
        {
            //搜索依照技能自己设定方向
            searchObjList = _skill.SearchLeftRightTarget(_skill.State.Owner.CurDirection, 4000, sortTarget);
        }
        else
        {
            searchObjList = _skill.SearchTarget(distance, sortTarget);
        }
		// The first result not yet in _attackedTargets becomes the target and is recorded as
		// attacked.
		foreach (var obj in searchObjList) {
			bool isContainer = false;
			foreach (var attackedTag in _attackedTargets) {
				if (obj == attackedTag)
				{
				   isContainer = true;
				   break;
				}
			}

			if (!isContainer)
			{

				_targetTrans = obj.SearchTransform;
                
				_attackedTargets.Add (obj);
				break;
			}
		}

		// If every result has already been attacked, a random one is chosen without being
		// recorded.
		if (_targetTrans == null && searchObjList.Count > 0) {
			
			int randomIndex=Random.Range(0,searchObjList.Count);
			_targetTrans = searchObjList[randomIndex].SearchTransform;
		}

		// If that random entry has no transform, the attacked list is cleared and the first result
		// is used.
		if (_targetTrans == null && searchObjList.Count > 0) {
			_attackedTargets.Clear ();
			_targetTrans = searchObjList [0].SearchTransform;
		}
	}


}
