/// <summary>
/// Refine level row; NeedAllExp is the cumulative total, NeedRefineExp the amount for this level
/// alone.
/// </summary>
public class ItemRefineTypeInfo
{
    //精炼 ID
    public int Id { get; set; }

    //精炼等级
    public int RefineGrade { get; set; }

    //需要等级 级别：玩家角色等级
    public int NeedRoleGrade { get; set; }

    //当前等级所需要经验
    public int NeedRefineExp { get; set; }

    //当前等级所需要总经验 
    public int NeedAllExp { get; set; }
}
