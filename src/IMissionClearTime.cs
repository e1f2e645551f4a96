/// <summary>
/// Exposes one readable and writable float time value.
/// </summary>
public interface IMissionClearTime
{
	float Time
	{
		get;
		set;
	}
}
