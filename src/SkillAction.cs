/*
 * Binds one skill to one action configuration entry. Damage.Calc reads the Skill and Res
 * properties to derive its coefficient from the configured value and the skill's level. Init must
 * run before ID or Res is used.
 */
using UnityEngine;


/// <remarks>
/// 每个负责的技能**帧**的行为单位,是单位SkillStepAction的父类
/// 一般负责的技能包括：创建特效、创建子弹、技能伤害
/// 一般负责的奇门遁甲包括：创建特效、创建子弹、直接加血掉血
/// 每个SkillAction都负责在单位的PlayAction的某一帧上完成的
/// </remarks>
public class SkillAction
{
    private Skill skill;           // skill
    private ResSkillAction res;    // action config info
    private double addValue;       // 攻击次数记录
    private int addPercent;        // 攻击比例记录
    private bool isFinish;         // 是否完成动作

    public bool IsFinish
    {
        get { return isFinish; }
        set { isFinish = value; }
    }


    public SkillActionID ID
    {
        get
        {
            // Dereferences res, so it throws before Init.
            return res.id;
        }
    }

    public Skill Skill
    {
        get
        {
            return skill;
        }
    }

    public ResSkillAction Res
    {
        get
        {
            return res;
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="skill">所属技能</param>
    /// <param name="res">本动作里面对应的配置</param>
    /// <returns>初始化的成功情况</returns>
    public bool Init(Skill skill, ResSkillAction res)
    {
        this.skill = skill;
        this.res = res;
        return true;
    }
}
