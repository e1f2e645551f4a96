/// <summary>
/// The axis an object turns about, as GLookAtTrget uses it.
/// </summary>
public enum EAxis
{
	X,
	Y,
	Z,
}
