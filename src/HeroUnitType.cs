/// <summary>
/// Unit kinds the hero tasks tell apart: allies fighting beside the hero (assistants) are
/// monster-type units.
/// </summary>
public static class HeroUnitType
{
	public const UnitType Ally = UnitType.Monster;
}
