/*
 * Keeps an electric armor for the skill's KeepAttackTime. Each object the trigger reports gets an
 * electric debuff with the keep-attack damage, time and percent. The first child flickers once
 * half the time has passed, and OnStop then despawns the armor. With a 6 second time, the child
 * shows for 3 seconds, toggles every 0.5 seconds, and the armor despawns at 6.
 */
using UnityEngine;

[RequireComponent(typeof(GObjectTrigger))]
public class SkillThunderArmor : GTriggerAction {
    private GameObject _child;
	private IGKeepAttack _hitInfo;

	private GAlarm _stopAlarm = new GAlarm();
	private GAlarm _flickerAlarm = new GAlarm();

	void Awake() {
		_stopAlarm.GoalEvent = OnStop;
		_flickerAlarm.GoalEvent = OnFlicker;
		_flickerAlarm.Mode = GAlarm.EMode.Repeat;
		_child = transform.GetChild(0).gameObject;
	}

	protected void OnSetInfo(IGKeepAttack info) {
		_hitInfo = info;

		_stopAlarm.Start(info.KeepAttackTime, Time.time);
		_flickerAlarm.Stop = true;
		_child.SetActive(true);
	}

    public override void DoAction(Transform other) {
        base.DoAction(other);
        ActionDebuff debuff = other.GetComponentInMSComponentObject<ActionDebuff>();
        if (debuff != null)
        {
            debuff.DebuffElectric(_hitInfo.KeepAttackDamage, _hitInfo.KeepAttackTime, _hitInfo.DebuffPercent);
        }
    }

	/// <summary>
	/// The flicker alarm is started only while it is stopped, so it starts once after the halfway
	/// mark and then repeats on its own.
	/// </summary>
	void Update() {
		_stopAlarm.Update(Time.time);
		_flickerAlarm.Update(Time.time);
		if (_flickerAlarm.Stop && Time.time - _stopAlarm.StartTime > _stopAlarm.GoalTime / 2) {
			_flickerAlarm.Start(0.5f, Time.time);
		}
	}

	private void OnFlicker() {
		_child.SetActive(!_child.activeSelf);
	}

	private void OnStop() {
		_flickerAlarm.Stop = true;
		_stopAlarm.Stop = true;
		GetComponent<GObjectDespawner>().Despawn();
    }
}
