/*
 * Broadcasts "OnSlugHPUp" with the power percent, hit effect name and owner tag. Unlike the other
 * buffs, it passes no duration.
 */
using UnityEngine;

/// <summary>
/// AllHPUp Message 브로드캐스트
/// </summary>
public class SkillAllHPUp : MonoBehaviour
{
    void OnSetInfo(MSSkill info)
    {
		GMessenger<int, string, EObjectTags>.Broadcast("OnSlugHPUp", info.Property.PowerPercent, info.Property.HitEffectName, info.State.ObjectTag);        
    }
}
