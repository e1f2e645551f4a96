/// <summary>
/// Configuration record for a fragment: NeedCount of them combine into the item ItemId. It also
/// holds the sale type, the price and how many fragments resolving an item yields.
/// </summary>
public class ItemFragment
{
    public int Id { get; set; }                 //Id
    public string Name { get; set; }            //名称
    public int Quality { get; set; }            //品质
    public string Icon { get; set; }            //图标
    public string Desc { get; set; }            //描述
    public int ItemId { get; set; }             //合成物品id
    public int NeedCount { get; set; }          //合成所需要数量
    public int Source { get; set; }             //跳转地址
    public int SellType { get; set; }           //出售类型
    public int Price { get; set; }              //出售价格
    public int ResolveCount { get; set; }       //分解转化成碎片的数量
}
