using UnityEngine;

/// <summary>
/// 不减少能量护盾
/// </summary>
public class SkillHighEnergyArmor : MonoBehaviour
{
    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="info"></param>
    void OnSetInfo(MSSkill info)
    {
        // Percent fields are scaled to fractions, e.g. PowerPercent 30 becomes 0.3.
        GMessenger<float, float,float, IGBaseicState>.Broadcast("HighEnergyArmor", info.Property.KeepAttackTime,info.Property.PowerPercent/100f,info.Property.MinDamage/100f, info.SourceObject);
    }
}
