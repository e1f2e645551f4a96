/*
 * Two server-list enums: a load level counted up from maintenance, and a listing label.
 */
namespace LoginData
{
    public enum ServerOnline
    {
        Maintained = 0,
        Smooth = 1,
        Hot = 2,
        Bussy = 3,
    }

    public enum ServerState
    {
        Normal = 0,
        NewServer = 1,
        Recommend = 2,
    }
}
