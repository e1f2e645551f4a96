/*
 * Preloads one instance of the close effect in Awake. When skill info arrives, broadcasts
 * "UltimateHunt" with the skill's power percent, minimum damage, attack duration and close-effect
 * name.
 */
using UnityEngine;

/// <summary>
/// 终极狩猎效果
/// </summary>
public class Buff_Skill_UltimateHunt : MonoBehaviour
{
    /// <summary>
    /// If this is null or empty, nothing is preloaded, but the value is still passed in the
    /// broadcast.
    /// </summary>
    public string closeEffectName;

    void Awake()
    {
        //预加载关闭时的特效
        if (!string.IsNullOrEmpty(closeEffectName))
        {
            SpawnManager.PreloadEffect(closeEffectName, 1);
        }
    }

    /// <summary>
    /// 激活效果
    /// </summary>
    /// <param name="info"></param>
    void OnSetInfo(MSSkill info)
    {
        //通过GMessenger调用全屏广播技能
        GMessenger<int, int, float, string>.Broadcast("UltimateHunt", info.Property.PowerPercent, info.Property.MinDamage, info.Property.KeepAttackTime, closeEffectName);
    }
}
