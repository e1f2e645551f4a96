/*
 * Armor that applies a fire debuff to whatever its trigger touches for the skill's keep time,
 * blinking its first child before it ends. OnSetInfo starts the stop alarm; Update starts a
 * 0.3-second repeating flicker once 70% of the time has passed, and OnStop ends both alarms and
 * despawns.
 */
using UnityEngine;

[RequireComponent(typeof(GObjectTrigger))]
public class SkillFireArmor :  GTriggerAction
{
	IGKeepAttack _hitInfo;
	GameObject _child;
	
	GAlarm _stopAlarm = new GAlarm();
	GAlarm _flickerAlarm = new GAlarm();
	
	void Awake()
	{
		_stopAlarm.GoalEvent = OnStop;
		_flickerAlarm.GoalEvent = OnFlicker;
		_flickerAlarm.Mode = GAlarm.EMode.Repeat;
		_child = transform.GetChild(0).gameObject;
	}
	
	protected void OnSetInfo(IGKeepAttack info)
	{
		_hitInfo = info;
		_stopAlarm.Start(info.KeepAttackTime, Time.time);
		_flickerAlarm.Stop = true;
		_child.SetActive(true);
	}
	
	public override void DoAction (Transform other)
	{
		base.DoAction (other);
		
		ActionDebuff debuff = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(other);
		if(debuff != null)
		{
			debuff.DebuffFire(_hitInfo.KeepAttackDamage, _hitInfo.KeepAttackTime, _hitInfo.DebuffPercent);
		}
	}
	
	void Update()
	{
		_stopAlarm.Update(Time.time);
		_flickerAlarm.Update(Time.time);
		// With a keep time of 10, flickering starts after 7 seconds.
		if(_flickerAlarm.Stop && Time.time - _stopAlarm.StartTime > _stopAlarm.GoalTime * 0.7f)
		{
			_flickerAlarm.Start(0.3f, Time.time);
		}
		
	}
	
	void OnFlicker()
	{
		_child.SetActive(!_child.activeSelf);
	}
	
	void OnStop()
	{
		_flickerAlarm.Stop = true;
		_stopAlarm.Stop = true;
		GetComponent<GObjectDespawner>().Despawn();
	}
}
