/*
 * Broadcasts PassiveWeapon with the skill power, a spawn offset, the parachute flag, the duration
 * and the object tag.
 */
using UnityEngine;

public class SkillPassiveTickWeapon : MonoBehaviour
{
    public Vector3 offsetPos;
    public bool isParachute = false;
    private void OnSetInfo( MSSkill info )
    {
        GMessenger<int, Vector3, bool, float, EObjectTags>.Broadcast( "PassiveWeapon", info.SkillPower, offsetPos, isParachute, info.KeepAttackTime, info.State.ObjectTag );
    }
}
