/// <summary>
/// Four factions: Neutral 0, A 1, B 2, Own 3.
/// </summary>
public enum FactionType
{
	Neutral,
	A,
	B,
	Own
}
