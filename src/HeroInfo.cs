/// <summary>
/// Stat and skill source for a hero. Init picks faction A, or B for a PVP enemy, stores the ResHero
/// and registers its skills after the shared initialisation. Most base stats are not read from the
/// record. They are parsed as invariant-culture floats from MSUtil.GetHeroAttrByType, which is told
/// whether this hero is on faction B. In PVP mode, max HP is also scaled by PVPFloorManager's
/// HP_RATE. Radius and skills come from the ResHero record.
/// </summary>
public class HeroInfo : MSUnitInfo
{
    private ResHero res;

    public ResHero Res
    {
        get { return res; }
        set { res = value; }
    }

    public override string Name { get { return res.Name; } }

    public override int TemplateID { get { return res.ID; } }

    public void Init(ResHero res, int id = -1, bool isPVPEnemy = false)
    {
        // A missing attribute row leaves faction, res and skills unset.
        ResAttrData resAttrData = AttrDataTable.Get(res.AttrDataID);
        if (resAttrData == null)
        {
            return;
        }

        // The faction chosen here decides which side's values the stat getters below request from
        // MSUtil.
        if (isPVPEnemy)
        {
            FactionType = FactionType.B;
        }
        else
        {
            FactionType = FactionType.A;
        }
        
        this.res = res;

        Init(res, UnitType.Hero, AttrUnit.Instance.kAttrs, resAttrData, id);

        InitSkills();
    }

    public void InitLua(int id = -1)
    {
        // Uses attribute row -1 and a null resource, and sets faction A after the shared
        // initialisation rather than before it.
        ResAttrData resAttrData = AttrDataTable.Get(-1);
        if (resAttrData == null)
        {
            return;
        }

        Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, resAttrData, id);
 
        this.FactionType = FactionType.A;

        InitSkills();
    }

    public override double GetBaseMoveSpeed()
    {
        return ResAttr.MoveSpeed;
    }

    public override double GetBaseMaxHp()
    {
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            // With an hp of 1000 and an HP_RATE of 2, PVP gives 2000; outside PVP the parsed value
            // is returned unchanged. float.Parse throws if the text is not a number.
            float hp = float.Parse(MSUtil.GetHeroAttrByType("hp",this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
            return hp * PVPFloorManager.Instance.HP_RATE;
        }

        return float.Parse(MSUtil.GetHeroAttrByType("hp", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseRadius()
    {
        return Res.ColliderRadius;
    }

    public override double GetBaseAttack()
    {
        return float.Parse(MSUtil.GetHeroAttrByType("damage", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override double GetBaseArmor()
    {
        return float.Parse(MSUtil.GetHeroAttrByType("defence", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseCrit()
    {
        return float.Parse(MSUtil.GetHeroAttrByType("crit", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseCritPro()
    {
        return float.Parse(MSUtil.GetHeroAttrByType("critRate", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseAddRation()
    {
        return float.Parse(MSUtil.GetHeroAttrByType("damageAddition", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override float GetBaseReduRation()
    {
        return float.Parse(MSUtil.GetHeroAttrByType("damageDerate", this.FactionType == FactionType.B), System.Globalization.CultureInfo.InvariantCulture);
    }

    public override void InitSkills()
    {
        for (int i = 0; i < Res.skills.Length; i++)
        {
            SetSkill(Res.skills[i],Level);
        }
    }

    public override Skill GetMainSkill()
    {
        // The main and assist skills come from the current skill IDs, while the melee skill is
        // always the first entry of Res.meleeSkills.
        return GetSkill(curMainSkillID);
    }

    public override Skill GetMeleeSkill()
    {
        return GetSkill(Res.meleeSkills[0]);
    }

    public override Skill GetAssistSkill()
    {
        return GetSkill(curAssistSkillID);
    }
}
