/*
 * Broadcasts AllTimeZero with the skill's duration and object tag.
 */
using UnityEngine;

public class SkillSpaceCrack : MonoBehaviour
{
	void OnSetInfo( MSSkill info )
	{
		GMessenger<float, EObjectTags>.Broadcast( "AllTimeZero", info.KeepAttackTime, info.State.ObjectTag );
	}
}
