/// <summary>
/// A running count with its limit, e.g. invites sent against the daily maximum.
/// </summary>
public class CountChecker {
    public int Count { get; set; }

    public int MaxCount { get; set; }
}
