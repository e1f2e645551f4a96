using UnityEngine;

public class SkillCriticalUp : MonoBehaviour {
	private MSGameObject owner;
	private float critical_hp_percent;
	private bool isAddBuff;
	private bool isSetInfo;

	void Awake ()
	{
		isSetInfo = false;
	}

	void OnSetInfo (MSSkill info)
	{
		owner = info.SourceObject.Owner;
		// HP and MaxHP are divided as integers here, so the result is 1 at full health and 0 below
		// it.
		int hpPercent = owner.GameObjectData.HP / owner.GameObjectData.MaxHP;
		// Whether this divides as integers or as floats depends on the type of PowerPercent; with
		// an int of 50, for example, 50 / 100 gives 0.
		critical_hp_percent = info.Property.PowerPercent / 100;

		if (hpPercent >= critical_hp_percent) {
			GMessenger<int,string,IGBuff>.Broadcast("CriticalUpWithOutTime", info.Property.PowerAdd, info.Property.HitEffectName, info.State as IGBuff);
			isAddBuff = true;
		}
		isSetInfo = true;
	}

	void FixedUpdate ()
	{
		if (!isSetInfo) return;

		if (isAddBuff) {
			// This repeats the integer ratio from OnSetInfo, so the buff is withdrawn once, the
			// first time the ratio falls below the threshold.
			if (owner.GameObjectData.HP / owner.GameObjectData.MaxHP < critical_hp_percent) {
				GMessenger.Broadcast("CriticalBack");
				isAddBuff = false;
			}
		}
	}
}
