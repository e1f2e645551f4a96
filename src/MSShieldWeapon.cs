using UnityEngine;

/// <summary>
/// Weapon of a shield bearer; the ShieldComponent it parents looks it up as its weapon.
/// </summary>
public class MSShieldWeapon : MSWeapon
{
}
