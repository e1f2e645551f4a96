/// <summary>
/// Equipment config; strength and refine values are percentages, and NextEquipId and SuitId use -1
/// for none.
/// </summary>
public class ItemEquipmentInfo
{
    //装备Id
    public int Id { get; set; }

    //装备名称
    public string Name { get; set; }

    //装备品质
    public int Quality { get; set; }

    //装备图标
    public string Icon { get; set; }

    //装备描述
    public string Desc { get; set; }

    //装备部位
    public int Position { get; set; }

    //角色血
    public int Hp { get; set; }

    //角色攻
    public int Damage { get; set; }

    //角色防
    public int Defence { get; set; }

    //角色暴
    public int Critical { get; set; }

    //出售类型
    public int SellType { get; set; }

    //出售价格
    public int Price { get; set; }

    //分解后变成珠宝ID
    public int ResolveId { get; set; }

    //强化提升的生命值百分比
    public int StrenthHp { get; set; }

    //强化提升的力量值百分比
    public int StrenthAttack { get; set; }

    //强化提升的防御值百分比
    public int StrenthDefece { get; set; }

    //强化提升的暴击值百分比
    public int StrenthCrit { get; set; }

    //强化类型值 
    public int StrenthType { get; set; }

    //精炼提升的生命值百分比
    public int RefineHp { get; set; }

    //精炼提升的力量值百分比
    public int RefineAttack { get; set; }

    //精炼提升的防御值百分比
    public int RefineDefence { get; set; }

    //精炼提升的暴击值百分比
    public int RefineCrt { get; set; }

    //精炼类型值 
    public int RefineType { get; set; }

    //军衔等级
    public int MilitaryRank { get; set; }

    //装备改造成下个装备信息ID；-1:为没有下一级
    public int NextEquipId { get; set; }

    //套装ID；-1为没有此装备
    public int SuitId { get; set; }
}
