/*
 * Supplies a slug's stats and skills. Init resolves the attribute row named by the slug row, sets
 * the faction from the PVP flag, runs the shared unit setup and registers each listed skill. Most
 * base stats are not read from the attribute row. They are fetched as strings by slug index, with
 * a flag set for faction B, and then parsed. Move speed alone comes from the attribute data.
 */
using UnityEngine;

public class SlugInfo : MSUnitInfo {
    #region 属性

    private ResSlug res;

    /// <summary>
    /// 怪物信息结构
    /// </summary>
    public ResSlug Res {
        get {
            return this.res;
        }
        set {
            this.res = value;
        }
    }

    /// <summary>
    /// 角色名字
    /// </summary>
    public override string Name {
        get {
            return this.res.Name;
        }
    }

    /// <summary>
    /// 模板ID
    /// </summary>
    public override int TemplateID {
        // The template ID is the slug index, the same key the stat lookups use.
        get {
            return this.res.SlugIndex;
        }
    }
    #endregion

    #region 函数
    public SlugInfo() {
    }

    /// <summary>
    /// 初始化生物，通过数据定义的生物类型
    /// </summary>
    public void Init(ResSlug res, int id = -1, bool isPVPEnemy = false) {
        ResAttrData attrData = AttrDataTable.Get(res.AttrTemplateID);
        if(attrData == null)
            return;
        // The faction is chosen before the base Init, so anything it reads sees B for PVP enemies.
        // The assignment after the base Init applies the same faction again.
        if(isPVPEnemy) {
            this.FactionType = FactionType.B;
        }
        else {
            this.FactionType = FactionType.A;
        }

        this.res = res;
        Init(this.res, UnitType.Slug, AttrUnit.Instance.kAttrs, attrData, id);
        this.FactionType = isPVPEnemy ? FactionType.B : FactionType.A;
        // 技能初始化
        InitSkills();
    }

    public void InitLua(int id = -1) {
        // The Lua path always uses attribute row -1 and faction A, and passes no row to the shared
        // Init.
        ResAttrData attrData = AttrDataTable.Get(-1);
        if(attrData == null)
            return;
        Init(null, UnitType.Slug, AttrUnit.Instance.kAttrs, attrData, id);
        this.FactionType = FactionType.A;
        // 技能初始化
        InitSkills();
    }

    /// <summary>
    /// Returns the position of id in the slug's skill list, or -1 for an empty list or no match.
    /// For skills {7, 9}, id 9 gives 1.
    /// </summary>
    public int GetSkillIndexByID(int id) {
        if(this.Res.Skill == null || this.Res.Skill.Length == 0) {
            return -1;
        }
        for(int i = 0; i < this.Res.Skill.Length; i++) {
            if(id == this.Res.Skill[i]) {
                return i;
            }
        }
        return -1;
    }

    public override double GetBaseAttack() {
        // Stat strings are parsed with the invariant culture, so "12.5" reads as 12.5 whatever the
        // device locale.
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "damage", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override double GetBaseArmor() {
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "defence", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseCrit() {
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "crit", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseCritPro() {
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "critRate", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseAddRation() {
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "damageAddition", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseReduRation() {
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "damageDerate", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Move speed is the one base stat taken from the attribute row rather than from the slug
    /// attribute lookup.
    /// </summary>
    public override double GetBaseMoveSpeed() {
        return this.ResAttr.MoveSpeed;
    }

    public override double GetBaseMaxHp() {
        // In PVP the parsed HP is scaled by the floor's HP rate: 1000 at a rate of 2 gives 2000.
        // Elsewhere it is returned as parsed.
        if(InstanceManager.GetInstance.GameState == GameStateType.GamePVP) {
            float hp = float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex, "hp", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
            return hp * PVPFloorManager.Instance.HP_RATE;
        }
        return float.Parse(MSUtil.GetSlugAttrByType(this.Res.SlugIndex,"hp", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseRadius() {
        return this.Res.ColliderRadius;
    }

    public override void InitSkills() {
        for(int i = 0; i < this.Res.Skill.Length; i++) {
            this.SetSkill(this.Res.Skill[i], this.Level);
        }
    }

    public override Skill GetMainSkill() {
        return this.GetSkill(this.Res.DefaultSkill);
    }

    /// <summary>
    /// The melee skill is the first ID in the row's MeleeSkill list.
    /// </summary>
    public override Skill GetMeleeSkill() {
        return this.GetSkill(this.Res.MeleeSkill[0]);
    }
    #endregion
}
