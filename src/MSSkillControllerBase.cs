using UnityEngine;

/// <summary>
/// 战场技能控制器基类，可继承实现自定义行为
/// </summary>
public class MSSkillControllerBase : MonoBehaviour
{
    /// <summary>
    /// 技能被Generate后立即
    /// </summary>
    public virtual void Init() { }

    /// <summary>
    /// 战场技能被攻击死亡
    /// </summary>
    public virtual void Death() { }

    //战场技能持续时间到
    public virtual void TimeOut() { }
}
