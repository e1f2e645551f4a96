/*
 * Broadcasts OnPowerUp with the power percent, duration, hit effect and the skill's state.
 */
using UnityEngine;

public class SkillPowerUp : MonoBehaviour
{
    public SkillPowerUp()
    {
        
    }

    private void OnSetInfo( MSSkill info )
    {
        // The as-cast yields null when the state does not implement IGBuff.
        GMessenger<int, float, string, IGBuff>.Broadcast("OnPowerUp", info.Property.PowerPercent, info.KeepAttackTime, info.Property.HitEffectName, info.State as IGBuff );        
    }
}
