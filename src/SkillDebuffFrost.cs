/*
 * Relays the skill's power percent, keep time, keep damage and source object as a DebuffFrost
 * broadcast.
 */
using UnityEngine;

public class SkillDebuffFrost : MonoBehaviour {

	void OnSetInfo (MSSkill info)
	{
		GMessenger<int, float, int, IGBaseicState>.Broadcast("DebuffFrost", info.Property.PowerPercent, info.Property.KeepAttackTime, info.Property.KeepAttackDamage, info.SourceObject);
	}
}
