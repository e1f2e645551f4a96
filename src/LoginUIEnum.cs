/// <summary>
/// Login screens valued 0 to 3; Max is 4 and Min aliases None (0).
/// </summary>
public enum LoginUIEnum
{
	None,
	Intro,
	Register,
	SelectServer,
	Max,
	Min = None
}
