/*
 * Relays the skill's power percent, keep-attack time, hit effect name and owner tag as an
 * "OnAllDefenceUp" broadcast for listeners to apply.
 */
using UnityEngine;

/// <summary>
/// Alldef Message 브로드캐스트
/// </summary>
public class SkillAllDefenceUp : MonoBehaviour
{
    void OnSetInfo(MSSkill info)
    {
        GMessenger<int, float, string, EObjectTags>.Broadcast("OnAllDefenceUp", info.Property.PowerPercent, info.KeepAttackTime, info.Property.HitEffectName, info.State.ObjectTag);        
    }
}
