/*
 * Forwards the skill's damage percent range, keep time, hit effect, debuff percent and state tag
 * as a DamageBonusInit broadcast.
 */
using UnityEngine;

public class SkillDamageBonus : MonoBehaviour {
	void OnSetInfo (MSSkill info)
	{
		GMessenger<float,float,float,string,int,EObjectTags>.Broadcast("DamageBonusInit", info.MinDamagePercent, info.MaxDamagePercent, info.KeepAttackTime, info.Property.HitEffectName, info.Property.DebuffPercent, info.State.ObjectTag);
	}
}
