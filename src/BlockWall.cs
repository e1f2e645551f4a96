/// <summary>
/// Which side is blocked: Left (0), Right (1) or Both (2).
/// </summary>
public enum BlockWall
{
	Left,
	Right,
	Both
}
