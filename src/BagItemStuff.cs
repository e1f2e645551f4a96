/// <summary>
/// Configuration record for a material item: display fields plus Link, the text telling how the
/// item is obtained.
/// </summary>
public class BagItemStuff
{
    public int ID{get;set;}                     //ID
	public string Name{get;set;}                //名称
    public int Quality { get; set; }            //品质
    public string Icon { get; set; }            //图标
    public string Desc { get; set; }            //描述
    public string Link { get; set; }            //物品获得条件
}
