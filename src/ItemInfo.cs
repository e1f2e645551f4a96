/// <summary>
/// Unit info for a trigger item. Init builds the attributes itself from row 1 instead of calling
/// the shared Init. It clears the resource and team, creates a fresh AttrManager, refreshes
/// attributes, marks the unit as an Item and reinitialises. It then stores the record and puts the
/// item on faction B. Items have no main skill, and max HP is the row's HP plus AddHP.
/// </summary>
public class ItemInfo : MSUnitInfo
{
    private MSItemInfo res;

    private ItemObject item;

    public MSItemInfo Res
    {
        get { return res; }
        set { res = value; }
    }

    public override string Name { get { return res.Name; } }

    public void Init(MSItemInfo res, int id = -1)
    {
        ResAttrData resAttrData = AttrDataTable.Get(1);
        if (resAttrData == null)
        {
            return;
        }


        ResUnit = null;
        resAttr = resAttrData;
        am = new AttrManager();
        am.Init(AttrUnit.Instance.kAttrs);
        RefreshAttr();
        TeamInfo = null;
        unitType = UnitType.Item;
        this.id = id;
        Reinit(teamInfo);


     
        this.res = res;

        this.FactionType = FactionType.B;
    }

    public void InitLua(int id = -1)
    {
        this.FactionType = FactionType.B;
    }

    public override Skill GetMainSkill()
    {
        return null;
    }

    public override double GetBaseMaxHp()
    {
        return ResAttr.HP + ResAttr.AddHP;
    }
}
