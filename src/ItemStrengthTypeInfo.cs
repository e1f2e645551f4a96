/// <summary>
/// Configuration row for one strengthen level: the required role level and the per-level and
/// cumulative gold cost.
/// </summary>
public class ItemStrengthTypeInfo
{
    //强化前类型ID
    public int Id { get; set; }

    //强化等级
    public int StrenthGrade { get; set; }

    //需要等级；级别：玩家角色等级
    public int NeedRoleGrade { get; set; }

    //强化消耗游戏币
    public int ConsumeGold { get; set; }

    //当前等级强化所需要总的游戏币
    public int ConsumeAll { get; set; }
}
