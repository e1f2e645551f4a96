/*
 * Launches FireCount mines from the parent to numbered waypoints, then fires them one at a time at
 * nearby targets. Each mine flies a Bezier curve whose ends follow the moving parent and waypoints
 * until it arrives; when all have arrived a beep starts and the attack timer runs. Fire detaches
 * the next queued mine, activates it and sends it this skill, at most once per AttackRate while a
 * target is within 700; the pad despawns after the last mine or after the keep time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SkillFloatingMinePad : SkillInterface {
	public float AttackRate = 0.5f;
	bool _isMoveUp = false;
	public Transform WayPointRoot;
	Transform[] _wayPoints;
	Queue<GameObject> _mines = new Queue<GameObject>();
	int _upCount = 0;
	
	Transform _currentAttackMineTrans;
	public string BeepSoundName;
	private PlaySoundResult _playSound = null;
	
	GDuration _attackDuration = new GDuration();
	
	public override Transform TargetTrans
	{
		get
		{
			return null;
		}
	}
	
	public override Transform StartTrans
	{
		get
		{
			return _currentAttackMineTrans;
		}
	}
	
	public override Vector3 StartPosition
	{
		get
		{
			return _currentAttackMineTrans.position;
		}
	}
	
	void Awake()
	{
		// Waypoints are stored by the number in each child's name, so a child named 2 lands at
		// index 2; children with other names are skipped.
		int childCount = WayPointRoot.childCount;
		this._wayPoints = new Transform[childCount];
		Array.Clear(this._wayPoints, 0, childCount);
		for(int i=0;i<childCount;i++)
		{
			Transform  child = WayPointRoot.GetChild(i);
			int index = 0;
			if(int.TryParse(child.name, out index))
			{
				_wayPoints[index] = child;
			}
		}
		
		GameObject go = MSObjectGenerator.Instance.GenerateBullet(BulletName);
		if(go.GetComponent<GObjectAutoDespawner>()
		   && go.GetComponent<GObjectAutoDespawner>().IsDisableDespawn){
			go.SetActive(false);
		}else{
			SpawnManager.Despawn(EPoolTypes.MSBullet, go.transform);
		}
	}
	
	bool _destoryed= false;
	void OnEnable(){
		// If the pad was disabled before its mines were used, re-enabling it detaches and hides
		// the leftover mines and empties the queue.
		if(_destoryed){
			foreach(GameObject each in _mines){
				each.transform.parent = null;
				each.GetComponent<GHideObject>().HideDirect();
			}
			_mines.Clear();
		}
		_destoryed = false;
	}
	
	void OnDisable(){
		_destoryed = true;
		if(_playSound != null){
			_playSound.ActingVariation.Pause();
			_playSound = null;
		}
	}
	
	protected override void OnSetInfo (MSSkill skill)
	{
		base.OnSetInfo (skill);
		BeepSoundName = _skill.Property.FireSound2;
		_isMoveUp = true;
		_upCount = 0;
		GetComponent<GObjectDespawner>().Despawn(this._skill.KeepAttackTime);
		StartCoroutine(WaitInit());
	}
	
	IEnumerator WaitInit()
	{
		// The mines are created at the end of the frame rather than inside OnSetInfo.
		yield return new WaitForEndOfFrame();
		SetAppear(_skill.Property.FireCount);
	}
	
	void SetAppear(int count)
	{
		for(int i=0;i<count;i++)
		{
			GameObject item = MSObjectGenerator.Instance.GenerateBullet(BulletName);
			item.transform.localPosition = Vector3.zero;
			GMoveBezierCurveToPosition moveCurve = item.GetComponent<GMoveBezierCurveToPosition>();
			// Launches are staggered by half a second: 0.01, 0.51, 1.01 and so on.
			moveCurve.DelayTime = 0.01f + (i*0.5f);
			moveCurve.TargetPosition = _wayPoints[i].position;
			moveCurve.StartPosition = transform.parent.position;
			moveCurve.enabled = true;
			moveCurve.Reset();
			moveCurve.OnArrive = MoveUpComplete;
			item.GetComponent<GHideObject>().Init();
			item.GetComponent<GComponentSwitch>().Off();
			_mines.Enqueue(item);
		}
	}

	void Update()
	{
		if(_isMoveUp)
		{
			// Queue order matches launch order, so the running index pairs each mine with its own
			// waypoint.
			int index = 0;
			foreach(GameObject each in _mines)
			{
				int idx = index++;
				GMoveBezierCurveToPosition curve = each.GetComponent<GMoveBezierCurveToPosition>();
				if(curve.enabled)
				{
					curve.TargetPosition = _wayPoints[idx].position;
					curve.StartPosition = transform.parent.position;
				}
			}
		}else  {
			// Firing waits until the attack duration is effectively complete and at least one
			// target is within range 700.
			if(_attackDuration.FactorAuto > 0.9999f)
			{
				List<IGSearchObject> targets =  _skill.SearchTarget(700);
				if(targets.Count > 0)
				{
					Fire();
				}
			}
		}
	}
	
	void Fire()
	{
		if(_mines.Count > 0)
		{
			GameObject attackObject = _mines.Dequeue();
			_currentAttackMineTrans = attackObject.transform;
			_currentAttackMineTrans.parent = null;
			attackObject.GetComponent<GComponentSwitch>().On();
			attackObject.SendMessage("OnSetInfo", this);
			_attackDuration.Start(AttackRate);
			_skill.ShowFireEffect(attackObject.transform.position);
			_skill.SetHitEffect(attackObject);	
			if(_mines.Count == 0)
			{
				GetComponent<GObjectDespawner>().Despawn();
			}
		}
		
	}

	void MoveUpComplete(GameObject go)
	{
		go.transform.parent = transform.parent;
		go.GetComponent<GMoveBezierCurveToPosition>().enabled = false;
		_upCount++;
		
		// The attack phase starts only once every queued mine has reported arrival.
		if(_mines.Count == _upCount)
		{
			_isMoveUp = false;
			_attackDuration.Start(AttackRate);	
			if(!string.IsNullOrEmpty(BeepSoundName)){
				_playSound = MasterAudio.PlaySound(BeepSoundName, 1.0f);
			}
		}
	}
}
