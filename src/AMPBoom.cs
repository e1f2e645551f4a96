/// <summary>
/// Area attack with no extra behaviour.
/// </summary>
public class AMPBoom : AreaAttack
{
}
