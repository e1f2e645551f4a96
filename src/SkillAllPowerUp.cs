/*
 * Relays the power percent, keep-attack time, hit effect name and owner tag as an "OnAllPowerUp"
 * broadcast for listeners to apply.
 */
using UnityEngine;

/// <summary>
/// AllPowerUp Message 브로드캐스트
/// </summary>
public class SkillAllPowerUp : MonoBehaviour
{
    void OnSetInfo(MSSkill info)
    {
        GMessenger<int, float, string, EObjectTags>.Broadcast("OnAllPowerUp", info.Property.PowerPercent, info.KeepAttackTime, info.Property.HitEffectName, info.State.ObjectTag);        
    }
}
