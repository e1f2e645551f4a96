using UnityEngine;

/// <summary>
/// 恢复HP技能
/// </summary>
public class SkillHeal : MonoBehaviour
{
    /// <summary>
    /// 设置回复信息
    /// </summary>
    /// <param name="info"></param>
    void OnSetInfo(MSSkill info)
    {
        // PowerPercent is broadcast as the heal percentage.
        GMessenger<int, string, IGBuff>.Broadcast("HPUp", info.Property.PowerPercent,info.Property.HitEffectName, info.State as IGBuff);
    }
}
