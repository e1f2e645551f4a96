/*
 * Sends an OnDefenceUp broadcast with the skill's power percent, keep time, hit effect and buff
 * state.
 */
using UnityEngine;

public class SkillDefenceUp : MonoBehaviour {	
	void OnSetInfo (MSSkill info)
	{
		GMessenger<int, float, string, IGBuff>.Broadcast("OnDefenceUp", info.Property.PowerPercent, info.KeepAttackTime, info.Property.HitEffectName, info.State as IGBuff);
	}
}
