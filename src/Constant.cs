/// <summary>
/// Game-wide names: where downloaded icons live and the hero skin used when none is chosen.
/// </summary>
public class Constant
{
    /// <summary>
    /// Icons missing from the package are downloaded from the resource folder of the server.
    /// </summary>
    public static string IconPath
    {
        get { return Urls.GetResFolder() + "UI/Icon/"; }
    }

    /// <summary>
    /// Spine's default skin.
    /// </summary>
    public const string HeroDefaultSkin = "default";
}
