/*
 * Fires waves of bullets in the same way as the searching javelin, but with no target search.
 * TargetTrans stays null. TargetPosition gives a point shifted along x from this object by an
 * entry of initialMove, taken in order or at random and mirrored by the skill's facing. The shot
 * count, alarm and despawn timing follow the same rules: FireCount divided by _FireWaveNum bullets
 * per wave, then a wait for the latest wave plus one second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class SkillJavelinGunPositionPad : SkillInterface
{

	private float maxDespawnTime;
	private int _currentShot;
	private int curMovePos;
	private GAlarm mShotAlarm = new GAlarm ();
	[SerializeField]
	float _FireWaveRate = 0.5f;
	[SerializeField]
	float _FireRate = 0.5f;
	private int _maxShot = 7;
	[SerializeField]
	private int _FireWaveNum = 1;
	[SerializeField]
	private List<Vector3> initialMove = new List<Vector3>();
	/// <summary>
	/// 是否采用顺序目标，否则为随机
	/// </summary>
	[SerializeField]
	private bool isOrder = true;


	private Vector3 _startShotPosition;
	public override Vector3 StartPosition {
		get {
			return _startShotPosition;
		}
	}

	private Transform _targetTrans;
	public override Vector3 TargetPosition {
		get {
            Vector3 a = transform.position; 
            // Only the x of each entry is used. With an empty list the shift is 700.
            Vector3 moveDistance = new Vector3(700, 0, 0);
            if(initialMove.Count > 0)
            {
                if(isOrder)
                {
                    moveDistance = initialMove[curMovePos];
                    // Each read moves to the next index, so reading the property changes the
                    // result. With three entries in order, reads use 0, 1, 2, 0.
                    curMovePos++;
                    if(curMovePos >= initialMove.Count)
                    {
                        curMovePos = 0;
                    }
                }
                else
                {
                    int rand_pos = UnityEngine.Random.Range(0, initialMove.Count);
                    // In random mode the pick is redrawn until it differs from the previous index
                    // whenever the list has more than one entry. Because curMovePos starts at 0,
                    // the first random pick after OnSetInfo is never index 0.
                    while(initialMove.Count > 1 && rand_pos == curMovePos)
                    {
                        //避免随机到同位置
                        rand_pos = UnityEngine.Random.Range(0, initialMove.Count);
                    }
                    curMovePos = rand_pos;
                    moveDistance = initialMove[curMovePos];
                }
            }
            // A positive y euler angle on the skill shifts the point left; otherwise it shifts
            // right.
            if (_skill.transform.eulerAngles.y > 0f)
                a.x -= moveDistance.x;
            else
                a.x += moveDistance.x;
            return a;
		}
	}

	public override Transform TargetTrans {
		get {
			return _targetTrans;
		}
	}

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
		mShotAlarm.Start (_FireWaveRate, Time.time); 
		_maxShot = skill.Property.FireCount;
		_currentShot = 0;
        // Resetting the index makes the ordered sequence start from the first entry on each
        // activation.
        curMovePos = 0;
        _targetTrans = null;
	}

	void Update ()
	{
		mShotAlarm.Update (Time.time);
	}

	void DelayShot ()
	{
		// Stops once the shot count reaches or passes FireCount; each wave advances it by at least one.
		if (_currentShot >= _maxShot) {
			mShotAlarm.Stop = true;
			StartCoroutine (DoDespawnTimer ());
			return;
		} else {
			StartCoroutine (Shot ());
			// With FireCount 7 and _FireWaveNum 2, three waves of 3 bullets are fired before the
			// count of 9 stops the alarm.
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
		for (int i = 0; i < _maxShot / _FireWaveNum; i++) {
			GameObject obj = _skill.GenerateSkillBullet (this.BulletName);
			Vector3 curPos = _skill.transform.position;
			_startShotPosition = curPos;
			// This object is passed as the info, so bullets read its TargetPosition, which
			// advances the offset index on each read.
			GPositionSetter.SetPosition (obj, (SkillInterface)this, curPos, this.StartRotation);
			yield return new WaitForSeconds (_FireRate);
		}
	}


}
