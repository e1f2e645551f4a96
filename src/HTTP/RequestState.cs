/*
 * A no-argument change callback and a three-stage request progress enum.
 */
namespace HTTP
{
    public delegate void ContentsChangedDelegate();

    public enum RequestState
    {
        Waiting = 0,
        Reading = 1,
        Done = 2,
    }
}
