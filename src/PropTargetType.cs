/// <summary>
/// 道具获得方式，对应ItemGet.xlsx里的TargetID列
/// </summary>
public enum PropTargetType
{
    NONE,
    /// <summary>
    /// Values act as bits: ROLE is 1, SLUG 2 and COMMANDER 4, and each combination is their sum, so
    /// ROLE_SLUG is 3.
    /// </summary>
    ROLE,               //初始角色列表
    SLUG,               //初始协战列表
    ROLE_SLUG,          //初始人物 + 初始协战
    COMMANDER,          //初始指挥列表
    ROLE_COMMANDER,     //初始人物 + 初始指挥
    SLUG_COMMANDER,     //初始协战 + 初始指挥
    ROLE_SLUG_COMMANDER,//初始人物 + 初始协战 + 初始指挥
}
