/// <summary>
/// Two drawing roles for a flood attack: Cover (0) and Covered (1).
/// </summary>
public enum FloodAttackDrawingPassenger
{
	Cover,
	Covered
}
