/// <summary>
/// Battle kinds valued 0 to 2, with Max (3) equal to their count.
/// </summary>
public enum BattleType
{
	PVP,
	PVE,
	Guild,
	Max
}
