/// <summary>
/// Holds server addresses, a channel id and a package folder; GetResFolder joins the hotfix host,
/// Android/rm/, the channel id and the package version into a resource folder path ending in a
/// slash.
/// </summary>
public class Urls
{
    public const string packageVer = "/v_0_1_0_1"; //需要與目錄相同

    //主機
    public static string platformHost = "http://203.0.113.10/";
    //上傳下載
    public static string Logic_Server = platformHost + "platform/LoginAction";
    public static string hotfixHost = "http://203.0.113.10/";

    public static int channleId = 999999;
    
    //取得熱更新存放檔名
    public static string aseetVersionFileName = "AssetVersion.ab";
    // new for client
    public static string GetResFolder()
    {
        return hotfixHost + "Android/rm/" + channleId + packageVer + "/";
    }
}
