/// <summary>
/// Spine animation track indexes.
/// </summary>
public static class SpineState
{
	public const int Layer_Zero = 0;
}
