/*
 * Computes one hit's damage or healing between a caster and a target. Init sets the two units.
 * Calc turns a skill action's configured coefficient into a scaled value: CalcSkillDamage applies
 * attack, armor, random spread and damage ratios, and CheckCritical rolls for a crit. Formula
 * constants are read from Lua each time. A negative Value means healing, and CheckHit reports
 * whether the result moved in the expected direction.
 */
using System;

/// <summary>
/// 描述一个伤害值.
/// </summary>
public class Damage
{
    // caster的default值为null
    // 为null无伤害流血等可以算,遇到这种情况就不要记录其他伤害显示方面的信息（比如是否是玩家造成？死亡特写跟踪目标？
    private MSUnitInfo caster;
    /// <summary>
    /// Dereferenced for armor, HP and healing statistics, so Calc needs a non-null target.
    /// </summary>
    private MSUnitInfo target;

    /// <summary>
    /// 伤害值(默认为0)
    /// 伤害值为负数表示加血,数字不填,将使用正数表示伤害.
    /// </summary>
    private int value;
    /// <summary>
    /// Set whenever a negative value is assigned and never cleared.
    /// </summary>
    private bool is_heal;
    private Skill skill;
    private bool isCritical;
    private bool isWeaponSkill;

    public bool IsWeaponSkill
    {
        get { return isWeaponSkill; }
        set { isWeaponSkill = value; }
    }


    /// <summary>
    /// 标识是否暴击
    /// </summary>
    public bool IsCritical
    {
        get { return isCritical; }
        set { isCritical = value; }
    }

    public Skill Skill
    {
        get { return skill; }
        set { skill = value; }
    }

    /// <summary>
    /// Always returns true. The caster may be null for damage with no source.
    /// </summary>
    public bool Init(MSUnitInfo caster, MSUnitInfo target)
    {
        this.caster = caster;
        this.target = target;
        return true;
    }

    /// <summary>
    /// 伤害值
    /// </summary>
    public int Value
    {
        get { return value; }
        set
        {
            if (value < 0)
            {
                is_heal = true;
            }
            this.value = value;
        }
    }


    /// <summary>
    /// 根据技能配置里的系数计算数值,加上技能自己属性和技能等级修正计算(本地计算)
    /// </summary>
    /// <param name="skillAction">技能施法对象</param>
    public float Calc(SkillAction skillAction)
    {
        skill = skillAction.Skill;
        // The configured value is in units of 1/10000 and grows per level above 1. A value of
        // 15000, valueAdd of 500 and level 3 give 16000 / 10000 = 1.6.
        float damageValue = (skillAction.Res.value + skillAction.Res.valueAdd * (skill.Level - 1)) / 10000f;
        return Calc(damageValue);
    }

    /// <summary>
    /// 根据技能配置里的系数计算数值,加上技能自己属性和技能等级修正计算(本地计算)
    /// </summary>
    /// <param name="damageValue">额外硬性伤害</param>
    public float Calc(float damageValue)
    {
        CalcSkillDamage(damageValue);
        if (Value > 0)
        {
            Value = Math.Max(Value, 1);       // the damage at least be 1
        }
        else if (Value < 0) // 负数是治疗
        {
            is_heal = true;
            // Healing a target already at full HP yields 0 and skips the healing statistics.
            if (target.GetHp() == target.GetMaxHp())
            {
                Value = 0;
                return Value;
            }
            Value = Math.Min(Value, 0);

            if (caster != null)
            {
                // Healing totals are stored as positive amounts, so the negative Value is negated.
                caster.HpHealed = caster.HpHealed + (-Value);
            }
            target.HpBeHealed = target.HpBeHealed + (-Value);

        }
        return Value;
    }


