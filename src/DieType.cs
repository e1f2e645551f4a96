/// <summary>
/// Three death kinds: Knife 0, Gun 1, Bomb 2; no None value.
/// </summary>
public enum DieType
{
	Knife,
	Gun,
	Bomb
}
