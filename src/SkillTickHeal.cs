/*
 * Broadcasts TickAllHPUp with the all-targets flag, power percent, duration, hit effect name and
 * the caster's tag and state, leaving the healing to listeners.
 */
using UnityEngine;

public class SkillTickHeal : MonoBehaviour {
	public bool isAll = true;

	void OnSetInfo(MSSkill info) {
        GMessenger<bool, int, float, string, EObjectTags, IGBaseicState>.Broadcast(
            "TickAllHPUp",
            isAll, 
            info.Property.PowerPercent, 
			info.KeepAttackTime,
			info.Property.HitEffectName, 
			info.State.ObjectTag,
            info.State);
	}
}
