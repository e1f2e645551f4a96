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
		// HP and MaxHP are divided as floats here, so the result is the fraction of health left.
		float hpPercent = (float)owner.GameObjectData.HP / owner.GameObjectData.MaxHP;
		// PowerPercent is divided as a float, so 50 gives 0.5.
		critical_hp_percent = info.Property.PowerPercent / 100f;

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
			// This repeats the ratio from OnSetInfo, so the buff is withdrawn once, the
			// first time the ratio falls below the threshold.
			if ((float)owner.GameObjectData.HP / owner.GameObjectData.MaxHP < critical_hp_percent) {
				GMessenger.Broadcast("CriticalBack");
				isAddBuff = false;
			}
		}
	}
}