    /// <summary>
    /// 根据攻击者攻防属性计算伤害,考虑"=负负得正"
    /// Value为正是伤害,Value为负数为治疗.
    /// 加血基本不计算
    /// </summary>
    private void CalcSkillDamage(float damageValue)
    {
        // 最终伤害=技能伤害系数*[攻击者攻击力/(防御者防御+伤害防御常数)]*[1+伤害加成比率-伤害减免比率]*伤害系数

        if (caster == null)
        {
            // 无来源伤害(流血等)没有攻击者属性可用,保留已设置的Value
            IsCritical = false;
            IsWeaponSkill = false;
            return;
        }

        //读取公式常量
        int attackPower = (int)caster.GetAttr(AttrID.AttackPower);
        int armor = (int)target.GetAttr(AttrID.Armor);
        int critical = (int)caster.GetAttr(AttrID.Critical);
        int criticalProb = (int)caster.GetAttr(AttrID.CriticalProb);
        int DamageAddRatioAdd = (int)caster.GetAttr(AttrID.DamageAddRatioAdd);
        int ArmorRatioAdd = (int)target.GetAttr(AttrID.ArmorRatioAdd);

        LuaInterface.LuaTable lua_table = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", new object[] { "hurt_formula1" })[0] as LuaInterface.LuaTable;
        // int.Parse throws if the Lua constant is not an integer string.
        int fomula1_v = int.Parse(lua_table["value"].ToString());


        LuaInterface.LuaTable lua_table2 = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", new object[] { "hurt_formula2" })[0] as LuaInterface.LuaTable;
        int fomula2_v = int.Parse(lua_table2["value"].ToString());

        // Level 10, formula1 100 and formula2 1000 give attackValue 2000. With attackPower 500 and
        // armor 500, damage is 500 / 2500 × 2000 = 400.
        int attackValue = caster.Level * fomula1_v + fomula2_v;
        float damage = (float)attackPower / (float)(armor + attackValue) * attackValue;

        // The spread is ±randValue out of 10000. The default of 1000 gives a multiplier from 0.9
        // up to just under 1.1, since the int range excludes its maximum.
        int randValue = (skill == null) ? 1000 : Math.Abs(skill.Res.DamageRandPer);
        float damageRandParam = (10000f + UnityEngine.Random.Range(-randValue, randValue)) / 10000f;

        // Ratios are in units of 1/10000, and the result is clamped to the range 0.2 to 2.
        float DamageRatio = 1 + DamageAddRatioAdd / 10000f - ArmorRatioAdd / 10000f;
        DamageRatio = UnityEngine.Mathf.Min(DamageRatio, 2);
        DamageRatio = UnityEngine.Mathf.Max(DamageRatio, 0.2f);

        if (damageValue < 0)
        {
            // A negative coefficient produces healing from attack power alone, ignoring armor and
            // damage ratios.
            Value = (int)(attackPower * damageRandParam * damageValue);
        }
        else
        {
            Value = (int)(damage * DamageRatio * damageRandParam * damageValue);
        }



        IsCritical = false;
        // 判定是否发生暴击
        IsCritical = CheckCritical(critical, caster.Level, criticalProb);
        if (IsCritical)
        {
            float CriticalFactor = (skill == null) ? 1f : skill.Res.CriticalFactor; // 暴击倍数
            // Crits scale healing as well as damage.
            Value = (int)(Value * CriticalFactor);
        }

        IsWeaponSkill = ((skill == null) ? false : (caster.GetMainSkill() == skill));
    }

    /// <summary>
    /// 根据攻击者暴击值、攻击者级别、被攻击者级别，计算暴击率
    /// </summary>
    /// <returns>基础暴击率</returns>
    public bool CheckCritical(float critical, int attackerLevel, int criticalChance)
    {
        // 暴击率（万分比）= 施法者暴击值/(施法者等级*公式常量1+公式常量2）*10000 + 额外暴击率（万分比）

        LuaInterface.LuaTable lua_table = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", new object[] { "cri_formula1" })[0] as LuaInterface.LuaTable;
        int fomula1_v = int.Parse(lua_table["value"].ToString());


        LuaInterface.LuaTable lua_table2 = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", new object[] { "cri_formula2" })[0] as LuaInterface.LuaTable;
        int fomula2_v = int.Parse(lua_table2["value"].ToString());

        // critical is a float, so the division is not truncated. 300 / 2000 = 0.15, which becomes
        // 1500 out of 10000. Adding a criticalChance of 500 gives a 20% crit chance.
        double result = critical / (attackerLevel * fomula1_v + fomula2_v);
        float randCritical = UnityEngine.Random.Range(0f, 10000f);
        result = System.Math.Round(result, 4);

        return ((randCritical < result * 10000d + criticalChance));
    }


    /// <summary>
    /// 检测伤害是否命中
    /// </summary>
    /// <returns>检测结果</returns>
    public bool CheckHit()
    {
        // A zero value counts as a miss either way.
        if (is_heal)
        {
            return Value < 0;
        }
        else
        {
            return Value > 0;
        }
    }

}
