/// <summary>
/// Why the game socket was closed: the server ended it, or reading failed.
/// </summary>
public enum DisType
{
    Exception,
    Disconnect,
}
