/*
 * Shows the listed child effects whose names match ShowEffect's argument, and hides every listed
 * effect 2 seconds after the latest call, unless the settings hide damage effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartSkillEffect : MonoBehaviour {

	public List<GameObject> Effect = new List<GameObject>();
	private GAlarm mDeactiveAlarm = new GAlarm();

	/// <summary>
	/// The alarm is set up and then stopped, so nothing hides before the first ShowEffect.
	/// </summary>
	void Awake() {
		mDeactiveAlarm.SetAlarm(Deactive, 2.0f, Time.time);
		mDeactiveAlarm.Stop = true;
	}

	void Update() {
		mDeactiveAlarm.Update(Time.time);
	}

	void Deactive() {
		foreach (var item in Effect) {
			item.SetActive(false);
		}
		mDeactiveAlarm.Stop = true;
	}

	public void ShowEffect(string effectName) {
		if (SettingsDataHandler.Instance.HideDamageEffect()) {
			return;
		}

		if (Effect != null) {
			foreach (var item in Effect) {
				if (item.name == effectName) {
					item.SetActive(true);
				}
			}

			// Each call restarts the 2 second countdown, so effects shown in quick succession hide
			// together.
			mDeactiveAlarm.Start(2.0f, Time.time);
		}
	}
}
