using UnityEngine;

/// <summary>
/// Hero rank row; up to six upgrade material item ids, kept as strings.
/// </summary>
public class HeroMilitaryRankInfo
{
    //英雄军衔ID
    public int Id { get; set; }

    //英雄军衔名称
    public string Name { get; set; }

    //图标
    public string Icon { get; set; }

    //继续升级军衔所需道具1 => 物品id 物品：用来进阶的材料ID
    public string NextMilitaryRank1 { get; set; }

    //继续升级军衔所需道具2 => 物品id
    public string NextMilitaryRank2 { get; set; }

    //继续升级军衔所需道具3 => 物品id
    public string NextMilitaryRank3 { get; set; }

    //继续升级军衔所需道具4 => 物品id
    public string NextMilitaryRank4 { get; set; }

    //继续升级军衔所需道具5 => 物品id
    public string NextMilitaryRank5 { get; set; }

    //继续升级军衔所需道具6 => 物品id
    public string NextMilitaryRank6 { get; set; }
}
