/// <summary>
/// Configuration record for a usable prop: name, quality, icon and description for display, plus a
/// Logic string, a Target scope and three integer parameters.
/// </summary>
public class BagItemProp
{
    public int ID { get; set; }                     //ID
    public string Name { get; set; }                //名称
    public int Quality { get; set; }                //品质
    public string Icon { get; set; }                //图标
    public string Desc { get; set; }                //描述
    public string Logic { get; set; }               //逻辑
    public int Target { get; set; }                 //作用域
    public int Param1 { get; set; }                 //参数1
    public int Param2 { get; set; }                 //参数2
    public int Param3 { get; set; }                 //参数3
}
