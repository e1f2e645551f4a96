using UnityEngine;

/// <summary>
/// Equipment rank row; the three upgrade materials are item ids kept as strings.
/// </summary>
public class EquipMilitaryRankInfo
{
    //装备军衔ID
    public int Id { get; set; }

    //装备军衔名称
    public string Name { get; set; }

    //继续升级军衔所需道具1 => 物品id
    public string NextMilitaryRankStone1 { get; set; }

    //继续升级军衔所需道具2 => 物品id
    public string NextMilitaryRankStone2 { get; set; }

    //继续升级军衔所需道具3 => 物品id
    public string NextMilitaryRankStone3 { get; set; }
}
