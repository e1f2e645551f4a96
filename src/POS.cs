/// <summary>
/// Where an asset bundle lies: in the package, downloaded to the persistent folder, or on the
/// server (loaded through the download cache).
/// </summary>
public enum POS
{
    Inside = 0,
    Cached = 1,
    Server = 2,
}
