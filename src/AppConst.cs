/// <summary>
/// Fixed names of the app: asset bundle extension, the PlayerPrefs key of the downloaded asset
/// list, and the signed-in user's id for analytics.
/// </summary>
public class AppConst
{
    /// <summary>
    /// Extension of every asset bundle, e.g. "AssetVersion" is fetched as "AssetVersion.ab".
    /// </summary>
    public const string ExtName = ".ab";

    /// <summary>
    /// PlayerPrefs key under which the list of downloaded assets is saved.
    /// </summary>
    public const string LuaProName = "LuaProAssets";

    /// <summary>
    /// Empty until a user is known.
    /// </summary>
    public static string UserId = string.Empty;
}
