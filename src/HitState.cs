/// <summary>
/// Normal is 0, the default.
/// </summary>
public enum HitState
{
	Normal,
	Critical,
	Miss
}
