/// <summary>
/// Monster kinds valued 0 to 5, with Max (6) as their count.
/// </summary>
public enum MonsterType
{
	Normal,
	Unique,
	Boss,
	Vehicle,
	Aircraft,
	FixedObject,
	Max
}
