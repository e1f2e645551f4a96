/// <summary>
/// Builds an assistant unit's stats from a ResAssistant record. Init looks up attribute data by the
/// record's ID, then stores the record and owner, runs the shared unit initialisation, copies the
/// owner's faction and registers the listed skills. Most getters read straight from the record.
/// Attack and damage reduction come from the owner's SlugInfo when there is one, and fall back to
/// the base values otherwise.
/// </summary>
public class AssistantInfo : MonsterInfo
{
    private ResAssistant res;
    public SlugObject Owner;
    public MonsterType MonsterType { get { return Res.MonsterType; } }

    public ResAssistant Res
    {
        get { return res; }
        set { res = value; }
    }

    public override string Name { get { return res.Name; } }

    public override int TemplateID { get { return res.ID; } }

    public override float GetBaseRadius()
    {
        return Res.ColliderRadius;
    }

    public override int GetMaxHp()
    {
        return (int)Res.HP;
    }

    public override int GetMaxLevel()
    {
        return Res.Level;
    }

    public override double GetBaseAttack()
    {
        if (Owner != null && Owner.SlugInfo != null)
            return Owner.SlugInfo.GetBaseAttack();

        return base.GetBaseAttack();
    }

    public override float GetBaseReduRation()
    {
        if (Owner != null && Owner.SlugInfo != null)
            return Owner.SlugInfo.GetBaseReduRation();

        return base.GetBaseReduRation();
    }

    public float FlyHeight { get { return Res.StartHeight; } }

    public override Skill GetMainSkill()
    {
        return GetSkill(Res.DefaultSkill);
    }
    public override void InitSkills()
    {
        // Each entry of Res.skills is registered at the unit's current Level; an empty array
        // registers no skills.
        for (int i = 0; i < Res.skills.Length; i++)
        {
            SetSkill(Res.skills[i], Level);
        }
    }

    public void Init(ResAssistant res, MSUnitObject unit, int id = -1)
    {
        // When the monster attribute table has no row for res.ID, Init returns before anything is
        // stored, so res, Owner, faction and skills all stay unset.
        ResAttrData resAttrData = AttrDataTable.GetFromMonster(res.ID);
        if (resAttrData == null)
        {
            return;
        }

        this.res = res;
        this.Owner = unit as SlugObject;

        Init(this.res, UnitType.Monster, AttrUnit.Instance.kAttrs, resAttrData, id);
         
        this.FactionType = Owner.FactionType;

        InitSkills();
    }


}
