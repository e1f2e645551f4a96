/// <summary>
/// Exposes one readable and writable array of target IDs.
/// </summary>
public interface IMissionClearTarget
{
	int[] targetIDs
	{
		get;
		set;
	}
}
