/// <summary>
/// Three movement states valued 0 to 2: Left, Right, Player.
/// </summary>
public enum BatMoveState
{
	Left,
	Right,
	Player
}
