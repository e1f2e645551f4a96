/*
 * Broadcasts PassiveHPUp with the skill power, its min and max damage percentages as fractions (25
 * becomes 0.25), the duration, two effect names and the tag.
 */
using UnityEngine;

public class SkillPassiveTickHeal : MonoBehaviour
{
    public string ordinaryEffect;
    public string doubleEffect;
    private void OnSetInfo( MSSkill info )
    {
        GMessenger<int, float, float, float, string, string, EObjectTags>.Broadcast("PassiveHPUp", info.SkillPower, info.MinDamagePercent / 100.0f, info.MaxDamagePercent  / 100.0f, info.KeepAttackTime, ordinaryEffect, doubleEffect, info.State.ObjectTag );
    }
}
